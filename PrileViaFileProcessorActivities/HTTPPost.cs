/*
 * Workflow activity that uploads a file's bytes as the body of an HTTP POST and optionally saves
 * the server's reply. URL, UploadSource and DownloadPath are templates expanded per work item by a
 * StringProcessor built from the processor configuration and the current work item. The request
 * body is streamed straight from the source file, and the response is then either written to
 * DownloadPath or discarded, depending on IgnoreResponse. Like HTTPGet, any exception is logged by
 * message and reported as a Faulting status instead of being thrown.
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
    public class HTTPPost : Activity
    {
        public static DependencyProperty URLProperty = DependencyProperty.Register("URL", typeof(string), typeof(PrileVia.FileProcessor.Activities.HTTPPost));
        public static DependencyProperty UploadSourceProperty = DependencyProperty.Register("UploadSource", typeof(string), typeof(PrileVia.FileProcessor.Activities.HTTPPost));
        public static DependencyProperty DownloadPathProperty = DependencyProperty.Register("DownloadPath", typeof(string), typeof(PrileVia.FileProcessor.Activities.HTTPPost));
        public static DependencyProperty IgnoreResponseProperty = DependencyProperty.Register("IgnoreResponse", typeof(bool), typeof(PrileVia.FileProcessor.Activities.HTTPPost));
        private string _URL;
        private string _UploadSource;
        private string _DownloadPath;
        private bool _IgnoreResponse;

        [DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.Name = "HTTPPost";
        }

        public HTTPPost()
        {
            InitializeComponent();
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
         Description("Path to the source being posted")]
        public string UploadSource
        {
            get { return _UploadSource; }
            set { _UploadSource = value; }
        }

        [Browsable(true),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
         Category("HTTP GET"),
         Description("Path to put the downloaded response")]
        public string DownloadPath
        {
            get { return _DownloadPath; }
            set { _DownloadPath = value; }
        }

        /// <summary>
        /// True if the response will simply be ignored
        /// </summary>
        [Browsable(true),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
         Category("HTTP GET"),
         Description("Ignore the response, dont write anything.")]
        public bool IgnoreResponse
        {
            get
            {
                return _IgnoreResponse;
            }
            set
            {
                _IgnoreResponse = value;
            }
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
                // UploadSource must name an existing readable file; File.OpenRead throws
                // otherwise, which ends in the catch block with nothing sent.
                string source = stringProcessor.SubstituteStringValues(UploadSource);

                string destination;

                // DownloadPath is expanded only when the response will be saved, so it may be left
                // empty when IgnoreResponse is true; the empty destination is never used in that
                // case.
                if (_IgnoreResponse == false)
                {
                    destination = stringProcessor.SubstituteStringValues(DownloadPath);
                }
                else
                {
                    destination = "";
                }

                Logger.LogInfo("HTTPPost", "Posting to {0}\nSource: {1}", url, source);

                WebRequest webRequest = HttpWebRequest.Create(url);
                webRequest.Credentials = CredentialCache.DefaultCredentials;
                // The source file's bytes are sent as they are, not decoded and encoded again.
                using (Stream postDataReader = File.OpenRead(source))
                {
                    // Method must be set before GetRequestStream, because HttpWebRequest refuses a
                    // request stream for the default GET verb.
                    webRequest.Method = "POST";

                    // Disposing the request stream finishes the body; the exchange is completed by
                    // GetResponse below.
                    using (Stream requestStreamWriter = webRequest.GetRequestStream())
                    {
                        postDataReader.CopyTo(requestStreamWriter);
                    }
                }

                // Logged once the body is fully copied, before any response has been received.
                Logger.LogInfo("HTTPost", "Post complete");

                // GetResponse is called even when the reply is ignored, because it completes the
                // exchange and surfaces error status codes as a WebException.
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    if (IgnoreResponse == false)
                    {
                        //Write the response
                        // false overwrites any existing file at destination instead of appending to
                        // it.
                        using (StreamReader responseStreamReader = new StreamReader(webResponse.GetResponseStream()))
                        using (StreamWriter responseStreamWriter = new StreamWriter(destination, false))
                        {
                            // The whole reply is buffered in memory by ReadToEnd and written as
                            // text: StreamReader decodes it (UTF-8 unless a byte order mark says
                            // otherwise) and StreamWriter encodes it again as UTF-8.
                            responseStreamWriter.Write(responseStreamReader.ReadToEnd());
                        }

                        Logger.LogInfo("HTTPPost", "Download complete");
                    }
                    else
                    {
                        Logger.LogInfo("HTTPPost", "Ignoring server response.");
                    }
                }

                Logger.LogLeave();
                return base.Execute(executionContext);
            }

            catch (Exception ex)
            {
                // Only the message is logged, so the stack trace is not recorded; the Faulting
                // status tells the workflow runtime the activity failed, and LogLeave keeps the
                // earlier LogEnter balanced.
                Logger.LogError("HTTPPost ERROR", "An error occured in HTTPPost!\nError: {0}", ex.Message);
                Logger.LogLeave();

                return ActivityExecutionStatus.Faulting;
            }

        }
    }
}
