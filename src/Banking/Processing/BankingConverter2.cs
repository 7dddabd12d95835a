/*
 * Holds the account and fetch mapping for the BankAccount and Fetch message types, shared by
 * derived converters. It has no Deserialize, Serialize or turnover mapping of its own. Derived
 * classes add those and call the helpers here, which bind by the static argument type. Unlike the
 * Bankkontoumsaetze mapping, the banking service provider travels in both directions.
 */
using System;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    internal class BankingConverter2 : BankingConverter
    {
        #region Methoden

        /// <summary>
        /// A null account gives null, and the callers store that as the model's Account without a
        /// check.
        /// </summary>
        protected BankingAccount DeserializeAccount(BankAccount account)
        {
            if (account != null)
            {
                BankingAccount konto = new BankingAccount();
                if (konto != null)
                {
                    konto.IBAN = account.iban;
                    konto.BIC = account.bic;
                    konto.Account = account.accountNumber;
                    konto.Code = account.bankCode;
                    // The provider is copied from the message instead of being fixed, and
                    // SerializeAccount writes it back, so it survives a round trip.
                    konto.Provider = account.bankingServiceProvider;
                    konto.Test = account.test;
                    return konto;
                }
            }
            return null;
        }

        /// <summary>
        /// Blank dates become default(DateTime) through StringToDate. Balances pass through
        /// Convert.ToDecimal, which throws OverflowException for NaN or out-of-range doubles. The
        /// Has flags are copied as they stand.
        /// </summary>
        protected BankingFetch DeserializeFetch(Fetch fetch)
        {
            if (fetch != null)
            {
                BankingFetch info = new BankingFetch();
                if (info != null)
                {
                    info.Reference = fetch.referenceId;
                    info.DateMin = StringToDate(fetch.fromDateUtc);
                    info.DateMax = StringToDate(fetch.toDateUtc);
                    info.Source = fetch.source;
                    info.Organization = fetch.organizationId;
                    info.Number = fetch.fetchNumber;
                    info.EndBalance = Convert.ToDecimal(fetch.endBalance);
                    info.HasEndBalance = fetch.hasEndBalance;
                    info.StartBalance = Convert.ToDecimal(fetch.startBalance);
                    info.HasStartBalance = fetch.hasStartBalance;
                    return info;
                }
            }
            return null;
        }

        protected BankAccount SerializeAccount(IBankingAccount konto)
        {
            if (konto != null)
            {
                BankAccount account = new BankAccount();
                if (account != null)
                {
                    account.iban = konto.IBAN;
                    account.bic = konto.BIC;
                    account.accountNumber = konto.Account;
                    account.bankCode = konto.Code;
                    account.bankingServiceProvider = konto.Provider;
                    account.test = konto.Test;
                    return account;
                }
            }
            return null;
        }

        protected Fetch SerializeFetch(IBankingFetch info)
        {
            if (info != null)
            {
                Fetch fetch = new Fetch();
                if (fetch != null)
                {
                    fetch.referenceId = info.Reference;
                    fetch.fromDateUtc = DateToString(info.DateMin);
                    fetch.toDateUtc = DateToString(info.DateMax);
                    fetch.source = info.Source;
                    fetch.organizationId = info.Organization;
                    fetch.fetchNumber = info.Number;
                    // Balances go out as double and come back through Convert.ToDecimal, so any
                    // precision beyond that of a double is lost on the round trip.
                    fetch.endBalance = Convert.ToDouble(info.EndBalance);
                    fetch.hasEndBalance = info.HasEndBalance;
                    fetch.startBalance = Convert.ToDouble(info.StartBalance);
                    fetch.hasStartBalance = info.HasStartBalance;
                    return fetch;
                }
            }
            return null;
        }

        #endregion
    }
}
