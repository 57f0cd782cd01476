/*
 * Expands ${name} placeholders in a string with values looked up by name in an INameTable supplied
 * at construction.
 */
using System;

namespace PrileVia.Components
{
    public class StringProcessor
    {
        private INameTable _ClientNameTable;
        /// <summary>
        /// The constructor is hidden so every instance has a name table to look up in.
        /// </summary>
        private StringProcessor()
        {
        }
        public StringProcessor(INameTable clientNameTable)
        {
            _ClientNameTable = clientNameTable;
        }

        public string SubstituteStringValues(string sourceString)
        {
            string finalString = sourceString;

            int startFrom = 0;
            bool doneProcessing = false;
            while (!doneProcessing)
            {
                // For example, in "Hi ${name}" the "${" is at index 3, the name starts at 5 and
                // the "}" is at 9, so the name is the 4 characters "name". If the table maps it to
                // "Bob", the result is "Hi Bob".
                startFrom = finalString.IndexOf("${", startFrom);
                if (-1 == startFrom)
                {
                    doneProcessing = true;
                    break;
                }
                int currPlaceholderStart = startFrom+2;
                int currPlaceholderEnd = finalString.IndexOf("}", startFrom);
                // A "${" with no "}" after it is no placeholder, and the rest is left as it is.
                if (-1 == currPlaceholderEnd)
                {
                    break;
                }
                int currPlaceholderLength = currPlaceholderEnd - currPlaceholderStart;
                string phName = finalString.Substring(currPlaceholderStart, currPlaceholderLength);
                string phValue = _ClientNameTable.GetValue(phName);
                // Replace changes every occurrence of the same placeholder at once. Because
                // scanning then restarts at index 0, placeholders contained in a substituted value
                // are expanded as well.
                finalString = finalString.Replace("${" + phName + "}", phValue);
                // start over.
                startFrom = 0;
            }
            return finalString;
        }
    }
}
