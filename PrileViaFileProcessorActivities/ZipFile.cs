/*
 * Compresses one file into a zip archive as a workflow step. Execute substitutes the source and
 * destination paths through a string processor built from configuration and the current work item.
 * It deletes an existing destination when Overwrite is set, then creates an archive object for the
 * destination, adds the source file and saves it. Any failure after the service check is logged by
 * message and rethrown.
 */
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor.Activities
{
    /// <summary>
    /// This activity shares its name with the zip library class. Code in this namespace must
    /// therefore qualify that class fully.
    /// </summary>
    public class ZipFile : Activity
    {
        /// <summary>
        /// Controls only the early delete of an existing destination archive. Without it, the
        /// existing file is left in place and its path is passed to the zip constructor unchanged.
        /// </summary>
        public static DependencyProperty OverwriteProperty = DependencyProperty.Register("Overwrite", typeof(bool), typeof(ZipFile));
        private bool _Overwrite;
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Description("Overwrite the zip file if it exists"), System.ComponentModel.Category("Zip File")]
        public bool Overwrite
        {
            get { return _Overwrite; }
            set { _Overwrite = value; }
        }

        public static DependencyProperty SourceFileProperty = DependencyProperty.Register("SourceFile", typeof(string), typeof(ZipFile));
        private string _SourceFile;
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Description("Path to the source file"), System.ComponentModel.Category("Zip File")]
        public string SourceFile
        {
            get { return _SourceFile; }
            set { _SourceFile = value; }
        }

        public static DependencyProperty DestinationFileProperty = DependencyProperty.Register("DestinationFile", typeof(string), typeof(ZipFile));
        private string _DestinationFile;
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Description("Path to the destination file"), System.ComponentModel.Category("Zip File")]
        public string DestinationFile
        {
            get { return _DestinationFile; }
            set { _DestinationFile = value; }
        }

        public ZipFile() { InitializeComponent(); }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Logger.LogEnter();
            IProcessorDataService dataService = executionContext.GetService(typeof(IProcessorDataService)) as IProcessorDataService;
            if (null == dataService)
                throw new InvalidOperationException("Can't get the service!");

            try
            {
                WorkItem workItem = dataService.GetWorkItem();

                PrileVia.Components.StringProcessor processor = new PrileVia.Components.StringProcessor(new FileProcessorSymbolTable(dataService.GetConfiguration(), workItem));
                string sourceFile = processor.SubstituteStringValues(_SourceFile); 
                string destinationFile = processor.SubstituteStringValues(_DestinationFile);

                Logger.LogInfo("ZipFile", "Compressing file {0} to {1}\n", sourceFile, destinationFile);

                // Example: with Overwrite true and a destination already present, the file is
                // deleted, so the archive object below is created for a path with no file at it.
                if (_Overwrite && System.IO.File.Exists(destinationFile))
                {
                    Logger.LogInfo("ZipFile", "The destination file ({0}) already exists. it will be deleted.", destinationFile);
                    System.IO.File.Delete(destinationFile);
                }

                // Fully qualified so the name resolves to the zip library type rather than this
                // activity.
                PrileVia.FileProcessor.Zip.ZipFile zipFile = new PrileVia.FileProcessor.Zip.ZipFile(destinationFile);
                zipFile.AddFile(sourceFile);
                zipFile.Save();
            }
            catch (Exception err) { Logger.LogError("FileMove", "An error occured while attempting to move a file.\nError: {0}", err.Message); throw err; }
            Logger.LogLeave();

            // The base implementation returns Closed, so the step completes once Save returns.
            return base.Execute(executionContext);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "ZipFile";
        }

        #endregion
    }
}
