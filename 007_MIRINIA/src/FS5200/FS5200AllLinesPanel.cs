/*
 * Hosts one FS5200LineSettingsPanel per line, each on its own tab page, and moves line settings
 * between these panels and FS5200LineSettings arrays. Tab index i holds line i + 1, which is how
 * the single-line setters find their page from LineNumber. The page-count overload of
 * setControlsData rebuilds the tabs from scratch. The other setters, getControlsData,
 * getNumberOfLines, changeLanguage and SetReadonly reach the existing panels through each page's
 * first control, so they depend on a rebuild having happened. The selected tab shows image 0 and
 * the others image 1, refreshed on selection change and after each bulk update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FSSettings;

namespace MIRINIA.FS5200
{
    public class FS5200AllLinesPanel : UserControl, IChangeLanguage
    {
        private IContainer components;
        private GroupBox m_groupLines;
        private ImageList imageList1;
        private TabControl m_tabLines;

        public FS5200AllLinesPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tab pages are created at run time and are not in components, so they are cleared and
        /// disposed here before the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                clearTabControl();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FS5200AllLinesPanel));
            this.m_groupLines = new GroupBox();
            this.m_tabLines = new TabControl();
            this.imageList1 = new ImageList(this.components);
            this.m_groupLines.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_groupLines
            // 
            this.m_groupLines.Controls.Add(this.m_tabLines);
            this.m_groupLines.Dock = DockStyle.Fill;
            this.m_groupLines.Location = new Point(0, 0);
            this.m_groupLines.Name = "m_groupLines";
            this.m_groupLines.Size = new Size(648, 384);
            this.m_groupLines.TabIndex = 12;
            this.m_groupLines.TabStop = false;
            this.m_groupLines.Text = "Line Settings";
            // 
            // m_tabLines
            // 
            this.m_tabLines.Dock = DockStyle.Fill;
            this.m_tabLines.HotTrack = true;
            this.m_tabLines.ImageList = this.imageList1;
            this.m_tabLines.Location = new Point(3, 16);
            this.m_tabLines.Name = "m_tabLines";
            this.m_tabLines.SelectedIndex = 0;
            this.m_tabLines.Size = new Size(642, 365);
            this.m_tabLines.TabIndex = 0;
            this.m_tabLines.SelectedIndexChanged += new EventHandler(this.m_tabLines_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "accept.png");
            this.imageList1.Images.SetKeyName(1, "Line.png");
            this.imageList1.Images.SetKeyName(2, "remove.png");
            // 
            // FS5200AllLinesPanel
            // 
            this.Controls.Add(this.m_groupLines);
            this.Name = "FS5200AllLinesPanel";
            this.Size = new Size(648, 384);
            this.m_groupLines.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Discards the existing pages and creates enabledPages new ones. allLineSettings must hold
        /// at least enabledPages entries, and page n takes element n - 1. For example, with 3 pages
        /// the tabs are numbered 1 to 3 after the localized prefix and filled from elements 0 to 2.
        /// Zero or a negative count leaves no tabs.
        /// </summary>
        public void setControlsData(FS5200LineSettings[] allLineSettings, int enabledPages, FS5200Settings settings)
        {
            clearTabControl();

            for (int iIndex = 1; iIndex <= enabledPages; iIndex++)
            {
                TabPage tabPage = new TabPage();
                tabPage.AutoScroll = true;
                tabPage.Text = Resources.getString("all.lines.tab.page") + " " + iIndex.ToString();
                                
                FS5200LineSettingsPanel lineSettPanel = new FS5200LineSettingsPanel();
                tabPage.Controls.Add(lineSettPanel);
                lineSettPanel.Enabled = true;
                lineSettPanel.setControlsData(allLineSettings[iIndex - 1], settings);

                tabPage.ImageIndex = 1;

                m_tabLines.TabPages.Add(tabPage);  
            }

            // Called directly so that the tab images are set even when adding pages raised no
            // selection change.
            m_tabLines_SelectedIndexChanged(this, EventArgs.Empty);
        }

        public TabControl TabLines
        {
            get { return m_tabLines; }
        }

        /// <summary>
        /// The page count comes from settings.NumberOfLines, so the file's declared line count
        /// decides how many tabs are rebuilt.
        /// </summary>
        public void setControlsDataFromFile(FS5200LineSettings[] allLineSettings, FS5200Settings settings)
        {
            setControlsData(allLineSettings, settings.NumberOfLines, settings);
        }

        /// <summary>
        /// Refills the existing panels without rebuilding them; the array must be at least as long
        /// as the current tab count, and extra elements are ignored.
        /// </summary>
        public void setControlsData(FS5200LineSettings[] allLineSettings, FS5200Settings settings)
        {                        
            for (int iIndex = 0; iIndex < m_tabLines.TabPages.Count; iIndex++)
            {                                
                FS5200LineSettingsPanel lineSettPanel = m_tabLines.TabPages[iIndex].Controls[0] as FS5200LineSettingsPanel;
                lineSettPanel.setControlsData(allLineSettings[iIndex], settings);                               
            }

            m_tabLines_SelectedIndexChanged(this, EventArgs.Empty);
        }

        public void setControlsLineData(FS5200LineSettings lineSettings, FS5200Settings settings)
        {
            FS5200LineSettingsPanel lineSettPanel = m_tabLines.TabPages[lineSettings.LineNumber - 1].Controls[0] as FS5200LineSettingsPanel;
            lineSettPanel.setControlsData(lineSettings, settings);        
        }

        /// <summary>
        /// Uses the same page lookup as the overload above but calls the panel's single-argument
        /// setter.
        /// </summary>
        public void setControlsLineData(FS5200LineSettings lineSettings)
        {
            FS5200LineSettingsPanel lineSettPanel = m_tabLines.TabPages[lineSettings.LineNumber - 1].Controls[0] as FS5200LineSettingsPanel;
            lineSettPanel.setControlsData(lineSettings);    
        }

        /// <summary>
        /// Returns one entry per tab in tab order, so index i again corresponds to line i + 1.
        /// </summary>
        public FS5200LineSettings[] getControlsData()
        {
            FS5200LineSettings[] allLineSettings = new FS5200LineSettings[m_tabLines.TabCount];
            for (int iIndex = 0; iIndex < m_tabLines.TabCount; iIndex++)
            {
                FS5200LineSettingsPanel lineSettPanel = m_tabLines.TabPages[iIndex].Controls[0] as FS5200LineSettingsPanel;                
                allLineSettings[iIndex] = lineSettPanel.getControlsData();                                
            }
            return allLineSettings;
        }

        /// <summary>
        /// Counts only panels whose Enabled is true; setControlsData enables every panel it
        /// creates, so right after a rebuild this equals the tab count.
        /// </summary>
        public int getNumberOfLines()
        {
            int numLines = 0;
            for (int iIndex = 0; iIndex < m_tabLines.TabCount; iIndex++)
            {
                FS5200LineSettingsPanel lineSettPanel = m_tabLines.TabPages[iIndex].Controls[0] as FS5200LineSettingsPanel;
                if (lineSettPanel.Enabled)
                {
                    numLines++;
                }
            }
            return numLines;
        }

        /// <summary>
        /// Layout is suspended across the clear so that removing and disposing many pages ends in a
        /// single layout pass.
        /// </summary>
        private void clearTabControl()
        {            
            this.SuspendLayout();            
            // The pages are kept so that they can be disposed, with their line panels, once they
            // are cleared.
            TabPage[] pages = new TabPage[m_tabLines.TabCount];
            foreach (TabPage tabPage in m_tabLines.TabPages)
            {
                FS5200LineSettingsPanel lineSettPanel = tabPage.Controls[0] as FS5200LineSettingsPanel;
                pages[m_tabLines.TabPages.IndexOf(tabPage)] = tabPage;
            }            
            m_tabLines.Focus();
            m_tabLines.TabPages.Clear();
            foreach (TabPage tabPage in pages)
            {
                tabPage.Dispose();
            }

            this.ResumeLayout(true);
        }

        /// <summary>
        /// Reloads the group and tab captions from Resources and forwards the change to each line
        /// panel; tab numbers are rebuilt from position, so they stay 1 to N.
        /// </summary>
        public void changeLanguage()
        {
            this.SuspendLayout();
            m_groupLines.Text = Resources.getString("all.lines.group");
            for (int iIndex = 0; iIndex < m_tabLines.TabCount; iIndex++)
            {
                m_tabLines.TabPages[iIndex].Text = Resources.getString("all.lines.tab.page") + " " + (iIndex + 1).ToString();
                FS5200LineSettingsPanel lineSettPanel = m_tabLines.TabPages[iIndex].Controls[0] as FS5200LineSettingsPanel;
                lineSettPanel.changeLanguage(); 
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Any exception is swallowed and the images stay as they were; for example, SelectedTab is
        /// null when there are no tabs.
        /// </summary>
        private void m_tabLines_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FS5200LineSettingsPanel lineSettMan = m_tabLines.SelectedTab.Controls[0] as FS5200LineSettingsPanel;
                TabPage tPage = m_tabLines.SelectedTab;
                m_tabLines.SelectedTab.ImageIndex = 0;
                for (int iIndex = 0; iIndex < m_tabLines.TabPages.Count; iIndex++)
                {
                    FS5200LineSettingsPanel lineSettW = m_tabLines.TabPages[iIndex].Controls[0] as FS5200LineSettingsPanel;
                    // A page is reset to image 1 only when both its panel and the page itself
                    // differ from the selected ones, so the selected page keeps image 0.
                    if (lineSettW != lineSettMan && m_tabLines.TabPages[iIndex] != tPage)
                    {
                        m_tabLines.TabPages[iIndex].ImageIndex = 1;
                    }
                }

            }
            catch
            {
                // no worry
            }
        }

        /// <summary>
        /// Pages whose first control is not a line panel are skipped here, unlike in the other
        /// loops, which assume every page holds one.
        /// </summary>
        internal void SetReadonly(bool readOnly)
        {
            for (int iIndex = 0; iIndex < m_tabLines.TabCount; iIndex++)
            {
                FS5200LineSettingsPanel lineSettPanel = m_tabLines.TabPages[iIndex].Controls[0] as FS5200LineSettingsPanel;
                if (lineSettPanel != null)
                    lineSettPanel.SetReadonly(readOnly);
            }
        }
    }
}
