/*
 * Builds throwaway folders and an in-memory Configuration for the tests. NewConfiguration creates
 * the In, Working, Archive and Out folders under the given root and links one directory to one
 * file type to one workflow by their IDs, so callers only choose which workflow type is loaded.
 * Tests reach the parts by index, such as Directories[0], and FileTypes[0].Parameters[0] for the
 * Out folder, so this order must stay.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PrileVia.FileProcessor.Settings;

namespace PrileVia.Tests
{
    /// <summary>
    /// A configuration with one directory (D1), one file type (T1, *.txt) and one workflow (W1),
    /// all of whose folders lie under a new temporary folder.
    /// </summary>
    public static class TestData
    {
        public static string NewFolder()
        {
            // A GUID in N format gives a new 32-hex-digit name on each call, so tests never share
            // a folder; nothing here deletes it.
            string folder = Path.Combine(Path.GetTempPath(), "fp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static Configuration NewConfiguration(string root, string workflowStrongName)
        {
            // CreateDirectory does nothing when the folder exists, so one root can be reused, as
            // WorkflowStepTests does for several configurations.
            foreach (string name in new[] { "In", "Working", "Archive", "Out" })
            {
                Directory.CreateDirectory(Path.Combine(root, name));
            }
            Configuration configuration = new Configuration();
            // Services.Parameters is left unset; SymbolTableTests asserts that it is null.
            configuration.Services = new ConfigurationServices
            {
                WorkingDirectory = Path.Combine(root, "Working"),
                ArchiveDirectory = Path.Combine(root, "Archive"),
                AssemblyDirectory = AppDomain.CurrentDomain.BaseDirectory,
                PollingTime = "1"
            };
            configuration.Workflows = new List<ConfigurationWorkflow>
            {
                new ConfigurationWorkflow { ID = "W1", Name = "Workflow", WorkflowStrongName = workflowStrongName }
            };
            configuration.FileTypes = new List<ConfigurationFileType>
            {
                new ConfigurationFileType
                {
                    ID = "T1", Name = "Text", FilePattern = "*.txt", WorkflowID = "W1",
                    Parameters = new List<ConfigurationFileTypeParameter>
                    {
                        new ConfigurationFileTypeParameter { Name = "OUT", Value = Path.Combine(root, "Out") }
                    }
                }
            };
            configuration.Directories = new List<ConfigurationDirectory>
            {
                new ConfigurationDirectory
                {
                    ID = "D1", Name = "Input", Path = Path.Combine(root, "In"),
                    DirectoryFileTypes = new List<string> { "T1" },
                    Parameters = new List<ConfigurationDirectoryParameter>()
                }
            };
            return configuration;
        }
    }
}
