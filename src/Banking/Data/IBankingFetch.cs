/*
 * Defines the COM-visible contract for the metadata of one fetch: reference, date range, source,
 * organization, number, and optional start and end balances. It also defines an indexed collection
 * of fetch records that can be enumerated with For Each through DispId -4.
 */
using System;
using System.Runtime.InteropServices;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
    [Guid("C11655F9-879A-4859-B00C-2157E3B15765")]
    [ComVisible(true)]
    public interface IBankingFetch
    {
        [DispId(1)]
        string Reference
        {
            get;
            set;
        }

        [DispId(2)]
        DateTime DateMin
        {
            get;
            set;
        }

        [DispId(3)]
        DateTime DateMax
        {
            get;
            set;
        }

        [DispId(4)]
        string Source
        {
            get;
            set;
        }

        [DispId(5)]
        string Organization
        {
            get;
            set;
        }

        [DispId(6)]
        int Number
        {
            get;
            set;
        }

        /// <summary>
        /// Marshalled as OLE CURRENCY, a 64-bit integer scaled by 10,000, so the value crosses COM
        /// with four decimal places and must fit that type's range.
        /// </summary>
        [DispId(7)]
        decimal EndBalance
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get;

            [param: MarshalAs(UnmanagedType.Currency)]
            set;
        }

        /// <summary>
        /// A decimal cannot be null, so this flag is the only way the contract marks EndBalance as
        /// present; StartBalance and HasStartBalance follow the same pairing.
        /// </summary>
        [DispId(8)]
        bool HasEndBalance
        {
            get;
            set;
        }

        [DispId(9)]
        decimal StartBalance
        {
            [return: MarshalAs(UnmanagedType.Currency)]
            get;

            [param: MarshalAs(UnmanagedType.Currency)]
            set;
        }

        [DispId(10)]
        bool HasStartBalance
        {
            get;
            set;
        }
    }

    [Guid("47AE6AFF-0AD2-431A-BAD3-F0E1DB1B7E67")]
    [ComVisible(true)]
    public interface IBankingFetchs
    {
        [DispId(1)]
        IBankingFetch this[int index] { [DispId(1)] get; }

        [DispId(2)]
        int Count { get; }

        [DispId(3)]
        void Add(IBankingFetch fetch);

        [DispId(4)]
        IBankingFetch AddNew();

        [DispId(5)]
        void Remove(int index);

        [DispId(-4)]
        System.Collections.IEnumerator GetEnumerator();
    }
}
