using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace PrileVia.Tests
{
    public class SimplePostAppTests
    {
        private static string Run(params string[] args)
        {
            string exe = Assembly.Load("SimplePostApp").Location;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public async Task PostsTheFileAndPrintsDone()
        {
            string file = Path.Combine(TestData.NewFolder(), "body.json");
            File.WriteAllText(file, "{\"order\": 42}");
            string url = string.Format("http://localhost:{0}/orders/", FreePort());
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                Task<string> received = Task.Run(() =>
                {
                    HttpListenerContext context = server.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.Close();
                    return context.Request.HttpMethod + " " + body;
                });

                Assert.Equal("Done!", Run(url, "\"" + file + "\""));
                Assert.Equal("POST {\"order\": 42}", await received);
            }
        }

        [Fact]
        public void MissingArgumentsOrFileAreReported()
        {
            Assert.Equal("Post url file", Run("http://localhost/"));
            Assert.Equal("File does not exist", Run("http://localhost/", "/no/such/file.json"));
        }
    }
}
