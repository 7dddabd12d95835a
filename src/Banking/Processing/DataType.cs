/*
 * Type codes: unless the provider is FIGO, UMSATZ selects BankTurnovers and any other value
 * selects PayPalTurnovers.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    public enum DataType
    {
        UNDEFINED = 0,
        UMSATZ = 1,
        PAYPAL = 2,
    }
}
