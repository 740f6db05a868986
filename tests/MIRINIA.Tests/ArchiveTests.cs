using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FSSettings;
using MIRINIA.FS5100;
using MIRINIA.FS5100Communicator;
using MIRINIA.FS5200;
using Xunit;
using Texts = FSSettings.Resources;

namespace MIRINIA.Tests
{
    /// <summary>
    /// The event archive: read from the stand-in through FS5100Comm, collected into the settings as
    /// the panels' setArchive collects it, and shown in ArchiveForm. Printing needs a printer and
    /// is left out. In the "Main window" collection so that no main window (whose central panels
    /// open an ArchiveForm on every archive end event) is alive while these tests read.
    /// </summary>
    [Collection("Main window")]
    public class ArchiveTests
    {
        private const int Id = 4321;

        /// <summary>The stand-in's five records as ArchiveForm shows them: date, event, description.</summary>
        private static string[][] Rows(string model)
        {
            if (model == "FS5100")
                return new[]
                {
                    new[] { "01-03-24 08:00:00", Texts.h1D, "" },
                    new[] { "01-03-24 09:15:00", Texts.h0F, string.Format(Texts.Line, 4) + Texts._5100_01h },
                    new[] { "02-03-24 10:30:00", Texts._5100_h03, Texts.EnterFaultCondition },
                    new[] { "02-03-24 11:45:00", Texts.h0F, string.Format(Texts.Line, 1) + Texts.EnteringTestMode },
                    new[] { "03-03-24 12:05:00", Texts.h10, string.Format(Texts.MonitoredOutput, 2) + Texts._5100_02hIO },
                };
            return new[]
            {
                new[] { "01-03-24 08:00:00", Texts.h01, "" },
                new[] { "01-03-24 09:15:10", Texts.h0F, string.Format(Texts.Line, 6) + Texts.EnteringFireСondition2 },
                new[] { "02-03-24 10:30:20", Texts.h10, string.Format(Texts.MonitoredOutput, 1) + Texts.EnteringInterruption },
                new[] { "02-03-24 11:45:30", Texts.h22, string.Format(Texts.Line, 4) + Texts.ExitDisabling },
                new[] { "03-03-24 12:05:40", Texts.h08, Texts.ExitFaultCondition },
            };
        }

        [Theory]
        [InlineData("FS5100")]
        [InlineData("FS5200")]
        public void ReadingTheArchiveDeliversEveryRecordAndTheEndEvent(string model)
        {
            using (var panel = new PanelStandIn(model, Id))
            {
                AbstractSettings settings = ReadArchive(panel);

                // FS5100 asks for blocks 0..4 and stops at the end marker in block 4; FS5200
                // probes record 1 with two address bytes, then reads the 5 records it reported.
                string[] asked = panel.Log.Where(l => l.Contains("READ ARCHIVE")).Select(l => l.Substring(l.IndexOf("ARCHIVE") + 8)).ToArray();
                Assert.Equal(model == "FS5100"
                    ? new[] { "00", "01", "02", "03", "04" }
                    : new[] { "00 01", "00 01", "00 02", "00 03", "00 04", "00 05" }, asked);
                List<ArchiveItem> items = model == "FS5100"
                    ? FS5100ArchiveDecoder.get(settings.AbstractCentralSettings.Archive)
                    : FS5200ArchiveDecoder.get(settings.AbstractCentralSettings.Archive);
                Assert.Equal(Rows(model).Select(r => r[0]), items.Select(i => i.Date.ToString("dd-MM-yy HH:mm:ss")));
            }
        }

        [Theory]
        [InlineData("FS5100")]
        [InlineData("FS5200")]
        public void TheArchiveFormListsTheRecordsReadAndSortsByAClickedColumn(string model)
        {
            AbstractSettings settings;
            using (var panel = new PanelStandIn(model, Id))
                settings = ReadArchive(panel);

            using (var form = new ArchiveForm(settings))
            {
                form.Show();
                Ui.Pump(200);
                DataGridView grid = Ui.Field<DataGridView>(form, "dataGridView1");
                string[][] rows = Rows(model);
                Assert.Equal(rows, Shown(grid));
                Assert.Equal("5", Ui.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
                Assert.True(Ui.Field<ToolStripButton>(form, "toolStripButton1").Enabled);
                Assert.True(Ui.Field<ToolStripButton>(form, "toolStripButton2").Enabled);

                // One click on the event header sorts by the event text, rows with the same text
                // keeping their order; a click on the date header sorts by date, a second one
                // turns the order round.
                ClickHeader(grid, 1);
                Assert.Equal(rows.OrderBy(r => r[1], StringComparer.CurrentCulture).Select(r => r[0]), Shown(grid).Select(r => r[0]));
                ClickHeader(grid, 0);
                Assert.Equal(rows, Shown(grid));
                ClickHeader(grid, 0);
                Assert.Equal(rows.Reverse(), Shown(grid));
            }
        }

        /// <summary>
        /// Review shows the archive of the settings in hand: here one saved in a configuration
        /// file and opened from it, as the panel's Save and Load do.
        /// </summary>
        [Fact]
        public void AnArchiveSavedInAConfigurationFileIsReviewedFromIt()
        {
            FS5100Settings read;
            using (var panel = new PanelStandIn("FS5100", Id))
                read = (FS5100Settings)ReadArchive(panel);
            FS5100Settings saved = FS5100DafaultSettingsGenerator.generateDefaultSettings();
            saved.FS5100CentralSettings.Archive = read.FS5100CentralSettings.Archive;
            string path = Path.GetTempFileName();
            try
            {
                FS5100Serializer.serializeData(path, saved);
                using (var form = new ArchiveForm(FS5100Serializer.readSerialSettings(path)))
                {
                    form.Show();
                    Ui.Pump(200);
                    Assert.Equal(Rows("FS5100"), Shown(Ui.Field<DataGridView>(form, "dataGridView1")));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AfterTheArchiveIsDeletedAReadShowsNoRowsAndPrintingIsOff()
        {
            using (var panel = new PanelStandIn("FS5200", Id))
            using (var link = new CommunicatorTests.Link("FS5200", panel.Port))
            {
                link.Comm.StartRemoteSettings();
                link.Comm.DeleteArchive();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0x12)));
                link.Comm.StopRemoteControl();
                Assert.Equal(CommandStatus.Executed, link.Status(link.Code(0xFF)));

                using (var form = new ArchiveForm(ReadArchive(link)))
                {
                    form.Show();
                    Ui.Pump(200);
                    Assert.Empty(Shown(Ui.Field<DataGridView>(form, "dataGridView1")));
                    Assert.Equal("0", Ui.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
                    Assert.False(Ui.Field<ToolStripButton>(form, "toolStripButton1").Enabled);
                    Assert.False(Ui.Field<ToolStripButton>(form, "toolStripButton2").Enabled);
                }
            }
        }

        private static AbstractSettings ReadArchive(PanelStandIn panel)
        {
            using (var link = new CommunicatorTests.Link(panel.Model, panel.Port))
                return ReadArchive(link);
        }

        /// <summary>
        /// Reads the archive as the Read menu does and, as the panels' setArchive does, appends the
        /// bytes of every archive reply to the settings' archive; returns those settings once the
        /// end event came.
        /// </summary>
        private static AbstractSettings ReadArchive(CommunicatorTests.Link link)
        {
            link.ArchiveEnded.Reset();
            link.Comm.ReadArchive();
            Assert.True(link.ArchiveEnded.WaitOne(20000), "The archive's end event was not raised");
            foreach (var e in link.TakeAll<FS5100Comm.ByteEventArgs>(a => a.Command == link.Code(0x10)))
                link.Settings.AbstractCentralSettings.Archive.AddRange(e.Bytes);
            return link.Settings;
        }

        /// <summary>The grid's rows as shown: the formatted text of each cell.</summary>
        private static string[][] Shown(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToArray())
                .ToArray();
        }

        /// <summary>What a left click on a column header raises in the grid.</summary>
        private static void ClickHeader(DataGridView grid, int column)
        {
            var args = new DataGridViewCellMouseEventArgs(column, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { args });
            Ui.Pump(50);
        }
    }
}
