/*
 * Tests Banking.Data, which reads a zipped PayPal statement into account, fetch and turnover
 * values, and Banking.Count. Data gives null for a missing file and for a file that is not a
 * statement. Count counts archived postbox entries, or their files, for a clerk and an optional
 * year. CountTests write postkorb.txt and set WAC_PORTAL, so they run in the Portal collection.
 */
using System;
using System.IO;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;
using Xunit;

namespace Tests
{
    public class DataTests : TestFolder
    {
        private readonly IBanking banking = new Banking();

        [Fact]
        public void Data_ReadsZippedPayPalStatement()
        {
            // Fetch number 7 gives reference F7. Turnovers A and B are booked on days 2 and 3, so
            // B has amount 30, fee 0.5 and net 29.5.
            IBankingData data = banking.Data(PayPal(PathOf("f.zip"), "DE01", 7, 5, 100, 130, "A", "B"));

            Assert.Equal("DE01", data.Account.IBAN);
            Assert.Equal("BICDE01", data.Account.BIC);
            Assert.Equal(3, data.Account.Provider);
            Assert.Equal("F7", data.Fetch.Reference);
            Assert.Equal(7, data.Fetch.Number);
            Assert.Equal(5, data.Fetch.DateMin.Month);
            Assert.True(data.Fetch.HasStartBalance && data.Fetch.HasEndBalance);
            Assert.Equal(100m, data.Fetch.StartBalance);
            Assert.Equal(130m, data.Fetch.EndBalance);
            // A statement read on its own keeps order 0 for each turnover; only aggregated import
            // files are numbered from 1.
            Assert.Equal(new[] { "0:A", "0:B" }, References(data));
            IBankingTurnover turnover = data.Turnovers[1];
            Assert.Equal("Name B", turnover.Name);
            Assert.Equal(30m, turnover.Amount);
            Assert.Equal(0.5m, turnover.Fee);
            Assert.Equal(29.5m, turnover.Net);
            // The extraction folder beside the file is gone again.
            Assert.Empty(Directory.GetDirectories(Root));
        }

        [Fact]
        public void Data_GivesNullForMissingFileOrNoStatement()
        {
            File.WriteAllText(PathOf("text.zip"), "no statement");

            Assert.Null(banking.Data(PathOf("missing.zip")));
            // A .zip name holding plain text is not an archive and also gives null.
            Assert.Null(banking.Data(PathOf("text.zip")));
        }
    }

    [Collection("Portal")]
    public class CountTests : TestFolder
    {
        private readonly IBanking banking = new Banking();

        [Fact]
        public void Count_CountsArchivedEntriesOrTheirFilesOfClerkAndYear()
        {
            // For clerk 5, year 2024 and Archiviert, only the first two entries match: 2 entries
            // holding 3 files. The entries of 2023, clerk 6, state Initial and type
            // PORTAL_RECHNUNG are left out, and dropping the year adds the 2023 entry, giving 3.
            Postbox(
                Entry(Guid.NewGuid(), "BankkontoumsaetzezurPersonalakte", 5, 2024, "Archiviert", "a.pdf", "b.pdf"),
                Entry(Guid.NewGuid(), "LesestatusRueckmeldung", 5, 2024, "Archiviert", "c.pdf"),
                Entry(Guid.NewGuid(), "BankkontostatusRueckmeldung", 5, 2023, "Archiviert", "d.pdf"),
                Entry(Guid.NewGuid(), "BankkontostatusRueckmeldung", 6, 2024, "Archiviert", "e.pdf"),
                Entry(Guid.NewGuid(), "BankkontostatusRueckmeldung", 5, 2024, "Initial", "f.pdf"),
                Entry(Guid.NewGuid(), "PORTAL_RECHNUNG", 5, 2024, "Archiviert", "g.pdf"));

            Assert.Equal(2, banking.Count(0, "5", "2024"));
            Assert.Equal(3, banking.Count(1, "5", "2024"));
            Assert.Equal(3, banking.Count(0, "5"));
        }

        [Fact]
        public void Count_GivesZeroWithoutNumber()
        {
            Postbox(Entry(Guid.NewGuid(), "LesestatusRueckmeldung", 0, 2024, "Archiviert", "c.pdf"));

            // An empty number and the number 0 both give 0, even though an entry of clerk 0
            // exists.
            Assert.Equal(0, banking.Count(0, ""));
            Assert.Equal(0, banking.Count(0, "0"));
        }
    }
}
