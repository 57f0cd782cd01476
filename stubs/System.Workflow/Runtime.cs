// Stand-in for Windows Workflow Foundation 3 (System.Workflow.Runtime): a plain engine that runs
// a workflow's steps in order on a pool thread, then raises WorkflowCompleted, or
// WorkflowTerminated with the exception that ended it.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace System.Workflow.Runtime
{
    public class WorkflowCompletedEventArgs : EventArgs { }

    public class WorkflowTerminatedEventArgs : EventArgs
    {
        internal WorkflowTerminatedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    public class WorkflowRuntime : IServiceProvider, IDisposable
    {
        private List<object> _Services = new List<object>();

        public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;
        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        public void AddService(object service)
        {
            _Services.Add(service);
        }

        /// <summary>
        /// Finds a service added to the runtime, or to an ExternalDataExchangeService added to it.
        /// </summary>
        public object GetService(Type serviceType)
        {
            foreach (object service in _Services)
            {
                if (serviceType.IsInstanceOfType(service))
                {
                    return service;
                }
                ExternalDataExchangeService exchange = service as ExternalDataExchangeService;
                if (null != exchange)
                {
                    foreach (object exchanged in exchange.Services)
                    {
                        if (serviceType.IsInstanceOfType(exchanged))
                        {
                            return exchanged;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Stops the runtime by letting go of its services; it keeps no threads of its own.
        /// </summary>
        public void Dispose()
        {
            _Services.Clear();
        }

        public WorkflowInstance CreateWorkflow(Type workflowType)
        {
            return new WorkflowInstance(this, (Activity)Activator.CreateInstance(workflowType));
        }

        internal void Run(Activity workflow)
        {
            try
            {
                workflow.Execute(new ActivityExecutionContext(this));
            }
            catch (Exception e)
            {
                WorkflowTerminated?.Invoke(this, new WorkflowTerminatedEventArgs(e));
                return;
            }
            WorkflowCompleted?.Invoke(this, new WorkflowCompletedEventArgs());
        }
    }

    public sealed class WorkflowInstance
    {
        private WorkflowRuntime _Runtime;
        private Activity _Workflow;

        internal WorkflowInstance(WorkflowRuntime runtime, Activity workflow)
        {
            _Runtime = runtime;
            _Workflow = workflow;
        }

        public void Start()
        {
            ThreadPool.QueueUserWorkItem(delegate { _Runtime.Run(_Workflow); });
        }
    }
}
