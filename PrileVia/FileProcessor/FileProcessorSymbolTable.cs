/*
 * Resolves placeholder keys to text for one work item. The constructor finds the work item's
 * directory and file type in the configuration and throws FileProcessorSymbolTableException if
 * either is absent, so every lookup method can rely on them. GetValue tries built-in symbols
 * first, then file type parameters, directory parameters, services parameters and environment
 * variables. It returns the first match and throws if none matches. Built-in names ignore case;
 * all other sources compare names exactly.
 */
using System;
using System.Collections.Generic;

using System.IO;

using PrileVia.Components;
using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    public class FileProcessorSymbolTable : INameTable
    {
        //  To get directory element
        WorkItem _CurrentWorkItem;
        ConfigurationDirectory _ConfigurationDirectory;
        ConfigurationFileType _ConfigurationFileType;
        //  To get configurations
        Configuration _FPConfiguration;

        /// <summary>
        /// Private, so from outside the class an instance can only be built with a configuration
        /// and work item, which the public constructor checks up front.
        /// </summary>
        private FileProcessorSymbolTable()
        {

        }

        public FileProcessorSymbolTable(Configuration configuration, WorkItem workItem)
        {
            _FPConfiguration = configuration;
            _CurrentWorkItem = workItem;
            // The directory is resolved first, so when both IDs are missing the exception names
            // the directory.
            GetConfigurationDirectory();
            GetConfigurationFileType();
        }

        void GetConfigurationDirectory()
        {
            _ConfigurationDirectory = null;
            List<ConfigurationDirectory> directories = _FPConfiguration.Directories;
            foreach (ConfigurationDirectory directory in directories)
            {
                if (_CurrentWorkItem.DirectoryID == directory.ID)
                {
                    _ConfigurationDirectory = directory;
                    return;
                }
            }
            throw new FileProcessorSymbolTableException("Cannot find directory id " + _CurrentWorkItem.DirectoryID);
        }

        void GetConfigurationFileType()
        {
            List<ConfigurationFileType> fileTypes = _FPConfiguration.FileTypes;
            foreach (ConfigurationFileType fileType in fileTypes)
            {
                if (_CurrentWorkItem.FileTypeID == fileType.ID)
                {
                    _ConfigurationFileType = fileType;
                    return;
                }
            }
            throw new FileProcessorSymbolTableException("Cannot find filetype id " + _CurrentWorkItem.FileTypeID);
        }

        bool SimpleSymbols(string key, ref string replacementValue)
        {
            // Case-insensitive: "guid", "Guid" and "GUID" all match. GUID yields a new value on
            // every call, so two GUID placeholders give different text.
            switch (key.ToUpper())
            {
                case "GUID":
                    replacementValue = Guid.NewGuid().ToString();
                    return true;
                case "EXT":
                    // Path.GetExtension keeps the dot, so an original name "report.csv" gives
                    // ".csv", while FILENAMENOEXT gives "report".
                    replacementValue = Path.GetExtension(_CurrentWorkItem.OriginalName);
                    return true;
                case "FILENAME":
                    replacementValue = Path.GetFileName(_CurrentWorkItem.OriginalName);
                    return true;
                case "FILENAMENOEXT":
                    replacementValue = Path.GetFileNameWithoutExtension(_CurrentWorkItem.OriginalName);
                    return true;
                case "DIRECTORY":
                    replacementValue = _ConfigurationDirectory.Path;
                    return true;
                // FULLPATH and WORKITEMFILENAME both give the work item's current Filename, not
                // its OriginalName.
                case "FULLPATH":
                    replacementValue = _CurrentWorkItem.Filename;
                    return true;
                case "WORKITEMFILENAME":
                    replacementValue = _CurrentWorkItem.Filename;
                    return true;
                case "RND":
                    // Convert.ToInt32 rounds to the nearest integer, so the result runs from 0 to
                    // 1000 inclusive; for example, 999.7 becomes 1000. The seed comes from the
                    // clock, so calls that read the same tick value give the same number.
                    Random rand = new Random((int)DateTime.Now.Ticks);
                    replacementValue = Convert.ToInt32(rand.NextDouble() * 1000.0).ToString();
                    return true;
                case "ARCHIVEPATH":
                    replacementValue = _FPConfiguration.Services.ArchiveDirectory;
                    return true;
            }
            return false;
        }

        bool IsSymbol(string key, ref string replacementValue)
        {
            if (SimpleSymbols(key, ref replacementValue))
            {
                return true;
            }
            else if (key.Length > 5 && "DATE" == key.Substring(0, 4).ToUpper())
            {
                int length = key.Length - 6;
                string dateFormat = key.Substring(5, length);
                replacementValue = DateTime.Now.ToString(dateFormat);
                return true;
            }
            return false;
        }

        bool GetFileTypeKey(string key, ref string replacementValue)
        {
            // Parameter names match exactly and case-sensitively, and the first match wins.
            // GetDirectoryKey works the same way on the directory's list.
            List<ConfigurationFileTypeParameter> parameters = _ConfigurationFileType.Parameters;
            foreach (ConfigurationFileTypeParameter parameter in parameters)
            {
                if (key == parameter.Name)
                {
                    replacementValue = parameter.Value;
                    return true;
                }
            }
            return false;
        }

        bool GetDirectoryKey(string key, ref string replacementValue)
        {
            List<ConfigurationDirectoryParameter> parameters = _ConfigurationDirectory.Parameters;
            foreach (ConfigurationDirectoryParameter parameter in parameters)
            {
                if (key == parameter.Name)
                {
                    replacementValue = parameter.Value;
                    return true;
                }
            }
            return false;
        }

        bool GetServicesKey(string key, ref string replacementValue)
        {
            ConfigurationServicesParameter[] parameters = _FPConfiguration.Services.Parameters;
            // A null parameter array counts as no match.
            if (null == parameters)
            {
                return false;
            }
            foreach (ConfigurationServicesParameter parameter in parameters)
            {
                if (key == parameter.Name)
                {
                    replacementValue = parameter.Value;
                    return true;
                }
            }
            return false;
        }

        bool GetEnvironmentKey(string key, ref string replacementValue)
        {
            // GetEnvironmentVariable returns null for an undefined variable, which then falls
            // through to the exception in GetValue.
            string value = Environment.GetEnvironmentVariable(key);

            if (null == value)
            {
                return false;
            }
            else
            {
                replacementValue = value;
                return true;
            }
        }

        #region INameTable Members

        public void Add(string key, string value)
        {
        }

        public string GetValue(string key)
        {
            // The order of sources decides precedence: a file type parameter with the name of a
            // built-in symbol, such as GUID, is never reached.
            string value = string.Empty;
            bool result = false;

            result = IsSymbol(key, ref value);
            if (result)
            {
                return value;
            }
            result = GetFileTypeKey(key, ref value);
            if (result)
            {
                return value;
            }
            result = GetDirectoryKey(key, ref value);
            if (result)
            {
                return value;
            }
            result = GetServicesKey(key, ref value);
            if (result)
            {
                return value;
            }
            result = GetEnvironmentKey(key, ref value);
            if (result)
            {
                return value;
            }
            else
            {
                // A key found nowhere throws rather than returning empty text, so an unknown
                // placeholder is not silently replaced.
                throw new FileProcessorSymbolTableException("Could not find " + key);
            }
        }

        #endregion
    }
}
