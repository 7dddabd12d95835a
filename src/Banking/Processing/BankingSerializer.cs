/*
 * Reads and writes banking data as protobuf payloads wrapped in zip archives. Read uses
 * BankingTools to extract an archive into a temporary folder, tries each extracted .protobuf file
 * until one deserializes, and then deletes that folder. Write serializes to the given path and
 * zips the result, leaving only the archive. Deserialize and Serialize pick the same protobuf
 * message and converter from the provider and type values. Read and both private helpers swallow
 * exceptions and report failure as null or false.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    using Data;
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal class BankingSerializer
    {
        public BankingSerializer() { }

        /// <summary>
        /// Returns null when the path is empty or missing, when no candidate file deserializes, or
        /// when any step throws. FileUnzip also returns the input itself when its extension is
        /// .protobuf and extraction gives no positive result, so a bare payload file is accepted as
        /// well as an archive.
        /// </summary>
        public IBankingData Read(string file, int provider = 0, int type = 0)
        {
            IBankingData data = null;
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                try
                {
                    string folder = string.Empty;

                    var tools = new BankingTools();
                    if (tools != null)
                    {
                        // The out folder is the temporary extraction directory. It is created even
                        // when extraction yields nothing, which is why it is deleted after the
                        // loop.
                        List<string> files = tools.FileUnzip(file, out folder, Constants.PROTOBUF);
                        if ((files != null) && (files.Count > 0))
                        {
                            foreach (string path in files)
                            {
                                if (!string.IsNullOrEmpty(path) && File.Exists(path) && (new FileInfo(path).Length > 0))
                                {
                                    // Deserialize resets data to null on each attempt, so after
                                    // the loop data holds either the first successful result or
                                    // null.
                                    if (Deserialize(path, out data, provider, type))
                                        break;
                                }
                            }
                        }

                        // Deleting the extraction folder removes only the extracted copies; the
                        // input file sits in the parent directory and is kept.
                        tools.DirDelete(folder);
                    }
                }
                catch (Exception)
                {
                }
            }

            return data;
        }

        /// <summary>
        /// Returns true only when serialization and zipping both succeed. Example: writing
        /// C:\out\a.protobuf produces C:\out\a.zip and deletes a.protobuf. If serialization fails,
        /// no archive is made and the file Serialize created stays. Exceptions thrown while zipping
        /// are not caught here.
        /// </summary>
        public bool Write(string file, IBankingData data, int provider = 0, int type = 0)
        {
            var succeeded = false;

            if (data != null)
            {
                succeeded = Serialize(file, data, provider, type);
                if (succeeded)
                {
                    var tools = new BankingTools();
                    if (tools != null)
                    {
                        string folder = string.Empty;
                        succeeded = tools.FileZip(file, out folder, Constants.FILEEXTENSION);
                    }
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Returns true only when the payload parses and carries an account, a fetch and at least
        /// one turnover; a message whose turnover list is empty is rejected even though it parsed.
        /// Any parse or conversion exception is swallowed and yields false with data left null.
        /// </summary>
        private bool Deserialize(string path, out IBankingData data, int provider = 0, int type = 0)
        {
            var succeeded = false;

            data = null;

            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    try
                    {
                        // Provider is checked before type, so a FIGO provider always reads
                        // Bankkontoumsaetze whatever the type says. With the defaults of provider
                        // 0 and type 0, control falls through to the PayPalTurnovers branch.
                        if (provider == (int)DataProvider.FIGO)
                        {
                            var umsaetze = ProtoBuf.Serializer.Deserialize<Bankkontoumsaetze>(stream);
                            if ((umsaetze != null) && (umsaetze.bankkonto != null) && (umsaetze.bankkontoAbruf != null) && (umsaetze.bankkontoUmsaetze != null) && (umsaetze.bankkontoUmsaetze.Count > 0))
                            {
                                var converter = new BankingConverter1();
                                if (converter != null)
                                {
                                    data = converter.Deserialize(umsaetze);

                                    succeeded = (data != null);
                                }
                            }
                        }
                        else if (type == (int)DataType.UMSATZ)
                        {
                            var turnovers = ProtoBuf.Serializer.Deserialize<BankTurnovers>(stream);
                            if ((turnovers != null) && (turnovers.bankaccount != null) && (turnovers.fetch != null) && (turnovers.turnover != null) && (turnovers.turnover.Count > 0))
                            {
                                var converter = new BankingConverter21();
                                if (converter != null)
                                {
                                    data = converter.Deserialize(turnovers);

                                    succeeded = (data != null);
                                }
                            }
                        }
                        else
                        {
                            var turnovers = ProtoBuf.Serializer.Deserialize<PayPalTurnovers>(stream);
                            if ((turnovers != null) && (turnovers.bankaccount != null) && (turnovers.fetch != null) && (turnovers.turnover != null) && (turnovers.turnover.Count > 0))
                            {
                                var converter = new BankingConverter22();
                                if (converter != null)
                                {
                                    data = converter.Deserialize(turnovers);

                                    succeeded = (data != null);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        stream.Close();
                    }
                }
            }
            catch (Exception)
            {
            }

            return succeeded;
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file at path. When the converter returns null or
        /// ProtoBuf throws, the method returns false, but the created file, empty or partly
        /// written, stays on disk.
        /// </summary>
        private bool Serialize(string path, IBankingData data, int provider = 0, int type = 0)
        {
            var succeeded = false;

            if (data != null)
            {
                try
                {
                    Stream stream = new FileStream(path, FileMode.Create);
                    if (stream != null)
                    {
                        try
                        {
                            // Uses the same provider-then-type order as Deserialize, so Read needs
                            // the provider and type values that were passed to Write in order to
                            // pick the matching message type.
                            if (provider == (int)DataProvider.FIGO)
                            {
                                var converter = new BankingConverter1();
                                if (converter != null)
                                {
                                    var umsaetze = converter.Serialize(data);
                                    if (umsaetze != null)
                                    {
                                        ProtoBuf.Serializer.Serialize(stream, umsaetze);

                                        succeeded = true;
                                    }
                                }
                            }
                            else if (type == (int)DataType.UMSATZ)
                            {
                                var converter = new BankingConverter21();
                                if (converter != null)
                                {
                                    var turnovers = converter.Serialize(data);
                                    if (turnovers != null)
                                    {
                                        ProtoBuf.Serializer.Serialize(stream, turnovers);

                                        succeeded = true;
                                    }
                                }
                            }
                            else
                            {
                                var converter = new BankingConverter22();
                                if (converter != null)
                                {
                                    var turnovers = converter.Serialize(data);
                                    if (turnovers != null)
                                    {
                                        ProtoBuf.Serializer.Serialize(stream, turnovers);

                                        succeeded = true;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            stream.Close();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return succeeded;
        }
    }
}
