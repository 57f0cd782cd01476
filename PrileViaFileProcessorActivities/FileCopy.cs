/*
 * Copies one file as a workflow step. Execute takes the processor data service from the execution
 * context and builds a string processor from the service's configuration and the current work
 * item. It passes both designer-set paths through that processor, then calls File.Copy with the
 * overwrite flag. The three properties are set at design time and read only during Execute.
 * Failures inside the copy are logged and rethrown, so the workflow still sees them.
 */
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor.Activities
{
    public class FileCopy : Activity
    {
        /// <summary>
        /// Each property pairs a registered dependency property with a plain backing field. The
        /// designer writes through the CLR setter, and Execute reads the field.
        /// </summary>
        public static DependencyProperty SourceFilePathProperty = DependencyProperty.Register("SourceFilePath", typeof(string), typeof(FileCopy));
        private string _SourceFilePath;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Source for the workitem file.  If in file mode the path needs to be complete including a filename.\nIn directory mode the path will be have the workitem's filename appended to it."), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("File Copy")]
        public string SourceFilePath
        {
            get { return _SourceFilePath; }
            set { _SourceFilePath = value; }
        }

        public static DependencyProperty DestinationFilePathProperty = DependencyProperty.Register("DestinationFilePath", typeof(string), typeof(FileCopy));
        private string _DestinationFilePath;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Destination for the workitem file.  If in file mode the path needs to be complete including a filename.\nIn directory mode the path will be have the workitem's filename appended to it."), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("File Copy")]
        public string DestinationFilePath
        {
            get { return _DestinationFilePath; }
            set { _DestinationFilePath = value; }
        }

        /// <summary>
        /// Passed straight to File.Copy. With false, the copy throws IOException when the
        /// destination already exists; with true, the existing file is replaced.
        /// </summary>
        public static DependencyProperty OverWriteFileProperty = DependencyProperty.Register("OverWriteFile", typeof(bool), typeof(FileCopy));
        private bool _OverWriteFile;
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Over write the file if it exists"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("File Copy")]
        public bool OverWriteFile
        {
            get { return _OverWriteFile; }
            set { _OverWriteFile = value; }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "FileCopy";
        }

        public FileCopy() { InitializeComponent(); }

        #endregion

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Logger.LogEnter();
            // A missing service throws InvalidOperationException before the try block, so that
            // case is never written to the error log.
            IProcessorDataService dataService = executionContext.GetService(typeof(IProcessorDataService)) as IProcessorDataService;
            if (null == dataService)
                throw new InvalidOperationException("Can't get the service!");

            // Everything from reading the work item to the copy shares one handler. It logs only
            // the exception message and rethrows, so the workflow still faults.
            try
            {
                WorkItem workItem = dataService.GetWorkItem();

                PrileVia.Components.StringProcessor processor = new PrileVia.Components.StringProcessor(new FileProcessorSymbolTable(dataService.GetConfiguration(), workItem));
                // Both paths are substituted before any file work. The results are then used as
                // complete file paths, and no filename is appended here.
                string sourcePath = processor.SubstituteStringValues(_SourceFilePath);
                string destinationPath = processor.SubstituteStringValues(_DestinationFilePath);

                Logger.LogInfo("FileCopy", "File copy mode.\nCopying ({0}) to ({1})\n", sourcePath, destinationPath);
                System.IO.File.Copy(sourcePath, destinationPath, _OverWriteFile);                
            }
            catch (Exception err) { Logger.LogError("FileCopy", "An error occured while attempting to copy a file.\nError: {0}", err.Message); throw err; }
            // Reached only when the copy succeeded.
            Logger.LogLeave();

            // The base Activity.Execute returns Closed, which marks the step complete
            // synchronously.
            return base.Execute(executionContext);
        }
    }
}
