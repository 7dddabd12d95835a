/*
 * Provides the file and query helpers for the banking processing. Count queries
 * Postkorbfunktionen. FileZip and FileUnzip move a single payload into and out of zip archives
 * next to the source file. DirDelete removes the temporary folder that FileUnzip returns through
 * its out parameter; the caller owns that deletion.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    using Data;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using WAC.Applications.Global.Portal;
    using Zip = WAC.Pack.Zip;

    internal class BankingTools
    {
        public BankingTools() { }

        /// <summary>
        /// Returns the entry count when mode is 0. For any other mode it returns the total number
        /// of files across PostkorbeintragGeneric entries; other entry kinds add nothing. Example:
        /// three entries, two of them generic with 2 and 4 files, give 3 for mode 0 and 6
        /// otherwise. Returns 0 for an empty or zero number, or when the query throws.
        /// </summary>
        public int Count(int mode, string number, string year = null, string date = null, string bank = null)
        {
            int? psid = null;
            // int.Parse runs outside the try block, so a non-numeric or out-of-range number or
            // year throws to the caller, while the string 0 counts as omitted.
            if (!string.IsNullOrEmpty(number) && (int.Parse(number) != 0))
                psid = int.Parse(number);

            int? yearNr = null;
            if (!string.IsNullOrEmpty(year) && (int.Parse(year) != 0))
                yearNr = int.Parse(year);

            if (psid != null)
            {
                if (psid != 0)
                {
                    try
                    {
                        var list = Postkorbfunktionen.Get(new PostkorbParam()
                        {
                            MsgTypes = new List<MsgType>() { MsgType.BankkontoumsaetzezurPersonalakte, MsgType.BankkontostatusRueckmeldung, MsgType.LesestatusRueckmeldung },
                            Verarbeitungsstatus = NachrichtenVerarbeitungsstatus.Archiviert,
                            PostkorbeintragFilter = PostkorbeintragFilter.Eingang,
                            PsId = psid,
                            AktenJahrFilter = yearNr,
                            ProgressCallback = new Action<ProgressEventArg>((arg) =>
                            {
                            }),
                        });

                        int entryCount = (list?.Count) ?? (0);

                        int fileCount = 0;
                        if (list != null)
                        {
                            foreach (var pbe in list)
                                if (pbe is PostkorbeintragGeneric)
                                    fileCount += ((pbe.Dateien?.Count()) ?? (0));
                        }

                        return (mode == 0) ? (entryCount) : (fileCount);
                    }
                    catch (Exception) { }
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds the archive path by removing every .protobuf occurrence from the full path and
        /// appending extension, so C:\out\a.protobuf becomes C:\out\a.zip. The source file is
        /// deleted only after ZipFiles reports success.
        /// </summary>
        public bool FileZip(string file, out string folder, string extension = "")
        {
            bool succeeded = false;

            folder = string.Empty;

            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                folder = Path.GetDirectoryName(file);
                string path = file.Replace(Constants.PROTOBUF, string.Empty);

                path += extension;

                var files = new List<string>();
                files.Add(file);

                if (Zip.ZipFiles(path, files))
                {
                    File.Delete(file);

                    succeeded = true;
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Lists the input itself first as a fallback when it is non-empty and its extension
        /// matches case-insensitively, including the leading dot. If extraction reports a positive
        /// result, that list is replaced by the non-empty matching files in the folder's top level
        /// only.
        /// </summary>
        public List<string> FileUnzip(string file, out string folder, string extension = "")
        {
            var files = new List<string>();

            folder = string.Empty;

            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                var fileinfo = new FileInfo(file);
                if (fileinfo.Length > 0)
                {
                    if (string.IsNullOrEmpty(extension) || (fileinfo.Extension.ToLower() == extension.ToLower()))
                    {
                        files.Add(fileinfo.FullName);
                    }
                }

                string s = DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmss");

                // Example: data.zip gives a sibling folder named data_ followed by the 14-digit
                // UTC timestamp; an existing folder with that name is cleared first.
                folder = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file)) + "_" + s;
                if (Directory.Exists(folder))
                    DirDelete(folder);

                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);

                if (Directory.Exists(folder) && (Zip.UnzipFile(file, folder) > 0))
                {
                    files.Clear();

                    var di = new DirectoryInfo(folder);
                    foreach (FileInfo fi in di.GetFiles())
                    {
                        if (fi.Length > 0)
                        {
                            if (string.IsNullOrEmpty(extension) || (fi.Extension.ToLower() == extension.ToLower()))
                            {
                                files.Add(fi.FullName);
                            }
                        }
                    }
                }
            }

            return files;
        }

        /// <summary>
        /// Deletes the top-level files and then the directory recursively, swallowing errors. The
        /// result re-checks the disk, so it is true for an empty name or a vanished folder, and
        /// false if the folder is still present.
        /// </summary>
        public bool DirDelete(string folder)
        {
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                try
                {
                    var directory = new DirectoryInfo(folder);
                    foreach (FileInfo file in directory.GetFiles())
                    {
                        file.Delete();
                    }

                    Directory.Delete(folder, true);
                }
                catch (Exception)
                {
                }
            }

            return string.IsNullOrEmpty(folder) || !Directory.Exists(folder);
        }
    }
}
