using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests that set WAC_PORTAL share this collection: the variable is process-wide.
    /// </summary>
    [CollectionDefinition("Portal", DisableParallelization = true)]
    public class PortalCollection { }

    /// <summary>
    /// A temporary folder per test, with writers for statement files and the postbox file.
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "interop-" + Guid.NewGuid().ToString("N"));

        protected TestFolder()
        {
            Directory.CreateDirectory(Root);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }

        protected string PathOf(params string[] parts)
        {
            return Path.Combine(new[] { Root }.Concat(parts).ToArray());
        }

        /// <summary>
        /// Writes postkorb.txt into the test folder and points WAC_PORTAL at it.
        /// </summary>
        protected void Postbox(params string[] lines)
        {
            File.WriteAllLines(PathOf("postkorb.txt"), lines);
            Environment.SetEnvironmentVariable("WAC_PORTAL", Root);
        }

        protected static string Entry(Guid id, string type, int psId, int year, string status, params string[] files)
        {
            return string.Join(";", id, type, psId, year, status, string.Join("|", files));
        }

        protected static string Date(int month, int day)
        {
            return string.Format("2024-{0:00}-{1:00}T10:00:00Z", month, day);
        }

        protected static Fetch Fetch(int number, int month, double start, double end)
        {
            return new Fetch
            {
                referenceId = "F" + number, fromDateUtc = Date(month, 1), toDateUtc = Date(month, 28), source = "Bank",
                organizationId = "Org", fetchNumber = number, startBalance = start, hasStartBalance = true, endBalance = end, hasEndBalance = true
            };
        }

        /// <summary>
        /// A PayPal-format statement whose turnovers are booked on the given days of the month:
        /// reference R, amount 10 * day, fee 0.5, net amount less fee.
        /// </summary>
        protected static string PayPal(string file, string iban, int number, int month, double start, double end, params string[] references)
        {
            var message = new PayPalTurnovers
            {
                fetch = Fetch(number, month, start, end),
                bankaccount = new BankAccount { iban = iban, bic = "BIC" + iban, bankingServiceProvider = 3 }
            };
            message.turnover.AddRange(references.Select((r, i) => new PayPalTurnover
            {
                referenceId = r, name = "Name " + r, purpose = "Purpose " + r, bookingDateUtc = Date(month, i + 2), valueDateUtc = Date(month, i + 2),
                amount = 10 * (i + 2), currency = "EUR", transactionCode = "", transactionCodeText = "", otherPartyAccount = "",
                amountFee = 0.5, amountNet = 10 * (i + 2) - 0.5
            }));
            return Write(file, message);
        }

        /// <summary>
        /// Serializes the message into file; a ".zip" file gets it as its one entry.
        /// </summary>
        protected static string Write<T>(string file, T message)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            string plain = file.EndsWith(".zip") ? Path.ChangeExtension(file, ".protobuf") : file;
            using (var stream = File.Create(plain))
            {
                ProtoBuf.Serializer.Serialize(stream, message);
            }
            if (plain != file)
            {
                using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
                {
                    zip.CreateEntryFromFile(plain, Path.GetFileName(plain));
                }
                File.Delete(plain);
            }
            return file;
        }

        protected static List<string> References(IBankingData data)
        {
            return Enumerable.Range(0, data.Turnovers.Count).Select(i => data.Turnovers[i].Order + ":" + data.Turnovers[i].Reference).ToList();
        }
    }
}
