using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace DraraRio.Gzip
{
    /// <summary>A zip archive: files are added, then written with Save; Extract unpacks one.</summary>
    public class Zip
    {
        private readonly List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();

        /// <summary>Adds a file under the given folder of the archive ("" for the root).</summary>
        public void AddFile(string path, string folder)
        {
            files.Add(new KeyValuePair<string, string>(path, Path.Combine(folder ?? "", Path.GetFileName(path)).Replace('\\', '/')));
        }

        public void Save(string zipFile)
        {
            if (File.Exists(zipFile)) File.Delete(zipFile);
            using (var archive = ZipFile.Open(zipFile, ZipArchiveMode.Create))
                foreach (var file in files)
                    archive.CreateEntryFromFile(file.Key, file.Value);
        }

        public static void Extract(string zipFile, string destFolder)
        {
            Directory.CreateDirectory(destFolder);
            ZipFile.ExtractToDirectory(zipFile, destFolder);
        }
    }
}
