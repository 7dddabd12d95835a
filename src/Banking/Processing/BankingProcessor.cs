/*
 * Merges downloaded bank fetch files into one import file for each account and month. Aggregation
 * reads new files from the postbox, from a portal folder tree or from a flat origin folder.
 * ReadFile groups each file under a key built from the IBAN and the month. Existing import files
 * that match the same filters join those groups, and DataEdit collapses each group into a single
 * record with duplicate turnovers removed. WriteFiles then writes one file for each key, and
 * BackupNewFiles moves the new source files away. The instance fields carry this state between the
 * steps, so the steps only make sense in the order Aggregation calls them.
 */
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using WAC.Applications.Global.Portal;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    /// <summary>
    /// Nothing resets the fields after construction, so a second Aggregation call on the same
    /// instance starts with the files, groups and postbox entries of the first call.
    /// </summary>
    internal class BankingProcessor
    {
        /// <summary>
        /// Full paths of new files that were read with notice set; ReadFile uses it to skip a path
        /// it has already read, and the one-argument BackupNewFiles moves each path here.
        /// </summary>
        private List<string> _Files;
        /// <summary>
        /// File names only, added by FileNotice in step with _Files; only the two-argument
        /// BackupNewFiles reads it.
        /// </summary>
        private List<string> _Names;
        /// <summary>
        /// Groups of deserialized fetches keyed by IBAN, underscore and month string; after
        /// DataEdit each non-empty list holds exactly one merged record.
        /// </summary>
        private Dictionary<string, List<IBankingData>> _Data;
        /// <summary>
        /// Postbox entries with at least one attachment that was read successfully; Aggregation
        /// marks them processed only after the backup step.
        /// </summary>
        private List<IPostkorbeintrag> _Processed;

        public BankingProcessor()
        {
            _Files = new List<string>();
            _Names = new List<string>();
            _Data = new Dictionary<string, List<IBankingData>>();
            _Processed = new List<IPostkorbeintrag>();
        }

        /// <summary>
        /// Returns the number of groups in _Data, not a success flag. The count also includes
        /// groups that came only from existing import files, and it is returned even when a later
        /// step fails.
        /// </summary>
        public int Aggregation(string import, string number, string year, string portal, string origin, string backup, string date, string bank)
        {
            bool result = false;

            // Every input is trimmed only when it is non-empty, so null values stay null for the
            // checks that follow.
            if (!string.IsNullOrEmpty(number))
            {
                number = number.Trim();
            }
            if (!string.IsNullOrEmpty(year))
            {
                year = year.Trim();
            }

            if (!string.IsNullOrEmpty(import))
            {
                import = import.Trim();
            }
            if (!string.IsNullOrEmpty(portal))
            {
                portal = portal.Trim();
            }
            if (!string.IsNullOrEmpty(origin))
            {
                origin = origin.Trim();
            }
            if (!string.IsNullOrEmpty(backup))
            {
                backup = backup.Trim();
            }
            if (!string.IsNullOrEmpty(date))
            {
                date = date.Trim();
            }
            if (!string.IsNullOrEmpty(bank))
            {
                bank = bank.Trim();
            }

            // ConvertToNullableInt32 maps both "0" and unparsable text to null, so num is never 0
            // here.
            int? num = ConvertToNullableInt32(number);
            int? yearNr = ConvertToNullableInt32(year);

            // A postbox number takes precedence over both folder paths in the branch below.
            bool isPortalRead = (num != null) && (num != 0);

            // Without an import folder nothing can be written, so the run stops before any file is
            // moved or read.
            if (!string.IsNullOrEmpty(import) && (isPortalRead || !string.IsNullOrEmpty(portal) || !string.IsNullOrEmpty(origin)))
            {
                Trace.TraceInformation("Schritt 1: Neue Umsatz-Dateien (Abrufdateien) analysieren.");

                // result is OR-ed, so step 2 starts as soon as any single file was accepted by
                // ReadFile.
                if (isPortalRead)
                {
                    result |= ReadNewFiles(num, yearNr, date, bank);
                }
                else if (!string.IsNullOrEmpty(portal) && !string.IsNullOrEmpty(origin))
                {
                    // Portal files are first moved into the flat origin folder, renamed with a
                    // folder-based suffix, and then the top-level files of origin are read.
                    result |= MoveNewFiles(portal, origin);
                    result |= ReadNewFiles(origin, date, bank);
                }
                else if (!string.IsNullOrEmpty(portal))
                {
                    // With four string arguments, the extension overload binds without filling any
                    // defaults, so C# picks it over the overload with number, min and max; it
                    // walks the portal tree recursively.
                    result |= ReadNewFiles(portal, date, bank, Constants.FILEEXTENSION);
                }
                else if (!string.IsNullOrEmpty(origin))
                {
                    result |= ReadNewFiles(origin, date, bank);
                }

                // _Data can only be non-empty here if ReadFile accepted at least one file, so both
                // conditions fail together when nothing new was found.
                if (result && _Data.Count > 0)
                {
                    Trace.TraceInformation("Schritt 2: Bereits bestehende Import-Dateien analysieren.");
                    // ReadExistingFiles starts from true and only ORs, so it returns true even
                    // when the import folder is missing, and step 3 always follows.
                    result = ReadExistingFiles(import, date, bank);

                    if (result)
                    {
                        Trace.TraceInformation("Schritt 3: Daten zusammenfassen.");
                        // DataEdit returns false only when every group is empty, and then nothing
                        // is written.
                        result = DataEdit();

                        if (result)
                        {
                            Trace.TraceInformation("Schritt 4: Schreiben der Import - Dateien.");
                            // A single failed write makes WriteFiles return false, which skips
                            // both the backup and the postbox marking.
                            result = WriteFiles(import);

                            if (result)
                            {
                                Trace.TraceInformation("Schritt 5: Verschieben der Originalabrufe ins Sicherungsverzeichnis");
                                // MoveFile exceptions are not caught on this path, so an IO error
                                // here leaves the postbox entries unmarked.
                                result = BackupNewFiles(backup);

                                // Postbox entries are marked only now, so a failed step leaves
                                // them to be read again by a later run.
                                if (result && _Processed.Count > 0)
                                {
                                    try
                                    {
                                        Postkorbfunktionen.SetPostkorbEintraegeVerarbeitet(_Processed);
                                        Trace.TraceInformation("Verarbeitungskenner gesetzt.");
                                    }
                                    catch (Exception ex)
                                    {
                                        Trace.TraceInformation(ex.Message);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    Trace.TraceInformation("Keine neuen Umsatzdateien vorhanden, es findet keine Zusammenführung statt.");
                }
            }
            else
            {
                Trace.TraceInformation("Die Datenpfade sind ungültig, es findet keine Zusammenführung statt.");
            }

            // For example, two new files for one IBAN in the same month, plus an existing import
            // file for another month of that IBAN, give two groups, and the method returns 2.
            return _Data.Count;
        }

        #region Aggregation

        /// <summary>
        /// Replaces each group's list with a single merged record, in place, so WriteFiles and the
        /// return value of Aggregation see the merged state.
        /// </summary>
        private bool DataEdit()
        {
            bool result = false;

            foreach (KeyValuePair<string, List<IBankingData>> item in _Data)
            {
                List<IBankingData> list = item.Value;

                if (list != null && list.Count > 0)
                {
                    // Die Abrufe werden gemäß Reihenfolge Abrufnummer sortiert:
                    Trace.TraceInformation("Sortiere Liste für Schlüssel " + item.Key);
                    // Sorting by fetch number decides which element supplies the start values (the
                    // first) and which supplies the end values (the last), and the order in which
                    // turnovers are kept.
                    list.Sort(delegate (IBankingData x1, IBankingData x2)
                    {
                        return x1.Fetch.Number.CompareTo(x2.Fetch.Number);
                    });

                    // Verschmelzen der Daten für den Schlüssel in eine einzige Instanz:
                    Trace.TraceInformation("Zusammenführung für Schlüssel " + item.Key);
                    // Account and Fetch are taken as references from the first sorted element, so
                    // the Fetch values assigned below are written onto that element's Fetch
                    // object.
                    IBankingData data = new BankingData();
                    List<string> references = new List<string>();
                    if (data != null)
                    {
                        int order = 0;
                        decimal capital = 0M;
                        DateTime bookingMin = DateTime.MaxValue;
                        DateTime bookingMax = DateTime.MinValue;

                        // Example: fetch 1 with references A and B and fetch 3 with B and C give
                        // A, B and C, with Order set to 1, 2 and 3; the second B is dropped.
                        foreach (IBankingData elem in list)
                        {
                            // Kontodaten vom ersten Element übernehmen, falls noch nicht geschehen:
                            if (data.Account == null)
                            {
                                data.Account = elem.Account;
                            }
                            // Abrufdaten vom ersten Element übernehmen, falls noch nicht geschehen:
                            if (data.Fetch == null)
                            {
                                data.Fetch = elem.Fetch;
                            }
                            // Umsatzdaten übernehmen (doppelte Umsätze werden übersprungen):
                            foreach (IBankingTurnover turnover in elem.Turnovers)
                            {
                                // Duplicates are detected only by Reference, across all fetches of
                                // the group, so the first occurrence in sort order wins.
                                if (!references.Contains(turnover.Reference))
                                {
                                    references.Add(turnover.Reference);
                                    // Order is renumbered from 1 across the whole merged list,
                                    // overwriting whatever each source file had.
                                    turnover.Order = ++order;
                                    if (bookingMin > turnover.Booking)
                                        bookingMin = turnover.Booking;
                                    if (bookingMax < turnover.Booking)
                                        bookingMax = turnover.Booking;
                                    capital += turnover.Balance;
                                    data.Turnovers.Add(turnover);
                                }
                            }
                        }

                        // Abrufdaten übernehmen:
                        int first = 0;
                        int last = list.Count - 1;
                        // The period runs from the first fetch's DateMin to the last fetch's
                        // DateMax, so gaps between fetches are not detected.
                        data.Fetch.DateMin = list[first].Fetch.DateMin;
                        data.Fetch.DateMax = list[last].Fetch.DateMax;
                        // If either end is unset, both ends are replaced by the earliest and
                        // latest booking dates of the kept turnovers.
                        if (data.Fetch.DateMin == DateTime.MinValue || data.Fetch.DateMax == DateTime.MinValue)
                        {
                            data.Fetch.DateMin = bookingMin;
                            data.Fetch.DateMax = bookingMax;
                        }
                        // Balances follow the same rule as the dates: start values come from the
                        // first fetch and end values from the last.
                        data.Fetch.StartBalance = list[first].Fetch.StartBalance;
                        data.Fetch.HasStartBalance = list[first].Fetch.HasStartBalance;
                        data.Fetch.EndBalance = list[last].Fetch.EndBalance;
                        data.Fetch.HasEndBalance = list[last].Fetch.HasEndBalance;
                    }

                    Trace.TraceInformation("Einzelne Daten aus der Liste für Schlüssel " + item.Key + " entfernen");
                    // Clearing and re-adding keeps the same list object, which is still the one
                    // stored in _Data under this key.
                    list.Clear();

                    Trace.TraceInformation("Zusammengeführte Daten in die Liste für Schlüssel " + item.Key + " einfügen");
                    list.Add(data);

                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the file deserialized, passed the bank and date filters and was
        /// added to a group. The provider and type are passed through to the serializer, and the
        /// notice flag decides whether the file is later backed up.
        /// </summary>
        private bool ReadFile(string file, string date, string bank, bool notice = false,
                                int provider = 0,
                                int type = 0)
        {
            bool result = false;

            Trace.TraceInformation("Datei " + file + " wird eingelesen.");

            if (File.Exists(file))
            {
                // Only paths recorded by FileNotice are checked, so files read without notice,
                // such as existing import files, could be read again.
                if (!_Files.Contains(file))
                {
                    BankingSerializer serializer = new BankingSerializer();
                    if (serializer != null)
                    {
                        try
                        {
                            Trace.TraceInformation("Datei " + file + " wird deserialisiert.");
                            // Only ProtoException is caught below, so any other exception from
                            // Read reaches the caller.
                            IBankingData data = serializer.Read(file, provider, type);
                            if (data != null)
                            {
                                string dataBank = GetDataBank(data);
                                string dataDate = GetDataDate(data);
                                // A file outside the bank or date filter is not added and returns
                                // false, but it is still logged as analysed.
                                if ((CheckBank(bank, dataBank)) && (CheckDate(date, dataDate)))
                                {
                                    // Example: IBAN DE01 with month string 052024 gives the key
                                    // DE01_052024, which always has an underscore and so is never
                                    // empty.
                                    string key = dataBank + "_" + dataDate;
                                    Trace.TraceInformation("Suchen einer passenden Liste für Schlüssel: " + key);
                                    List<IBankingData> list = FindMatchingDataList(key);
                                    if (list != null)
                                    {
                                        // Only new files are recorded here; notice is false for
                                        // existing import files, so those stay in the import
                                        // folder.
                                        if (notice)
                                        {
                                            FileNotice(file, provider, type);
                                        }
                                        list.Add(data);
                                        result = true;
                                    }
                                    Trace.TraceInformation("Datei " + file + " wurde erfolgreich analysiert.");
                                }
                            }
                        }
                        catch (ProtoBuf.ProtoException ex)
                        {
                            // A non-fetch file is logged and skipped, so one bad file does not
                            // stop the other files from being read.
                            Trace.TraceWarning("Die Datei " + file + " wird ignoriert, da es sich nicht um eine valide Abrufdatei handelt." + Environment.NewLine + ex.Message);
                        }
                    }
                }
                else
                {
                    Trace.TraceInformation("Datei " + file + " wird nicht eingelesen. Sie wurde schon eingelesen.");
                }
            }
            else
            {
                Trace.TraceInformation("Die Datei " + file + " ist nicht vorhanden.");
            }

            return result;
        }

        /// <summary>
        /// Reads unprocessed inbox attachments for the given mailbox ID and file year. Entries that
        /// had at least one attachment read successfully are recorded, to be marked as processed
        /// once the import files are written.
        /// </summary>
        private bool ReadNewFiles(int? number, int? year, string date, string bank)
        {
            bool result = false;

            Trace.TraceInformation("Neue Dateien für ID = " + number + " aus Postkorb werden eingelesen.");

            if (number != null && number != 0)
            {
                try
                {
                    // Only incoming, unprocessed entries of the three turnover message types are
                    // requested, filtered by the postbox ID and file year; an empty progress
                    // callback is supplied.
                    List<IPostkorbeintrag> liste = Postkorbfunktionen.Get(new PostkorbParam()
                    {
                        MsgTypes = new List<MsgType>
                    {
                        WAC.Applications.Global.Portal.MsgType.ReceivedBankkontoUmsaetze,
                        WAC.Applications.Global.Portal.MsgType.ReceivedBankTurnovers,
                        WAC.Applications.Global.Portal.MsgType.ReceivedPaypalTurnovers
                    },
                        Verarbeitungsstatus = NachrichtenVerarbeitungsstatus.NichtVerarbeitet,
                        PostkorbeintragFilter = PostkorbeintragFilter.Eingang,
                        PsId = number,
                        AktenJahrFilter = year,
                        ProgressCallback = p => { }
                    });

                    if (liste != null)
                    {
                        foreach (IPostkorbeintrag basicItem in liste)
                        {
                            PostkorbeintragGeneric item = basicItem as PostkorbeintragGeneric;
                            if (item != null)
                            {
                                int provider = 0;
                                int type = 0;
                                bool supported = false;
                                // The message type selects the provider and data type that the
                                // serializer uses for every attachment of the entry; any other
                                // type leaves supported false, and the entry is skipped.
                                switch (item.MsgType)
                                {
                                    case MsgType.ReceivedBankkontoUmsaetze:
                                        Trace.TraceInformation("Do something with ReceivedBankkontoUmsaetze");
                                        provider = (int)DataProvider.FIGO;
                                        type = (int)DataType.UMSATZ;
                                        supported = true;
                                        break;

                                    case MsgType.ReceivedBankTurnovers:
                                        Trace.TraceInformation("Do something with ReceivedBankTurnovers");
                                        provider = (int)DataProvider.FinAPI;
                                        type = (int)DataType.UMSATZ;
                                        supported = true;
                                        break;

                                    case MsgType.ReceivedPaypalTurnovers:
                                        Trace.TraceInformation("Do something with ReceivedPaypalTurnovers");
                                        provider = (int)DataProvider.FinAPI;
                                        type = (int)DataType.PAYPAL;
                                        supported = true;
                                        break;
                                }

                                // Attachments whose path is empty or does not exist are skipped
                                // without being counted.
                                if (supported && item.Dateien != null && item.Dateien.Count() > 0)
                                {
                                    int sum = 0;
                                    foreach (IPostkorbeintragDateianhang entry in item.Dateien)
                                    {
                                        if (!string.IsNullOrEmpty(entry.DateinameMitPfad) && File.Exists(entry.DateinameMitPfad))
                                        {
                                            bool read = ReadFile(entry.DateinameMitPfad, date, bank, true, provider, type);
                                            sum += (read ? 1 : 0);
                                            result |= read;
                                        }
                                    }
                                    // An entry is recorded when any one of its attachments was
                                    // read, even if the others failed, so the whole entry is later
                                    // marked processed.
                                    if (sum > 0)
                                    {
                                        _Processed.Add(item);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("Es sind keine Postkorb-Einträge vorhanden.");
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the postbox query or in reading is only logged; result keeps
                    // the value it had reached, so files read before the error still count.
                    Trace.TraceInformation(ex.Message);
                }
            }
            else
            {
                Trace.TraceInformation("Die Parameter für den Postkorb sind ungültig.");
            }

            return result;
        }

        /// <summary>
        /// Reads only the top level of the folder, with no extension filter, and records every
        /// accepted file for backup; files that are not fetches are rejected through the
        /// ProtoException handling in ReadFile.
        /// </summary>
        private bool ReadNewFiles(string path, string date, string bank)
        {
            bool result = false;

            Trace.TraceInformation("Neue Dateien aus dem Ordner " + path + " werden eingelesen.");

            if (Directory.Exists(path))
            {
                // EnumerateFiles returns full paths when given a full folder path, which ReadFile
                // and FileNotice use as the identity of the file.
                foreach (string file in Directory.EnumerateFiles(path))
                {
                    bool read = ReadFile(file, date, bank, true);
                    result |= read;
                }
            }
            else
            {
                Trace.TraceInformation("Der Ordner " + path + " ist nicht vorhanden.");
            }
            return result;
        }

        /// <summary>
        /// Reads files whose names match "*" plus the extension in this folder and in all
        /// subfolders, depth first, and marks each accepted file for backup.
        /// </summary>
        private bool ReadNewFiles(string path, string date, string bank, string extension = "")
        {
            bool result = false;

            Trace.TraceInformation("Neue Dateien aus dem Ordner " + path + " und Unterordner werden eingelesen.");

            if (Directory.Exists(path))
            {
                FileInfo[] files = null;
                DirectoryInfo root = new DirectoryInfo(path);

                try
                {
                    // With an empty extension the pattern is "*", which matches every file.
                    files = root.GetFiles("*" + extension);
                }
                catch (UnauthorizedAccessException uex)
                {
                    Trace.TraceInformation(uex.Message);
                }
                catch (DirectoryNotFoundException dnfex)
                {
                    Trace.TraceInformation(dnfex.Message);
                }

                // Subfolders are walked only when the file listing succeeded, so an unreadable
                // folder also hides its whole subtree.
                if (files != null)
                {
                    foreach (FileInfo file in files)
                    {
                        bool read = ReadFile(file.FullName, date, bank, true);
                        result |= read;
                    }

                    DirectoryInfo[] subDirs = root.GetDirectories();
                    foreach (DirectoryInfo dirInfo in subDirs)
                    {
                        bool read = ReadNewFiles(dirInfo.FullName, date, bank, extension);
                        result |= read;
                    }
                }
            }
            else
            {
                Trace.TraceInformation("Der Ordner " + path + " ist nicht vorhanden.");
            }

            return result;
        }

        /// <summary>
        /// Reads the month folders path[\number]\yyyy\MM for each month from min to max, passing
        /// each one to the three-argument overload. It returns true whenever path exists, even if
        /// no file was read.
        /// </summary>
        private bool ReadNewFiles(string path, string date, string bank, string number = null, string min = null, string max = null)
        {
            bool result = false;

            Trace.TraceInformation("Neue Dateien aus dem Ordner " + path + " und Unterordner werden eingelesen.");

            if (Directory.Exists(path))
            {
                DateTime firstDate = DateTime.MinValue;
                DateTime minDate = DateTime.MinValue;
                DateTime maxDate = DateTime.MinValue;

                if (!string.IsNullOrEmpty(min))
                {
                    minDate = DateTime.ParseExact(min, Constants.GERMANDATEFORMAT, new CultureInfo(Constants.GERMANCULTURE));
                }

                if (!string.IsNullOrEmpty(max))
                {
                    maxDate = DateTime.ParseExact(max, Constants.GERMANDATEFORMAT, new CultureInfo(Constants.GERMANCULTURE));
                }

                // The range is used only when both dates parsed and min is not after max;
                // ParseExact throws on text that does not match the German format.
                if (minDate != DateTime.MinValue && maxDate != DateTime.MinValue && minDate <= maxDate)
                {
                    firstDate = new DateTime(minDate.Year, minDate.Month, 1);
                }

                result = true;
                // Example: min in mid-March and max on 2 May visit the folders 03, 04 and 05, and
                // 1 June ends the loop. Without a range, the first pass reads path itself, and the
                // next month value is no longer MinValue.
                for (DateTime subDate = firstDate; (subDate == DateTime.MinValue || subDate <= maxDate); subDate = subDate.AddMonths(1))
                {
                    string subPath = path;
                    if (!string.IsNullOrEmpty(number))
                    {
                        subPath += "\\" + number;
                    }
                    // The MinValue pass uses no year or month folders, so it reads the base
                    // folder, with number appended when given.
                    if (subDate != DateTime.MinValue)
                    {
                        subPath += "\\" + subDate.Year.ToString("0000") + "\\" + subDate.Month.ToString("00");
                    }

                    Trace.TraceInformation("Neue Dateien aus dem Unterordner " + subPath + " werden eingelesen.");

                    if (Directory.Exists(subPath))
                    {
                        bool read = ReadNewFiles(subPath, date, bank);
                        result |= read;
                    }
                }
            }
            else
            {
                Trace.TraceInformation("Der Ordner " + path + " ist nicht vorhanden.");
            }

            return result;
        }

        /// <summary>
        /// Loads earlier import files into the same groups, so new fetches are merged with what was
        /// already written for that account and month.
        /// </summary>
        private bool ReadExistingFiles(string path, string date, string bank)
        {
            bool result = true;

            Trace.TraceInformation("Bereits bestehende zusammengeführte Dateien im Ordner " + path + " werden eingelesen.");

            if (Directory.Exists(path))
            {
                // The search pattern narrows the listing by bank and date; ReadFile applies the
                // exact filters again afterwards.
                string pattern = FileSearchPattern(date, bank);
                foreach (string file in Directory.EnumerateFiles(path, pattern))
                {
                    // Removing the folder prefix leaves a bare file name, because EnumerateFiles
                    // returns paths that start with the given folder.
                    string name = file.Replace(path + "\\", "");
                    Trace.TraceInformation("Datei gefunden: " + name);

                    // The prefix and extension checks ignore case and use the current culture,
                    // because null is passed as the culture.
                    if (name.StartsWith(Constants.FILEPREFIX, true, null) && name.EndsWith(Constants.FILEEXTENSION, true, null))
                    {
                        // notice is false, so existing import files are neither recorded for
                        // backup nor protected from being read twice.
                        bool read = ReadFile(file, date, bank);
                        result |= read;
                    }
                    else
                    {
                        Trace.TraceInformation("Datei " + file + " wird ignoriert. (Der Dateiname entspricht nicht den Namenskonventionen für Import-Dateien)");
                    }
                }
            }
            else
            {
                Trace.TraceInformation("Das Import-Verzeichnis ist nicht vorhanden, es liegen daher keine bestehenden Dateien vor.");
            }

            return result;
        }

        /// <summary>
        /// Writes every record of every group to the file named after the key, so after DataEdit
        /// each key produces one file. Existing files of the same name are replaced by the
        /// serializer's write.
        /// </summary>
        private bool WriteFiles(string path)
        {
            bool result = true;

            // Create Destination Directory
            if (!Directory.Exists(path + "\\"))
            {
                Trace.TraceInformation("Der Ordner " + path + " existiert noch nicht und wird angelegt.");
                Directory.CreateDirectory(path + "\\");
            }

            BankingSerializer serializer = new BankingSerializer();
            if (serializer != null)
            {
                foreach (KeyValuePair<string, List<IBankingData>> item in _Data)
                {
                    List<IBankingData> list = item.Value;
                    if (list != null)
                    {
                        foreach (IBankingData elem in list)
                        {
                            // AdjustPath strips the characters that Windows forbids in file names,
                            // so an IBAN or month string with a slash or colon still gives a valid
                            // name.
                            string file = path + "\\" + AdjustPath(item.Key) + Constants.PROTOBUF;

                            Trace.TraceInformation("Datei " + file + " wird serialisiert.");
                            try
                            {
                                // A write failure is remembered, but the loop goes on, so the
                                // other groups are still written.
                                if (!serializer.Write(file, elem, 0, 0))
                                {
                                    result = false;
                                }
                            }
                            catch (ProtoBuf.ProtoException ex)
                            {
                                Trace.TraceError("Beim Schreiben der Import-Datei " + file + " ist ein Fehler aufgetreten." + Environment.NewLine + ex.Message);
                                result = false;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the file, overwriting the target. The source is deleted only when delete is set
        /// and the copy succeeded. A missing source or an empty path returns true, while a failed
        /// copy keeps the source and its exception propagates through finally.
        /// </summary>
        private bool MoveFile(string srcFile, string dstFile, bool delete = false)
        {
            bool result = true;

            Trace.TraceInformation("Die Abrufdatei " + srcFile + " wird nach " + dstFile + " verschoben.");
            if (!string.IsNullOrEmpty(srcFile) && !string.IsNullOrEmpty(dstFile))
            {
                if (File.Exists(srcFile))
                {
                    // copied is set only after File.Copy returns, so the finally block can tell a
                    // thrown copy from a successful one while the exception still propagates.
                    bool copied = false;
                    try
                    {
                        File.Copy(srcFile, dstFile, true);
                        copied = true;
                    }
                    finally
                    {
                        // The destination is checked again before the source is deleted, so the
                        // original is removed only when a copy is known to exist.
                        if (copied && File.Exists(dstFile))
                        {
                            if (delete)
                            {
                                File.Delete(srcFile);
                            }
                            result = true;
                        }
                        else
                        {
                            Trace.TraceError("Die Abrufdatei " + srcFile + " konnte nicht nach " + dstFile + " verschoben werden!");
                            result = false;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when the portal folder does not exist, so a missing portal does not count
        /// as a failure in Aggregation.
        /// </summary>
        private bool MoveNewFiles(string portal, string origin)
        {
            bool result = true;

            Trace.TraceInformation("Neue Umsatz-Dateien (Abrufdateien) vom Portal holen.");
            if (Directory.Exists(portal))
            {
                BankingSerializer serializer = new BankingSerializer();
                if (serializer != null)
                {
                    // Create Destination Directory
                    if (!Directory.Exists(origin))
                    {
                        Trace.TraceInformation("Der Ordner " + origin + " existiert noch nicht und wird angelegt.");
                        Directory.CreateDirectory(origin);
                    }

                    Trace.TraceInformation("Verschieben der Originalabrufe aus Portal in das Verzeichnis " + origin);
                    DirectoryInfo root = new DirectoryInfo(portal);

                    // The recursive call starts with no date suffix, so files directly in the
                    // portal folder keep their names.
                    result = MoveNewFiles(serializer, root, origin, Constants.FILEEXTENSION);
                }
            }

            return result;
        }

        /// <summary>
        /// Moves every file in the tree that deserializes to the flat origin folder. Date builds a
        /// name suffix from the subfolder names, so files with the same name from different month
        /// folders stay apart there.
        /// </summary>
        private bool MoveNewFiles(BankingSerializer serializer, DirectoryInfo root, string origin, string extension, string date = null)
        {
            bool result = false;
            FileInfo[] files = null;

            try
            {
                // Only files matching "*" plus the extension are candidates; a failed listing
                // leaves files null and skips this folder and its subfolders.
                files = root.GetFiles("*" + extension);
            }
            catch (UnauthorizedAccessException uex)
            {
                Trace.TraceInformation(uex.Message);
            }
            catch (DirectoryNotFoundException dnfex)
            {
                Trace.TraceInformation(dnfex.Message);
            }

            if (files != null)
            {
                foreach (FileInfo file in files)
                {
                    try
                    {
                        Trace.TraceInformation("Datei " + file.FullName + " wird deserialisiert.");
                        // Deserializing serves only to check the file; provider and type 0 are
                        // used, and the data is discarded once the file has been moved.
                        IBankingData data = serializer.Read(file.FullName, 0, 0);
                        if (data != null)
                        {
                            // Example: portal\2024\03\a.ext gets the suffix 032024 and moves to
                            // origin\a_032024.ext.
                            string fileName = GenerateFilenameWithSupplement(file.Name, date);
                            string destination = origin + "\\" + fileName;
                            bool move = MoveFile(file.FullName, destination, true);
                            result |= move;
                        }
                    }
                    catch (ProtoBuf.ProtoException ex)
                    {
                        Trace.TraceWarning("Die Datei " + file.FullName + " wird ignoriert, da es sich nicht um eine valide Abrufdatei handelt." + Environment.NewLine + ex.Message);
                    }
                }

                // The incoming suffix is saved because date is overwritten for each subfolder
                // inside the loop.
                string dateSupplement = date;
                DirectoryInfo[] subDirs = root.GetDirectories();
                foreach (DirectoryInfo dirInfo in subDirs)
                {
                    Trace.TraceInformation("Verschieben der Originalabrufe aus " + dirInfo.FullName + " in das Verzeichnis " + origin);
                    // Each folder level puts its name in front of its parent's suffix: 2024 gives
                    // "2024", then 03 gives "032024".
                    date = dirInfo.Name + dateSupplement;
                    bool move = MoveNewFiles(serializer, dirInfo, origin, extension, date);
                    result |= move;
                }
            }

            return result;
        }

        /// <summary>
        /// Moves the recorded file names from the origin folder to the backup folder. result starts
        /// as true and is only OR-ed, so it returns true unless an exception occurs.
        /// </summary>
        private bool BackupNewFiles(string origin, string backup)
        {
            bool result = true;

            if (Directory.Exists(origin) && !string.IsNullOrEmpty(backup))
            {
                // Create Backup Directory
                if (!Directory.Exists(backup))
                {
                    Trace.TraceInformation("Der Ordner " + backup + " existiert noch nicht und wird angelegt.");
                    Directory.CreateDirectory(backup);
                }

                Trace.TraceInformation("Verschieben der Originalabrufe in das Verzeichnis " + backup);
                // Each name is combined with origin, so this works only for files that were read
                // directly from that one folder.
                foreach (string name in _Names)
                {
                    string sourceFile = origin + "\\" + name;
                    string destinationFile = backup + "\\" + name;
                    bool move = MoveFile(sourceFile, destinationFile, true);
                    result |= move;
                }
            }

            return result;
        }

        /// <summary>
        /// Moves every file recorded in _Files to the backup folder, keeping only its file name and
        /// deleting the source after the copy.
        /// </summary>
        private bool BackupNewFiles(string backup)
        {
            bool result = true;

            // An empty backup path skips all moves and returns true, so Aggregation still marks
            // the postbox entries as processed.
            if (!string.IsNullOrEmpty(backup) && _Files != null && _Files.Count > 0)
            {
                // Create Backup Directory
                if (!Directory.Exists(backup))
                {
                    Trace.TraceInformation("Der Ordner " + backup + " existiert noch nicht und wird angelegt.");
                    Directory.CreateDirectory(backup);
                }

                Trace.TraceInformation("Verschieben der Dateien in das Verzeichnis " + backup);
                foreach (string path in _Files)
                {
                    // Postbox attachments are moved out of their stored location as well, because
                    // their paths are recorded in _Files like any other new file.
                    string fileName = Path.GetFileName(path);
                    string destinationFile = backup + "\\" + fileName;
                    bool move = MoveFile(path, destinationFile, true);
                    result |= move;
                }
            }

            return result;
        }

        #endregion Aggregation

        #region Helper

        /// <summary>
        /// Records an existing file for backup in both _Files and _Names; provider and type are
        /// accepted but not used here.
        /// </summary>
        private bool FileNotice(string file, int provider = 0, int type = 0)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                _Files.Add(file);
                // Takes the text after the last backslash; a path without a backslash gives
                // LastIndexOf -1, so the whole path is kept.
                _Names.Add(file.Substring(file.LastIndexOf('\\') + 1));
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Builds a wildcard pattern for existing import files. Example: bank DE01 and date 052024
        /// give "*DE01*_052024*" followed by the extension; with neither filter set, the result is
        /// "*" followed by the extension.
        /// </summary>
        private string FileSearchPattern(string date, string bank)
        {
            string pattern = "*";

            if (!string.IsNullOrEmpty(bank))
            {
                pattern += AdjustPath(bank.Trim()).Trim() + "*";
            }

            // The underscore that separates bank and month in a key is added only when a date
            // filter is set, so with a bank filter alone the pattern does not require it.
            if (!string.IsNullOrEmpty(date))
            {
                pattern += "_";
            }

            if (!string.IsNullOrEmpty(date))
            {
                pattern += AdjustPath(date.Trim()).Trim() + "*";
            }

            pattern += Constants.FILEEXTENSION;

            return pattern;
        }

        /// <summary>
        /// Adds "_" and the supplement before the extension, or at the end when the name has no
        /// dot; an empty supplement leaves the name unchanged.
        /// </summary>
        private string GenerateFilenameWithSupplement(string filename, string supplement)
        {
            if (!string.IsNullOrEmpty(supplement))
            {
                if (filename.IndexOf(".") >= 0)
                {
                    // The extension is taken from the last dot, but Replace changes every
                    // occurrence of that text in the name.
                    string extension = filename.Substring(filename.LastIndexOf('.'));
                    filename = filename.Replace(extension, "_" + supplement + extension);
                }
                else
                {
                    filename = filename + "_" + supplement;
                }
            }

            return filename;
        }

        /// <summary>
        /// Returns the account IBAN, which is the bank half of the grouping key; a record without
        /// an Account throws here.
        /// </summary>
        private string GetDataBank(IBankingData data)
        {
            string result = null;

            if (string.IsNullOrEmpty(result) && data != null)
            {
                result = data.Account.IBAN;
            }

            return result;
        }

        /// <summary>
        /// Returns the month of the fetch as a string formatted with Constants.MMYYYY; it is null
        /// when no month can be found.
        /// </summary>
        private string GetDataDate(IBankingData data)
        {
            string result = null;

            // The fetch period is used only when both ends are set, in order and inside one month.
            // For example, 28 February to 3 March spans two months and falls through to the
            // turnovers.
            if (string.IsNullOrEmpty(result) && data != null && data.Fetch.DateMin != DateTime.MinValue && data.Fetch.DateMax != DateTime.MinValue && data.Fetch.DateMin <= data.Fetch.DateMax)
            {
                if (data.Fetch.DateMin.ToString(Constants.MMYYYY) == data.Fetch.DateMax.ToString(Constants.MMYYYY))
                {
                    result = data.Fetch.DateMin.ToString(Constants.MMYYYY);
                }
            }

            // The fallback uses the booking date of the first turnover in the stored order, not
            // the earliest one.
            if (string.IsNullOrEmpty(result))
            {
                IEnumerator enumerator = data.Turnovers.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    IBankingTurnover turnover = (IBankingTurnover)enumerator.Current;
                    if (turnover != null)
                    {
                        result = turnover.Booking.ToString(Constants.MMYYYY);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// An empty filter accepts every bank; otherwise the comparison is trimmed and ignores
        /// case.
        /// </summary>
        private bool CheckBank(string checkBank, string dataBank)
        {
            return (string.IsNullOrEmpty(checkBank) || checkBank.ToLower().Trim() == dataBank.ToLower().Trim());
        }

        /// <summary>
        /// Aligns the filter to the length of dataDate before comparing. Example: dataDate 052024
        /// with the filter 2024 becomes 05 plus 2024, so only the tail has to match; a filter of
        /// 15052024 is cut to its last six characters.
        /// </summary>
        private bool CheckDate(string checkDate, string dataDate)
        {
            if (!string.IsNullOrEmpty(checkDate) && !string.IsNullOrEmpty(dataDate))
            {
                if (checkDate.Length > dataDate.Length)
                {
                    checkDate = checkDate.Substring(checkDate.Length - dataDate.Length);
                }
                else
                if (checkDate.Length < dataDate.Length)
                {
                    checkDate = dataDate.Substring(0, dataDate.Length - checkDate.Length) + checkDate;
                }
            }
            return (string.IsNullOrEmpty(checkDate) || checkDate.ToLower().Trim() == dataDate.ToLower().Trim());
        }

        /// <summary>
        /// Returns the list for the key and creates and stores an empty one on first use; an empty
        /// key returns null, which makes ReadFile drop the file.
        /// </summary>
        private List<IBankingData> FindMatchingDataList(string key)
        {
            List<IBankingData> list = null;
            if (!string.IsNullOrEmpty(key) && !_Data.TryGetValue(key, out list))
            {
                Trace.TraceInformation("Keine Liste gefunden, Neuanlage für den Schlüssel: " + key);
                list = new List<IBankingData>();
                _Data.Add(key, list);
            }
            return list;
        }

        /// <summary>
        /// Sorts each group by fetch number in place, using the same comparison that DataEdit
        /// applies before merging.
        /// </summary>
        private void UmsatzSort()
        {
            Trace.TraceInformation("Sortieren der Listen nach Kontoauszugsnummer");

            foreach (KeyValuePair<string, List<IBankingData>> item in _Data)
            {
                Trace.TraceInformation("Sortiere Liste für Schlüssel " + item.Key);
                List<IBankingData> list = item.Value;
                if (list != null)
                {
                    list.Sort(delegate (IBankingData x1, IBankingData x2)
                    {
                        return x1.Fetch.Number.CompareTo(x2.Fetch.Number);
                    });
                }
            }
        }

        /// <summary>
        /// Returns null for empty text, text that does not parse and zero, so callers can treat
        /// null as "no value" throughout.
        /// </summary>
        private int? ConvertToNullableInt32(string value)
        {
            int? result = null;
            if (!string.IsNullOrEmpty(value))
            {
                int num = 0;
                // Example: "42" gives 42, while "0" and "abc" both give null.
                if (Int32.TryParse(value, out num) && num != 0)
                {
                    result = num;
                }
            }
            return result;
        }

        /// <summary>
        /// Removes every character from the set \ / : * ? " &lt; &gt; |, so "a/b:c" becomes "abc".
        /// </summary>
        private string AdjustPath(string input)
        {
            return Regex.Replace(input, @"[\\/:*?""<>|]", string.Empty);
        }

        #endregion Helper
    }
}
