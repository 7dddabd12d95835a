using ProtoBuf;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Processing;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking
{
    /// <summary>
    /// BankingClass provides methods to read banking data from a file,
    /// count the fetch files and aggregate the banking information
    /// in fetch files.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("76638662-0E03-4913-AE2F-2B2E075468F0")]
    public class Banking : IBanking
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Banking() { }

        /// <summary>
        /// Load from deserialize protobuf to memory
        /// </summary>
        /// <returns>IBankingData from file</returns>
        public IBankingData Data(string file)
        {
            // Reads the whole file with both extra arguments set to 0.
            return new BankingSerializer().Read(file, 0, 0);
        }

        /// <summary>
        /// Provides the count of files by types
        /// </summary>
        /// <returns>Int32 as count</returns>
        public int Count(int mode, string number, string year = null, string date = null, string bank = null)
        {
            // Forwards unchanged; how mode and the optional filters are read is decided by
            // BankingTools.
            return new BankingTools().Count(mode, number, year, date, bank);
        }

        /// <summary>
        /// Aggregates the fetch files to one file
        /// </summary>
        /// <returns>Int32 as count</returns>
        public int Aggregation(string import, string number = null, string year = null, string portal = null, string origin = null, string backup = null, string date = null, string bank = null)
        {
            // Forwards unchanged; the return value is whatever count BankingProcessor produces.
            return new BankingProcessor().Aggregation(import, number, year, portal, origin, backup, date, bank);
        }
    }
}
