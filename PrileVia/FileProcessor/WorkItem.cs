namespace PrileVia.FileProcessor
{
    /// <summary>
    /// One file found in a watched directory, with the IDs of the directory and the file type
    /// that matched it. Filename is where the file is now; OriginalName is where it was found.
    /// </summary>
    public class WorkItem
    {
        private string _Filename;
        private string _OriginalName;
        private string _FileTypeID;
        private string _DirectoryID;

        public WorkItem(string filename, string fileTypeID, string directoryID)
        {
            _Filename = filename;
            _OriginalName = filename;
            _FileTypeID = fileTypeID;
            _DirectoryID = directoryID;
        }

        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        public string OriginalName
        {
            get { return _OriginalName; }
            set { _OriginalName = value; }
        }

        public string FileTypeID
        {
            get { return _FileTypeID; }
        }

        public string DirectoryID
        {
            get { return _DirectoryID; }
        }
    }
}
