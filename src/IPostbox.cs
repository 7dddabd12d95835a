/*
 * Exposes a COM contract holding a message collection, plus Get, Set and State calls that take a
 * number, clerk, year and date as strings. C# defaults become optional arguments that late-bound
 * callers may omit.
 */
using System;
using System.Runtime.InteropServices;
using Data = Daltetec.Pelriro.Sys.ProtobufNet.Interop.Data;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop
{
    [Guid("5F3090ED-8363-4758-91BA-7FC45E6F3C3C")]
    [ComVisible(true)]
    public interface IPostbox
    {
        [DispId(1)]
        Data.IBankingMessages Message
        {
            get;
            set;
        }

        [DispId(2)]
        int Get(
            string number,
            string year = null);

        [DispId(3)]
        int Set(
            string number,
            string year = null);

        [DispId(4)]
        int State(
            string number,
            string clerk,
            string date = null);
    }
}
