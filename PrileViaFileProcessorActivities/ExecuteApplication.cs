/*
 * Workflow activity that runs an external program with arguments and blocks until it exits. The
 * designer-set ApplicationName and CommandLine templates are expanded per work item through a
 * StringProcessor whose symbol table is built from the processor configuration and the current
 * work item, so the same activity can target a different file on each run. The exit code is only
 * logged, so any value lets the activity complete, while an exception raised while starting or
 * waiting is logged and rethrown.
 */
using System;
using System.Workflow.ComponentModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using PrileVia.Components;
using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor.Activities
{
    public class ExecuteApplication : Activity
    {
        public static DependencyProperty ApplicationNameProperty = DependencyProperty.Register("ApplicationName", typeof(string), typeof(ExecuteApplication));
        public static DependencyProperty CommandLineProperty = DependencyProperty.Register("CommandLine", typeof(string), typeof(ExecuteApplication));

        string _ApplicationName;
        string _CommandLine;

        public ExecuteApplication()
        {
            InitializeComponent();
        }

        [DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.Name = "ExecuteApplication";
        }

        [Description("Full path to the application to be executed.  Can use string macros")]
        [Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Execute Application")]
        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }

        [Description("the command line parameters passed to the application.  Can use string macros")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Execute Application"),
        Browsable(true)]
        public string CommandLine
        {
            get { return _CommandLine; }
            set { _CommandLine = value; }
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Logger.LogEnter();
            IProcessorDataService processorDataService = executionContext.GetService(typeof(IProcessorDataService)) as IProcessorDataService;

            if (null == processorDataService)
            {
                throw new InvalidOperationException("Can't get the service!");
            }
            WorkItem workItem = processorDataService.GetWorkItem();


            // Macros are resolved on every execution against the current work item; the raw
            // property values stay unchanged for the next run.
            StringProcessor stringProcessor = new StringProcessor(new FileProcessorSymbolTable(processorDataService.GetConfiguration(), workItem));
            string applicationName = stringProcessor.SubstituteStringValues(_ApplicationName);
            string commandLine = stringProcessor.SubstituteStringValues(_CommandLine);


            // commandText is used only for the log line; the program is started with its name and
            // arguments passed separately.
            string commandText = string.Format("{0} {1}", applicationName, commandLine);

            try
            {
                Logger.LogInfo("Execute program", "Executing : {0}", commandText);

                Process process = Process.Start(applicationName, commandLine);
                // WaitForExit has no timeout, so a program that never exits keeps this activity
                // running.
                process.WaitForExit();
                int exitCode = process.ExitCode;
                process.Close();

                Logger.LogInfo("Execute program", "exit code: {0}", exitCode);
                Logger.LogLeave();

                return base.Execute(executionContext);
            }

            catch (Exception ex)
            {
                // The expanded name and arguments are logged with the exception so the failing
                // command can be reproduced.
                Logger.LogError("Execution error", "An error occured executing the program.\nApplication: {0}\nArguments: {1}\nError: {2}\n", applicationName, commandLine, ex);

                throw ex;

            }
        }
    }
}
