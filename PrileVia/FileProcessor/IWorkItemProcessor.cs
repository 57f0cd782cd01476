namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Interface used to process all converted files
    /// </summary>
    public interface IWorkItemProcessor
    {
        /// <summary>
        /// Process the converted file
        /// </summary>
        /// <param name="workItem">The work item to process.</param>
        void ProcessWorkItem(WorkItem workItem);
    }
}
