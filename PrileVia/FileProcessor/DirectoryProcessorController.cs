using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// One lap over the configured directories: each is scanned for its file types, and what is
    /// found goes to the file processing controller.
    /// </summary>
    public class DirectoryProcessorController
    {
        private Configuration _Configuration;
        private FileProcessingController _FileController;

        public DirectoryProcessorController(Configuration configuration, FileProcessingController fileController)
        {
            _Configuration = configuration;
            _FileController = fileController;
        }

        public void ProcessDirectories()
        {
            foreach (ConfigurationDirectory directory in _Configuration.Directories)
            {
                DirectoryProcessor processor = new DirectoryProcessor(_Configuration, directory, _Configuration.FileTypes, _FileController);
                processor.ProcessDirectory(null);
            }
        }
    }
}
