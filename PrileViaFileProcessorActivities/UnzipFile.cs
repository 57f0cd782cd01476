/*
 * Extracts a single named file from a zip archive as a workflow step. Execute substitutes the
 * archive path, the wanted entry name and the destination path through a string processor built
 * from configuration and the current work item. It optionally removes an existing destination,
 * then scans every archive entry and writes each one whose file name matches. The Overwrite flag
 * governs both the early delete and the FileMode used for writing. Failures are logged by message
 * and rethrown.
 */
using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor.Activities
{
    public class UnzipFile : Activity
    {
        /// <summary>
        /// Applies to the extracted destination file, not to the archive. With true, an existing
        /// destination is deleted and the file is opened with FileMode.Create; with false,
        /// FileMode.CreateNew is used.
        /// </summary>
        public static DependencyProperty OverwriteProperty = DependencyProperty.Register("Overwrite", typeof(bool), typeof(UnzipFile));
        private bool _Overwrite;
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Description("Overwrite the zip file if it exists"), System.ComponentModel.Category("Zip File")]
        public bool Overwrite
        {
            get { return _Overwrite; }
            set { _Overwrite = value; }
        }

        public static DependencyProperty SourceZipFileProperty = DependencyProperty.Register("SourceZipFile", typeof(string), typeof(UnzipFile));
        private string _SourceZipFile;
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Description("Path to the source zip file"), System.ComponentModel.Category("Zip File")]
        public string SourceZipFile
        {
            get { return _SourceZipFile; }
            set { _SourceZipFile = value; }
        }

        /// <summary>
        /// Compared against the last path segment of each entry name, so folder names inside the
        /// archive are ignored.
        /// </summary>
        public static DependencyProperty CompressedFilenameProperty = DependencyProperty.Register("CompressedFilename", typeof(string), typeof(UnzipFile));
        private string _CompressedFilename;
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Description("Name of the file inside the zip file.  This is the file that will be uncompressed"), System.ComponentModel.Category("Zip File")]
        public string CompressedFilename
        {
            get { return _CompressedFilename; }
            set { _CompressedFilename = value; }
        }


        public static DependencyProperty DestinationFileProperty = DependencyProperty.Register("DestinationFile", typeof(string), typeof(UnzipFile));
        private string _DestinationFile;
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Description("Path to the destination file"), System.ComponentModel.Category("Zip File")]
        public string DestinationFile
        {
            get { return _DestinationFile; }
            set { _DestinationFile = value; }
        }

        public UnzipFile() { InitializeComponent(); }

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
                // All three values are substituted before use, including the entry name compared
                // in the loop below.
                string sourceFile = processor.SubstituteStringValues(_SourceZipFile);
                string compressedFilename = processor.SubstituteStringValues(_CompressedFilename);
                string destinationFile = processor.SubstituteStringValues(_DestinationFile);

                Logger.LogInfo("UnzipFile", "Uncompressing {0} in {1} to {2}\n", compressedFilename, sourceFile, destinationFile);

                // When Overwrite is false, an existing destination is kept: creating it below then
                // throws IOException, so the step fails.
                if (_Overwrite && System.IO.File.Exists(destinationFile))
                {
                    Logger.LogInfo("ZipFile", "The destination file ({0}) already exists. it will be deleted.", destinationFile);
                    System.IO.File.Delete(destinationFile);
                }

                // Fully qualified because this namespace holds an activity also named ZipFile, and
                // an unqualified name would resolve to that activity.
                PrileVia.FileProcessor.Zip.ZipFile zipFile = PrileVia.FileProcessor.Zip.ZipFile.Read(sourceFile);

                // The loop has no break, so every entry is checked. If "a/x.txt" and "b/x.txt"
                // both match "x.txt", each is written to the same destination: with Overwrite the
                // last one wins, without it the second one throws.
                foreach (PrileVia.FileProcessor.Zip.ZipEntry zipEntry in zipFile)
                {
                    // Plain string equality is ordinal and case-sensitive, so an entry
                    // "docs/Report.TXT" does not match "report.txt". If no entry matches, nothing
                    // is written and no warning is logged. With Overwrite, the old destination has
                    // already been deleted by that point.
                    if (System.IO.Path.GetFileName(zipEntry.FileName) == compressedFilename)
                    {
                        // Each match opens its own stream, and the using block closes it after
                        // extraction even if Extract throws.
                        using (System.IO.Stream stream = System.IO.File.Open(destinationFile, _Overwrite ? System.IO.FileMode.Create : System.IO.FileMode.CreateNew))
                        {
                            zipEntry.Extract(stream);
                            stream.Flush();
                        }
                    }
                }
            }
            catch (Exception err) { Logger.LogError("FileMove", "An error occured while attempting to move a file.\nError: {0}", err.Message); throw err; }
            Logger.LogLeave();

            // The base implementation returns Closed.
            return base.Execute(executionContext);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "UnzipFile";
        }

        #endregion
    }
}
