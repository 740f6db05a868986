/*
 * Checks how the application stores and restores its configuration. FS5100 and FS5200 settings are
 * written to a temporary XML file and read back. They are then opened through the main window
 * Form1 and through a panel's own load command. The serial port choices are saved and handed to
 * both panels' communicators, and the window's texts are switched between Bulgarian and English.
 * The tests share the "Main window" collection, so xUnit never runs them in parallel with other
 * tests in that collection. xUnit builds a new instance for each test, so each test gets its own
 * random file name, which Dispose deletes again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Cysatro.SerialPortSettings;
using MIRINIA.FS5100;
using MIRINIA.FS5100Communicator;
using MIRINIA.FS5200;
using Xunit;

namespace MIRINIA.Tests
{
    /// <summary>
    /// Configuration files, the serial port settings and the interface language.
    /// </summary>
    [Collection("Main window")]
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp folder keeps the files of different test runs apart. Every
        /// test below writes its settings to this one path.
        /// </summary>
        private readonly string m_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");

        /// <summary>
        /// File.Delete does not throw when the file is missing, so a test that never wrote the file
        /// still disposes without error.
        /// </summary>
        public void Dispose()
        {
            File.Delete(m_file);
        }

        /// <summary>
        /// Serializes any settings object with the same XmlSerializer shape as the file format.
        /// Comparing two of these strings checks every serialized property in one assertion,
        /// without relying on the settings classes' Equals.
        /// </summary>
        private static string xml<T>(T settings)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, settings);
            return writer.ToString();
        }

        [Fact]
        public void ConfigurationOfEachModelIsSavedAndReadBackEqual()
        {
            // Each model starts from its generated defaults, and a few values are changed away
            // from them. A round trip that dropped a field would then differ in the XML
            // comparison.
            FS5100Settings settings = FS5100DafaultSettingsGenerator.generateDefaultSettings();
            settings.NumberOfLines = 5;
            settings.FS5100CentralSettings.Telephone2 = "0888 123";
            settings.AllFS5100LineSettings[4].Treshold1 = 33;
            // The archive bytes are compared element by element after reading. Assert.Equal on two
            // lists compares contents, not references.
            settings.FS5100CentralSettings.Archive = new List<byte> { 0x0D, 0x15, 0x08, 0x26, 0x12, 0x14 };
            FS5100Serializer.serializeData(m_file, settings);
            FS5100Settings read = FS5100Serializer.readSerialSettings(m_file);
            // The whole-object comparison comes first. The single-field asserts after it name the
            // exact value if the XML ever differs.
            Assert.Equal(xml(settings), xml(read));
            Assert.Equal(33, read.AllFS5100LineSettings[4].Treshold1);
            Assert.Equal("0888 123", read.FS5100CentralSettings.Telephone2);
            Assert.Equal(settings.FS5100CentralSettings.Archive, read.FS5100CentralSettings.Archive);

            FS5200Settings settings5200 = FS5200DafaultSettingsGenerator.generateDefaultSettings();
            // Index 31 is the 32nd line. Cyrillic text checks that the file keeps non-ASCII
            // characters intact.
            settings5200.AllFS5200LineSettings[31].TextMessage = "СКЛАД 2";
            settings5200.FS5200CentralSettings.RecognitionTime = 42;
            settings5200.FS5200CentralSettings.Archive = new List<byte> { 0x01, 0x00, 0x26, 0x12, 0x14, 0x05, 0x04, 0x03, 0x00, 0x02 };
            // The FS5200 settings overwrite the FS5100 file at the same path, so the second read
            // must not see anything left from the first.
            FS5200Serializer.serializeData(m_file, settings5200);
            FS5200Settings read5200 = FS5200Serializer.readSerialSettings(m_file);
            Assert.Equal(xml(settings5200), xml(read5200));
            Assert.Equal("СКЛАД 2", read5200.AllFS5200LineSettings[31].TextMessage);
            Assert.Equal(42, read5200.FS5200CentralSettings.RecognitionTime);
            Assert.Equal(settings5200.FS5200CentralSettings.Archive, read5200.FS5200CentralSettings.Archive);
        }

        [Fact]
        public void OpeningAnFS5200FileShowsTheFS5200Panel()
        {
            FS5200Settings settings = FS5200DafaultSettingsGenerator.generateDefaultSettings();
            // Sixteen lines are chosen so that the tab count below proves the panel was built from
            // the file and not from the defaults.
            settings.NumberOfLines = 16;
            settings.NumberOfOutputs = 1;
            settings.AllFS5200LineSettings[15].TextMessage = "ЕТАЖ 3";
            FS5200Serializer.serializeData(m_file, settings);
            using (Form1 form = new Form1())
            {
                form.Show();
                using (Ui.AnswerFileDialog(m_file))
                    Ui.Click(form, "toolStripButtonOpen");
                // Assert.IsType fails unless the current panel is exactly an FS5200Panel, so
                // opening an FS5200 file must switch the window to that model's panel.
                FS5200Panel panel = Assert.IsType<FS5200Panel>(form.CurrentPanel);
                Assert.True(panel.Visible);
                Assert.Equal(16, panel.FS5200AllLinesPanel.TabLines.TabCount);
                // getControlsData reads the values back out of the panel's controls, so this
                // checks that the text reached the 16th tab's controls.
                Assert.Equal("ЕТАЖ 3", panel.getControlsData().AllFS5200LineSettings[15].TextMessage);
            }
        }

        /// <summary>
        /// The panel's own Open Configuration while a box in a line tab has the focus: the line
        /// tabs are rebuilt with the file's values, with no File Error and no exception.
        /// </summary>
        [Theory]
        [InlineData("FS5100")]
        [InlineData("FS5200")]
        public void APanelLoadsAFileWhileALineTabHasTheFocus(string model)
        {
            if (model == "FS5100")
            {
                FS5100Settings settings = FS5100DafaultSettingsGenerator.generateDefaultSettings();
                settings.AllFS5100LineSettings[0].Treshold1 = 33;
                FS5100Serializer.serializeData(m_file, settings);
            }
            else
            {
                FS5200Settings settings = FS5200DafaultSettingsGenerator.generateDefaultSettings();
                settings.AllFS5200LineSettings[0].Treshold1 = 33;
                FS5200Serializer.serializeData(m_file, settings);
            }
            // Application.ThreadException collects exceptions that escape on the UI thread, so a
            // failure inside the panel's handlers shows up in thrown instead of being lost. The
            // handler is removed in finally so that later tests do not feed this list.
            List<Exception> thrown = new List<Exception>();
            ThreadExceptionEventHandler handler = delegate(object sender, ThreadExceptionEventArgs e) { thrown.Add(e.Exception); };
            Application.ThreadException += handler;
            try
            {
                using (Form1 form = new Form1())
                {
                    form.Show();
                    using (Ui.AnswerFileDialog(m_file))
                        Ui.Click(form, "toolStripButtonOpen");
                    UserControl panel = form.CurrentPanel;
                    // The lines panel and its tab control are private fields, reached by name.
                    // Renaming m_allLinesPanel or m_tabLines in either panel breaks this test.
                    TabControl tabs = Ui.Field<TabControl>(Ui.Field<UserControl>(panel, "m_allLinesPanel"), "m_tabLines");
                    TextBox box = Ui.Field<TextBox>(tabs.TabPages[0].Controls[0], "m_treshold1Box");
                    // The first line's threshold box takes the focus and is given an unsaved edit
                    // of 99. Loading must replace this edit with the file's 33.
                    Assert.True(box.Focus());
                    box.Text = "99";
                    TabPage oldPage = tabs.TabPages[0];
                    // Any message box shown during the load is answered OK and recorded in errors.
                    // The test requires that none is shown.
                    using (Answers errors = Ui.AnswerMessageBox(DialogResult.OK))
                    using (Ui.AnswerFileDialog(m_file))
                    {
                        Ui.Click(panel, "toolStripLoad");
                        // The short pump lets queued UI messages run before the assertions.
                        Ui.Pump(200);
                        Assert.Empty(errors);
                    }
                    // The box is looked up again in the new first tab, because the old page has
                    // been disposed.
                    Assert.Equal("33", Ui.Field<TextBox>(tabs.TabPages[0].Controls[0], "m_treshold1Box").Text);
                    Assert.True(oldPage.IsDisposed);
                }
            }
            finally
            {
                Application.ThreadException -= handler;
            }
            // This is checked after the handler is removed, so exceptions raised anywhere during
            // the load and the form's disposal are included.
            Assert.Empty(thrown);
        }

        [Fact]
        public void SerialPortChoicesReachThePanelsCommunicators()
        {
            using (Form1 form = new Form1())
            using (Ui.Answer(f => f is SerialPortSettingsForm, f =>
            {
                // SelectedValue 3 is stored as COM3, as the assertions on the saved file show.
                Ui.Field<ComboBox>(f, "m_portCombo").SelectedValue = 3;
                Ui.Field<ComboBox>(f, "m_baudCombo").SelectedValue = 19200;
                // The settings form works with the library's own Parity and StopBits enums. Below,
                // the communicators hold the System.IO.Ports enums with the same names.
                Ui.Field<ComboBox>(f, "m_parityCombo").SelectedValue = (int)Parity.Even;
                Ui.Field<ComboBox>(f, "m_stopBitsCombo").SelectedValue = (int)StopBits.One;
                Ui.Click(f, "m_buttonOk");
            }))
            {
                form.Show();
                Ui.Click(form, "menuItemSerialPort");
                // The choices are read back from the file named by Configuration. The same file is
                // written again at the end of the test.
                SerialSettings saved = SerialManager.ReadSerialSettings(Configuration.getSerialPortSettingsFileName());
                Assert.Equal(SerialPort.COM3, saved.SerialPortName);
                Assert.Equal(BaudRate._19200, saved.Baud);
                Assert.Equal(Parity.Even, saved.Parity);
                Assert.Equal(StopBits.One, saved.Bits);

                // Both fire panels are checked, so the new settings must reach every panel's
                // communicator, not only the visible one.
                foreach (string panel in new[] { "m_fireType1", "m_fireType2" })
                {
                    FS5100Comm communicator = Ui.Field<FS5100Comm>(Ui.Field<UserControl>(form, panel), "m_communicator");
                    Assert.Equal(3, communicator.port);
                    Assert.Equal(19200, communicator.baud);
                    Assert.Equal(System.IO.Ports.Parity.Even, communicator.parity);
                    Assert.Equal(System.IO.Ports.StopBits.One, communicator.stopBits);
                }
            }
            // A new, default SerialSettings is written back so that later tests and runs do not
            // start with COM3 at 19200.
            SerialManager.WriteSettings(Configuration.getSerialPortSettingsFileName(), new SerialSettings());
        }

        [Fact]
        public void BulgarianMenuItemPutsTheBulgarianTextsOnTheWindow()
        {
            // The language items can change the thread's UI culture. The original culture is
            // restored in finally, so a failed assertion cannot leave Bulgarian behind for other
            // tests.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (Form1 form = new Form1())
                {
                    form.Show();
                    Ui.Click(form, "menuItemBg");
                    // The choice is also kept in the application's user settings as a culture
                    // name.
                    Assert.Equal("bg-BG", Properties.Settings.Default.UICultureSetting);
                    Assert.Equal("Файл", Ui.Field<MenuItem>(form, "menuItemFile").Text);
                    Assert.Equal("Редактиране", Ui.Field<MenuItem>(form, "menuItemEdit").Text);
                    Assert.Equal("Отваряне на пожарна централа", Ui.Field<MenuItem>(form, "menuItemOpen").Text);
                    // Res.NewConfiguration is resolved after the switch, so comparing it with the
                    // toolbar, and checking that it differs from the English text, shows that
                    // resources now resolve in Bulgarian.
                    Assert.Equal(Res.NewConfiguration, Ui.Field<ToolStrip>(form, "toolStrip1").Items[0].Text);
                    Assert.NotEqual("New Configuration", Res.NewConfiguration);

                    // Switching back to English shows the change works both ways on the same open
                    // window.
                    Ui.Click(form, "menuItemEnglish");
                    Assert.Equal("en-US", Properties.Settings.Default.UICultureSetting);
                    Assert.Equal("File", Ui.Field<MenuItem>(form, "menuItemFile").Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
