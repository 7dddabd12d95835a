/*
 * Converts BankTurnovers messages (a bankaccount, a fetch and a turnover list) to and from the
 * banking model. Account and fetch go through the inherited BankingConverter2 helpers, while the
 * Turnover mapping is added here. Deserialize and Serialize drive the whole path, handling
 * turnovers in list order. Compared with the Bankkontoumsaetze mapping, the counterparty account
 * is carried in both directions. Fee and Net are still fixed on the way in and not written on the
 * way out.
 */
using System;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    internal class BankingConverter21 : BankingConverter2
    {
        #region Methoden

        /// <summary>
        /// Null input returns null. A null turnover list throws NullReferenceException in the loop,
        /// and a null entry is added to Turnovers as null.
        /// </summary>
        public IBankingData Deserialize(BankTurnovers turnovers)
        {
            if (turnovers != null)
            {
                IBankingData data = new BankingData();
                if (data != null)
                {
                    data.Account = DeserializeAccount(turnovers.bankaccount);
                    data.Fetch = DeserializeFetch(turnovers.fetch);
                    foreach (Turnover turnover in turnovers.turnover)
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
        /// Only the return type differs from the base Serialize, so this hides it and runs only
        /// through a BankingConverter21-typed reference. A null account or fetch leaves the
        /// matching message field null.
        /// </summary>
        public BankTurnovers Serialize(IBankingData data)
        {
            if (data != null)
            {
                BankTurnovers umabrufe = new BankTurnovers();
                if (umabrufe != null)
                {
                    umabrufe.bankaccount = SerializeAccount(data.Account);
                    umabrufe.fetch = SerializeFetch(data.Fetch);
                    foreach (BankingTurnover turnover in data.Turnovers)
                    {
                        Turnover umsatz = SerializeTurnover(turnover);
                        umabrufe.turnover.Add(umsatz);
                    }
                }
                return umabrufe;
            }
            return null;
        }

        protected BankingTurnover DeserializeTurnover(Turnover turnover)
        {
            if (turnover != null)
            {
                BankingTurnover bankingTurnover = new BankingTurnover();
                if (bankingTurnover != null)
                {
                    bankingTurnover.Reference = turnover.referenceId;
                    bankingTurnover.Order = turnover.orderNumber;
                    bankingTurnover.Name = Encode(turnover.name);
                    bankingTurnover.Purpose = Encode(turnover.purpose);
                    bankingTurnover.Booking = StringToDate(turnover.bookingDateUtc);
                    bankingTurnover.Value = StringToDate(turnover.valueDateUtc);
                    bankingTurnover.Amount = Convert.ToDecimal(turnover.amount);
                    bankingTurnover.Currency = turnover.currency;
                    bankingTurnover.TransactionCode = turnover.transactionCode;
                    bankingTurnover.TransactionText = turnover.transactionCodeText;
                    bankingTurnover.Balance = Convert.ToDecimal(turnover.balance);
                    bankingTurnover.HasBalance = turnover.hasBalance;
                    // Empty turns a null or empty counterparty account, or one containing "null",
                    // into the empty string. Unlike name and purpose, it does not pass through
                    // Encode.
                    bankingTurnover.Account = Empty(turnover.otherPartyAccount);
                    // Fee and Net are not read from this message and are always zero here.
                    bankingTurnover.Fee = Convert.ToDecimal(0);
                    bankingTurnover.Net = Convert.ToDecimal(0);
                    return bankingTurnover;
                }
            }
            return null;
        }

        /// <summary>
        /// Name and purpose are written as stored, without re-encoding. Fee and Net are not
        /// written, so they return as zero after a round trip.
        /// </summary>
        protected Turnover SerializeTurnover(IBankingTurnover umsatz)
        {
            if (umsatz != null)
            {
                Turnover turnover = new Turnover();
                if (turnover != null)
                {
                    turnover.referenceId = umsatz.Reference;
                    turnover.orderNumber = umsatz.Order;
                    turnover.name = umsatz.Name;
                    turnover.purpose = umsatz.Purpose;
                    turnover.bookingDateUtc = DateToString(umsatz.Booking);

                    turnover.valueDateUtc = DateToString(umsatz.Value);
                    turnover.amount = Convert.ToDouble(umsatz.Amount);
                    turnover.currency = umsatz.Currency;
                    turnover.transactionCode = umsatz.TransactionCode;
                    turnover.transactionCodeText = umsatz.TransactionText;
                    turnover.balance = Convert.ToDouble(umsatz.Balance);
                    turnover.hasBalance = umsatz.HasBalance;
                    turnover.otherPartyAccount = umsatz.Account;
                    return turnover;
                }
            }
            return null;
        }

        #endregion
    }
}
