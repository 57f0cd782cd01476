using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace PrileVia.FileProcessor.Zip
{
    /// <summary>
    /// A zip archive on disk. Files added are written into it by Save, beside any entries that it
    /// already holds; enumerating it reads its entries.
    /// </summary>
    public class ZipFile : IEnumerable<ZipEntry>
    {
        private string _Filename;
        private List<string> _FilesToAdd = new List<string>();

        public ZipFile(string filename)
        {
            _Filename = filename;
        }

        public static ZipFile Read(string filename)
        {
            return new ZipFile(filename);
        }

        /// <summary>
        /// The entry is named after the file, without its folder.
        /// </summary>
        public void AddFile(string filename)
        {
            _FilesToAdd.Add(filename);
        }

        public void Save()
        {
            using (ZipArchive archive = System.IO.Compression.ZipFile.Open(_Filename, ZipArchiveMode.Update))
            {
                foreach (string filename in _FilesToAdd)
                {
                    archive.CreateEntryFromFile(filename, Path.GetFileName(filename));
                }
            }
        }

        /// <summary>
        /// The archive stays open while the entries are enumerated, so each can be extracted then.
        /// </summary>
        public IEnumerator<ZipEntry> GetEnumerator()
        {
            using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(_Filename))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    yield return new ZipEntry(entry);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
