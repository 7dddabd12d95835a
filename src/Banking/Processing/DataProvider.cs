/*
 * Provider codes compared as integers; only FIGO selects a separate format in BankingSerializer.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    public enum DataProvider
    {
        UNDEFINED = 0,
        FIGO = 1,
        DDBAC = 2,
        FinAPI = 3,
        PayData = 6,
    }
}
