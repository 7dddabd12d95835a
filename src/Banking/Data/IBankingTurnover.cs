/*
 * Defines the COM-visible contract for one turnover and an indexed, enumerable collection of
 * turnovers. A turnover carries a reference, an order, name and purpose texts, booking and value
 * dates, monetary amounts, a currency, and transaction code and text. Every decimal member crosses
 * COM as OLE CURRENCY, so amounts are limited to four decimal places and to that type's range.
 */
using System;
using System.Runtime.InteropServices;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
    [Guid("4FFC8E60-FA9F-4074-B8FD-F79B733C7454")]
    [ComVisible(true)]
    public interface IBankingTurnover
    {
        [DispId(1)]
        string Reference
        {
            get;
            set;
        }

        [DispId(2)]
        int Order
        {
            get;
            set;
        }

        [DispId(3)]
        string Name
        {
            get;
            set;
        }

        [DispId(4)]
        string Purpose
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime members are marshalled as OLE DATE values, so COM clients see them as dates in
        /// their own date type.
        /// </summary>
        [DispId(5)]
        DateTime Booking
        {
            get;
            set;
        }

        [DispId(6)]
        DateTime Value
        {
            get;
            set;
        }

        [DispId(7)]
        decimal Amount
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get;

            [param: MarshalAs(UnmanagedType.Currency)]
            set;
        }

        [DispId(8)]
        string Currency
        {
            get;
            set;
        }

        [DispId(9)]
        string TransactionCode
        {
            get;
            set;
        }

        [DispId(10)]
        string TransactionText
        {
            get;
            set;
        }

        [DispId(11)]
        decimal Balance
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get;

            [param: MarshalAs(UnmanagedType.Currency)]
            set;
        }

        /// <summary>
        /// Balance is a value-type decimal with no null state, so this flag tells clients whether
        /// Balance carries a value at all.
        /// </summary>
        [DispId(12)]
        bool HasBalance
        {
            get;
            set;
        }

        [DispId(13)]
        string Account
        {
            get;
            set;
        }

        /// <summary>
        /// Like Amount and Balance, both accessors carry the Currency marshalling attribute, so
        /// reads and writes use the same COM type.
        /// </summary>
        [DispId(14)]
        decimal Fee
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get;

            [param: MarshalAs(UnmanagedType.Currency)]
            set;
        }

        [DispId(15)]
        decimal Net
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get;

            [param: MarshalAs(UnmanagedType.Currency)]
            set;
        }
    }

    [Guid("0DA9368B-9607-4A57-8860-DE029D2B1AC3")]
    [ComVisible(true)]
    public interface IBankingTurnovers
    {
        [DispId(1)]
        IBankingTurnover this[int index] { [DispId(1)] get; }

        [DispId(2)]
        int Count { get; }

        [DispId(3)]
        void Add(IBankingTurnover turnover);

        [DispId(4)]
        IBankingTurnover AddNew();

        [DispId(5)]
        void Remove(int index);

        /// <summary>
        /// DispId -4 is the COM new-enumerator identifier that For Each looks up in late-bound
        /// clients.
        /// </summary>
        [DispId(-4)]
        System.Collections.IEnumerator GetEnumerator();
    }
}
