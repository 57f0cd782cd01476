using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Runs each work item that it is given through its file type's workflow.
    /// </summary>
    public class FileProcessingController : IWorkItemProcessor
    {
        private Configuration _Configuration;

        public FileProcessingController(Configuration configuration)
        {
            _Configuration = configuration;
        }

        public void ProcessWorkItem(WorkItem workItem)
        {
            FileProcessor processor = new FileProcessor(workItem, _Configuration);
            processor.ProcessWorkItem(null);
        }
    }
}
