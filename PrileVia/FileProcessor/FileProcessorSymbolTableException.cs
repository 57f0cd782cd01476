using System;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Thrown by FileProcessorSymbolTable when a work item's IDs or a placeholder name cannot be
    /// resolved.
    /// </summary>
    public class FileProcessorSymbolTableException : Exception
    {
        public FileProcessorSymbolTableException(string message)
            : base(message)
        {
        }
    }
}
