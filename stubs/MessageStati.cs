// Stand-in for the portal library WAC.Applications.Portal.Conversation: the message-status server
// can't be had, so each status is appended to stati.txt beside postkorb.txt, one a line:
// MessageId;MsgType;Id;Clerk;Status;yyyy-MM-dd HH:mm:ss
using System;
using System.Globalization;
using System.IO;
using WAC.Applications.Global.Portal;

namespace WAC.Applications.Portal.Conversation
{
    public enum NachrichtenStati
    {
        VORGANG_ERFOLGREICH,
        VORGANG_NICHT_ERFOLGREICH
    }

    public static class MessageStati
    {
        public static void SetStatus(MsgType type, string messageId, int id, int clerk, NachrichtenStati status, DateTime date)
        {
            File.AppendAllText(Postkorbfunktionen.StoreFile("stati.txt"),
                string.Join(";", messageId, type, id, clerk, status, date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)) + Environment.NewLine);
        }
    }
}
