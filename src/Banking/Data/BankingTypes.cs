/*
 * Plain in-memory implementations of the banking interfaces: a turnover record, an account record
 * and fetch metadata, each made only of get/set auto-properties with no logic. There are also two
 * list-backed collections, for turnovers and for accounts. Each collection keeps its items in a
 * private List, offers index access, Count, Add, Remove by index, and an AddNew that creates,
 * appends and returns a fresh record, and enumerates by index. All types are internal, so only
 * this assembly constructs them, and outside code sees them through the interfaces they implement.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
    /// <summary>
    /// Mutable turnover record with no validation: every property keeps its type default (null
    /// strings, 0 amounts, DateTime.MinValue dates, false) until it is set.
    /// </summary>
    internal class BankingTurnover : IBankingTurnover
    {
        public BankingTurnover() { }

        public string Reference { get; set; }
        public int Order { get; set; }
        public string Name { get; set; }
        public string Purpose { get; set; }
        public System.DateTime Booking { get; set; }
        public System.DateTime Value { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public string TransactionCode { get; set; }
        public string TransactionText { get; set; }
        public decimal Balance { get; set; }
        /// <summary>
        /// Set alongside Balance, because a decimal reads 0 both when it was never set and when the
        /// balance really is zero; this flag is what tells those cases apart.
        /// </summary>
        public bool HasBalance { get; set; }
        public string Account { get; set; }
        public decimal Fee { get; set; }
        public decimal Net { get; set; }
    }

    internal class BankingTurnovers : IBankingTurnovers, IEnumerable
    {
        /// <summary>
        /// Backing list: it accepts null and duplicate entries and keeps insertion order, which the
        /// indexer and the enumerator expose.
        /// </summary>
        private List<IBankingTurnover> _BankingTurnovers;

        public BankingTurnovers()
        {
            _BankingTurnovers = new List<IBankingTurnover>();
        }

        /// <summary>
        /// Passes the index straight to the list, so an index below 0, or at or above Count, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public IBankingTurnover this[int index]
        {
            get
            {
                return _BankingTurnovers[index];
            }
        }

        public int Count
        {
            get
            {
                return _BankingTurnovers.Count;
            }
        }

        public void Add(IBankingTurnover turnover)
        {
            _BankingTurnovers.Add(turnover);
        }

        /// <summary>
        /// The new record is already in the list when it is returned, so the caller fills it in
        /// place; Count has grown by one before any property is set.
        /// </summary>
        public IBankingTurnover AddNew()
        {
            BankingTurnover r = new BankingTurnover();
            _BankingTurnovers.Add(r);
            return r;
        }

        public void Remove(int index)
        {
            _BankingTurnovers.RemoveAt(index);
        }

        /// <summary>
        /// Reads by index against the live Count instead of using List's own enumerator, so
        /// changing the list mid-loop does not throw. Removing the current item shifts the next one
        /// down into an index the loop has already passed.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < _BankingTurnovers.Count; i++)
            {
                yield return _BankingTurnovers[i];
            }
        }
    }

    internal class BankingAccount : IBankingAccount
    {
        public BankingAccount() { }

        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string Account { get; set; }
        public string Code { get; set; }
        public int Provider { get; set; }
        public bool Test { get; set; }
    }

    internal class BankingAccounts : IBankingAccounts, IEnumerable
    {
        private List<IBankingAccount> _BankingAccounts;

        public BankingAccounts()
        {
            _BankingAccounts = new List<IBankingAccount>();
        }

        public IBankingAccount this[int index]
        {
            get
            {
                return _BankingAccounts[index];
            }
        }

        public int Count
        {
            get
            {
                return _BankingAccounts.Count;
            }
        }

        public void Add(IBankingAccount account)
        {
            _BankingAccounts.Add(account);
        }

        /// <summary>
        /// Same create-append-return pattern as the turnover collection; the returned account has
        /// null strings, Provider 0 and Test false.
        /// </summary>
        public IBankingAccount AddNew()
        {
            BankingAccount r = new BankingAccount();
            _BankingAccounts.Add(r);
            return r;
        }

        public void Remove(int index)
        {
            _BankingAccounts.RemoveAt(index);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < _BankingAccounts.Count; i++)
            {
                yield return _BankingAccounts[i];
            }
        }
    }

    internal class BankingFetch : IBankingFetch
    {
        public BankingFetch() { }

        public string Reference { get; set; }
        public System.DateTime DateMin { get; set; }
        public System.DateTime DateMax { get; set; }
        public string Source { get; set; }
        public string Organization { get; set; }
        public int Number { get; set; }
        public decimal EndBalance { get; set; }
        public bool HasEndBalance { get; set; }
        public decimal StartBalance { get; set; }
        public bool HasStartBalance { get; set; }
    }
}
