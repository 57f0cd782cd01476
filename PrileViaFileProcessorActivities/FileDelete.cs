/*
 * Deletes one file as a workflow step. The designer-set Filename is passed through a string
 * processor built from the service's configuration and the current work item, and the resulting
 * file is deleted if it exists. A missing file only logs a warning, so the step still completes.
 * Other failures are logged and rethrown.
 */
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor.Activities
{
    public class FileDelete : Activity
    {
        public static DependencyProperty FilenameProperty = DependencyProperty.Register("Filename", typeof(string), typeof(FileDelete));
        private string _Filename;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Path to the file to be deleted."), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("File Delete")]
        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        public FileDelete() { InitializeComponent(); }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Logger.LogEnter();
            IProcessorDataService dataService = executionContext.GetService(typeof(IProcessorDataService)) as IProcessorDataService;
            if (null == dataService)
                throw new InvalidOperationException("Can't get the service!");

            // Errors raised after the service check, including a failed delete, are logged by
            // message and rethrown.
            try
            {
                WorkItem workItem = dataService.GetWorkItem();

                PrileVia.Components.StringProcessor processor = new PrileVia.Components.StringProcessor(new FileProcessorSymbolTable(dataService.GetConfiguration(), workItem));
                string filename = processor.SubstituteStringValues(_Filename);

                Logger.LogInfo("FileDelete", "Deleting file: {0}", filename);
                // File.Exists also returns false for null, empty, invalid or directory paths. All
                // those cases take the warning branch instead of throwing.
                if (System.IO.File.Exists(filename))
                    System.IO.File.Delete(filename);
                else
                    Logger.LogWarning("FileDelete", "The file does not exist!");
            }
            catch (Exception err) { Logger.LogError("FileDelete", "An error occured while attempting to copy a file.\nError: {0}", err.Message); throw err; }
            Logger.LogLeave();

            // Returns Closed through the base implementation.
            return base.Execute(executionContext);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "FileDelete";
        }

        #endregion
    }
}
