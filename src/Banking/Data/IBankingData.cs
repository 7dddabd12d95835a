/*
 * Bundles one fetch record, one account and a turnover collection behind COM. Turnovers is
 * get-only, so clients change it only through the collection's own members.
 */
using System.Runtime.InteropServices;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data
{
    [Guid("E12E946F-05BC-4C33-9807-628CB1009E93")]
    [ComVisible(true)]
    public interface IBankingData
    {
        [DispId(1)]
        IBankingFetch Fetch
        {
            get;
            set;
        }

        [DispId(2)]
        IBankingAccount Account
        {
            get;
            set;
        }

        [DispId(3)]
        IBankingTurnovers Turnovers
        {
            get;
        }
    }
}
