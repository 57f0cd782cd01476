using System.Workflow.Activities;
using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Marks the interface as a host service that workflows can call through Windows Workflow
    /// Foundation external data exchange.
    /// </summary>
    [ExternalDataExchange]
    public interface IProcessorDataService
    {
		/// <summary>
		/// Fetches the current configuration that is being used by the engine.
		/// </summary>
		/// <returns>The current configuration.</returns>
		Configuration GetConfiguration();

        /// <summary>
        /// Gets the next work item for processing by the workflow
        /// </summary>
        /// <returns>the WorkItem in the queue</returns>
        WorkItem GetWorkItem();
    }
}
