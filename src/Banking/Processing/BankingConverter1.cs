/*
 * Maps the Bankkontoumsaetze message (a bankkonto, a bankkontoAbruf and a list of BankkontoUmsatz
 * entries) to and from the banking model. Deserialize hands the account, the fetch and each
 * turnover to a typed helper and collects the results in a new BankingData; Serialize runs the
 * same path the other way. The helpers sit beside the base hooks, and the calls here bind to them
 * at compile time by argument type. Some model fields are fixed on the way in and dropped on the
 * way out, so a round trip does not keep them.
 */
using System;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    internal class BankingConverter1 : BankingConverter
    {
        #region Methoden

        /// <summary>
        /// A null message returns null. A null bankkontoUmsaetze list throws NullReferenceException
        /// in the loop. A null entry in the list comes back from DeserializeTurnover as null and is
        /// still added to Turnovers.
        /// </summary>
        public IBankingData Deserialize(Bankkontoumsaetze umsaetze)
        {
            if (umsaetze != null)
            {
                IBankingData data = new BankingData();
                if (data != null)
                {
                    data.Account = DeserializeAccount(umsaetze.bankkonto);
                    data.Fetch = DeserializeFetch(umsaetze.bankkontoAbruf);
                    foreach (Bankkontoumsaetze.BankkontoUmsatz turnover in umsaetze.bankkontoUmsaetze)
                    {
                        BankingTurnover bankingTurnover = DeserializeTurnover(turnover);
                        data.Turnovers.Add(bankingTurnover);
                    }
                }
                return data;
            }
            return null;
        }

        /// <summary>
        /// This has the same parameter as the base Serialize but a different return type, so it
        /// hides that method and runs only through a BankingConverter1-typed reference. A null
        /// data.Account or data.Fetch leaves the matching message field null, and turnovers are
        /// written in list order.
        /// </summary>
        public Bankkontoumsaetze Serialize(IBankingData data)
        {
            if (data != null)
            {
                Bankkontoumsaetze umabrufe = new Bankkontoumsaetze();
                if (umabrufe != null)
                {
                    umabrufe.bankkonto = SerializeAccount(data.Account);
                    umabrufe.bankkontoAbruf = SerializeFetch(data.Fetch);
                    foreach (BankingTurnover turnover in data.Turnovers)
                    {
                        Bankkontoumsaetze.BankkontoUmsatz umsatz = SerializeTurnover(turnover);
                        umabrufe.bankkontoUmsaetze.Add(umsatz);
                    }
                }
                return umabrufe;
            }
            return null;
        }

        protected BankingAccount DeserializeAccount(Bankkonto bankkonto)
        {
            if (bankkonto != null)
            {
                BankingAccount konto = new BankingAccount();
                if (konto != null)
                {
                    konto.IBAN = bankkonto.iban;
                    konto.BIC = bankkonto.bic;
                    konto.Account = bankkonto.konto;
                    konto.Code = bankkonto.blz;
                    // The provider is not read from the message. Every account read here gets the
                    // same fixed BankingServiceProvider value, and SerializeAccount does not write
                    // it back.
                    konto.Provider = BankingServiceProvider.StarMoney;
                    konto.Test = bankkonto.test;
                    return konto;
                }
            }
            return null;
        }

        protected BankingFetch DeserializeFetch(Bankkontoumsaetze.BankkontoAbruf bankkontoAbruf)
        {
            if (bankkontoAbruf != null)
            {
                BankingFetch fetch = new BankingFetch();
                if (fetch != null)
                {
                    fetch.Reference = bankkontoAbruf.referenzId;
                    // Both bounds go through StringToDate, so a missing or blank date gives
                    // default(DateTime) rather than an error.
                    fetch.DateMin = StringToDate(bankkontoAbruf.datumVonUtc);
                    fetch.DateMax = StringToDate(bankkontoAbruf.datumBisUtc);
                    fetch.Source = bankkontoAbruf.herkunft;
                    fetch.Organization = bankkontoAbruf.organizationId;
                    fetch.Number = bankkontoAbruf.lfdAbrufNr;
                    // Convert.ToDecimal throws OverflowException for NaN, infinity or a value
                    // outside the decimal range. The Has flags are copied as they stand and are
                    // not derived from the amounts.
                    fetch.EndBalance = Convert.ToDecimal(bankkontoAbruf.endsaldo);
                    fetch.HasEndBalance = bankkontoAbruf.hasEndsaldo;
                    fetch.StartBalance = Convert.ToDecimal(bankkontoAbruf.anfangssaldo);
                    fetch.HasStartBalance = bankkontoAbruf.hasAnfangssaldo;
                    return fetch;
                }
            }
            return null;
        }

        protected BankingTurnover DeserializeTurnover(Bankkontoumsaetze.BankkontoUmsatz bankkontoUmsatz)
        {
            if (bankkontoUmsatz != null)
            {
                BankingTurnover turnover = new BankingTurnover();
                if (turnover != null)
                {
                    turnover.Reference = bankkontoUmsatz.referenzId;
                    turnover.Order = bankkontoUmsatz.orderNr;
                    // On the way in, Encode limits name and purpose to ISO-8859-1 characters and
                    // empties a value that contains "null". SerializeTurnover writes both back
                    // without encoding.
                    turnover.Name = Encode(bankkontoUmsatz.name);
                    turnover.Purpose = Encode(bankkontoUmsatz.verwendungszweck);
                    turnover.Booking = StringToDate(bankkontoUmsatz.datumBuchungUtc);
                    turnover.Value = StringToDate(bankkontoUmsatz.datumWerterstellungUtc);
                    turnover.Amount = Convert.ToDecimal(bankkontoUmsatz.betrag);
                    turnover.Currency = bankkontoUmsatz.waehrungskuerzel;
                    turnover.TransactionCode = bankkontoUmsatz.GeschaeftsvorfallcodeSchluessel;
                    turnover.TransactionText = bankkontoUmsatz.GeschaeftsvorfallcodeText;
                    turnover.Balance = Convert.ToDecimal(bankkontoUmsatz.saldo);
                    turnover.HasBalance = bankkontoUmsatz.hasSaldo;
                    // These three model fields are not read from the message: Account is always
                    // empty, and Fee and Net are always zero for turnovers from this format.
                    turnover.Account = string.Empty;
                    turnover.Fee = Convert.ToDecimal(0);
                    turnover.Net = Convert.ToDecimal(0);
                    return turnover;
                }
            }
            return null;
        }

        protected Bankkonto SerializeAccount(IBankingAccount konto)
        {
            if (konto != null)
            {
                Bankkonto account = new Bankkonto();
                if (account != null)
                {
                    account.iban = konto.IBAN;
                    account.bic = konto.BIC;
                    account.konto = konto.Account;
                    account.blz = konto.Code;
                    account.test = konto.Test;
                    return account;
                }
            }
            return null;
        }

        protected Bankkontoumsaetze.BankkontoAbruf SerializeFetch(IBankingFetch info)
        {
            if (info != null)
            {
                Bankkontoumsaetze.BankkontoAbruf fetch = new Bankkontoumsaetze.BankkontoAbruf();
                if (fetch != null)
                {
                    fetch.referenzId = info.Reference;
                    fetch.datumVonUtc = DateToString(info.DateMin);
                    fetch.datumBisUtc = DateToString(info.DateMax);
                    fetch.herkunft = info.Source;
                    fetch.organizationId = info.Organization;
                    fetch.lfdAbrufNr = info.Number;
                    // Decimal balances become double, so they are rounded to double precision.
                    // DeserializeFetch reads them back with Convert.ToDecimal.
                    fetch.endsaldo = Convert.ToDouble(info.EndBalance);
                    fetch.hasEndsaldo = info.HasEndBalance;
                    fetch.anfangssaldo = Convert.ToDouble(info.StartBalance);
                    fetch.hasAnfangssaldo = info.HasStartBalance;
                    return fetch;
                }
            }
            return null;
        }

        /// <summary>
        /// Account, Fee and Net are not written, so after a round trip through this format they
        /// come back as empty and zero.
        /// </summary>
        protected Bankkontoumsaetze.BankkontoUmsatz SerializeTurnover(IBankingTurnover umsatz)
        {
            if (umsatz != null)
            {
                Bankkontoumsaetze.BankkontoUmsatz turnover = new Bankkontoumsaetze.BankkontoUmsatz();
                if (turnover != null)
                {
                    turnover.referenzId = umsatz.Reference;
                    turnover.orderNr = umsatz.Order;
                    turnover.name = umsatz.Name;
                    turnover.verwendungszweck = umsatz.Purpose;
                    turnover.datumBuchungUtc = DateToString(umsatz.Booking);
                    turnover.datumWerterstellungUtc = DateToString(umsatz.Value);
                    turnover.betrag = Convert.ToDouble(umsatz.Amount);
                    turnover.waehrungskuerzel = umsatz.Currency;
                    turnover.GeschaeftsvorfallcodeSchluessel = umsatz.TransactionCode;
                    turnover.GeschaeftsvorfallcodeText = umsatz.TransactionText;
                    turnover.saldo = Convert.ToDouble(umsatz.Balance);
                    turnover.hasSaldo = umsatz.HasBalance;
                    return turnover;
                }
            }
            return null;
        }

        #endregion
    }
}
