using System.IO;
using System.IO.Compression;

namespace PrileVia.FileProcessor.Zip
{
    /// <summary>
    /// One entry of a ZipFile being enumerated.
    /// </summary>
    public class ZipEntry
    {
        private ZipArchiveEntry _Entry;

        internal ZipEntry(ZipArchiveEntry entry)
        {
            _Entry = entry;
        }

        public string FileName
        {
            get { return _Entry.FullName; }
        }

        /// <summary>
        /// Writes the entry's uncompressed bytes to the stream.
        /// </summary>
        public void Extract(Stream stream)
        {
            using (Stream entryStream = _Entry.Open())
            {
                entryStream.CopyTo(stream);
            }
        }
    }
}
