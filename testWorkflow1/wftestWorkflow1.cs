/*
 * Defines a sequential workflow that runs a debug trace step and then copies a source file to a
 * timestamped destination under c:\temp, with overwriting turned off.
 */
namespace testWorkflow1
{
    using PrileVia.FileProcessor.Activities;

    using System.ComponentModel.Design;
    using System.Workflow.ComponentModel.Compiler;
    using System.Workflow.ComponentModel.Serialization;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Design;
    using System.Workflow.Runtime;
    using System.Workflow.Activities;
    using System.Workflow.Activities.Rules;



    [WorkflowMarkupSource("D:\\SourceCode\\clients\\PrileVia\\Products\\FileProcessor\\XOMLLibrary\\testWorkflow1.xoml", "0D95EED2A370FD85E65CB73B3314BF00")]
    public partial class wftestWorkflow1 : SequentialWorkflowActivity
    {
        public wftestWorkflow1()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Children can only be added while CanModifyActivities is true, so it is unlocked first
        /// and relocked at the end; the Add order makes debugTrace1 run before fileCopy1.
        /// </summary>
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            this.fileCopy1 = new PrileVia.FileProcessor.Activities.FileCopy();
            this.debugTrace1 = new PrileVia.FileProcessor.Activities.DebugTrace();
            // 
            // fileCopy1
            // 
            fileCopy1.DestinationFilePath = @"c:\temp\${FILENAMENOEXT}_${DATE(yyyyMMddHHmmss)}.${EXT}";
            this.fileCopy1.Name = "fileCopy1";
            this.fileCopy1.OverWriteFile = false;
            this.fileCopy1.SourceFilePath = "${FULLPATH}";
            // 
            // debugTrace1
            // 
            this.debugTrace1.Name = "debugTrace1";
            // 
            // wftestWorkflow1
            // 
            this.Activities.Add(this.debugTrace1);
            this.Activities.Add(this.fileCopy1);
            this.Name = "testWorkflow1";
            this.CanModifyActivities = false;

        }
    }
}
