using System;
using System.IO;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace CamAzureDeployer
{
    public static class FileInstaller
    {
        /// <summary>
        /// Writes files into the current directory, not the executable's folder, so the start-up
        /// working directory decides where they land.
        /// </summary>
        public static bool Install()
        {
            // The check writes and removes a probe file, so a folder the user cannot write to is
            // refused here rather than by the writes below.
            if (!HasWriteAccessToFolder(Directory.GetCurrentDirectory()))
            {
                MessageBox.Show("You must have Read/Write permission on the directory where application located: " + Directory.GetCurrentDirectory(), "Access required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The logger files are written before the archive, so an archive entry with the same
            // name overwrites them.
            InstallLogger();
            InstallFiles();
            return true;
        }

        private static void InstallLogger()
        {
            var resource = Dependencies.ResourceManager;
            CopyToFile("log4net.dll", (byte[])resource.GetObject("log4net"));
            CopyToFile("log4net.config", (String)resource.GetObject("log4net1"));
        }

        private static void InstallFiles()
        {
            using (var ms = new MemoryStream(Dependencies.Files))
            {
                var zip = new ZipArchive(ms, ZipArchiveMode.Read);
                zip.ExtractToCurrentDirectory(true);
            }
        }
        private static void CopyToFile(string fileName, byte[] content)
        {
            // The file is deleted first so the write always starts from an empty file.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            File.WriteAllBytes(fileName, content);
        }
        private static void CopyToFile(string fileName, string content)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            File.WriteAllText(fileName, content);
        }

        public static bool HasWriteAccessToFolder(string folderPath)
        {
            try
            {
                // A readable access list does not prove write access, so a probe file is written
                // and removed first.
                var probe = Path.Combine(folderPath, Path.GetRandomFileName());
                File.WriteAllText(probe, "");
                File.Delete(probe);
                // Attempt to get a list of security permissions from the folder. 
                Directory.GetAccessControl(folderPath);
                return true;
            }
            catch (PlatformNotSupportedException)
            {
                // Where ACLs are not supported (Mono), the probe write above decides.
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
