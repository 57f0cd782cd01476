/*
 * Checks how ${NAME} placeholders are replaced when a StringProcessor works over a
 * FileProcessorSymbolTable built from a configuration and a work item. Substitute always uses the
 * same work item, whose file is in /work but whose OriginalName is /in/report.txt, so the tests
 * can tell which names read which path. The tests cover built-in names, the lookup order for
 * parameters, and the errors for unknown names and IDs.
 */
using System;
using PrileVia.Components;
using PrileVia.FileProcessor;
using PrileVia.FileProcessor.Settings;
using Xunit;

namespace PrileVia.Tests
{
    public class SymbolTableTests
    {
        /// <summary>
        /// Only tests that read it share this configuration; its workflow name is never loaded
        /// here.
        /// </summary>
        private static Configuration _Configuration = TestData.NewConfiguration(TestData.NewFolder(), "unused, unused");

        private static string Substitute(Configuration configuration, string text)
        {
            WorkItem workItem = new WorkItem("/work/report_1234.txt", "T1", "D1");
            // FILENAME, FILENAMENOEXT and EXT come from this original name, while FULLPATH and
            // WORKITEMFILENAME give the working file, as the expected values below show.
            workItem.OriginalName = "/in/report.txt";
            return new StringProcessor(new FileProcessorSymbolTable(configuration, workItem)).SubstituteStringValues(text);
        }

        [Fact]
        public void BuiltInNamesResolveFromTheWorkItemAndTheConfiguration()
        {
            string result = Substitute(_Configuration,
                "${FILENAME}|${filenamenoext}|${EXT}|${DIRECTORY}|${FULLPATH}|${WORKITEMFILENAME}|${ARCHIVEPATH}|${DATE(yyyy-MM-dd)}");

            // DIRECTORY resolves to directory D1's path rather than the work item's folder, and
            // ARCHIVEPATH to the services archive folder; the lowercase ${filenamenoext} shows
            // that names match regardless of case.
            Assert.Equal(string.Join("|", "report.txt", "report", ".txt", _Configuration.Directories[0].Path,
                "/work/report_1234.txt", "/work/report_1234.txt", _Configuration.Services.ArchiveDirectory,
                DateTime.Now.ToString("yyyy-MM-dd")), result);

            string[] generated = Substitute(_Configuration, "${GUID}|${RND}").Split('|');
            Guid guid;
            Assert.True(Guid.TryParse(generated[0], out guid));
            // RND is expected between 0 and 1000, both ends included.
            Assert.InRange(int.Parse(generated[1]), 0, 1000);

            // A "${" that is never closed is plain text.
            Assert.Equal("report.txt costs ${5", Substitute(_Configuration, "${FILENAME} costs ${5"));
        }

        [Fact]
        public void ParametersAreLookedUpInFileTypeDirectoryServicesThenEnvironmentOrder()
        {
            Configuration configuration = TestData.NewConfiguration(TestData.NewFolder(), "unused, unused");
            // A is set at all three levels, B at directory and services, C only at services, so
            // each placeholder shows which level wins.
            configuration.FileTypes[0].Parameters.Add(new ConfigurationFileTypeParameter { Name = "A", Value = "type" });
            foreach (string name in new[] { "A", "B" })
            {
                configuration.Directories[0].Parameters.Add(new ConfigurationDirectoryParameter { Name = name, Value = "dir" });
            }
            configuration.Services.Parameters = new[]
            {
                new ConfigurationServicesParameter { Name = "A", Value = "services" },
                new ConfigurationServicesParameter { Name = "B", Value = "services" },
                new ConfigurationServicesParameter { Name = "C", Value = "services" }
            };
            // A unique name means nothing else defines the variable; it is set for this process
            // only.
            string variable = "FP_TEST_" + Guid.NewGuid().ToString("N");
            Environment.SetEnvironmentVariable(variable, "environment");

            Assert.Equal("type dir services environment", Substitute(configuration, "${A} ${B} ${C} ${" + variable + "}"));
        }

        [Fact]
        public void AnUnknownNameOrIDThrows()
        {
            // The sample configuration has no services parameters: that is no match, not an error.
            Assert.Null(_Configuration.Services.Parameters);
            Assert.Throws<FileProcessorSymbolTableException>(() => Substitute(_Configuration, "${NO_SUCH_NAME_ANYWHERE}"));
            // An unknown directory ID D9 or file type ID T9 fails when the table is built, before
            // any text is substituted.
            Assert.Throws<FileProcessorSymbolTableException>(() => new FileProcessorSymbolTable(_Configuration, new WorkItem("x.txt", "T1", "D9")));
            Assert.Throws<FileProcessorSymbolTableException>(() => new FileProcessorSymbolTable(_Configuration, new WorkItem("x.txt", "T9", "D1")));
        }
    }
}
