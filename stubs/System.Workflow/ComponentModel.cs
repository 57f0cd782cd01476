// Stand-in for Windows Workflow Foundation 3 (System.Workflow.*), whose Mono assemblies are empty
// placeholders. It holds only what this project's files call: the base step, its context and the
// property registration.
using System;

namespace System.Workflow.ComponentModel
{
    public enum ActivityExecutionStatus
    {
        Closed,
        Faulting
    }

    /// <summary>
    /// A workflow step. Execute does the step's work and reports Closed when it is done.
    /// </summary>
    public class Activity
    {
        public string Name { get; set; }

        protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// Handed to each step; its services are those added to the running workflow's runtime.
    /// </summary>
    public class ActivityExecutionContext : IServiceProvider
    {
        private IServiceProvider _Runtime;

        internal ActivityExecutionContext(IServiceProvider runtime)
        {
            _Runtime = runtime;
        }

        public object GetService(Type serviceType)
        {
            return _Runtime.GetService(serviceType);
        }
    }

    public sealed class DependencyProperty
    {
        private DependencyProperty() { }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            return new DependencyProperty();
        }
    }
}

namespace System.Workflow.ComponentModel.Compiler
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WorkflowMarkupSourceAttribute : Attribute
    {
        public WorkflowMarkupSourceAttribute(string fileName, string md5Digest) { }
    }
}

namespace System.Workflow.ComponentModel.Design
{
    public class ActivityDesigner { }
}

namespace System.Workflow.ComponentModel.Serialization
{
    public class WorkflowMarkupSerializer { }
}
