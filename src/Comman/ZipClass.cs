using System.IO;
using System.IO.Compression;

namespace Comman
{
    /// <summary>
    /// 压缩与解压 (System.IO.Compression)
    /// </summary>
    public class ZipClass
    {
        /// <summary>
        /// Zips the folder args[0] into the file args[1], replacing an earlier file of that name.
        /// </summary>
        public void ZipFileMain(string[] args)
        {
            File.Delete(args[1]);
            ZipFile.CreateFromDirectory(args[0], args[1]);
        }

        /// <summary>
        /// Unzips the file args[0] into the folder args[1] + args[2] (a folder and a sub-folder
        /// name, either may carry "\" separators), which is made if needed. Throws on a bad file.
        /// </summary>
        public void DeZip(string[] args)
        {
            string dir = (args[1] + args[2]).Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(dir);
            using (ZipArchive zip = ZipFile.OpenRead(args[0]))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.Combine(dir, entry.FullName.Replace('\\', '/'));
                    if (entry.Name.Length == 0)
                        Directory.CreateDirectory(target);
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
            }
        }
    }
}
