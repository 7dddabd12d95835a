/*
 * Defines the COM-visible contract for a message record with type, identifier, file and state. It
 * also defines an indexed collection of such records that COM clients can add to, create in place,
 * remove from and enumerate. The fixed Guid and DispId values form the binary and late-bound
 * contract, so changing them breaks compiled clients.
 */
using System.Runtime.InteropServices;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Data
{
    [Guid("29D8D9A8-960F-4B41-B4CC-F5F1625DE71A")]
    [ComVisible(true)]
    public interface IBankingMessage
    {
        [DispId(1)]
        int Type
        {
            get;
            set;
        }

        [DispId(2)]
        string ID
        {
            get;
            set;
        }

        [DispId(3)]
        string File
        {
            get;
            set;
        }

        [DispId(4)]
        int State
        {
            get;
            set;
        }
    }

    [Guid("2BDEA5EA-5E98-47C3-A1EF-A59D4D811DC3")]
    [ComVisible(true)]
    public interface IBankingMessages
    {
        [DispId(1)]
        IBankingMessage this[int index] { [DispId(1)] get; }

        [DispId(2)]
        int Count { get; }

        [DispId(3)]
        void Add(IBankingMessage message);

        [DispId(4)]
        IBankingMessage AddNew();

        [DispId(5)]
        void Remove(int index);

        [DispId(6)]
        System.Collections.IEnumerator GetEnumerator();
    }
}
