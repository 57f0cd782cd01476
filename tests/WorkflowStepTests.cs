/*
 * Runs each test workflow through FileProcessor.ProcessWorkItem and checks the files, log entries
 * and network traffic it produces. A test first builds a configuration whose file type names the
 * workflow type, then writes the given bytes to a fresh report_GUID.txt in the working folder and
 * hands that work item to the processor; the overload without a name reuses the last
 * configuration. A TraceLog made for each test instance and disposed afterwards catches the
 * processor's messages for matching. HTTP and mail steps talk to LocalHttpServer and
 * LocalSmtpServer.
 */
using System;
using System.Diagnostics;
using System.IO;
using PrileVia.FileProcessor;
using PrileVia.FileProcessor.Settings;
using Xunit;

namespace PrileVia.Tests
{
    /// <summary>
    /// Each step run as the processor runs it: FileProcessor.ProcessWorkItem loads the file type's
    /// workflow from the assembly folder and runs it on a work item in the working folder.
    /// </summary>
    public class WorkflowStepTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own capture and root
        /// folder.
        /// </summary>
        private TraceLog _Log = new TraceLog();
        private string _Root = TestData.NewFolder();
        private string _Out;
        private Configuration _Configuration;

        private WorkItem Process(string workflowStrongName, byte[] content)
        {
            // The same root is used on every call, so the folders are reused and files already in
            // Out stay.
            _Configuration = TestData.NewConfiguration(_Root, workflowStrongName);
            _Out = _Configuration.FileTypes[0].Parameters[0].Value;
            return Process(content);
        }

        private WorkItem Process(byte[] content)
        {
            // The GUID keeps repeated runs in one test from colliding, while OriginalName stays
            // report.txt, so outputs named from FILENAME keep the same name.
            WorkItem workItem = new WorkItem(Path.Combine(_Configuration.Services.WorkingDirectory, "report_" + Guid.NewGuid() + ".txt"), "T1", "D1");
            workItem.OriginalName = Path.Combine(_Configuration.Directories[0].Path, "report.txt");
            File.WriteAllBytes(workItem.Filename, content);
            new FileProcessor.FileProcessor(workItem, _Configuration).ProcessWorkItem(null);
            return workItem;
        }

        public void Dispose()
        {
            _Log.Dispose();
        }

        private string[] OutFiles()
        {
            // Names are sorted ordinally so the expected arrays can be written in a fixed order.
            string[] names = Array.ConvertAll(Directory.GetFiles(_Out), Path.GetFileName);
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        /// <summary>
        /// The files that this process holds open, as ls lists its descriptors.
        /// </summary>
        private static string OpenFiles()
        {
            // On Linux, /proc/PID/fd holds one entry per open descriptor, and ls -l shows the path
            // each one points to.
            ProcessStartInfo start = new ProcessStartInfo("ls", "-l /proc/" + System.Diagnostics.Process.GetCurrentProcess().Id + "/fd")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (System.Diagnostics.Process ls = System.Diagnostics.Process.Start(start))
            {
                return ls.StandardOutput.ReadToEnd();
            }
        }

        private static byte[] Text(string text)
        {
            return System.Text.Encoding.ASCII.GetBytes(text);
        }

        [Fact]
        public void SampleWorkflowTracesTheWorkItemAndCopiesTheFile()
        {
            _Configuration = TestData.NewConfiguration(_Root, "testWorkflow1.wftestWorkflow1, testWorkflow1");
            // Names present before the run are saved so an older copy is not taken for this run's
            // copy.
            string[] before = Directory.GetFiles(Environment.CurrentDirectory, @"c:\temp\report_*");

            WorkItem workItem = Process(Text("sample"));

            // The sample workflow is expected to trace three \n-separated lines naming the
            // directory, the file type and the working file.
            Assert.True(_Log.Contains("Directory ID: D1\nFiletype ID: T1\nFilename: " + workItem.Filename + "\n"));
            // Its destination, c:\temp\..., is a name in the current directory on this machine.
            string[] copies = Directory.GetFiles(Environment.CurrentDirectory, @"c:\temp\report_*");
            string copy = Assert.Single(copies, c => Array.IndexOf(before, c) < 0);
            Assert.Equal("sample", File.ReadAllText(copy));
            File.Delete(copy);
            // The working file is expected to be gone after a successful run.
            Assert.False(File.Exists(workItem.Filename));
        }

        [Fact]
        public void FileStepsCopyMoveAndDeleteOnPlaceholderPaths()
        {
            WorkItem workItem = Process("PrileVia.Tests.FileStepsWorkflow, Tests", Text("data"));

            // The dated copy carries today's date; temp.txt and deleted.txt are gone, and no never
            // file appears.
            Assert.Equal(new[] { "last.txt", "moved.txt", "report_" + DateTime.Now.ToString("yyyyMMdd") + ".txt" }, OutFiles());
            // The failed move of the absent file is only logged, because last.txt, made by the
            // final step, still exists.
            Assert.True(_Log.Contains("The source file (" + _Out + "/absent) does not exist."));
            Assert.False(File.Exists(workItem.Filename));
        }

        [Fact]
        public void ZipAndUnzipGiveBackTheSameBytes()
        {
            byte[] content = new byte[5000];
            // A fixed seed gives the same content on every run.
            new Random(7).NextBytes(content);

            Process("PrileVia.Tests.ZipWorkflow, Tests", content);

            // Unzipping report.txt out of report.zip must give back the original bytes.
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(_Out, "unzipped.txt")));
            Assert.Equal(new[] { "report.txt", "report.zip", "unzipped.txt" }, OutFiles());

            // Overwrite is off: an existing destination is kept, and the step fails.
            File.Delete(Path.Combine(_Out, "report.txt"));
            // Only report.txt was deleted, so the copy step gets past its own destination and the
            // failure comes later in the workflow.
            Process(Text("other"));
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(_Out, "unzipped.txt")));
            Assert.True(_Log.Contains("An error in the workflow:"));
        }

        [Fact]
        public void ExecuteApplicationRunsTheProgramAndLogsItsExitCode()
        {
            WorkItem workItem = Process("PrileVia.Tests.ExecuteWorkflow, Tests", Text("run"));

            Assert.Equal("run", File.ReadAllText(Path.Combine(_Out, "executed.txt")));
            // The logged command line shows the placeholders already replaced by the working path
            // and the Out folder.
            Assert.True(_Log.Contains(string.Format("Executing : /bin/sh -c \"cp '{0}' '{1}/executed.txt'; exit 3\"", workItem.Filename, _Out)));
            // A non-zero exit code is logged, and the copy the shell made before exiting remains.
            Assert.True(_Log.Contains("exit code: 3"));
        }

        [Fact]
        public void HttpStepsDownloadAndPost()
        {
            using (LocalHttpServer server = new LocalHttpServer())
            {
                _Configuration = TestData.NewConfiguration(_Root, "PrileVia.Tests.HttpWorkflow, Tests");
                // The URL ends with a slash, so ${URL}download becomes a request for /download.
                _Configuration.FileTypes[0].Parameters.Add(new ConfigurationFileTypeParameter { Name = "URL", Value = server.Url });
                _Out = _Configuration.FileTypes[0].Parameters[0].Value;

                Process(Text("payload"));

                Assert.Equal("path:/download", File.ReadAllText(Path.Combine(_Out, "downloaded.txt")));
                Assert.Equal("reply:payload", File.ReadAllText(Path.Combine(_Out, "reply.txt")));
                // Two posts arrive, the one whose reply is saved and the one with IgnoreResponse,
                // and both carry the file's bytes.
                Assert.Equal(new[] { Text("payload"), Text("payload") }, new[] { server.Received.Take(), server.Received.Take() });
                // ignored.txt is missing, so an ignored response is not written.
                Assert.Equal(new[] { "downloaded.txt", "reply.txt" }, OutFiles());

                // A file that is not text is posted byte for byte.
                byte[] binary = { 0x00, 0xFF, 0xFE, 0xE9, 0x0A, 0xC3 };
                // This run reuses the configuration and the server from above.
                Process(binary);
                Assert.Equal(new[] { binary, binary }, new[] { server.Received.Take(), server.Received.Take() });
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task SendMailDeliversTheBodyFileWithTheAttachment()
        {
            // Started before the workflow, so port 25 is already listening when SendMail connects.
            System.Threading.Tasks.Task<string> message = LocalSmtpServer.ReceiveOne();

            WorkItem workItem = Process("PrileVia.Tests.SendMailWorkflow, Tests", Text("mail body text"));

            string data = await message;
            Assert.Contains("Subject: File processed", data);
            Assert.Contains("mail body text", data);
            // The attachment is named after the working file, and its bytes appear base64-encoded.
            Assert.Contains("name=" + Path.GetFileName(workItem.Filename), data);
            Assert.Contains(Convert.ToBase64String(Text("mail body text")), data);
            // After sending, the process must no longer hold the working file open.
            Assert.DoesNotContain(Path.GetFileName(workItem.Filename), OpenFiles());

            message = LocalSmtpServer.ReceiveOne();
            Process("PrileVia.Tests.SendMailWithoutBodyWorkflow, Tests", Text("x"));
            // The missing body file is logged, yet the next step still runs, as the after copy
            // shows.
            Assert.True(_Log.Contains("File does not exist!"));
            Assert.Equal(new[] { "after" }, OutFiles());
            data = await message;
            Assert.Contains("Subject: No body", data);
            // Everything after the first blank line, where the headers end, is empty, so no body
            // text was sent.
            Assert.Equal("", data.Substring(data.IndexOf(Environment.NewLine + Environment.NewLine)).Trim());
        }

        [Fact]
        public void AFailingStepTerminatesTheWorkflowAndIsLogged()
        {
            WorkItem workItem = Process("PrileVia.Tests.FailingCopyWorkflow, Tests", Text("x"));
            // A copy from a missing source stops the workflow: the later copy to after never runs
            // and the working file stays.
            Assert.True(_Log.Contains("An error in the workflow: Could not find file \"" + _Out + "/absent\""));
            Assert.Empty(OutFiles());
            Assert.True(File.Exists(workItem.Filename));

            using (LocalHttpServer server = new LocalHttpServer())
            {
                // A new root, so this part starts with an empty Out folder.
                _Configuration = TestData.NewConfiguration(TestData.NewFolder(), "PrileVia.Tests.FailingGetWorkflow, Tests");
                _Configuration.FileTypes[0].Parameters.Add(new ConfigurationFileTypeParameter { Name = "URL", Value = server.Url });
                _Out = _Configuration.FileTypes[0].Parameters[0].Value;

                Process(Text("x"));

                // HTTPGet logs the 404 for /missing, and then the workflow reports the faulting
                // activity.
                Assert.True(_Log.Contains("An error occured in HTTPGet!\nError: The remote server returned an error: (404) Not Found."));
                Assert.True(_Log.Contains("An error in the workflow: The activity HTTPGet is faulting."));
                Assert.Empty(OutFiles());
            }
        }

        [Fact]
        public void AWorkflowThatCannotBeLoadedIsLoggedAndTheFileStays()
        {
            // An unknown type in a known assembly and an unknown assembly are both expected to be
            // logged the same way, with the working file kept.
            WorkItem noType = Process("PrileVia.Tests.NoSuchWorkflow, Tests", Text("x"));
            WorkItem noAssembly = Process("NoSuch.Workflow, NoSuchAssembly", Text("x"));

            Assert.True(File.Exists(noType.Filename));
            Assert.True(File.Exists(noAssembly.Filename));
            Assert.True(_Log.Contains("An error occurred loading: PrileVia.Tests.NoSuchWorkflow, Tests."));
            Assert.True(_Log.Contains("An error occurred loading: NoSuch.Workflow, NoSuchAssembly."));
        }
    }
}
