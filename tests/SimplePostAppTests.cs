/*
 * Starts the SimplePostApp program as a child process and checks what it prints, once against a
 * local HTTP server and once with bad arguments.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace PrileVia.Tests
{
    public class SimplePostAppTests
    {
        private static string Run(params string[] args)
        {
            // The referenced program's file is found through Assembly.Load and started under mono;
            // arguments are joined by spaces, so callers quote paths themselves.
            string exe = Assembly.Load("SimplePostApp").Location;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                // Output is read to the end before waiting, so a full pipe cannot block the child.
                process.WaitForExit();
                return output.Trim();
            }
        }

        [Fact]
        public void PostsTheFileAndPrintsDone()
        {
            string file = Path.Combine(TestData.NewFolder(), "body.json");
            File.WriteAllText(file, "{\"order\": 42, \"city\": \"Köln\"}");
            using (LocalHttpServer server = new LocalHttpServer())
            {
                Assert.Equal("Done!", Run(server.Url + "orders", "\"" + file + "\""));
                // The server must receive the file's exact bytes, including its non-ASCII letter.
                Assert.Equal(File.ReadAllBytes(file), server.Received.Take());
            }
        }

        [Fact]
        public void MissingArgumentsOrFileAreReported()
        {
            // With only one argument, the program is expected to print its usage line.
            Assert.Equal("Post url file", Run("http://localhost/"));
            Assert.Equal("File does not exist", Run("http://localhost/", "/no/such/file.json"));
        }
    }
}
