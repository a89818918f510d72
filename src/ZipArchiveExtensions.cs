using System.IO;
using System.IO.Compression;

namespace CamAzureDeployer
{
    public static class ZipArchiveExtensions
    {
        /// <summary>
        /// Extracts every entry into the current directory, keeping the entries' folders; with
        /// overwrite, files already there are replaced.
        /// </summary>
        public static void ExtractToCurrentDirectory(this ZipArchive archive, bool overwrite)
        {
            string root = Directory.GetCurrentDirectory();
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                string target = Path.Combine(root, entry.FullName.Replace('\\', '/'));
                if (string.IsNullOrEmpty(entry.Name))
                {
                    Directory.CreateDirectory(target);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                if (!overwrite && File.Exists(target))
                    continue;
                entry.ExtractToFile(target, overwrite);
            }
        }
    }
}
