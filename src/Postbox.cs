/*
 * Reads postbox entries of three MsgType values for one numeric ID through Postkorbfunktionen,
 * turns every attached file that exists on disk into a BankingMessage, and keeps that list in
 * Message for later calls. Get replaces Message with a fresh list. Set and State both work from
 * whatever Message holds, so they act on the result of the last Get unless a caller assigns or
 * edits Message in between. Set queries the postbox again and passes entries whose ID matches a
 * listed message to SetPostkorbEintraegeVerarbeitet, while State calls MessageStati.SetStatus once
 * per listed message. Exceptions from the portal calls are caught and traced, and each method
 * returns a count.
 */
using WAC.Applications.Global.Portal;
using WAC.Applications.Portal.Conversation;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop.Data;

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop
{
    /// <summary>
    /// PostboxClass provides methods to read (Get) a list of
    /// information (ID, money transfer or banking data) from the
    /// portal postbox
    /// 
    /// Value of a Get method:
    /// Amount of information in message
    /// 
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("F0A05E05-1ABF-472B-9DA8-9B0094060174")]
    public class Postbox : IPostbox
    {
        // private fields

        #region private property Message

        private IBankingMessages _Message;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public Postbox() { }

        /// <summary>
        /// Speichert die Ergebnisliste der Postkorb-Funktion
        /// </summary>
        public IBankingMessages Message
        {
            get
            {
                // The getter lazily creates an empty list, so reading Message never yields null.
                // Set or State called before any Get therefore see an empty list and take their
                // no-messages branch.
                if (this._Message == null)
                {
                    this._Message = new BankingMessages();
                }
                return this._Message;
            }
            set
            {
                if (this._Message != null)
                {
                    this._Message = null;
                }

                // Assigning null is allowed; the next read then creates a fresh empty list through
                // the getter.
                this._Message = value;
            }
        }

        /// <summary>
        /// Liest die Postkorb-Informationen aus dem Portal aus
        /// 
        /// Parameter:
        /// * number: Nachrichten die einem SB zugeordnet sind.
        ///       Angabe der Nummer der Sachbearbeiter-Id (P_PSID)
        /// * year: Jahr für den Filter der abzurufenden Postkorb-Einträge
        ///       Angabe der vierstelligen Jahreszahl
        /// </summary>
        /// <returns>Anzahl der Informationen im Ergebnis</returns>
        public int Get(string number, string year = null)
        {
            // Results go into a new list that is published only at the end. Message is reset to
            // null here and then always replaced by this list, whether the call succeeded, failed
            // midway or had invalid parameters, and entries added before an exception stay in it.
            IBankingMessages result = new BankingMessages();
            // This counter rises together with every result.Add, so the returned count always
            // equals result.Count.
            int messages = 0;
            Message = null;

            Trace.TraceInformation("Postkorbeinträge für ID = " + number + " aus Postkorb einlesen.");

            // Integer.TryParse
            int? intid = null;
            {
                // The ID must parse as a whole Int32: "42" gives 42, while "", "42a" or a value
                // outside the Int32 range leave intid null, and the call then only logs.
                int tmp_value = 0; if (!string.IsNullOrEmpty(number) && Int32.TryParse(number, out tmp_value)) { intid = tmp_value;}
            }   
            int? intyear = null;
            {
                // A missing or unparsable year leaves intyear null, and that null is passed
                // unchanged as AktenJahrFilter.
                int tmp_value = 0; if (!string.IsNullOrEmpty(year) && Int32.TryParse(year, out tmp_value)) { intyear = tmp_value;}
            }   

            // Zero is rejected as well as null, so "0" behaves like an unparsable ID.
            if ( intid != null && intid != 0 )
            {
                try
                {
                    // The query uses the same three MsgType values, Verarbeitungsstatus.Initial
                    // and PostkorbeintragFilter.Eingang as Set, so Set looks for the same kind of
                    // entries that Get returned. The ProgressCallback does nothing.
                    var postkorbeintraege = Postkorbfunktionen.Get(
                                                new PostkorbParam()
                                                {
                                                    MsgTypes = new List<MsgType>()
                                                        {
                                                            MsgType.PORTAL_UEBERWEISUNG,
                                                            MsgType.PORTAL_RECHNUNG,
                                                            MsgType.PORTAL_FOERDERANTRAG
                                                        },
                                                    Verarbeitungsstatus = NachrichtenVerarbeitungsstatus.Initial,
                                                    PostkorbeintragFilter = PostkorbeintragFilter.Eingang,
                                                    PsId = intid,
                                                    AktenJahrFilter = intyear,
                                                    ProgressCallback = (arg) => { return; }
                                                });

                    if ( postkorbeintraege != null )
                    {
                        foreach ( var postkorbeintrag in postkorbeintraege )
                        {
                            var genericPostkorbeintrag = postkorbeintrag as PostkorbeintragGeneric;
                            if (genericPostkorbeintrag != null)
                            {
                                // The type is checked again on each entry, so anything the query
                                // returns outside the three requested types is skipped.
                                if (genericPostkorbeintrag.MsgType == MsgType.PORTAL_UEBERWEISUNG
                                 || genericPostkorbeintrag.MsgType == MsgType.PORTAL_RECHNUNG
                                 || genericPostkorbeintrag.MsgType == MsgType.PORTAL_FOERDERANTRAG)
                                {
                                    if (postkorbeintrag.Dateien != null && postkorbeintrag.Dateien.Count() > 0)
                                    {
                                        foreach (var dateiAnhang in postkorbeintrag.Dateien)
                                        {
                                            // Only attachments with a non-empty path that exists
                                            // at read time become messages. For example, an entry
                                            // with three attachments, one of whose files is
                                            // missing, yields two messages that share the same ID.
                                            if (!string.IsNullOrEmpty(dateiAnhang.DateinameMitPfad)  &&  File.Exists(dateiAnhang.DateinameMitPfad))
                                            {
                                                // Type stores the enum's integer value so State can
                                                // cast it back to MsgType. The cast to
                                                // SimplePostkorbeintrag throws for an entry of
                                                // another type, which ends the loop through the
                                                // catch below.
                                                var postkorbeintragsnachricht = new BankingMessage
                                                {
                                                    Type = Convert.ToInt32(genericPostkorbeintrag.MsgType),
                                                    ID = ((SimplePostkorbeintrag)genericPostkorbeintrag).MessageId.ToString(),
                                                    File = dateiAnhang.DateinameMitPfad,
                                                    State = 0
                                                };
                                                result.Add(postkorbeintragsnachricht);
                                                messages++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        Trace.TraceInformation("Es wurden " + result.Count.ToString() + " Postkorb-Einträge gelesen.");
                    }
                    else
                    {
                        Trace.TraceInformation("Es sind keine Postkorb-Einträge vorhanden.");
                    }

                }
                catch (Exception e)
                {
                    // Only the exception text is traced. The method still goes on to publish the
                    // partial result and return its count.
                    Trace.TraceInformation(e.Message);
                }
            }
            else
            {
                Trace.TraceInformation("Die Parameter für den Postkorb sind ungültig.");
            }

            Message = result;
            return messages;
        }

        /// <summary>
        /// Setzt die Postkorb-Einträge als verarbeitet
        /// 
        /// * Es sind die Einträge zu berücksichtigen, die von der Schnittstelle angegeben werden
        /// * Der Postkorb-Eintrag ist dem Sachbearbeiter der Schnittstelle zuzuordnen
        /// 
        /// Parameter:
        /// * number: Nachrichten die einem SB zugeordnet sind.
        ///       Angabe der Nummer der Sachbearbeiter-Id (P_PSID)
        /// * year: Jahr für den Filter der abzurufenden Postkorb-Einträge
        ///       Angabe der vierstelligen Jahreszahl
        /// </summary>
        /// <returns>Anzahl der Informationen im Ergebnis</returns>
        public int Set(string number, string year = null)
        {
            // This works from the list left by the last Get or assigned by a caller, and the list
            // itself is not changed here.
            IBankingMessages messages = this.Message;
            int result = 0;

            Trace.TraceInformation("Postkorbeinträge für ID = " + number + " aus Postkorb einlesen.");
            // Integer.TryParse
            int? intid = null;
            {
                int tmp_value = 0; if (!string.IsNullOrEmpty(number) && Int32.TryParse(number, out tmp_value)) { intid = tmp_value; }
            }
            int? intyear = null;
            {
                int tmp_value = 0; if (!string.IsNullOrEmpty(year) && Int32.TryParse(year, out tmp_value)) { intyear = tmp_value; }
            }

            if (intid != null && intid != 0)
            {
                try
                {
                    if (messages != null && messages.Count > 0)
                    {
                        // The postbox is queried again rather than reusing Get's entries, so only
                        // entries this query returns now can be matched. An entry the same query
                        // no longer returns is not counted.
                        var postkorbeintraege = Postkorbfunktionen.Get(
                                                    new PostkorbParam()
                                                    {
                                                        MsgTypes = new List<MsgType>()
                                                        {
                                                        MsgType.PORTAL_UEBERWEISUNG,
                                                        MsgType.PORTAL_RECHNUNG,
                                                        MsgType.PORTAL_FOERDERANTRAG
                                                        },
                                                        Verarbeitungsstatus = NachrichtenVerarbeitungsstatus.Initial,
                                                        PostkorbeintragFilter = PostkorbeintragFilter.Eingang,
                                                        PsId = intid,
                                                        AktenJahrFilter = intyear,
                                                        ProgressCallback = (arg) => { return; }
                                                    });

                        if (postkorbeintraege != null)
                        {
                            var processed = new List<IPostkorbeintrag>();
                            foreach (var postkorbeintrag in postkorbeintraege)
                            {
                                var genericPostkorbeintrag = postkorbeintrag as PostkorbeintragGeneric;
                                if (genericPostkorbeintrag != null)
                                {
                                    if (genericPostkorbeintrag.MsgType == MsgType.PORTAL_UEBERWEISUNG
                                     || genericPostkorbeintrag.MsgType == MsgType.PORTAL_RECHNUNG
                                     || genericPostkorbeintrag.MsgType == MsgType.PORTAL_FOERDERANTRAG)
                                    {
                                        // IDs are compared case-insensitively through ToLower, and
                                        // the loop stops at the first match, so an entry is added
                                        // once even when several messages from one multi-file
                                        // entry carry its ID. A message with a null ID makes
                                        // ToLower throw, and the catch then returns 0.
                                        foreach (IBankingMessage message in messages)
                                        {
                                            if (((SimplePostkorbeintrag)genericPostkorbeintrag).MessageId.ToString().ToLower() == message.ID.ToLower())
                                            {
                                                processed.Add(postkorbeintrag);
                                                result++;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            Trace.TraceInformation("Es wurden " + processed.Count.ToString() + " Postkorb-Einträge gelesen.");

                            // SetPostkorbEintraegeVerarbeitet is called once with all matched
                            // entries, and only when at least one matched.
                            if (processed.Count > 0)
                            {
                                Postkorbfunktionen.SetPostkorbEintraegeVerarbeitet(processed);
                                Trace.TraceInformation("Verarbeitungskenner gesetzt.");
                            }
                        }
                        else
                        {
                            Trace.TraceInformation("Es sind keine Postkorb-Einträge vorhanden.");
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("Es wurden keine Portalnachrichten angegeben.");
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceInformation(e.Message);
                    // Any failure, including one inside SetPostkorbEintraegeVerarbeitet, resets
                    // the count to 0 even if entries were matched before it.
                    result = 0;
                }
            }
            else
            {
                Trace.TraceInformation("Die Parameter für den Postkorb sind ungültig.");
            }

            // Counts matched inbox entries that were marked, not messages in the list.
            return result;
        }

        /// <summary>
        /// Setzt das Bearbeitungsstatus im Portal
        /// 
        /// * Es sind die Einträge zu berücksichtigen, die von der Schnittstelle angegeben werden
        /// * Der Postkorb-Eintrag ist dem Sachbearbeiter der Schnittstelle zuzuordnen
        /// 
        /// Parameter: 
        /// number, Type:= system.string; Eindeutige ID aus dem Postkorbeintrag (xs:int)
        /// clerk, Type:= system.string; ID der SachbearbeiterIn 
        /// date, Type:= system.string; Datum der Bearbeitung (yyyy-mm-dd hh:nn:ss) (xs:dateTime)
        ///
        /// </summary>
        /// <returns>Anzahl der Informationen im Ergebnis</returns>
        public int State(string number, string clerk, string date = null)
        {
            // Like Set, this works from the list in Message, but each message is handled on its
            // own with no fresh postbox query.
            IBankingMessages messages = this.Message;
            int result = 0;

            Trace.TraceInformation("Status der Postkorbeinträge für ID = " + number + " im Postkorb setzen.");

            // Integer.TryParse
            int id = 0; { int tmp_value = 0; if (!string.IsNullOrEmpty(number) && Int32.TryParse(number, out tmp_value)) { id = tmp_value; } }
            // Like number, clerk falls back to 0 when it is empty or unparsable. Unlike number, it
            // is not checked, so SetStatus then receives 0 for it.
            int clr = 0; { int tmp_value = 0; if (!string.IsNullOrEmpty(clerk) && Int32.TryParse(clerk, out tmp_value)) { clr = tmp_value; } }
            // The date is parsed with DateTime.TryParse under the current culture. A missing or
            // unparsable value falls back to the local time at the moment of the call.
            DateTime dt = DateTime.Now; { DateTime tmp_value; if (!string.IsNullOrEmpty(date) && DateTime.TryParse(date, out tmp_value)) { dt = tmp_value; } }

            // The parsed number is the only gate, and the same value is passed to SetStatus as the
            // third argument for every message.
            if (id != 0)
            {
                try
                {
                    if (messages != null && messages.Count > 0)
                    {
                        foreach (IBankingMessage message in messages)
                        {
                            string mid = message.ID;
                            // Messages with a null or empty ID are skipped and not counted.
                            if (!string.IsNullOrEmpty(mid))
                            {
                                MsgType type = (MsgType)message.Type;
                                NachrichtenStati status;
                                // State 0 maps to VORGANG_NICHT_ERFOLGREICH, and every other
                                // value, negative ones included, maps to VORGANG_ERFOLGREICH. Get
                                // creates messages with State 0, so a message left as Get made it
                                // is sent with VORGANG_NICHT_ERFOLGREICH.
                                switch (message.State)
                                {
                                    case 0:
                                        status = NachrichtenStati.VORGANG_NICHT_ERFOLGREICH;
                                        break;
                                    default:
                                        status = NachrichtenStati.VORGANG_ERFOLGREICH;
                                        break;
                                }

                                // Each message makes its own SetStatus call. Messages from one
                                // multi-file entry share an ID, so SetStatus runs for that ID once
                                // per file, and each call adds to the count.
                                MessageStati.SetStatus(type, mid, id, clr, status, dt);
                                result++;
                            }
                        }
                    }
                    else
                    {
                        Trace.TraceInformation("Es wurde keine Portalnachrichten angegeben.");
                    }
                }
                catch (Exception e)
                {
                    // Unlike Set, the count is not reset here, so the return value is the number
                    // of SetStatus calls that finished before the failure.
                    Trace.TraceInformation(e.Message);
                }
            }
            else
            {
                Trace.TraceInformation("Die Parameter für den Postkorb sind ungültig.");
            }

            return result;
        }

    }

}
