/*
 * Holds shared string constants for culture, date formats, and the archive and payload file
 * extensions.
 */
namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing
{
    internal class Constants
    {
        public const string GERMANCULTURE = "de-DE";
        public const string TIMESTAMPFORMAT = "yyyy-MM-ddTHH:mm:ssZ[UTC]";
        public const string GERMANDATEFORMAT = "dd.MM.yyyy";
        public const string MMYYYY = "MMyyyy";
        public const string FILEPREFIX = "";
        public const string FILEEXTENSION = ".zip";
        /// <summary>
        /// Starts with a dot because FileUnzip compares it with FileInfo.Extension.
        /// </summary>
        public const string PROTOBUF = ".protobuf";
    }
}
