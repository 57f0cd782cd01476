/*
 * Sends one email as a workflow step. Execute builds a MailMessage from the designer-set sender,
 * recipient, subject and body. It can read the body from a file and attach a file, then sends the
 * message through an SMTP client on the configured server. Only the body file path and the
 * attachment path go through the string processor built from configuration and the current work
 * item; the other fields are used as entered. There is no catch block, so errors propagate without
 * an error log entry.
 */
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor.Activities
{
    public class SendMail : Activity
    {
        /// <summary>
        /// Host name handed to the SmtpClient constructor. No port is set, so the client's default
        /// port is used.
        /// </summary>
        public static DependencyProperty MailServerProperty = DependencyProperty.Register("MailServer", typeof(string), typeof(SendMail));
        private string _MailServer;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Address of the mail server"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("Send Email")]
        public string MailServer
        {
            get { return _MailServer; }
            set { _MailServer = value; }
        }

        /// <summary>
        /// A single recipient. It is wrapped in MailAddress, so a null, empty or malformed value
        /// throws before anything is sent.
        /// </summary>
        public static DependencyProperty EmailAddressProperty = DependencyProperty.Register("EmailAddress", typeof(string), typeof(SendMail));
        private string _EmailAddress;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Email Address"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("Send Email")]
        public string EmailAddress
        {
            get { return _EmailAddress; }
            set { _EmailAddress = value; }
        }

        public static DependencyProperty FromAddressProperty = DependencyProperty.Register("FromAddress", typeof(string), typeof(SendMail));
        private string _FromAddress;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("From Email Address"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("Send Email")]
        public string FromAddress
        {
            get { return _FromAddress; }
            set { _FromAddress = value; }
        }

        public static DependencyProperty SubjectProperty = DependencyProperty.Register("Subject", typeof(string), typeof(SendMail));
        private string _Subject;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Subject"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("Send Email")]
        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        public static DependencyProperty BodyProperty = DependencyProperty.Register("Body", typeof(string), typeof(SendMail));
        private string _Body;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Body"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("Send Email")]
        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        /// <summary>
        /// Switches how Body is read. With false, Body is sent as the message text; with true, Body
        /// is a file path whose contents become the text.
        /// </summary>
        public static DependencyProperty PullBodyFromFileProperty = DependencyProperty.Register("PullBodyFromFile", typeof(bool), typeof(SendMail));
        private bool _PullBodyFromFile;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Body is file a filepath."), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("Send Email")]
        public bool PullBodyFromFile
        {
            get { return _PullBodyFromFile; }
            set { _PullBodyFromFile = value; }
        }

        /// <summary>
        /// Optional file path; null or empty means no attachment. It is tested before substitution,
        /// so a value that substitutes to empty still reaches the Attachment constructor.
        /// </summary>
        public static DependencyProperty AttachmentProperty = DependencyProperty.Register("Attachment", typeof(string), typeof(SendMail));
        private string _Attachment;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Attachment"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("Send Email")]
        public string Attachment
        {
            get { return _Attachment; }
            set { _Attachment = value; }
        }
        
        public SendMail() { InitializeComponent(); }

        /// <summary>
        /// Resolves the body from the fields alone. With PullBodyFromFile, it reads the whole file
        /// named by Body as a literal path with no substitution, and returns empty after logging if
        /// that file is missing. Otherwise it returns Body unchanged.
        /// </summary>
        private string GetBody()
        {
            if (_PullBodyFromFile)
            {
                if (System.IO.File.Exists(_Body))
                {
                    System.IO.StreamReader input = new System.IO.StreamReader(_Body);
                    string body = input.ReadToEnd();
                    input.Close();
                    return body;
                }
                else
                {
                    Logger.LogError("File does not exist!", "The specified file does not exist.\nFile: {0}", _Body);
                    return string.Empty;
                }
            }
            else
            {
                return _Body;
            }
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Logger.LogEnter();
            IProcessorDataService dataService = executionContext.GetService(typeof(IProcessorDataService)) as IProcessorDataService;
            if (null == dataService)
                throw new InvalidOperationException("Can't get the service!");
            // Fetched only to build the string processor below.
            WorkItem workItem = dataService.GetWorkItem();

            PrileVia.Components.StringProcessor processor = new PrileVia.Components.StringProcessor(new FileProcessorSymbolTable(dataService.GetConfiguration(), workItem));
            System.Net.Mail.MailMessage email = new System.Net.Mail.MailMessage();
            // MailAddress parses on construction. Bad From or To values fail here, before the body
            // file is read or the attachment is opened.
            email.From = new System.Net.Mail.MailAddress(_FromAddress);
            email.To.Add(new System.Net.Mail.MailAddress(_EmailAddress));
            email.Subject = _Subject;
            // Example: PullBodyFromFile is true and Body holds a path pattern. The path is
            // substituted; if no file exists there, the error is logged and an empty body is sent
            // rather than stopping the step.
            if (_PullBodyFromFile)
            {
                string filename = processor.SubstituteStringValues(_Body);
                if (System.IO.File.Exists(filename))
                {
                    System.IO.StreamReader input = new System.IO.StreamReader(filename);
                    email.Body = input.ReadToEnd();
                    input.Close();
                }
                else
                {
                    Logger.LogError("File does not exist!", "The specified file does not exist.\nFile: {0}", filename);
                    email.Body = string.Empty;
                }
            }
            else
            {
                email.Body = _Body;
            }

            if (!string.IsNullOrEmpty(_Attachment))
            {
                string filename = processor.SubstituteStringValues(_Attachment);
                // The Attachment constructor opens the named file, so a missing attachment throws
                // here and nothing is sent.
                System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(filename);
                email.Attachments.Add(attachment);
            }

            Logger.LogInfo("Send Email", "email sent. address: {0}", _EmailAddress);
            // The client is created only once the message is complete. Send blocks until the
            // server accepts or rejects the message.
            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(_MailServer);
            // Disposing the message and its attachments closes the attached file (Mono's message
            // does not dispose its attachments itself).
            using (email)
            using (email.Attachments)
            {
                client.Send(email);
            }
            Logger.LogLeave();

            // Returns Closed directly instead of calling the base implementation, giving the same
            // completed status.
            return ActivityExecutionStatus.Closed;
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "SendMail";
        }

        #endregion
    }
}
