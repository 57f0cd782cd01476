/*
 * Reads a whole file as text and sends it as the body of a single HTTP POST to a URL given on the
 * command line, then reports whether the server answered with status 200.
 */
using System;
using System.IO;
using System.Net;

namespace SimplePostApp
{
    class Program
    {
        static void Main(string[] args)
        {
            // The URL comes first and the file path second; any further arguments are ignored.
            if (args.Length < 2)
            {
                Console.WriteLine("Post url file");
                return;
            }

            var url = args[0];
            var file = args[1];

            if (!File.Exists(file))
            {
                Console.WriteLine("File does not exist");
                return;
            }

            // The file is read fully into memory and the reader closed before any network call is
            // made.
            var sr = new StreamReader(file);
            var json = sr.ReadToEnd();
            sr.Close();

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "POST";

            using (var streamWriter = httpWebRequest.GetRequestStream())
            {
                // The text is sent as UTF-8, so every character of the file arrives as it is.
                var data = System.Text.Encoding.UTF8.GetBytes(json);
                streamWriter.Write(data, 0, data.Length);
                streamWriter.Close();
            }

            var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

            // Only status 200 counts as success; any other code, even another 2xx, prints Error.
            if (HttpStatusCode.OK == httpResponse.StatusCode)
            {
                Console.WriteLine("Done!");
            }
            else
            {
                Console.WriteLine("Error");
            }
            httpResponse.Close();
        }
    }
}
