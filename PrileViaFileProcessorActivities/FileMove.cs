/*
 * Moves one file as a workflow step and replaces any file already at the destination. Execute
 * resolves the processor data service and builds a string processor from its configuration and the
 * current work item. It substitutes both designer-set paths, deletes an existing destination, then
 * calls File.Move. A missing source is only logged as a warning, so the step completes without
 * moving anything.
 */
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor.Activities
{
    public class FileMove : Activity
    {
        /// <summary>
        /// There is no overwrite flag here. Whenever the source exists, an existing destination is
        /// deleted before the move.
        /// </summary>
        public static DependencyProperty DestinationFilePathProperty = DependencyProperty.Register("DestinationFilePath", typeof(string), typeof(FileMove));
        private string _DestinationFilePath;
        [System.ComponentModel.Description("Destination for the workitem file.  If in file mode the path needs to be complete including a filename.\nIn directory mode the path will be have the workitem's filename appended to it.")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("File Move")]
        public string DestinationFilePath
        {
            get { return _DestinationFilePath; }
            set { _DestinationFilePath = value; }
        }

        public static DependencyProperty SourceFilePathProperty = DependencyProperty.Register("SourceFilePath", typeof(string), typeof(FileMove));
        private string _SourceFilePath;
        [System.ComponentModel.Description("Source for the workitem file.  If in file mode the path needs to be complete including a filename.\nIn directory mode the path will be have the workitem's filename appended to it."), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Category("File Move"), System.ComponentModel.Browsable(true)]
        public string SourceFilePath
        {
            get { return _SourceFilePath; }
            set { _SourceFilePath = value; }
        }
             
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "FileMove";
        }

        #endregion

        public FileMove() { InitializeComponent(); }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Logger.LogEnter();
            IProcessorDataService dataService = executionContext.GetService(typeof(IProcessorDataService)) as IProcessorDataService;
            if (null == dataService)
                throw new InvalidOperationException("Can't get the service!");

            // Any exception after the service check is logged with its message and rethrown.
            try
            {                
                WorkItem workItem = dataService.GetWorkItem();

                PrileVia.Components.StringProcessor processor = new PrileVia.Components.StringProcessor(new FileProcessorSymbolTable(dataService.GetConfiguration(), workItem));
                // Both paths are substituted before the existence checks, so the checks and the
                // log line all see the resolved paths.
                string sourcePath = processor.SubstituteStringValues(_SourceFilePath);
                string destinationPath = processor.SubstituteStringValues(_DestinationFilePath);

                Logger.LogInfo("FileMove", "File move mode.\nMoving ({0}) to ({1})\n", sourcePath, destinationPath);
                // Example: if the source is missing, only a warning is logged. The destination is
                // untouched, and Execute still returns Closed.
                if (System.IO.File.Exists(sourcePath))
                {
                    // File.Move throws IOException when the destination exists, so the existing
                    // file is removed first. This removal happens before the move starts.
                    if (System.IO.File.Exists(destinationPath))
                    {
                        Logger.LogWarning("FileMove", "The destination file ({0}) already exists. It will be deleted.", destinationPath);
                        System.IO.File.Delete(destinationPath);
                    }
                    System.IO.File.Move(sourcePath, destinationPath);
                }
                else
                    Logger.LogWarning("FileMove", "The source file ({0}) does not exist.", sourcePath);
            }
            catch (Exception err) { Logger.LogError("FileMove", "An error occured while attempting to move a file.\nError: {0}", err.Message); throw err; }
            Logger.LogLeave();

            // The base implementation returns Closed.
            return base.Execute(executionContext);
        }
    }
}
