namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    /// <summary>
    /// Provider numbers that are not in DataProvider; StarMoney uses a number DataProvider leaves
    /// free.
    /// </summary>
    internal class BankingServiceProvider
    {
        public const int StarMoney = 4;
    }
}
