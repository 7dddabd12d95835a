// Stand-in for the portal library WAC.Applications.Global.Portal: the postbox server can't be had,
// so the inbox is kept in the text file postkorb.txt in the folder named by WAC_PORTAL (the current
// folder when unset), one entry a line: MessageId;MsgType;PsId;Jahr;Verarbeitungsstatus;File1|File2
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WAC.Applications.Global.Portal
{
    public enum MsgType
    {
        PORTAL_UEBERWEISUNG,
        PORTAL_RECHNUNG,
        PORTAL_FOERDERANTRAG,
        BankkontoumsaetzezurPersonalakte,
        BankkontostatusRueckmeldung,
        LesestatusRueckmeldung,
        ReceivedBankkontoUmsaetze,
        ReceivedBankTurnovers,
        ReceivedPaypalTurnovers
    }

    public enum NachrichtenVerarbeitungsstatus
    {
        Initial,
        NichtVerarbeitet,
        Archiviert,
        Verarbeitet
    }

    public enum PostkorbeintragFilter
    {
        Eingang
    }

    public class ProgressEventArg
    {
    }

    public class PostkorbParam
    {
        public List<MsgType> MsgTypes { get; set; }
        public NachrichtenVerarbeitungsstatus Verarbeitungsstatus { get; set; }
        public PostkorbeintragFilter PostkorbeintragFilter { get; set; }
        public int? PsId { get; set; }
        public int? AktenJahrFilter { get; set; }
        public Action<ProgressEventArg> ProgressCallback { get; set; }
    }

    public interface IPostkorbeintrag
    {
        IEnumerable<IPostkorbeintragDateianhang> Dateien { get; }
    }

    public interface IPostkorbeintragDateianhang
    {
        string DateinameMitPfad { get; }
    }

    public class SimplePostkorbeintrag : IPostkorbeintrag
    {
        public Guid MessageId { get; set; }
        public IEnumerable<IPostkorbeintragDateianhang> Dateien { get; set; }
    }

    public class PostkorbeintragGeneric : SimplePostkorbeintrag
    {
        public MsgType MsgType { get; set; }
    }

    internal class PostkorbeintragDateianhang : IPostkorbeintragDateianhang
    {
        public string DateinameMitPfad { get; set; }
    }

    public static class Postkorbfunktionen
    {
        private const int ID = 0, TYPE = 1, PSID = 2, YEAR = 3, STATUS = 4, FILES = 5;

        internal static string StoreFile(string name)
        {
            string folder = Environment.GetEnvironmentVariable("WAC_PORTAL");
            return Path.Combine(string.IsNullOrEmpty(folder) ? Directory.GetCurrentDirectory() : folder, name);
        }

        private static List<string[]> ReadEntries()
        {
            string file = StoreFile("postkorb.txt");
            if (!File.Exists(file))
                return new List<string[]>();
            return File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => l.Split(';')).ToList();
        }

        public static List<IPostkorbeintrag> Get(PostkorbParam param)
        {
            var result = new List<IPostkorbeintrag>();
            foreach (string[] entry in ReadEntries())
            {
                var type = (MsgType)Enum.Parse(typeof(MsgType), entry[TYPE]);
                if (!param.MsgTypes.Contains(type)
                    || (NachrichtenVerarbeitungsstatus)Enum.Parse(typeof(NachrichtenVerarbeitungsstatus), entry[STATUS]) != param.Verarbeitungsstatus
                    || int.Parse(entry[PSID]) != param.PsId
                    || (param.AktenJahrFilter != null && int.Parse(entry[YEAR]) != param.AktenJahrFilter))
                    continue;

                result.Add(new PostkorbeintragGeneric
                {
                    MessageId = Guid.Parse(entry[ID]),
                    MsgType = type,
                    Dateien = entry[FILES].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(f => new PostkorbeintragDateianhang { DateinameMitPfad = f }).ToList<IPostkorbeintragDateianhang>()
                });
            }
            return result;
        }

        public static void SetPostkorbEintraegeVerarbeitet(List<IPostkorbeintrag> eintraege)
        {
            var ids = eintraege.OfType<SimplePostkorbeintrag>().Select(e => e.MessageId).ToList();
            var lines = ReadEntries();
            foreach (string[] entry in lines.Where(e => ids.Contains(Guid.Parse(e[ID]))))
            {
                entry[STATUS] = NachrichtenVerarbeitungsstatus.Verarbeitet.ToString();
            }
            File.WriteAllLines(StoreFile("postkorb.txt"), lines.Select(e => string.Join(";", e)));
        }
    }
}
