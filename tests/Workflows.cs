/*
 * Defines the sequential workflows that WorkflowStepTests names by type and assembly, each built
 * from the project's activity steps in its constructor. Steps run in the order they are added, and
 * every path uses ${...} placeholders that the processor fills from the work item and the
 * parameters. Several workflows end with a copy to ${OUT}/after, which lets a test see whether the
 * workflow went on past an earlier step.
 */
using System.Workflow.Activities;
using PrileVia.FileProcessor.Activities;

namespace PrileVia.Tests
{
    // Workflows made of the project's steps. OUT and URL are file type parameters that each test sets.

    public class FileStepsWorkflow : SequentialWorkflowActivity
    {
        public FileStepsWorkflow()
        {
            // With OriginalName report.txt, this writes report_, then today's date as yyyyMMdd,
            // then .txt.
            Activities.Add(new FileCopy { SourceFilePath = "${FULLPATH}", DestinationFilePath = "${OUT}/${FILENAMENOEXT}_${DATE(yyyyMMdd)}${EXT}" });
            Activities.Add(new FileCopy { SourceFilePath = "${FULLPATH}", DestinationFilePath = "${OUT}/temp${EXT}" });
            // Moving temp.txt away leaves only moved.txt, which is why temp.txt is missing from
            // the expected Out listing.
            Activities.Add(new FileMove { SourceFilePath = "${OUT}/temp${EXT}", DestinationFilePath = "${OUT}/moved${EXT}" });
            Activities.Add(new FileCopy { SourceFilePath = "${FULLPATH}", DestinationFilePath = "${OUT}/deleted${EXT}" });
            // Copying and then deleting leaves no deleted.txt, which shows that the delete ran.
            Activities.Add(new FileDelete { Filename = "${OUT}/deleted${EXT}" });
            // Both steps name a file that was never made; the test expects a logged message and
            // the sequence to go on.
            Activities.Add(new FileMove { SourceFilePath = "${OUT}/absent", DestinationFilePath = "${OUT}/never" });
            Activities.Add(new FileDelete { Filename = "${OUT}/absent" });
            Activities.Add(new FileCopy { SourceFilePath = "${FULLPATH}", DestinationFilePath = "${OUT}/last${EXT}" });
        }
    }

    public class ZipWorkflow : SequentialWorkflowActivity
    {
        public ZipWorkflow()
        {
            // Copying to ${FILENAME} gives report.txt, so the zip entry's name matches
            // CompressedFilename below.
            Activities.Add(new FileCopy { SourceFilePath = "${FULLPATH}", DestinationFilePath = "${OUT}/${FILENAME}" });
            Activities.Add(new ZipFile { SourceFile = "${OUT}/${FILENAME}", DestinationFile = "${OUT}/${FILENAMENOEXT}.zip" });
            Activities.Add(new UnzipFile { SourceZipFile = "${OUT}/${FILENAMENOEXT}.zip", CompressedFilename = "${FILENAME}", DestinationFile = "${OUT}/unzipped${EXT}" });
        }
    }

    public class ExecuteWorkflow : SequentialWorkflowActivity
    {
        public ExecuteWorkflow()
        {
            // The shell copies the file to show it ran, then exits with 3 so the test can match
            // the logged code.
            Activities.Add(new ExecuteApplication { ApplicationName = "/bin/sh", CommandLine = "-c \"cp '${FULLPATH}' '${OUT}/executed${EXT}'; exit 3\"" });
        }
    }

    public class HttpWorkflow : SequentialWorkflowActivity
    {
        public HttpWorkflow()
        {
            // The URL ends with a slash, so this requests /download, which the local server
            // answers with path:/download.
            Activities.Add(new HTTPGet { URL = "${URL}download", DownloadPath = "${OUT}/downloaded.txt" });
            Activities.Add(new HTTPPost { URL = "${URL}upload", UploadSource = "${FULLPATH}", DownloadPath = "${OUT}/reply.txt" });
            // IgnoreResponse is expected to skip writing ignored.txt, though the post still
            // reaches the server.
            Activities.Add(new HTTPPost { URL = "${URL}upload", UploadSource = "${FULLPATH}", DownloadPath = "${OUT}/ignored.txt", IgnoreResponse = true });
        }
    }

    public class SendMailWorkflow : SequentialWorkflowActivity
    {
        public SendMailWorkflow()
        {
            // PullBodyFromFile makes Body a path, so the working file's text becomes the mail
            // body, and the same file is attached.
            Activities.Add(new SendMail
            {
                MailServer = "localhost", FromAddress = "processor@example.com", EmailAddress = "ops@example.com",
                Subject = "File processed", Body = "${FULLPATH}", PullBodyFromFile = true, Attachment = "${FULLPATH}"
            });
        }
    }

    public class SendMailWithoutBodyWorkflow : SequentialWorkflowActivity
    {
        public SendMailWithoutBodyWorkflow()
        {
            Activities.Add(new SendMail
            {
                MailServer = "localhost", FromAddress = "processor@example.com", EmailAddress = "ops@example.com",
                Subject = "No body", Body = "${FULLPATH}.nobody", PullBodyFromFile = true
            });
            Activities.Add(new FileCopy { SourceFilePath = "${FULLPATH}", DestinationFilePath = "${OUT}/after" });
        }
    }

    public class FailingCopyWorkflow : SequentialWorkflowActivity
    {
        public FailingCopyWorkflow()
        {
            // The first copy's source is missing, and the test expects this to end the workflow
            // before the copy to after.
            Activities.Add(new FileCopy { SourceFilePath = "${OUT}/absent", DestinationFilePath = "${OUT}/never" });
            Activities.Add(new FileCopy { SourceFilePath = "${FULLPATH}", DestinationFilePath = "${OUT}/after" });
        }
    }

    public class FailingGetWorkflow : SequentialWorkflowActivity
    {
        public FailingGetWorkflow()
        {
            // The local server answers /missing with 404, so HTTPGet faults and the copy never
            // runs.
            Activities.Add(new HTTPGet { URL = "${URL}missing", DownloadPath = "${OUT}/never" });
            Activities.Add(new FileCopy { SourceFilePath = "${FULLPATH}", DestinationFilePath = "${OUT}/after" });
        }
    }
}
