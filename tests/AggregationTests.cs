/*
 * Tests Banking.Aggregation in two setups. In the first, PayPal fetch files are placed in origin
 * or portal folders, and the tests check the merged import file, the renumbered turnovers, the
 * balances and where the source files end up. In the second, postkorb.txt entries of a clerk and
 * year name the received turnovers. Each import file is named IBAN_MMYYYY.zip and is read back
 * through Data, so these tests also depend on Data.
 */
using System;
using System.IO;
using System.Linq;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;
using Xunit;

namespace Tests
{
    public class FolderAggregationTests : TestFolder
    {
        private readonly IBanking banking = new Banking();

        [Fact]
        public void Aggregation_MergesOriginFetchesAndMovesThemToBackup()
        {
            // f1 books A, B, C on days 2, 3, 4 at 20, 30, 40 (ten times the day), and f2 books C,
            // D at 20, 30, so the two copies of C differ in amount.
            PayPal(PathOf("origin", "f1.zip"), "DE01", 1, 5, 100, 130, "A", "B", "C");
            PayPal(PathOf("origin", "f2.zip"), "DE01", 2, 5, 130, 170, "C", "D");

            // The arguments are import, number, year, portal, origin, backup; the expected 1 is
            // the single import file for IBAN DE01 in May 2024.
            Assert.Equal(1, banking.Aggregation(PathOf("import"), null, null, null, PathOf("origin"), PathOf("backup")));

            // The orders run 1 to 4 across both fetches, the start balance 100 comes from the
            // first fetch and the end balance 170 from the last.
            IBankingData data = AssertImport("DE01_052024.zip", 100, 170, "1:A", "2:B", "3:C", "4:D");
            // The duplicate C is kept from the first fetch by number, where it is the third turnover.
            Assert.Equal(40m, data.Turnovers[2].Amount);
            Assert.Empty(Directory.GetFiles(PathOf("origin")));
            Assert.Equal(new[] { "f1.zip", "f2.zip" }, Names("backup"));
        }

        [Fact]
        public void Aggregation_MovesSameNamedPortalFetchesApartIntoOrigin()
        {
            PayPal(PathOf("portal", "2024", "05", "f.zip"), "DE01", 1, 5, 100, 130, "A", "B", "C");
            PayPal(PathOf("portal", "2024", "06", "f.zip"), "DE01", 2, 5, 130, 170, "C", "D");

            // Both fetches hold May data, yet their backup names get _052024 and _062024, so the
            // suffix comes from the portal folders 2024/05 and 2024/06 and keeps the two f.zip
            // files apart.
            Assert.Equal(1, banking.Aggregation(PathOf("import"), null, null, PathOf("portal"), PathOf("origin"), PathOf("backup")));

            AssertImport("DE01_052024.zip", 100, 170, "1:A", "2:B", "3:C", "4:D");
            Assert.Empty(Directory.GetFiles(PathOf("portal"), "*", SearchOption.AllDirectories));
            Assert.Equal(new[] { "f_052024.zip", "f_062024.zip" }, Names("backup"));
        }

        [Fact]
        public void Aggregation_ReadsThePortalTreeInPlaceWithDateAndBankFilters()
        {
            PayPal(PathOf("portal", "a", "b", "f1.zip"), "DE01", 1, 5, 100, 130, "A");
            PayPal(PathOf("portal", "f2.zip"), "DE01", 2, 6, 130, 170, "B");
            PayPal(PathOf("portal", "c", "f3.zip"), "DE09", 3, 5, 0, 10, "C");

            // Without origin and backup folders the portal files stay where they are (3 left). The
            // date filter 052024 drops f2, whose data is for June, and the lower-case bank filter
            // de01 still matches DE01 while dropping f3 (DE09); f1 is found two folders down.
            Assert.Equal(1, banking.Aggregation(PathOf("import"), null, null, PathOf("portal"), null, null, "052024", "de01"));

            AssertImport("DE01_052024.zip", 100, 130, "1:A");
            Assert.Equal(new[] { "DE01_052024.zip" }, Names("import"));
            Assert.Equal(3, Directory.GetFiles(PathOf("portal"), "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void Aggregation_MergesANewFetchWithTheImportFileThere()
        {
            PayPal(PathOf("origin", "f1.zip"), "DE01", 1, 5, 100, 130, "A", "B");
            // The first run writes DE01_052024.zip with A and B; the second merges fetch 3 (B, E)
            // into it, giving A, B, E with start 100 kept and end 150 from the new fetch.
            banking.Aggregation(PathOf("import"), null, null, null, PathOf("origin"), PathOf("backup"));
            PayPal(PathOf("origin", "f3.zip"), "DE01", 3, 5, 130, 150, "B", "E");

            Assert.Equal(1, banking.Aggregation(PathOf("import"), null, null, null, PathOf("origin"), PathOf("backup")));

            AssertImport("DE01_052024.zip", 100, 150, "1:A", "2:B", "3:E");
        }

        [Fact]
        public void Aggregation_KeepsTheFetchWhenItsBackupCopyFails()
        {
            PayPal(PathOf("origin", "f1.zip"), "DE01", 1, 5, 100, 130, "A");
            Directory.CreateDirectory(PathOf("backup"));
            File.WriteAllText(PathOf("backup", "f1.zip"), "old");

            // FileShare.None makes copying over the backup file throw IOException; the test
            // expects the exception to surface and f1.zip to stay in origin.
            using (File.Open(PathOf("backup", "f1.zip"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Throws<IOException>(() => banking.Aggregation(PathOf("import"), null, null, null, PathOf("origin"), PathOf("backup")));
            }

            Assert.True(File.Exists(PathOf("origin", "f1.zip")));
        }

        private IBankingData AssertImport(string name, decimal start, decimal end, params string[] turnovers)
        {
            IBankingData data = banking.Data(PathOf("import", name));
            Assert.Equal(turnovers, References(data));
            Assert.Equal(start, data.Fetch.StartBalance);
            Assert.Equal(end, data.Fetch.EndBalance);
            return data;
        }

        /// <summary>
        /// Sorted, so the comparison does not depend on the order the file system lists the files
        /// in.
        /// </summary>
        private string[] Names(string folder)
        {
            return Directory.GetFiles(PathOf(folder)).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }
    }

    /// <summary>
    /// Postbox sets the process-wide WAC_PORTAL, so these tests run in the non-parallel Portal
    /// collection.
    /// </summary>
    [Collection("Portal")]
    public class PostboxAggregationTests : TestFolder
    {
        /// <summary>
        /// The same value as BankingServiceProvider.StarMoney.
        /// </summary>
        private const int StarMoney = 4;
        private readonly IBanking banking = new Banking();

        [Fact]
        public void Aggregation_ReadsTheClerksReceivedTurnoversEachInItsFormat()
        {
            var german = new Bankkontoumsaetze
            {
                bankkonto = new Bankkonto { iban = "DE02", bic = "BICDE02" },
                bankkontoAbruf = new Bankkontoumsaetze.BankkontoAbruf
                {
                    referenzId = "G", datumVonUtc = Date(5, 1), datumBisUtc = Date(5, 28), herkunft = "Bank", organizationId = "Org",
                    lfdAbrufNr = 1, anfangssaldo = 1, hasAnfangssaldo = true, endsaldo = 6, hasEndsaldo = true
                }
            };
            german.bankkontoUmsaetze.Add(new Bankkontoumsaetze.BankkontoUmsatz
            {
                referenzId = "G1", name = "N", verwendungszweck = "P", datumBuchungUtc = Date(5, 3), datumWerterstellungUtc = Date(5, 3),
                betrag = 5, waehrungskuerzel = "EUR", GeschaeftsvorfallcodeSchluessel = "", GeschaeftsvorfallcodeText = ""
            });
            // The bank account carries provider 3.
            var bank = new BankTurnovers { fetch = Fetch(1, 5, 0, 6), bankaccount = new BankAccount { iban = "DE03", bankingServiceProvider = 3 } };
            bank.turnover.Add(new Turnover
            {
                referenceId = "B1", name = "N", purpose = "P", bookingDateUtc = Date(5, 4), valueDateUtc = Date(5, 4), amount = 6,
                currency = "EUR", transactionCode = "", transactionCodeText = "", otherPartyAccount = ""
            });
            // Three entries belong to clerk 5 and one to clerk 6, so the expected count is 3. The
            // PayPal file p.zip holds June data, which is why its import file is DE04_062024
            // although the run asks for year 2024 without a month.
            Postbox(
                Entry(Guid.NewGuid(), "ReceivedBankkontoUmsaetze", 5, 2024, "NichtVerarbeitet", Write(PathOf("in", "g.protobuf"), german)),
                Entry(Guid.NewGuid(), "ReceivedBankTurnovers", 5, 2024, "NichtVerarbeitet", Write(PathOf("in", "b.protobuf"), bank)),
                Entry(Guid.NewGuid(), "ReceivedPaypalTurnovers", 5, 2024, "NichtVerarbeitet", PayPal(PathOf("in", "p.zip"), "DE04", 1, 6, 0, 0, "P1")),
                Entry(Guid.NewGuid(), "ReceivedPaypalTurnovers", 6, 2024, "NichtVerarbeitet", PayPal(PathOf("in", "o.zip"), "DE05", 1, 5, 0, 0, "O1")));

            Assert.Equal(3, banking.Aggregation(PathOf("import"), "5", "2024"));

            IBankingData data = banking.Data(PathOf("import", "DE02_052024.zip"));
            // The German-format account sets no provider here, and the test expects StarMoney for
            // it.
            Assert.Equal(StarMoney, data.Account.Provider);
            Assert.Equal(new[] { "1:G1" }, References(data));
            Assert.Equal(new[] { "1:B1" }, References(banking.Data(PathOf("import", "DE03_052024.zip"))));
            Assert.Equal(new[] { "1:P1" }, References(banking.Data(PathOf("import", "DE04_062024.zip"))));
            // Only the three clerk-5 entries are marked; the clerk-6 entry keeps NichtVerarbeitet.
            Assert.Equal(3, File.ReadAllLines(PathOf("postkorb.txt")).Count(l => l.Contains(";Verarbeitet;")));
        }

        [Fact]
        public void Aggregation_MarksEntriesProcessedOnlyOnceTheImportFileIsWritten()
        {
            Postbox(Entry(Guid.NewGuid(), "ReceivedPaypalTurnovers", 5, 2024, "NichtVerarbeitet", PayPal(PathOf("in", "p.zip"), "DE04", 1, 6, 0, 0, "P1")));
            Directory.CreateDirectory(PathOf("import"));

            // Locking the .protobuf file in the import folder makes the write fail; the first call
            // must still not throw and must leave the entry unmarked, so the second call, after
            // the lock is released, finds it again.
            using (File.Open(PathOf("import", "DE04_062024.protobuf"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                banking.Aggregation(PathOf("import"), "5", "2024");
            }
            Assert.Contains(";NichtVerarbeitet;", File.ReadAllText(PathOf("postkorb.txt")));

            Assert.Equal(1, banking.Aggregation(PathOf("import"), "5", "2024"));
            Assert.Equal(new[] { "1:P1" }, References(banking.Data(PathOf("import", "DE04_062024.zip"))));
            Assert.Contains(";Verarbeitet;", File.ReadAllText(PathOf("postkorb.txt")));
        }
    }
}
