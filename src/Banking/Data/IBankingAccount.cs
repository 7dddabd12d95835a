/*
 * Defines the COM-visible contract for a bank account record and an indexed collection of such
 * records. Guid and DispId values are the binary and late-bound identities that compiled clients
 * rely on, so they must not change. The collection supports Add, in-place creation through AddNew,
 * removal by index and enumeration.
 */
using System.Runtime.InteropServices;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
    [Guid("71AA9A6F-F244-44CF-93D6-F7B0FC72D053")]
    [ComVisible(true)]
    public interface IBankingAccount
    {
        [DispId(1)]
        string IBAN
        {
            get;
            set;
        }

        [DispId(2)]
        string BIC
        {
            get;
            set;
        }

        [DispId(3)]
        string Account
        {
            get;
            set;
        }

        [DispId(4)]
        string Code
        {
            get;
            set;
        }

        [DispId(5)]
        int Provider
        {
            get;
            set;
        }

        [DispId(6)]
        bool Test
        {
            get;
            set;
        }
    }

    [Guid("DC2774A0-BF52-4CA7-A7AA-D49E972C6737")]
    [ComVisible(true)]
    public interface IBankingAccounts
    {
        [DispId(1)]
        IBankingAccount this[int index] { [DispId(1)] get; }

        [DispId(2)]
        int Count { get; }

        [DispId(3)]
        void Add(IBankingAccount account);

        [DispId(4)]
        IBankingAccount AddNew();

        [DispId(5)]
        void Remove(int index);

        /// <summary>
        /// DispId -4 is the COM new-enumerator identifier, which lets late-bound clients iterate
        /// the collection with For Each.
        /// </summary>
        [DispId(-4)]
        System.Collections.IEnumerator GetEnumerator();
    }
}
