/*
 * Workflow activity that downloads a resource over HTTP and saves the body to a file. URL and
 * DownloadPath are templates expanded per work item by a StringProcessor built from the processor
 * configuration and the current work item. The request carries the process's default credentials,
 * and WriteFile copies the response stream to disk in 4 KB chunks. Any exception, including a
 * missing data service, is logged and turned into a Faulting status rather than thrown.
 */
using System;
using System.Net;
using System.IO;
using System.Workflow.ComponentModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using PrileVia.Components;
using PrileVia.Components.Logging;


namespace PrileVia.FileProcessor.Activities
{
    public class HTTPGet : Activity
    {
        public static DependencyProperty URLProperty = DependencyProperty.Register("URL", typeof(string), typeof(PrileVia.FileProcessor.Activities.HTTPGet));
        public static DependencyProperty DownloadPathProperty = DependencyProperty.Register("DownloadPath", typeof(string), typeof(PrileVia.FileProcessor.Activities.HTTPGet));
        private string _URL;
        private string _DownloadPath;

        [DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.Name = "HTTPGet";
        }

        public HTTPGet()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Copies responseStream into a newly created file, overwriting any existing one, until
        /// Read returns 0. Read may return fewer bytes than asked, so each write uses bytesRead;
        /// for a 10,000-byte body delivered in full chunks the reads yield 4096, 4096, 1808 and
        /// then 0, and the last pass writes nothing.
        /// </summary>
        private void WriteFile(Stream responseStream, string outputFileName)
        {
            using (BinaryWriter bw = new BinaryWriter(File.Create(outputFileName)))
            {
                int bytesRead = 0;
                byte[] transferBytes = new byte[4096];

                do
                {
                    bytesRead = responseStream.Read(transferBytes, 0, transferBytes.Length);
                    bw.Write(transferBytes, 0, bytesRead);
                }
                while (bytesRead != 0);

                bw.Flush();
            }
        }

        [Description("URL of the file to be downloaded.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("HTTP GET")]
        public string URL
        {
            get { return _URL; }
            set { _URL = value; }
        }


        [Browsable(true),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
         Category("HTTP GET"),
         Description("Path to put the downloaded file")]
        public string DownloadPath
        {
            get { return _DownloadPath; }
            set { _DownloadPath = value; }
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            try
            {
                Logger.LogEnter();

                IProcessorDataService processorDataService = executionContext.GetService(typeof(IProcessorDataService)) as IProcessorDataService;

                if (null == processorDataService)
                {
                    throw new InvalidOperationException("Can't get the service!");
                }


                WorkItem workItem = processorDataService.GetWorkItem();


                StringProcessor stringProcessor = new StringProcessor(new FileProcessorSymbolTable(processorDataService.GetConfiguration(), workItem));

                string url = stringProcessor.SubstituteStringValues(URL);
                string destination = stringProcessor.SubstituteStringValues(DownloadPath);
                Logger.LogInfo("HTTPGet", "Getting: {0}\nDestination: {1}", url, destination);

                // Create picks the request type from the URL scheme, and the cast to
                // HttpWebResponse below expects an HTTP or HTTPS URL.
                WebRequest webRequest = HttpWebRequest.Create(url);
                // DefaultCredentials supplies the identity the workflow host runs under, for
                // servers that require Windows authentication.
                webRequest.Credentials = CredentialCache.DefaultCredentials;
                // GetResponse throws a WebException for error status codes, so a 404 or 500 lands
                // in the catch block before WriteFile creates any file.
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    WriteFile(responseStream, destination);
                }
                Logger.LogInfo("HTTPGet", "Download complete");

                Logger.LogLeave();
                return base.Execute(executionContext);
            }

            catch (Exception ex)
            {
                Logger.LogError("HTTPGET ERROR", "An error occured in HTTPGet!\nError: {0}", ex.Message);
                Logger.LogLeave();

                return ActivityExecutionStatus.Faulting;
            }

        }
    }
}
