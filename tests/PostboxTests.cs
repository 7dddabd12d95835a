/*
 * Tests Postbox against postkorb.txt and stati.txt. Get lists one message per existing file of the
 * clerk's Initial portal entries. State appends one status line per message, and Set marks the
 * entries processed. Set must count nothing when marking fails, and number 0 must do nothing. The
 * tests set WAC_PORTAL and so run in the Portal collection.
 */
using System;
using System.IO;
using System.Linq;
using Daltetec.Pelriro.Sys.ProtobufNet.Interop;
using Xunit;

namespace Tests
{
    [Collection("Portal")]
    public class PostboxTests : TestFolder
    {
        private readonly IPostbox postbox = new Postbox();

        [Fact]
        public void Postbox_GetsSetsAndReportsTheClerksMessages()
        {
            Guid transfer = Guid.NewGuid(), invoice = Guid.NewGuid();
            string[] files = { PathOf("t1.pdf"), PathOf("t2.pdf"), PathOf("i.pdf") };
            foreach (string file in files)
                File.WriteAllText(file, "x");
            // Only the first two entries match clerk 5, year 2024, Initial and a portal type.
            // missing.pdf does not exist, so Get yields t1, t2 and i: 3 messages.
            Postbox(
                Entry(transfer, "PORTAL_UEBERWEISUNG", 5, 2024, "Initial", files[0], PathOf("missing.pdf"), files[1]),
                Entry(invoice, "PORTAL_RECHNUNG", 5, 2024, "Initial", files[2]),
                Entry(Guid.NewGuid(), "PORTAL_FOERDERANTRAG", 6, 2024, "Initial", files[2]),
                Entry(Guid.NewGuid(), "PORTAL_FOERDERANTRAG", 5, 2023, "Initial", files[2]),
                Entry(Guid.NewGuid(), "PORTAL_RECHNUNG", 5, 2024, "NichtVerarbeitet", files[2]),
                Entry(Guid.NewGuid(), "ReceivedPaypalTurnovers", 5, 2024, "Initial", files[2]));

            Assert.Equal(3, postbox.Get("5", "2024"));
            Assert.Equal(new[] { transfer + ":" + files[0], transfer + ":" + files[1], invoice + ":" + files[2] },
                Enumerable.Range(0, 3).Select(i => postbox.Message[i].ID + ":" + postbox.Message[i].File));
            // Only the invoice's message is marked successful; the two transfer messages keep the
            // default and are written as VORGANG_NICHT_ERFOLGREICH.
            postbox.Message[2].State = 1;

            // State writes one line per message, so the transfer appears twice, and the third
            // argument gives the date of each line.
            Assert.Equal(3, postbox.State("123", "9", "2024-06-01 12:30:00"));
            Assert.Equal(new[]
            {
                transfer + ";PORTAL_UEBERWEISUNG;123;9;VORGANG_NICHT_ERFOLGREICH;2024-06-01 12:30:00",
                transfer + ";PORTAL_UEBERWEISUNG;123;9;VORGANG_NICHT_ERFOLGREICH;2024-06-01 12:30:00",
                invoice + ";PORTAL_RECHNUNG;123;9;VORGANG_ERFOLGREICH;2024-06-01 12:30:00"
            }, File.ReadAllLines(PathOf("stati.txt")));

            // Set counts entries rather than messages: the two messages of the transfer and the
            // one invoice message give 2.
            Assert.Equal(2, postbox.Set("5", "2024"));
            Assert.Equal(2, File.ReadAllLines(PathOf("postkorb.txt")).Count(l => l.Contains(";Verarbeitet;")));
            Assert.Equal(0, postbox.Get("5", "2024"));
            Assert.Equal(0, postbox.Message.Count);
        }

        [Fact]
        public void Postbox_SetCountsNothingWhenMarkingFails()
        {
            File.WriteAllText(PathOf("i.pdf"), "x");
            Postbox(
                Entry(Guid.NewGuid(), "PORTAL_RECHNUNG", 5, 2024, "Initial", PathOf("i.pdf")),
                Entry(Guid.NewGuid(), "PORTAL_RECHNUNG", 5, 2024, "Initial", PathOf("missing.pdf")));
            Assert.Equal(1, postbox.Get("5", "2024"));
            // A message the caller added without an ID makes Set fail before it marks anything.
            postbox.Message.AddNew();

            Assert.Equal(0, postbox.Set("5", "2024"));
            Assert.DoesNotContain(";Verarbeitet;", File.ReadAllText(PathOf("postkorb.txt")));
        }

        [Fact]
        public void Postbox_GivesZeroForNumberZero()
        {
            File.WriteAllText(PathOf("i.pdf"), "x");
            Postbox(Entry(Guid.NewGuid(), "PORTAL_RECHNUNG", 0, 2024, "Initial", PathOf("i.pdf")));

            // Number 0 gives 0 from Get, Set and State, and State writes no stati.txt.
            Assert.Equal(0, postbox.Get("0"));
            postbox.Message.AddNew().ID = Guid.NewGuid().ToString();
            Assert.Equal(0, postbox.Set("0"));
            Assert.Equal(0, postbox.State("0", "9"));
            Assert.False(File.Exists(PathOf("stati.txt")));
        }
    }
}
