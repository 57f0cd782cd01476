/*
 * Workflow activity that writes a snapshot of the current work item to the System.Diagnostics
 * trace listeners and then completes. It pulls the work item from the IProcessorDataService
 * registered with the workflow runtime, formats its directory, file type and file name with a
 * timestamp, and hands the text to Trace.Write.
 */
using System;
using System.Diagnostics;
using PrileVia.Components.Logging;
using System.Workflow.ComponentModel;

namespace PrileVia.FileProcessor.Activities
{
    public class DebugTrace : Activity
    {
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Logger.LogEnter();
            IProcessorDataService processorDataService = executionContext.GetService(typeof(IProcessorDataService)) as IProcessorDataService;

            // Without the data service there is no work item to report, so the activity fails
            // instead of tracing.
            if (null == processorDataService)
            {
                throw new InvalidOperationException("Can't get the service!");
            }


            WorkItem workItem = processorDataService.GetWorkItem();

            // "HH" is the 24-hour clock, so 14:05:09 prints as 140509.
            string message = string.Format("Grinder Trace - WorkItem information\nProcessing time: {0}\nDirectory ID: {1}\nFiletype ID: {2}\nFilename: {3}\n",
                                    DateTime.Now.ToString("yyyyMMdd HHmmss"),
                                    workItem.DirectoryID,
                                    workItem.FileTypeID,
                                    workItem.Filename
                                    );

            Trace.Write(message);
            Logger.LogLeave();
            return base.Execute(executionContext);
        }
    }
}
