/*
 * A user control that shows one tab per machine line, each holding an FS5100LineSettingsPanel,
 * inside a group box. The setControlsData overload that takes a page count rebuilds every tab. The
 * other setters and getters find each line's panel as Controls[0] of its tab, so they depend on
 * those tabs existing and index the settings arrays by tab position. The selected tab shows image
 * 0 and every other tab shows image 1. clearTabControl disposes the old pages, both on rebuild and
 * on Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MIRINIA.FS5100
{
    /// <summary>
    /// Summary description for FS5100AllLinesPanel.
    /// </summary>
    public class FS5100AllLinesPanel : System.Windows.Forms.UserControl, MIRINIA.IChangeLanguage
    {
        private System.Windows.Forms.GroupBox m_groupLines;
        private System.Windows.Forms.TabControl m_tabLines;
        private System.ComponentModel.IContainer components;
        private ImageList imageList1;

        public FS5100AllLinesPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Tab pages and their line panels are only torn down on an explicit dispose, not when
            // called from a finalizer.
            if( disposing )
            {
                clearTabControl();
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FS5100AllLinesPanel));
            this.m_groupLines = new System.Windows.Forms.GroupBox();
            this.m_tabLines = new System.Windows.Forms.TabControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_groupLines.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_groupLines
            // 
            this.m_groupLines.Controls.Add(this.m_tabLines);
            this.m_groupLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupLines.Location = new System.Drawing.Point(0, 0);
            this.m_groupLines.Name = "m_groupLines";
            this.m_groupLines.Size = new System.Drawing.Size(648, 384);
            this.m_groupLines.TabIndex = 12;
            this.m_groupLines.TabStop = false;
            this.m_groupLines.Text = "Line Settings";
            // 
            // m_tabLines
            // 
            this.m_tabLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabLines.HotTrack = true;
            this.m_tabLines.ImageList = this.imageList1;
            this.m_tabLines.Location = new System.Drawing.Point(3, 16);
            this.m_tabLines.Name = "m_tabLines";
            this.m_tabLines.SelectedIndex = 0;
            this.m_tabLines.Size = new System.Drawing.Size(642, 365);
            this.m_tabLines.TabIndex = 0;
            this.m_tabLines.SelectedIndexChanged += new System.EventHandler(this.m_tabLines_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "accept.png");
            this.imageList1.Images.SetKeyName(1, "Line.png");
            this.imageList1.Images.SetKeyName(2, "remove.png");
            // 
            // FS5100AllLinesPanel
            // 
            this.Controls.Add(this.m_groupLines);
            this.Name = "FS5100AllLinesPanel";
            this.Size = new System.Drawing.Size(648, 384);
            this.m_groupLines.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Sets the parameters from the settings into the controls in the gui
		/// Creates as many tabs as enabled pages on machine.
		/// </summary>
		public void setControlsData(FS5100LineSettings[] allLineSettings, int enabledPages, FS5100Settings settings)
		{
			// Existing tabs are removed and disposed first, so a second call with a different
			// count replaces the tabs instead of appending to them.
			clearTabControl();
			// Pages count from 1 for the caption, so allLineSettings must hold at least
			// enabledPages entries; for example, enabledPages 3 reads indices 0, 1 and 2.
			for(int page = 1; page <= enabledPages; page++)
			{
				//create new tabpage
				TabPage tab = new TabPage();
				tab.Text = MIRINIA.Resources.getString("all.lines.tab.page") + " " + page.ToString();
				// create a tab content panel
				FS5100LineSettingsPanel panel = new FS5100LineSettingsPanel();
				// The panel is the only control added to the tab, which is what makes Controls[0]
				// in every other method resolve to it.
				tab.Controls.Add(panel);
				panel.Enabled=true;
				panel.setControlsData(allLineSettings[page-1], settings);
				// Every new tab starts with the unselected icon; the call after the loop switches
				// the selected tab to image 0.
				tab.ImageIndex = 1;
				m_tabLines.TabPages.Add(tab);
			}
			// The handler is run directly so the icons match the current selection once all tabs
			// exist.
			m_tabLines_SelectedIndexChanged(this, System.EventArgs.Empty);
		}

        public TabControl TabLines
        {
            get { return this.m_tabLines; }
        }
		/// <summary>
		/// Refreshes the existing panels without rebuilding; allLineSettings needs at least one
		/// entry per tab.
		/// </summary>
		public void setControlsData(FS5100LineSettings[] allLineSettings, FS5100Settings settings)
		{
			for(int page = 0; page < m_tabLines.TabPages.Count; page++)
			{
				//Get comtrol from tab page
                FS5100LineSettingsPanel panel = m_tabLines.TabPages[page].Controls[0] as FS5100LineSettingsPanel;//we only have 1 component on tab
				panel.setControlsData(allLineSettings[page], settings);
			}
			m_tabLines_SelectedIndexChanged(this, System.EventArgs.Empty);
		}
		public void setControlsLineData(FS5100LineSettings lineSettings, FS5100Settings settings)
		{
            FS5100LineSettingsPanel panel = m_tabLines.TabPages[lineSettings.LineNumber - 1].Controls[0] as FS5100LineSettingsPanel;//we only have 1 component on tab
			panel.setControlsData(lineSettings, settings);
		}
		public void setControlsLineData(FS5100LineSettings lineSettings)
		{
            FS5100LineSettingsPanel panel = m_tabLines.TabPages[lineSettings.LineNumber - 1].Controls[0] as FS5100LineSettingsPanel;//we only have 1 component on tab
			panel.setControlsData(lineSettings);
		}
		/// <summary>
		/// Gets the latest settings from the controls int the gui
		/// </summary>
		/// <returns></returns>
        public FS5100LineSettings[] getControlsData()
        {
            // The array always has one entry per tab and is empty when no tabs exist.
            FS5100LineSettings[] settings = new FS5100LineSettings[m_tabLines.TabCount];
            for (int page = 0; page < m_tabLines.TabCount; page++)
            {
                //Get comtrol from tab page
                FS5100LineSettingsPanel panel = m_tabLines.TabPages[page].Controls[0] as FS5100LineSettingsPanel;//we only have 1 component on tab
                settings[page] = panel.getControlsData();
            }
            return settings;
        }
        /// <summary>
        /// Gets the number of enabled lines on the gui
        /// </summary>
        /// <returns></returns>
        public int getNumberOfLines()
        {
            int nEnabled = 0;
            for (int page = 0; page < m_tabLines.TabCount; page++)
            {
                //Get comtrol from tab page
                FS5100LineSettingsPanel panel = m_tabLines.TabPages[page].Controls[0] as FS5100LineSettingsPanel;//we only have 1 component on tab
                // Each panel is set enabled when it is created in setControlsData, so the count
                // only falls below the tab count if a panel is disabled afterwards.
                if (panel.Enabled)
                    nEnabled++;
            }
            return nEnabled;
        }


		private void clearTabControl()
		{
            SuspendLayout();
            // The panel read here is never used; the pages are kept so that they can be disposed,
            // with their line panels, once they are cleared.
            TabPage[] pages = new TabPage[m_tabLines.TabCount];
            // References are copied out first because TabPages.Clear empties the collection; the
            // array keeps each page so it can still be disposed after the clear.
            foreach (TabPage tab in m_tabLines.TabPages)
			{
                {
                    FS5100LineSettingsPanel theTabPanel = tab.Controls[0] as FS5100LineSettingsPanel;
                    pages[m_tabLines.TabPages.IndexOf(tab)] = tab;
                }
			}
            m_tabLines.Focus();
            m_tabLines.TabPages.Clear();
            foreach (TabPage tab in pages)
                tab.Dispose();
            // Passing true runs the layout that was held back since SuspendLayout.
            ResumeLayout(true);
		}
		#region IChangeLanguage Members
		public void changeLanguage()
		{
            SuspendLayout();
            m_groupLines.Text = MIRINIA.Resources.getString("all.lines.group");
			for( int page = 0; page < m_tabLines.TabCount; page++)
			{
				// The caption is rebuilt from the localized text plus a 1-based number; for
				// example, index 2 becomes the text followed by " 3".
				m_tabLines.TabPages[page].Text = MIRINIA.Resources.getString("all.lines.tab.page") + " " + (page+1).ToString();
				FS5100LineSettingsPanel panel = m_tabLines.TabPages[page].Controls[0] as FS5100LineSettingsPanel;
				panel.changeLanguage();
			}
            ResumeLayout(false);
		}
		#endregion

        internal void SetReadonly(bool readOnly)
        {
            for (int page = 0; page < m_tabLines.TabCount; page++)
            {
                FS5100LineSettingsPanel panel = m_tabLines.TabPages[page].Controls[0] as FS5100LineSettingsPanel;
                // A page whose first control is not a line panel is skipped rather than
                // dereferenced.
                if (panel != null)
                {
                    panel.SetReadonly(readOnly);
                }
            }
        }

        private void m_tabLines_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // When no tab exists, SelectedTab is null and this throws; the empty catch then
                // ends the handler without changing any icons.
                FS5100LineSettingsPanel panel = m_tabLines.SelectedTab.Controls[0] as FS5100LineSettingsPanel;
                TabPage selectedTabPage = m_tabLines.SelectedTab;
                m_tabLines.SelectedTab.ImageIndex = 0;
                for (int page = 0; page < m_tabLines.TabPages.Count; page++)
                {
                    FS5100LineSettingsPanel p = m_tabLines.TabPages[page].Controls[0] as FS5100LineSettingsPanel;
                    // Every page other than the selected one is reset to image 1, so exactly one
                    // tab shows the selected icon.
                    if (p != panel && m_tabLines.TabPages[page] != selectedTabPage)
                    {
                        m_tabLines.TabPages[page].ImageIndex = 1;
                    }
                }

            }
            catch
            {
            }
        }
    }
}
