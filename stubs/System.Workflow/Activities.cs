// Stand-in for Windows Workflow Foundation 3 (System.Workflow.Activities): the sequential
// workflow and the data exchange service through which the host hands its services to the steps.
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;

namespace System.Workflow.Activities
{
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute { }

    /// <summary>
    /// Holds host services; added to a runtime, the steps find them through their context.
    /// </summary>
    public class ExternalDataExchangeService
    {
        internal List<object> Services = new List<object>();

        public void AddService(object service)
        {
            Services.Add(service);
        }
    }

    /// <summary>
    /// Runs its steps in order. A step that throws or returns Faulting ends the workflow there.
    /// </summary>
    public class SequentialWorkflowActivity : Activity
    {
        public List<Activity> Activities { get; } = new List<Activity>();

        public bool CanModifyActivities { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            foreach (Activity activity in Activities)
            {
                if (ActivityExecutionStatus.Faulting == activity.Execute(executionContext))
                {
                    throw new InvalidOperationException(string.Format("The activity {0} is faulting.", activity.Name));
                }
            }
            return ActivityExecutionStatus.Closed;
        }
    }
}

namespace System.Workflow.Activities.Rules
{
    public class RuleSet { }
}
