/*
 * Tests the static ConfigurationManager against XML files written under folders from
 * TestData.NewFolder. The tests cover reading a configuration into its Directories, FileTypes,
 * Services and Workflows, and saving it with a backup of the file it replaces. They also cover
 * lookups by ID, and reading workflow designer settings with their fallbacks. The save test also
 * writes a backup into the current directory and removes it itself.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using PrileVia.FileProcessor.Settings;
using Xunit;
using ConfigurationManager = PrileVia.FileProcessor.ConfigurationManager;

namespace PrileVia.Tests
{
    public class ConfigurationManagerTests
    {
        /// <summary>
        /// Two FileType entries share the ID T1, so the lookup test can show that the first one,
        /// named Text, is returned; PollingTime is read as the string 7, not a number.
        /// </summary>
        private const string ConfigurationXml = @"<?xml version=""1.0""?>
<Configuration>
  <Directories>
    <Directory><ID>D1</ID><Name>Input</Name><Path>/data/in</Path>
      <DirectoryFileTypes><FileTypeID>T1</FileTypeID></DirectoryFileTypes>
      <Parameters><Parameter><Name>Client</Name><Value>Acme</Value></Parameter></Parameters>
    </Directory>
  </Directories>
  <FileTypes>
    <FileType><ID>T1</ID><Name>Text</Name><FilePattern>*.txt</FilePattern><WorkflowID>W1</WorkflowID></FileType>
    <FileType><ID>T1</ID><Name>Duplicate</Name></FileType>
  </FileTypes>
  <Services>
    <WorkingDirectory>/data/work</WorkingDirectory><ArchiveDirectory>/data/archive</ArchiveDirectory>
    <AssemblyDirectory>/data/flows</AssemblyDirectory><PollingTime>7</PollingTime>
    <Parameters><Parameter><Name>Host</Name><Value>localhost</Value></Parameter></Parameters>
  </Services>
  <Workflows>
    <Workflow><ID>W1</ID><Name>Copy</Name><WorkflowStrongName>testWorkflow1.wftestWorkflow1, testWorkflow1</WorkflowStrongName></Workflow>
  </Workflows>
</Configuration>";

        [Fact]
        public void ReadConfigurationReadsTheFileOrGivesNull()
        {
            string folder = TestData.NewFolder();
            string path = Path.Combine(folder, "config.xml");
            File.WriteAllText(path, ConfigurationXml);

            Configuration configuration = ConfigurationManager.ReadConfiguration(path);

            ConfigurationDirectory directory = configuration.Directories[0];
            // Each directory field and its first file type and parameter are checked in one array
            // comparison, so a mismatch reports the whole row.
            Assert.Equal(new[] { "D1", "Input", "/data/in", "T1", "Client", "Acme" },
                new[] { directory.ID, directory.Name, directory.Path, directory.DirectoryFileTypes[0], directory.Parameters[0].Name, directory.Parameters[0].Value });
            Assert.Equal(new[] { "*.txt", "W1" }, new[] { configuration.FileTypes[0].FilePattern, configuration.FileTypes[0].WorkflowID });
            ConfigurationServices services = configuration.Services;
            Assert.Equal(new[] { "/data/work", "/data/archive", "/data/flows", "7", "Host", "localhost" },
                new[] { services.WorkingDirectory, services.ArchiveDirectory, services.AssemblyDirectory, services.PollingTime, services.Parameters[0].Name, services.Parameters[0].Value });
            Assert.Equal("testWorkflow1.wftestWorkflow1, testWorkflow1", configuration.Workflows[0].WorkflowStrongName);

            // An unclosed document and an absent file both make ReadConfiguration return null
            // rather than throw.
            File.WriteAllText(Path.Combine(folder, "broken.xml"), "<Configuration><Services>");
            Assert.Null(ConfigurationManager.ReadConfiguration(Path.Combine(folder, "broken.xml")));
            Assert.Null(ConfigurationManager.ReadConfiguration(Path.Combine(folder, "missing.xml")));
        }

        [Fact]
        public void SaveConfigurationWritesAFileThatReadsBackAndBacksUpTheOldOne()
        {
            // A GUID in the file name keeps the backup name, which is built from this name, apart
            // from that of any other run sharing the current directory.
            string path = Path.Combine(TestData.NewFolder(), "saved_" + Guid.NewGuid().ToString("N") + ".xml");
            // The configuration starts with a workflow named Workflow; the backup assertion below
            // relies on that name.
            Configuration configuration = TestData.NewConfiguration(TestData.NewFolder(), "A.B, C");

            ConfigurationManager.SaveConfiguration(configuration, path);
            configuration.Workflows[0].Name = "Changed";
            // The second save replaces an existing file, so the backup holds the first save's
            // content with the old name, while the file itself holds Changed.
            ConfigurationManager.SaveConfiguration(configuration, path);

            Assert.Equal("Changed", ConfigurationManager.ReadConfiguration(path).Workflows[0].Name);
            // The backup is named after the file without its folder, so it lands in the current directory.
            string backup = Path.GetFileNameWithoutExtension(path) + ".backup";
            Assert.Equal("Workflow", ConfigurationManager.ReadConfiguration(backup).Workflows[0].Name);
            // Removed by hand because it lies outside the scratch folders.
            File.Delete(backup);
        }

        [Fact]
        public void GetByIDFindsTheFirstItemWithThatIDOrNull()
        {
            string path = Path.Combine(TestData.NewFolder(), "config.xml");
            File.WriteAllText(path, ConfigurationXml);
            Configuration configuration = ConfigurationManager.ReadConfiguration(path);

            Assert.Equal("Input", ConfigurationManager.GetDirectoryByID(configuration, "D1").Name);
            // Both file types carry T1; the first, named Text, is the one returned.
            Assert.Equal("Text", ConfigurationManager.GetFileTypeByID(configuration, "T1").Name);
            Assert.Equal("Copy", ConfigurationManager.GetWorkflowByID(configuration, "W1").Name);
            // IDs are matched case sensitively: d1 does not find D1.
            Assert.Null(ConfigurationManager.GetDirectoryByID(configuration, "d1"));
            Assert.Null(ConfigurationManager.GetFileTypeByID(configuration, "T2"));
            Assert.Null(ConfigurationManager.GetWorkflowByID(configuration, "W2"));
        }

        [Fact]
        public void WorkflowDesignerSettingsAreReadAndApplied()
        {
            string folder = TestData.NewFolder();
            string path = Path.Combine(folder, "designer.xml");
            File.WriteAllText(path, @"<WorkflowDesignerConfiguration>
  <WorkflowOutputDirectory>/data/xoml</WorkflowOutputDirectory><AssemblyOutputDirectory>/data/flows</AssemblyOutputDirectory>
  <Libraries><Library>/data/lib</Library></Libraries>
  <ReferencedAssemblies><Assembly>PrileVia.dll</Assembly><Assembly>System.Workflow.dll</Assembly></ReferencedAssemblies>
</WorkflowDesignerConfiguration>");

            WorkflowDesignerConfiguration settings = ConfigurationManager.ReadWorkflowConfiguration(path);

            Assert.Equal("/data/xoml", ConfigurationManager.GetXOMLDirectory(settings));
            Assert.Equal("/data/flows", ConfigurationManager.GetAssemblyDirectory(settings));
            StringCollection libraries = new StringCollection { "/existing" };
            // Library folders are appended after what the collection already held, so /existing
            // stays at index zero and /data/lib follows.
            ConfigurationManager.AddLibraryDirectories(libraries, settings);
            Assert.Equal(new[] { "/existing", "/data/lib" }, new[] { libraries[0], libraries[1] });
            StringCollection assemblies = new StringCollection();
            ConfigurationManager.AddReferencedAssemblies(assemblies, settings);
            Assert.Equal(new[] { "PrileVia.dll", "System.Workflow.dll" }, new[] { assemblies[0], assemblies[1] });

            WorkflowDesignerConfiguration empty = new WorkflowDesignerConfiguration();
            // A settings object with neither folder set falls back to the process's current
            // directory for both the XOML and the assembly folder.
            Assert.Equal(Environment.CurrentDirectory, ConfigurationManager.GetXOMLDirectory(empty));
            Assert.Equal(Environment.CurrentDirectory, ConfigurationManager.GetAssemblyDirectory(empty));
            // A missing designer settings file gives null, as ReadConfiguration does.
            Assert.Null(ConfigurationManager.ReadWorkflowConfiguration(Path.Combine(folder, "missing.xml")));
        }
    }
}
