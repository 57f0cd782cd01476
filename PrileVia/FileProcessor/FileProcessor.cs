/*
 * Runs one work item through a workflow chosen by configuration and waits for that workflow to
 * end. ProcessWorkItem builds a fresh runtime and wait handle through SetupRuntime. It maps the
 * item's file type to a workflow strong name, loads that type from an assembly in the configured
 * assembly directory, and starts it. It then blocks until the completed or terminated handler
 * signals. The instance is also registered as a data exchange service, so the running workflow can
 * reach the configuration and work item given to the constructor.
 */
using System;

using System.IO;
using System.Threading;
using System.Reflection;
using System.Workflow.Runtime;
using System.Workflow.Activities;

using PrileVia.FileProcessor.Settings;

namespace PrileVia.FileProcessor
{
    public class FileProcessor : IProcessorDataService
    {
        /// <summary>
        /// Created anew by each SetupRuntime call and signalled by whichever runtime handler fires.
        /// </summary>
        private AutoResetEvent _WaitHandle;
        /// <summary>
        /// Set only by WorkflowTerminated, and set before the handle is signalled, so it is already
        /// true when the waiting thread wakes.
        /// </summary>
        private bool _Terminated;
        Configuration _Configuration;
        WorkItem _WorkItem;

        public FileProcessor(WorkItem workItem, Configuration configuration)
        {
            _WorkItem = workItem;
            _Configuration = configuration;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive ID: the first match wins and null means no entry.
        /// GetFileType and GetWorkflow follow the same rule.
        /// </summary>
        private ConfigurationDirectory GetDirectory(string directoryID)
        {
            foreach (ConfigurationDirectory directory in _Configuration.Directories)
            {
                if (directoryID == directory.ID)
                {
                    return directory;
                }
            }
            return null;
        }

        private ConfigurationFileType GetFileType(string fileTypeID)
        {
            foreach (ConfigurationFileType fileType in _Configuration.FileTypes)
            {
                if (fileTypeID == fileType.ID)
                {
                    return fileType;
                }
            }
            return null;
        }

        private ConfigurationWorkflow GetWorkflow(string workFlowID)
        {
            foreach (ConfigurationWorkflow workflow in _Configuration.Workflows)
            {
                if (workFlowID == workflow.ID)
                {
                    return workflow;
                }
            }
            return null;
        }

        /// <summary>
        /// If either lookup returns null, the next property access throws. ProcessWorkItem catches
        /// and logs that, so the item's file is kept.
        /// </summary>
        private string WorkflowTypeName()
        {
            //  Find the FileType associated with the workItem
            ConfigurationFileType fileType = GetFileType(_WorkItem.FileTypeID);
            //  Now Find the Workflow from the FileTypeName
            ConfigurationWorkflow workflow = GetWorkflow(fileType.WorkflowID);
            return workflow.WorkflowStrongName;
        }

        private WorkflowInstance LoadWorkflowFromAssembly(string typeName, WorkflowRuntime runTime)
        {
            try
            {
                // The name is split at commas: the first part is the type name and the second the
                // assembly file name, and any later parts are ignored. For example,
                // "Flows.ImportWorkflow, Flows" loads AssemblyDirectory\Flows.dll and creates
                // Flows.ImportWorkflow. A name without a comma fails at index 1.
                string[] strTypeParts = typeName.Split(',');
                string assemblypath = string.Format("{0}.dll", Path.Combine(_Configuration.Services.AssemblyDirectory, strTypeParts[1].Trim()));
                Assembly assembly = Assembly.LoadFile(assemblypath);

                return runTime.CreateWorkflow(assembly.GetType(strTypeParts[0].Trim()));
            }
            catch (Exception e)
            {
                // Logged here and rethrown, so ProcessWorkItem logs the same failure again.
                Components.Logging.Logger.LogError("LoadAssembly Error", "An error occurred loading: {0}.\n error:\n{1}",
                    typeName, e.Message);
                throw e;
            }
        }

        private WorkflowRuntime SetupRuntime()
        {
            _WaitHandle = new AutoResetEvent(false);
            WorkflowRuntime runTime = new WorkflowRuntime();

            // Both handlers are attached before any workflow is created, so no completion or
            // termination event is missed.
            runTime.WorkflowCompleted += new EventHandler<WorkflowCompletedEventArgs>(WorkflowCompleted);
            runTime.WorkflowTerminated += new EventHandler<WorkflowTerminatedEventArgs>(WorkflowTerminated);

            ExternalDataExchangeService externalDataService = new ExternalDataExchangeService();
            runTime.AddService(externalDataService);
            // Registers this instance with the exchange service so the loaded workflow can call
            // back into it for the configuration and work item.
            externalDataService.AddService(this);

            return runTime;
        }

        void WorkflowCompleted(object sender, WorkflowCompletedEventArgs e)
        {
            _WaitHandle.Set();
        }

        void WorkflowTerminated(object sender, WorkflowTerminatedEventArgs e)
        {
            Components.Logging.Logger.LogError("Workflow terminated!", "An error in the workflow: {0}\n", e.Exception.Message);
            _Terminated = true;
            _WaitHandle.Set();
        }

        #region IProcessorDataService Members

        public void ProcessWorkItem(object stateInfo)
        {
            try
            {
                // SetupRuntime creates the handle, so both are released when the item is done.
                using (WorkflowRuntime runTime = SetupRuntime())
                using (_WaitHandle)
                {
                    string typeName = WorkflowTypeName();
                    WorkflowInstance instance = LoadWorkflowFromAssembly(typeName, runTime);
                    instance.Start();
                    // Blocks until WorkflowCompleted or WorkflowTerminated sets the handle. The
                    // source file is deleted only after the workflow has completed; a terminated
                    // one leaves it in place.
                    _WaitHandle.WaitOne();
                    if (!_Terminated)
                    {
                        File.Delete(_WorkItem.Filename);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, whether from lookup, loading or deleting, is logged at info level
                // and swallowed, and the caller sees no exception.
                Components.Logging.Logger.LogInfo("Procss WorkItem", "An error occured while processing work item\nError: {0}\n", e.Message);
            }
        }

        public Configuration GetConfiguration()
        {
            return _Configuration;
        }

        public WorkItem GetWorkItem()
        {
            return _WorkItem;
        }
        #endregion
    }
}
