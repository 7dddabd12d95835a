/*
 * Converts turnover messages that carry fee and net amounts, wrapped with a bankaccount and a
 * fetch, to and from the banking model. It reuses the inherited BankingConverter2 account and
 * fetch helpers and adds its own turnover mapping. Deserialize and Serialize walk the account,
 * then the fetch, then each turnover in list order. In this mapping, the model's Fee and Net are
 * read from and written back to the message instead of being fixed.
 */
using System;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    internal class BankingConverter22 : BankingConverter2
    {
        #region Methoden

        /// <summary>
        /// Null input returns null. A null turnover list throws NullReferenceException in the loop,
        /// and null entries are added as null.
        /// </summary>
        public IBankingData Deserialize(PayPalTurnovers turnovers)
        {
            if (turnovers != null)
            {
                IBankingData data = new BankingData();
                if (data != null)
                {
                    data.Account = DeserializeAccount(turnovers.bankaccount);
                    data.Fetch = DeserializeFetch(turnovers.fetch);
                    foreach (PayPalTurnover turnover in turnovers.turnover)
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
        /// Like the other typed converters, this hides the base Serialize, so only a
        /// BankingConverter22-typed reference reaches it.
        /// </summary>
        public PayPalTurnovers Serialize(IBankingData data)
        {
            if (data != null)
            {
                PayPalTurnovers umabrufe = new PayPalTurnovers();
                if (umabrufe != null)
                {
                    umabrufe.bankaccount = SerializeAccount(data.Account);
                    umabrufe.fetch = SerializeFetch(data.Fetch);
                    foreach (BankingTurnover turnover in data.Turnovers)
                    {
                        PayPalTurnover umsatz = SerializeTurnover(turnover);
                        umabrufe.turnover.Add(umsatz);
                    }
                }
                return umabrufe;
            }
            return null;
        }

        /// <summary>
        /// The field mapping matches the BankTurnovers version except that Fee and Net are read
        /// from amountFee and amountNet. Name and purpose go through Encode, and the counterparty
        /// account goes through Empty.
        /// </summary>
        protected BankingTurnover DeserializeTurnover(PayPalTurnover turnover)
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
                    bankingTurnover.Account = Empty(turnover.otherPartyAccount);
                    // Convert.ToDecimal throws OverflowException when a fee or net value is NaN,
                    // infinite or beyond the decimal range, which aborts the whole Deserialize
                    // call.
                    bankingTurnover.Fee = Convert.ToDecimal(turnover.amountFee);
                    bankingTurnover.Net = Convert.ToDecimal(turnover.amountNet);
                    return bankingTurnover;
                }
            }
            return null;
        }

        /// <summary>
        /// Fee and Net are written back as doubles, so they are rounded to double precision. Name,
        /// purpose and counterparty account are written as stored, without Encode or Empty.
        /// </summary>
        protected PayPalTurnover SerializeTurnover(IBankingTurnover umsatz)
        {
            if (umsatz != null)
            {
                PayPalTurnover turnover = new PayPalTurnover();
                if (turnover != null)
                {
                    turnover.referenceId = umsatz.Reference;
                    turnover.orderNumber = umsatz.Order;
                    turnover.name = umsatz.Name;
                    turnover.purpose = umsatz.Purpose;
                    // Booking and value dates are written as whole-second UTC text, so fractions
                    // of a second do not come back through StringToDate.
                    turnover.bookingDateUtc = DateToString(umsatz.Booking);
                    turnover.valueDateUtc = DateToString(umsatz.Value);
                    turnover.amount = Convert.ToDouble(umsatz.Amount);
                    turnover.currency = umsatz.Currency;
                    turnover.transactionCode = umsatz.TransactionCode;
                    turnover.transactionCodeText = umsatz.TransactionText;
                    turnover.balance = Convert.ToDouble(umsatz.Balance);
                    turnover.hasBalance = umsatz.HasBalance;
                    turnover.otherPartyAccount = umsatz.Account;
                    turnover.amountFee = Convert.ToDouble(umsatz.Fee);
                    turnover.amountNet = Convert.ToDouble(umsatz.Net);
                    return turnover;
                }
            }
            return null;
        }

        #endregion
    }
}
