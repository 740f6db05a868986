/*
 * Checks library pieces that need no panel. The first tests cover the static EventManager adding,
 * raising and removing plain and typed listeners. The others cover the FS5100 and FS5200 archive
 * decoders turning raw record bytes into dated items, whose names and descriptions come from the
 * FSSettings resource texts. Each event test uses its own event name and removes its listeners, so
 * the shared registry carries nothing into other tests.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using CommonUtilities;
using FSSettings;
using MIRINIA.FS5100;
using MIRINIA.FS5200;
using Xunit;

namespace MIRINIA.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Expected texts are looked up by key in the resource set of the assembly that holds
        /// ArchiveItem, so the asserts hard-code no wording of their own.
        /// </summary>
        private static readonly ResourceManager s_eventTexts = new ResourceManager("FSSettings.Resources", typeof(ArchiveItem).Assembly);

        [Fact]
        public void EventManagerDeliversARaisedEventUntilTheListenerIsRemoved()
        {
            int calls = 0;
            object seenSender = null;
            EventHandler listener = delegate(object sender, EventArgs e) { calls++; seenSender = sender; };
            EventManager.addListener("LibraryTestsEvent", listener);
            EventManager.raise("LibraryTestsEvent", this, EventArgs.Empty);
            Assert.Equal(1, calls);
            Assert.Same(this, seenSender);

            // removeListener is expected to report true for a registered listener; after that, a
            // second raise must leave calls at 1.
            Assert.True(EventManager.removeListener("LibraryTestsEvent", listener));
            EventManager.raise("LibraryTestsEvent", this, EventArgs.Empty);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void AListenerMayRemoveItselfWhileItsEventIsRaised()
        {
            int calls = 0;
            EventHandler once = null;
            // once is declared before the delegate is built so the delegate can name itself; on
            // the first raise it removes itself while raise is still delivering to the listeners.
            once = delegate(object sender, EventArgs e) { EventManager.removeListener("LibraryTestsOnce", once); };
            EventHandler listener = delegate(object sender, EventArgs e) { calls++; };
            EventManager.addListener("LibraryTestsOnce", once);
            EventManager.addListener("LibraryTestsOnce", listener);
            EventManager.raise("LibraryTestsOnce", this, EventArgs.Empty);
            EventManager.raise("LibraryTestsOnce", this, EventArgs.Empty);
            // listener is removed last so no handler stays registered under this name.
            EventManager.removeListener("LibraryTestsOnce", listener);
            // Two calls show that listener ran on both raises: once removing itself during the
            // first raise neither skipped nor broke delivery to the listener added after it.
            Assert.Equal(2, calls);
        }

        [Fact]
        public void TypedListenerGetsTheValueRaised()
        {
            bool seen = false;
            CustomEventHandler<bool> listener = delegate(object sender, bool working) { seen = working; };
            EventManager.addListener<bool>("LibraryTestsWorking", listener);
            // raise with a bool argument must reach the CustomEventHandler<bool> added under the
            // same name.
            EventManager.raise("LibraryTestsWorking", this, true);
            EventManager.removeListener<bool>("LibraryTestsWorking", listener);
            Assert.True(seen);
        }

        [Fact]
        public void FS5100ArchiveRecordsBecomeItemsWithDatesAndTexts()
        {
            // Two blocks of the panel's archive: records 0, 1 and 1, 2 (each block holds the
            // record asked for and the next one): type, minute, hour, YY, MM, DD.
            List<byte> archive = new List<byte>
            {
                0x0D, 0x15, 0x08, 0x26, 0x12, 0x14, 0x05, 0x30, 0x09, 0x26, 0x12, 0x14,
                0x05, 0x30, 0x09, 0x26, 0x12, 0x14, 0x3B, 0x45, 0x10, 0x99, 0x01, 0x31
            };
            // Four six-byte records in two blocks are expected to give two items, matching the
            // first record of each block. Minute 0x15 and hour 0x08 read as BCD give 08:15, and
            // year byte 0x26 gives 2026.
            List<ArchiveItem> items = FS5100ArchiveDecoder.get(archive);
            Assert.Equal(2, items.Count);
            Assert.Equal(new DateTime(2026, 12, 14, 8, 15, 0), items[0].Date);
            Assert.Equal(s_eventTexts.GetString("h1E"), items[0].EventName);
            Assert.Equal(new DateTime(2026, 12, 14, 9, 30, 0), items[1].Date);
            Assert.Equal(s_eventTexts.GetString("h1D"), items[1].EventName);
        }

        [Fact]
        public void FS5200ArchiveRecordsBecomeItemsWithDatesAndTexts()
        {
            // code, detail, YY, MM, DD, ss, mm, hh and two more bytes per record
            List<byte> archive = new List<byte>
            {
                0x01, 0x00, 0x26, 0x12, 0x14, 0x05, 0x04, 0x03, 0x00, 0x02,
                0x0F, 0x25, 0x99, 0x12, 0x31, 0x59, 0x59, 0x23, 0x00, 0x02
            };
            // Two ten-byte records give two items. Year bytes 0x26 and 0x99 are expected to become
            // 2026 and 1999, and the seconds, minutes and hours 0x05, 0x04 and 0x03 give 03:04:05.
            List<ArchiveItem> items = FS5200ArchiveDecoder.get(archive);
            Assert.Equal(2, items.Count);
            Assert.Equal(new DateTime(2026, 12, 14, 3, 4, 5), items[0].Date);
            Assert.Equal(s_eventTexts.GetString("h01"), items[0].EventName);
            Assert.Equal(new DateTime(1999, 12, 31, 23, 59, 59), items[1].Date);
            Assert.Equal(s_eventTexts.GetString("h0F"), items[1].EventName);
            Assert.Equal("Шлейф 6: " + s_eventTexts.GetString("EnteringFireСondition1"), items[1].Description);
        }

        [Fact]
        public void ArchiveLineAndOutputRecordsNameTheirNumber()
        {
            // FS5100: 0x30 is line 4 and 0x90 monitored output 2 (bit 7 set), both in status 0.
            List<ArchiveItem> fs5100 = FS5100ArchiveDecoder.get(new List<byte>
            {
                0x30, 0x15, 0x08, 0x26, 0x12, 0x14, 0x90, 0x16, 0x08, 0x26, 0x12, 0x14,
                0x90, 0x16, 0x08, 0x26, 0x12, 0x14, 0x30, 0x15, 0x08, 0x26, 0x12, 0x14
            });
            // Only the first two items are checked, which are the two records of the first block.
            Assert.Equal("Шлейф 4: " + s_eventTexts.GetString("_5100_00h"), fs5100[0].Description);
            Assert.Equal("Гранична линия, контрольовані виходи 2: " + s_eventTexts.GetString("_5100_00h1IO"), fs5100[1].Description);

            // FS5200: code 0x10 with detail 0xC1 is output 2 entering a short circuit.
            List<ArchiveItem> fs5200 = FS5200ArchiveDecoder.get(new List<byte> { 0x10, 0xC1, 0x26, 0x12, 0x14, 0x05, 0x04, 0x03, 0x00, 0x02 });
            Assert.Equal("Гранична линия, контрольовані виходи 2: " + s_eventTexts.GetString("EnteringShortCircuitOrOverloading"), fs5200[0].Description);
        }
    }
}
