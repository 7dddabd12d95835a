using System;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    /// <summary>
    /// Converter for the PayPal format, which adds fee and net amounts to each turnover.
    /// </summary>
    internal class BankingConverter22 : BankingConverter2
    {
        #region Methoden

        /// <summary>
        /// A null message gives null. Assumes turnovers.turnover is non-null.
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
                        BankingTurnover turnov = DeserializeTurnover(turnover);
                        data.Turnovers.Add(turnov);
                    }
                }
                return data;
            }
            return null;
        }

        /// <summary>
        /// The foreach casts to BankingTurnover. Fee and net are carried through, unlike in the
        /// other formats.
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
        /// Like BankingConverter21, but Fee and Net come from the message instead of zero.
        /// Convert.ToDecimal throws on NaN or out-of-range doubles.
        /// </summary>
        protected BankingTurnover DeserializeTurnover(PayPalTurnover turnover)
        {
            if (turnover != null)
            {
                BankingTurnover turnov = new BankingTurnover();
                if (turnov != null)
                {
                    turnov.Reference = turnover.referenceId;
                    turnov.Order = turnover.orderNumber;
                    turnov.Name = Encode(turnover.name);
                    turnov.Purpose = Encode(turnover.purpose);
                    turnov.Booking = StringToDate(turnover.bookingDateUtc);
                    turnov.Value = StringToDate(turnover.valueDateUtc);
                    turnov.Amount = Convert.ToDecimal(turnover.amount);
                    turnov.Currency = turnover.currency;
                    turnov.TransactionCode = turnover.transactionCode;
                    turnov.TransactionText = turnover.transactionCodeText;
                    turnov.Balance = Convert.ToDecimal(turnover.balance);
                    turnov.HasBalance = turnover.hasBalance;
                    turnov.Account = Empty(turnover.otherPartyAccount);
                    turnov.Fee = Convert.ToDecimal(turnover.amountFee);
                    turnov.Net = Convert.ToDecimal(turnover.amountNet);
                    return turnov;
                }
            }
            return null;
        }

        /// <summary>
        /// Fee and Net go through double, so large or finely fractional amounts may not round-trip
        /// exactly.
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
