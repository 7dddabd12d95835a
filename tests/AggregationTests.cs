using System;
using System.IO;
using System.Linq;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;
using Xunit;

namespace Tests
{
    [Collection("Portal")]
    public class PostboxAggregationTests : TestFolder
    {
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
            var bank = new BankTurnovers { fetch = Fetch(1, 5, 0, 6), bankaccount = new BankAccount { iban = "DE03", bankingServiceProvider = 3 } };
            bank.turnover.Add(new Turnover
            {
                referenceId = "B1", name = "N", purpose = "P", bookingDateUtc = Date(5, 4), valueDateUtc = Date(5, 4), amount = 6,
                currency = "EUR", transactionCode = "", transactionCodeText = "", otherPartyAccount = ""
            });
            Postbox(
                Entry(Guid.NewGuid(), "ReceivedBankkontoUmsaetze", 5, 2024, "NichtVerarbeitet", Write(PathOf("in", "g.protobuf"), german)),
                Entry(Guid.NewGuid(), "ReceivedBankTurnovers", 5, 2024, "NichtVerarbeitet", Write(PathOf("in", "b.protobuf"), bank)),
                Entry(Guid.NewGuid(), "ReceivedPaypalTurnovers", 5, 2024, "NichtVerarbeitet", PayPal(PathOf("in", "p.zip"), "DE04", 1, 6, 0, 0, "P1")),
                Entry(Guid.NewGuid(), "ReceivedPaypalTurnovers", 6, 2024, "NichtVerarbeitet", PayPal(PathOf("in", "o.zip"), "DE05", 1, 5, 0, 0, "O1")));

            Assert.Equal(3, banking.Aggregation(PathOf("import"), "5", "2024"));

            IBankingData data = banking.Data(PathOf("import", "DE02_052024.zip"));
            Assert.Equal(StarMoney, data.Account.Provider);
            Assert.Equal(new[] { "1:G1" }, References(data));
            Assert.Equal(new[] { "1:B1" }, References(banking.Data(PathOf("import", "DE03_052024.zip"))));
            Assert.Equal(new[] { "1:P1" }, References(banking.Data(PathOf("import", "DE04_062024.zip"))));
            Assert.Equal(3, File.ReadAllLines(PathOf("postkorb.txt")).Count(l => l.Contains(";Verarbeitet;")));
        }
    }
}
