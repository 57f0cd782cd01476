/*
 * Reads and writes XML-serialized Configuration and WorkflowDesignerConfiguration objects on disk,
 * and looks up entries by ID inside a loaded Configuration. The two readers log a missing file or
 * any deserialization failure and return null instead of throwing. Callers must check for that
 * null before passing the result to the lookup and directory helpers, because those dereference it
 * directly. Saving copies an existing file to a backup before writing the new XML.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml.Serialization;
using PrileVia.FileProcessor.Settings;
using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor
{
	public class ConfigurationManager
	{
		/// <summary>
		/// The private constructor prevents instances, so every member is called statically.
		/// </summary>
		private ConfigurationManager() { }

		public static Configuration ReadConfiguration(string filePath)
		{
			try
			{
				if (File.Exists(filePath))
				{
					using (StreamReader reader = new StreamReader(filePath))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
						return (Configuration)serializer.Deserialize(reader);
					}
				}
				else
				{
					// A missing file is logged and yields null rather than an exception.
					Logger.LogError(
						"File Does not exist",
						"The config file does not exist.  Requested file: {0}",
						filePath);

					return null;
				}
			}
			catch (Exception e)
			{
				// Any failure, such as malformed XML, ends here; only the exception message is
				// logged.
				Logger.LogError(
					"Config Error",
					"An error occured reading the configuration file.  Error: {0}",
					e.Message);

				return null;
			}
		}

		public static ConfigurationDirectory GetDirectoryByID(Configuration config, string id)
		{
			// Linear scan that returns the first item whose ID equals id exactly, using
			// case-sensitive ordinal string equality. It returns null when nothing matches, and a
			// later duplicate ID is never reached. A null config or Directories throws.
			foreach (ConfigurationDirectory item in config.Directories)
			{
				if (id == item.ID)
				{
					return item;
				}
			}

			return null;
		}
		
		public static ConfigurationFileType GetFileTypeByID(Configuration config, string id)
		{
			// Same first-match, null-if-absent lookup as GetDirectoryByID, over FileTypes.
			foreach (ConfigurationFileType item in config.FileTypes)
			{
				if (id == item.ID)
				{
					return item;
				}
			}

			return null;
		}
		
		public static ConfigurationWorkflow GetWorkflowByID(Configuration config, string id)
		{
			// Same first-match, null-if-absent lookup, over Workflows.
			foreach(ConfigurationWorkflow item in config.Workflows)
			{
				if (id == item.ID)
				{
					return item;
				}
			}

			return null;
		}

        #region Configuration File Creation and Update
        public static void SaveConfiguration(Configuration configuration, string fileName)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Configuration));

            if(File.Exists(fileName))
            {
                // The backup name drops both the directory and the extension, so it is written
                // relative to the current directory. For example, C:\cfg\app.xml becomes
                // app.backup in the working directory. Passing true overwrites any earlier backup.
                File.Copy(fileName, Path.GetFileNameWithoutExtension(fileName) + ".backup", true);
                File.Delete(fileName);
            }

            using (StreamWriter fileStream = new StreamWriter(fileName))
            {
                // Unlike the readers, this method does not catch exceptions, so serialization or
                // IO errors reach the caller.
                xmlSerializer.Serialize(fileStream, configuration);
            }
        }
        #endregion

        #region Workflow Designer Configuration Settings
        /// <summary>
        /// Mirrors ReadConfiguration for the designer settings type and also returns null on a
        /// missing or unreadable file.
        /// </summary>
        public static WorkflowDesignerConfiguration ReadWorkflowConfiguration(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    using (StreamReader reader = new StreamReader(filePath))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(WorkflowDesignerConfiguration));
                        return (WorkflowDesignerConfiguration)serializer.Deserialize(reader);
                    }
                }
                else
                {
                    Logger.LogError(
                        "File Does not exist",
                        "The config file does not exist.  Requested file: {0}",
                        filePath);

                    return null;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(
                    "Config Error",
                    "An error occured reading the configuration file.  Error: {0}",
                    e.Message);

                return null;
            }
        }

        public static string GetXOMLDirectory(WorkflowDesignerConfiguration configuration)
        {
            // A null or empty setting falls back to the process's working directory as it is at
            // call time.
            if (String.IsNullOrEmpty(configuration.WorkflowOutputDirectory))
                return Environment.CurrentDirectory;
            else
                return configuration.WorkflowOutputDirectory;

        }

        public static string GetAssemblyDirectory(WorkflowDesignerConfiguration configuration)
        {
            if (String.IsNullOrEmpty(configuration.AssemblyOutputDirectory))
                return Environment.CurrentDirectory;
            else
                return configuration.AssemblyOutputDirectory;
        }

        public static void AddLibraryDirectories(StringCollection libraryCollection, WorkflowDesignerConfiguration configuration)
        {
            // Appends every entry to the caller's collection without clearing it or skipping
            // duplicates.
            foreach (string directory in configuration.Libraries)
            {
                libraryCollection.Add(directory);
            }
        }

        public static void AddReferencedAssemblies(StringCollection assemblyCollection,WorkflowDesignerConfiguration configuration)
        {
            // Same append-only copy as AddLibraryDirectories, from ReferencedAssemblies.
            foreach (string assembly in configuration.ReferencedAssemblies)
            {
                assemblyCollection.Add(assembly);
            }
        }
        #endregion
    }
}
