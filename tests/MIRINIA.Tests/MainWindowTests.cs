using System.Windows.Forms;
using Xunit;

namespace MIRINIA.Tests
{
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
                Assert.Equal(20, toolStrip.Items.Count);
                Assert.True(toolStrip.Items[0].Enabled);
                Assert.False(toolStrip.Items[2].Enabled);
                Assert.False(toolStrip.Items[11].Visible);

                Assert.Equal("Fire Alarm Panel Configurator", form.Text);
                Assert.Equal("File", Ui.Field<MenuItem>(form, "menuItemFile").Text);
                Assert.Equal("Open Fire Station", Ui.Field<MenuItem>(form, "menuItemOpen").Text);
                Assert.Equal("Serial Port", Ui.Field<MenuItem>(form, "menuItemSerialPort").Text);
                Assert.Equal("New Configuration", toolStrip.Items[0].Text);
                Assert.Null(form.CurrentPanel);
            }
        }
    }
}
