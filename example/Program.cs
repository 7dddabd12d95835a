/*
 * Runs one command named by the first argument against a new Banking and a new Postbox, prints
 * what comes back and returns 0, or prints the usage and returns 1 for an unknown or missing
 * command. Arg turns each missing argument into an empty string, so every command runs with any
 * number of arguments. The postbox command keeps a fixed order of calls: Get fills Message, the
 * loop sets each message's State, State reports those states, and Set comes last.
 */
using System;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Banking.Data;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Data;

namespace Example
{
    /// <summary>
    /// Calls Banking and Postbox through their COM interfaces, as a COM client would.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : string.Empty;
            IBanking banking = new Banking();
            IPostbox postbox = new Postbox();

            switch (command)
            {
                case "data":
                    // Data gives null for a missing file or one that holds no statement, so the
                    // null check has to come before any property is read.
                    IBankingData data = banking.Data(Arg(args, 1));
                    if (data == null)
                    {
                        Console.WriteLine("No data in " + Arg(args, 1));
                        return 0;
                    }
                    Console.WriteLine("Account: IBAN {0}, BIC {1}, Provider {2}", data.Account.IBAN, data.Account.BIC, data.Account.Provider);
                    IBankingFetch fetch = data.Fetch;
                    Console.WriteLine("Fetch: Reference {0}, Number {1}, DateMin {2:yyyy-MM-dd}, DateMax {3:yyyy-MM-dd}, StartBalance {4} ({5}), EndBalance {6} ({7})",
                        fetch.Reference, fetch.Number, fetch.DateMin, fetch.DateMax, fetch.StartBalance, fetch.HasStartBalance, fetch.EndBalance, fetch.HasEndBalance);
                    foreach (IBankingTurnover turnover in data.Turnovers)
                    {
                        Console.WriteLine("Turnover {0}: Reference {1}, Booking {2:yyyy-MM-dd}, Amount {3}, Fee {4}, Net {5}, Name {6}, Purpose {7}",
                            turnover.Order, turnover.Reference, turnover.Booking, turnover.Amount, turnover.Fee, turnover.Net, turnover.Name, turnover.Purpose);
                    }
                    return 0;

                case "count":
                    // With no MODE argument, Arg gives an empty string and int.Parse throws
                    // FormatException, so count needs at least its mode.
                    Console.WriteLine("Count: " + banking.Count(int.Parse(Arg(args, 1)), Arg(args, 2), Arg(args, 3)));
                    return 0;

                case "aggregation":
                    // All eight positions are always passed; any the user left out arrive as empty
                    // strings rather than null.
                    Console.WriteLine("Aggregation: " + banking.Aggregation(Arg(args, 1), Arg(args, 2), Arg(args, 3), Arg(args, 4), Arg(args, 5), Arg(args, 6), Arg(args, 7), Arg(args, 8)));
                    return 0;

                case "postbox":
                    int messages = postbox.Get(Arg(args, 1), Arg(args, 2));
                    foreach (IBankingMessage message in postbox.Message)
                    {
                        Console.WriteLine("Message: Type {0}, ID {1}, File {2}", message.Type, message.ID, message.File);
                        // The caller's part: report success for a message whose file holds data.
                        message.State = new System.IO.FileInfo(message.File).Length > 0 ? 1 : 0;
                    }
                    // State takes the clerk from the fourth argument rather than the year, and it
                    // has to follow the loop so that it reports the State values just set.
                    int states = postbox.State(Arg(args, 1), Arg(args, 3));
                    // Set comes after State, because once entries are marked processed a later Get
                    // no longer returns them.
                    int processed = postbox.Set(Arg(args, 1), Arg(args, 2));
                    Console.WriteLine("Get: {0}, State: {1}, Set: {2}", messages, states, processed);
                    return 0;

                default:
                    Console.WriteLine("Usage: data FILE | count MODE NUMBER [YEAR] | aggregation IMPORT NUMBER YEAR PORTAL ORIGIN BACKUP DATE BANK | postbox NUMBER YEAR CLERK");
                    return 1;
            }
        }

        /// <summary>
        /// Returning an empty string for an index past the end keeps a short argument list from
        /// throwing IndexOutOfRangeException.
        /// </summary>
        private static string Arg(string[] args, int index)
        {
            return args.Length > index ? args[index] : string.Empty;
        }
    }
}
