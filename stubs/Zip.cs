// Stand-in for the zip library WAC.Pack.Zip: hands on to System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace WAC.Pack
{
    public static class Zip
    {
        /// <summary>
        /// Writes the archive with each file under its own file name, replacing an archive of that
        /// name. Callers join paths with "\\", so the name is taken after either separator.
        /// </summary>
        public static bool ZipFiles(string zipFile, List<string> files)
        {
            try
            {
                if (File.Exists(zipFile))
                    File.Delete(zipFile);

                using (ZipArchive archive = ZipFile.Open(zipFile, ZipArchiveMode.Create))
                {
                    foreach (string file in files)
                    {
                        archive.CreateEntryFromFile(file, file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1));
                    }
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Extracts every entry into folder and returns the number of files extracted; 0 when the
        /// file is not a zip archive.
        /// </summary>
        public static int UnzipFile(string zipFile, string folder)
        {
            int count = 0;
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(zipFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        if (string.IsNullOrEmpty(entry.Name))
                            continue;
                        entry.ExtractToFile(Path.Combine(folder, entry.Name), true);
                        count++;
                    }
                }
            }
            catch (InvalidDataException)
            {
                return 0;
            }
            return count;
        }
    }
}
