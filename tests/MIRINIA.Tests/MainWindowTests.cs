using System;
using System.Linq;
using System.Windows.Forms;
using CommonUtilities;
using Cysatro.SerialPortSettings;
using MIRINIA.FS5100Communicator;
using Xunit;

namespace MIRINIA.Tests
{
    /// <summary>
    /// Sharing the Main window collection with StationTests keeps xunit from running these window
    /// tests in parallel with each other.
    /// </summary>
    [Collection("Main window")]
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowHoldsBothPanelsAndTheMergedToolbarInEnglish()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Ui.Pump(200);
                Assert.NotNull(Ui.Field<FS5100.FS5100Panel>(form, "m_fireType1"));
                Assert.NotNull(Ui.Field<FS5200.FS5200Panel>(form, "m_fireType2"));
                ToolStrip toolStrip = Ui.Field<ToolStrip>(form, "toolStrip1");
                // With no panel open, item 0 (New Configuration) is enabled, item 2 is disabled
                // and item 11 is hidden.
                Assert.Equal(20, toolStrip.Items.Count);
                Assert.True(toolStrip.Items[0].Enabled);
                Assert.False(toolStrip.Items[2].Enabled);
                Assert.False(toolStrip.Items[11].Visible);

                Assert.Equal("Fire Alarm Panel Configurator", form.Text);
                Assert.Equal("File", Ui.Field<MenuItem>(form, "menuItemFile").Text);
                Assert.Equal("Open Fire Station", Ui.Field<MenuItem>(form, "menuItemOpen").Text);
                Assert.Equal("Serial Port", Ui.Field<MenuItem>(form, "menuItemSerialPort").Text);
                Assert.Equal("New Configuration", toolStrip.Items[0].Text);
                // CurrentPanel stays null until a station is opened.
                Assert.Null(form.CurrentPanel);
            }
        }

        /// <summary>
        /// File -> Exit with a connected panel asks as closing the window does: Cancel keeps the
        /// window and the link, OK closes the port and the window.
        /// </summary>
        [Fact]
        public void ExitAsksBeforeItClosesAConnectedPanel()
        {
            using (var standIn = new PanelStandIn("FS5100", 1234))
            using (Form1 form = new Form1())
            {
                form.Show();
                ApplicationManager.serSet = new SerialSettings((SerialPort)standIn.Port, BaudRate._9600, Parity.None, StopBits.Two);
                EventManager.raise("ComPortChanged", this, EventArgs.Empty);
                // The station dialog opened by the New button is answered with Central Office, the
                // station that opens an FS5100 panel.
                using (Ui.Answer(f => f is SelectFireStation, f =>
                {
                    Ui.Field<ListView>(f, "m_stationList").Items.Cast<ListViewItem>().First(i => i.Text == "Central Office").Selected = true;
                    Ui.Click(f, "m_buttonSelect");
                }))
                    Ui.Click(form, "toolStripButtonNew");
                UserControl panel = form.CurrentPanel;
                FS5100Comm comm = Ui.Field<FS5100Comm>(panel, "m_communicator");
                Ui.Click(panel, "toolStripConnect");
                Assert.True(Ui.PumpUntil(() => Ui.Field<ToolStripItem>(panel, "toolStripRead").Enabled));

                // With Cancel, both the window and the open port must survive.
                using (Ui.AnswerMessageBox(DialogResult.Cancel))
                    Ui.Click(form, "menuItemExit");
                Assert.True(form.Visible);
                Assert.True(comm.ComPortOpened);

                // With OK, the port is closed and the form is disposed, not just hidden.
                using (Ui.AnswerMessageBox(DialogResult.OK))
                    Ui.Click(form, "menuItemExit");
                Assert.False(comm.ComPortOpened);
                Assert.True(form.IsDisposed);
            }
        }
    }
}
