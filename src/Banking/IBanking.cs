/*
 * Exposes the COM entry points. Data takes a file path and returns an IBankingData. Count has the
 * same parameters as BankingTools.Count, and Aggregation takes its inputs as strings. C# defaults
 * become optional arguments that late-bound callers may omit.
 */
using System.Runtime.InteropServices;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking
{
    using Data;

    [Guid("2C89B4A2-15D9-4344-B210-253E7F450B44")]
    [ComVisible(true)]
    public interface IBanking
    {
        [DispId(1)]
        IBankingData Data(
            string file);

        [DispId(2)]
        int Count(
            int mode,
            string number,
            string year = null,
            string date = null,
            string bank = null);

        [DispId(3)]
        int Aggregation(
            string import,
            string number = null,
            string year = null,
            string portal = null,
            string origin = null,
            string backup = null,
            string date = null,
            string bank = null);
    }
}
