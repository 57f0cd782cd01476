/*
 * Collects the files waiting in one configured input directory and passes each one to a work item
 * processor. ProcessDirectory walks the file type IDs listed for the directory and resolves each
 * against the supplied file type list. For each match it lists the files that fit that type's
 * pattern. Each file is copied to the archive folder under a timestamped name, then copied under a
 * unique name into the working folder and deleted from its source. The work item, now pointing at
 * the working copy, is handed to the processor, and a failure on one file is logged before the
 * loop goes on.
 */
using System;
using System.Collections.Generic;
using System.IO;

using PrileVia.FileProcessor.Settings;

using PrileVia.Components.Logging;

namespace PrileVia.FileProcessor
{
    public class DirectoryProcessor
    {
        private Configuration _Configuration;
        private ConfigurationDirectory _Directory;
        private List<ConfigurationFileType> _FileTypes;
        private IWorkItemProcessor _WorkItemProcessor;


        /// <summary>
        /// The processor may be null here, since DoAddWorkItem throws only once a file is actually
        /// found.
        /// </summary>
        public DirectoryProcessor(Configuration configuration, ConfigurationDirectory directory, 
            List<ConfigurationFileType>fileTypes, IWorkItemProcessor workItemProcessor)
        {
            _Configuration = configuration;
            _Directory = directory;
            _FileTypes = fileTypes;
            _WorkItemProcessor = workItemProcessor;
        }

        /// <summary>
        /// This is a linear search by exact, case-sensitive ID. It returns the first match, or null
        /// when the ID is not in the list.
        /// </summary>
        private ConfigurationFileType GetFileType(string fileTypeID)
        {
            Logger.LogEnter();
            foreach(ConfigurationFileType fileType in _FileTypes)
            {
                if(fileTypeID == fileType.ID)
                {
                    return fileType;
                }
            }
            Logger.LogLeave();
            return null;
        }

        /// <summary>
        /// For example, orders.csv of type T1 from folder D1 becomes
        /// orders_T1_D1_yyyy_MM_dd_HH_mm_ss.csv in the archive folder. File.Copy does not
        /// overwrite, so an existing archive name throws.
        /// </summary>
        private void ArchiveFile(WorkItem workItem)
        {
            string archiveFile = string.Format("{0}_{1}_{2}_{3}{4}", 
                Path.GetFileNameWithoutExtension(workItem.Filename),
                workItem.FileTypeID,
                workItem.DirectoryID,
                DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"),
                Path.GetExtension(workItem.Filename));
            string dest = Path.Combine(_Configuration.Services.ArchiveDirectory, archiveFile);
            File.Copy(workItem.Filename, dest);
        }

        /// <summary>
        /// For example, orders.csv becomes orders_&lt;guid&gt;.csv, so files with the same name do
        /// not collide in the working folder. The source is deleted only after the copy succeeds;
        /// if the copy throws, the source stays in place.
        /// </summary>
        private void MoveToWorkingDirectory(WorkItem workItem)
        {
            // Copy file to working directory.
            string workingFileName = string.Format("{0}_{1}{2}", 
                Path.GetFileNameWithoutExtension(workItem.Filename),
                Guid.NewGuid().ToString(),
                Path.GetExtension(workItem.Filename));

            string destfile = Path.Combine(_Configuration.Services.WorkingDirectory, workingFileName);

            File.Copy(workItem.Filename, destfile);

            // Delete the source file;
            File.Delete(workItem.Filename);

            // Save the origninal location and orignial name to workitems
            workItem.OriginalName = workItem.Filename;
            // From here on the work item points at the working copy, and OriginalName holds the
            // path the file was found at.
            workItem.Filename = destfile;


        }

        private void QueryDirectoryForFileType(ConfigurationDirectory directory, ConfigurationFileType fileType)
        {
            Logger.LogEnter();
            // Only the top level of the directory is searched; subfolders are not.
            string[] files = Directory.GetFiles(directory.Path, fileType.FilePattern);
            Logger.LogInfo("Files", "Adding {0} files to the collection", files.Length);
            foreach(string file in files)
            {
                try
                {
                    WorkItem workItem = new WorkItem(file, fileType.ID, directory.ID);

                    // Archiving comes first, so a copy exists before the move deletes the source.
                    ArchiveFile(workItem);
                    MoveToWorkingDirectory(workItem);
                    DoAddWorkItem(workItem);
                }
                catch (Exception ex)
                {
                    // Every exception from the three steps, including a missing processor, ends up
                    // here with this file-open text at info priority. The loop then continues with
                    // the next file.
                    Logger.LogInfo("File open", "The file ({0}) was open so it won't be processed.\nError: {1}\n",
                        file, ex.Message);
                }
                
            }
            Logger.LogLeave();

        }

        private void DoAddWorkItem(WorkItem workItem)
        {
            if (null != _WorkItemProcessor)
            {
                _WorkItemProcessor.ProcessWorkItem(workItem);
            }
            else
            {
                throw new NullReferenceException("Work item processor must be set.");
            }
        }
        /// <summary>
        /// The object parameter gives the method a signature that fits thread pool and timer
        /// callbacks. File type IDs that match no configured type are skipped.
        /// </summary>
        public void ProcessDirectory(Object stateInfo)
        {
            Logger.LogEnter();
            foreach (string fileTypeID in _Directory.DirectoryFileTypes)
            {
                ConfigurationFileType fileType = GetFileType(fileTypeID);
                if (null == fileType)
                {
                    continue;
                }
                QueryDirectoryForFileType(_Directory, fileType);
            }
            Logger.LogLeave();
        }


    }
}
