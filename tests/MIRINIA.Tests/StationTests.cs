/*
 * Works on the station list kept in the stations file. The tests add stations through the select
 * and edit dialogs and open a new configuration for a station in the main window. They also edit a
 * station through the File menu, then cancel a second edit. Each test starts from the list that
 * ResetStations restores, and the class shares the Main window collection so it never runs
 * alongside MainWindowTests.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MIRINIA.Tests
{
    /// <summary>
    /// The station list (fs.data), adding a station, and a new configuration from a station.
    /// </summary>
    [Collection("Main window")]
    public class StationTests
    {
        private readonly ProgramFolder m_folder;

        /// <summary>
        /// xunit builds a new instance for each test, so the station file is reset before every
        /// test in this class.
        /// </summary>
        public StationTests(ProgramFolder folder)
        {
            m_folder = folder;
            m_folder.ResetStations();
        }

        /// <summary>
        /// Picks the station in the select dialog the next time it opens, and presses its button.
        /// </summary>
        private static Answers chooseStation(string name)
        {
            // The returned Answers is disposed by the caller's using block once the click that
            // opens the dialog has returned.
            return Ui.Answer(f => f is SelectFireStation, f =>
            {
                ListView list = Ui.Field<ListView>(f, "m_stationList");
                list.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                Ui.Click(f, "m_buttonSelect");
            });
        }

        private static void addStation(string name, int type, params string[] modules)
        {
            // SelectFireStation is opened on its own, with false, instead of from the main window.
            // Pressing New opens the edit form, which gets the name, the type index and a tick in
            // each named module box before Save.
            using (SelectFireStation select = new SelectFireStation(false))
            using (Ui.Answer(f => f is FireStationEditForm, f =>
            {
                Ui.Field<TextBox>(f, "textBoxName").Text = name;
                Ui.Field<ComboBox>(f, "comboBoxType").SelectedIndex = type;
                foreach (string module in modules)
                    Ui.Field<CheckBox>(f, module).Checked = true;
                Ui.Click(f, "m_buttonSave");
            }))
            {
                select.Show();
                Ui.Click(select, "m_buttonNew");
                // The new station must be listed and selected once the edit form has been saved.
                Assert.Contains(Ui.Field<ListView>(select, "m_stationList").Items.Cast<ListViewItem>(), i => i.Text == name && i.Selected);
            }
        }

        [Fact]
        public void NewStationIsSavedWithTheCountsOfItsModules()
        {
            // s_fds is reloaded from the reset file first, so the added rows go onto the reset
            // list.
            ApplicationManager.s_fds = ApplicationManager.getFireStations(m_folder.StationsFile);
            addStation("Depot", 0, "m_5101Check");
            addStation("Stadium", 1, "m_5201_1Check", "m_5202Check", "m_5204Check");

            FSDataSet stations = ApplicationManager.getFireStations(m_folder.StationsFile);
            FSDataSet.FireStationRow depot = stations.FireStation.Rows.Cast<FSDataSet.FireStationRow>().Single(r => r.Name == "Depot");
            // Depot, type 0 with the 5101 module ticked, is expected to store 5 lines, 2
            // controlled outputs and 5 relay outputs.
            Assert.Equal(new[] { 0, 5, 2, 5 }, new[] { depot.Type, depot.Lines, depot.ControlledOutputs, depot.RelayOutputs });
            FSDataSet.FireStationRow stadium = stations.FireStation.Rows.Cast<FSDataSet.FireStationRow>().Single(r => r.Name == "Stadium");
            // Stadium, type 1 with three module boxes ticked, is expected to store 24 lines, 2
            // controlled outputs and 18 relay outputs.
            Assert.Equal(new[] { 1, 24, 2, 18 }, new[] { stadium.Type, stadium.Lines, stadium.ControlledOutputs, stadium.RelayOutputs });
            // Six rows means the reset list holds four stations and each addition was written
            // exactly once.
            Assert.Equal(6, stations.FireStation.Rows.Count);
        }

        [Fact]
        public void NewConfigurationShowsThePanelOfTheStationWithALineTabPerLine()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                using (chooseStation("Central Office"))
                    Ui.Click(form, "toolStripButtonNew");
                FS5100.FS5100Panel panel5100 = Assert.IsType<FS5100.FS5100Panel>(form.CurrentPanel);
                Assert.True(panel5100.Visible);
                // Central Office opens an FS5100 panel with 8 line tabs.
                Assert.Equal(8, panel5100.FS5100AllLinesPanel.TabLines.TabCount);

                ToolStrip toolStrip = Ui.Field<ToolStrip>(form, "toolStrip1");
                // New Configuration stays disabled while a panel is open; closing the panel
                // enables items 0 and 1 again.
                Assert.False(toolStrip.Items[0].Enabled);
                Ui.Click(panel5100, "toolStripClose");
                Assert.False(panel5100.Visible);
                Assert.True(toolStrip.Items[0].Enabled && toolStrip.Items[1].Enabled);

                using (chooseStation("Hospital"))
                    Ui.Click(form, "menuItemOpen");
                FS5200.FS5200Panel panel5200 = Assert.IsType<FS5200.FS5200Panel>(form.CurrentPanel);
                Assert.Equal(24, panel5200.FS5200AllLinesPanel.TabLines.TabCount);
                // Hospital opens an FS5200 panel with 24 line tabs, which shows and enables item
                // 11 and hides item 2.
                Assert.True(toolStrip.Items[11].Visible && toolStrip.Items[11].Enabled);
                Assert.False(toolStrip.Items[2].Visible);
            }
        }
    
        [Fact]
        public void EditModeSavesAnEditAndCancelRollsTheRowBack()
        {
            // The select dialog opens three times. First, Warehouse is picked and saved as
            // Warehouse 2. Next, Warehouse 2 is picked and its edit to "Not kept" is cancelled.
            // Last, the null entry presses Cancel to close the dialog.
            string[] names = { "Warehouse", "Warehouse 2", null };
            string[] edits = { "Warehouse 2", "Not kept" };
            int selects = 0, editsDone = 0;
            using (Form1 form = new Form1())
            using (Ui.Answer(f => f is SelectFireStation, f =>
            {
                string name = names[selects++];
                if (name == null)
                {
                    Ui.Click(f, "m_buttonCancel");
                    return;
                }
                Ui.Field<ListView>(f, "m_stationList").Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                Ui.Click(f, "m_buttonSelect");
            }, 3))
            using (Ui.Answer(f => f is FireStationEditForm, f =>
            {
                Ui.Field<TextBox>(f, "textBoxName").Text = edits[editsDone];
                Ui.Click(f, editsDone++ == 0 ? "m_buttonSave" : "m_buttonCancel");
            }, 2))
            {
                form.Show();
                Ui.Click(form, "menuItemFireStation");
                // Three selects and two edits show that the menu command reopened the select
                // dialog after each edit until Cancel was pressed.
                Assert.Equal(3, selects);
                Assert.Equal(2, editsDone);
            }
            // The file is read again, so these asserts check what was saved and not the in-memory
            // set.
            var saved = ApplicationManager.getFireStations(m_folder.StationsFile).FireStation.Rows.Cast<FSDataSet.FireStationRow>().Select(r => r.Name).ToList();
            Assert.Contains("Warehouse 2", saved);
            Assert.DoesNotContain("Warehouse", saved);
            Assert.DoesNotContain("Not kept", saved);
            // Row 1 of the in-memory set still holds "Warehouse 2", so the cancelled edit was
            // rolled back there too.
            Assert.Equal("Warehouse 2", ((FSDataSet.FireStationRow)ApplicationManager.s_fds.FireStation.Rows[1]).Name);
        }
    }
}
