namespace MIRINIA.FS5100 {
    using System;
    using MIRINIA;
    
    
    /// <summary>
    ///Metohda za generisanje - ne menjati u editoru
    /// </summary>
    public partial class FS5100Panel : System.Windows.Forms.UserControl, MIRINIA.IChangeLanguage
    {
        
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        
        private System.Windows.Forms.RichTextBox richTextBox1;
        
        private System.Windows.Forms.GroupBox groupBox1;
        
        private System.Windows.Forms.ListView listView1;
        
        private System.Windows.Forms.Panel panel1;
        
        private System.Windows.Forms.Button button1;
        
        private System.Windows.Forms.ColumnHeader m_columnCommand;
        
        private System.Windows.Forms.ColumnHeader m_columnStatus;
        
        private System.Windows.Forms.ImageList imageList1;
        
        private System.Windows.Forms.ToolStrip toolStrip1;
        
        private System.Windows.Forms.ToolStripButton toolStripClose;
        
        private System.Windows.Forms.ToolStripButton toolStripLoad;
        
        private System.Windows.Forms.ToolStripButton toolStripSave;
        
        private System.Windows.Forms.ToolStripButton toolStripConnect;
        
        private System.Windows.Forms.ToolStripButton toolStripDisconnect;
        
        private System.Windows.Forms.ToolStripDropDownButton toolStripRead;
        
        private System.Windows.Forms.ToolStripMenuItem commonCommandToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripDropDownButton toolStripWrite;
        
        private System.Windows.Forms.ToolStripButton toolStripRemote;
        
        private System.Windows.Forms.ToolStripButton toolStripRemoteEnd;
        
        private System.Windows.Forms.ToolStripMenuItem readAllToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readCentralSettingsToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem linesToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readAllToolStripMenuItem1;
        
        private System.Windows.Forms.ToolStripMenuItem readLineToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readDisabledLinesToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readLinesInTestToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readDeniedControlledOutputsToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readAddOnModulesToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readClockToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readFireCountToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem readTelephonesToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem startAlarmToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem stopAlarmToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem sendAllSettingsToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem sendCentralSettingsToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem linesToolStripMenuItem1;
        
        private System.Windows.Forms.ToolStripMenuItem sendAllLinesToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem sendLineToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem denyLineToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem allowLineToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem nullLineToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem allowControlledOutputToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem denyControlledOutputToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripMenuItem setTimeToolStripMenuItem;
        
        private System.Windows.Forms.Splitter splitter1;
        
        private System.Windows.Forms.ToolStripMenuItem readAllLinesMItem;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        
        private System.Windows.Forms.ToolStripMenuItem sendAllLinesMItem;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        
        private System.Windows.Forms.ToolStripMenuItem readArchiveToolStripMenuItem;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        
        private System.Windows.Forms.ToolStripMenuItem deleteArchiveToolStripMenuItem;
        
        private System.ComponentModel.IContainer components;

        private MIRINIA.Form1 m_mainForm;
        private bool m_ready;
        private bool m_commonExecuted;
        private bool m_modulesExecuted;

        public FS5100CentralSettingPanel m_fireType1SettingsPanel;
        public FS5100AllLinesPanel m_allLinesPanel;
        private MIRINIA.FS5100Communicator.FS5100Comm m_communicator;
        private int m_numberOfLines;
        private int m_numberOfOutputs;
        private int m_numberOfRelays;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FS5100Panel));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.m_columnCommand = new System.Windows.Forms.ColumnHeader();
            this.m_columnStatus = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripDisconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripRead = new System.Windows.Forms.ToolStripDropDownButton();
            this.readAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readCentralSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readAllLinesMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.linesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.readLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readDisabledLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readLinesInTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readDeniedControlledOutputsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readAddOnModulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commonCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readClockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readFireCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readTelephonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.readArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripWrite = new System.Windows.Forms.ToolStripDropDownButton();
            this.sendAllSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendCentralSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAllLinesMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.linesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAllLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.denyLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allowLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nullLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allowControlledOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.denyControlledOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRemote = new System.Windows.Forms.ToolStripButton();
            this.toolStripRemoteEnd = new System.Windows.Forms.ToolStripButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resourceManager.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Close.png");
            this.imageList1.Images.SetKeyName(1, "Connect.png");
            this.imageList1.Images.SetKeyName(2, "Disconnect.png");
            this.imageList1.Images.SetKeyName(3, "EnterSettings.png");
            this.imageList1.Images.SetKeyName(4, "ExitSettings.png");
            this.imageList1.Images.SetKeyName(5, "New.png");
            this.imageList1.Images.SetKeyName(6, "Open.png");
            this.imageList1.Images.SetKeyName(7, "ReadCommands.png");
            this.imageList1.Images.SetKeyName(8, "Save.png");
            this.imageList1.Images.SetKeyName(9, "WriteCommands.png");
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richTextBox1.Location = new System.Drawing.Point(0, 276);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(768, 196);
            this.richTextBox1.TabIndex = 5;
            this.richTextBox1.Text = "richTextBox1";
            this.richTextBox1.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox1.Location = new System.Drawing.Point(518, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 276);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_columnCommand,
            this.m_columnStatus});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(3, 36);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(244, 237);
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // m_columnCommand
            // 
            this.m_columnCommand.Text = "Command";
            this.m_columnCommand.Width = 118;
            // 
            // m_columnStatus
            // 
            this.m_columnStatus.Text = "Status";
            this.m_columnStatus.Width = 84;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(244, 20);
            this.panel1.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(244, 20);
            this.button1.TabIndex = 6;
            this.button1.Text = "Clear";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripClose,
            this.toolStripLoad,
            this.toolStripSave,
            this.toolStripConnect,
            this.toolStripDisconnect,
            this.toolStripRead,
            this.toolStripWrite,
            this.toolStripRemote,
            this.toolStripRemoteEnd});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(518, 54);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolStripClose
            // 
            this.toolStripClose.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripClose.Image")));
            this.toolStripClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripClose.Name = "toolStripClose";
            this.toolStripClose.Size = new System.Drawing.Size(98, 51);
            this.toolStripClose.Text = "toolStripButton1";
            this.toolStripClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripClose.Click += new System.EventHandler(this.toolStripClose_Click);
            // 
            // toolStripLoad
            // 
            this.toolStripLoad.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripLoad.Image")));
            this.toolStripLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLoad.Name = "toolStripLoad";
            this.toolStripLoad.Size = new System.Drawing.Size(98, 51);
            this.toolStripLoad.Text = "toolStripButton2";
            this.toolStripLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripLoad.Click += new System.EventHandler(this.toolStripLoad_Click);
            // 
            // toolStripSave
            // 
            this.toolStripSave.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripSave.Image")));
            this.toolStripSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Size = new System.Drawing.Size(98, 51);
            this.toolStripSave.Text = "toolStripButton3";
            this.toolStripSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripConnect
            // 
            this.toolStripConnect.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripConnect.Image")));
            this.toolStripConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripConnect.Name = "toolStripConnect";
            this.toolStripConnect.Size = new System.Drawing.Size(98, 51);
            this.toolStripConnect.Text = "toolStripButton4";
            this.toolStripConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripConnect.Click += new System.EventHandler(this.toolStripConnect_Click);
            // 
            // toolStripDisconnect
            // 
            this.toolStripDisconnect.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripDisconnect.Image")));
            this.toolStripDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDisconnect.Name = "toolStripDisconnect";
            this.toolStripDisconnect.Size = new System.Drawing.Size(98, 51);
            this.toolStripDisconnect.Text = "toolStripButton5";
            this.toolStripDisconnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripDisconnect.Click += new System.EventHandler(this.toolStripDisconnect_Click);
            // 
            // toolStripRead
            // 
            this.toolStripRead.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readAllToolStripMenuItem,
            this.readCentralSettingsToolStripMenuItem,
            this.readAllLinesMItem,
            this.toolStripSeparator1,
            this.linesToolStripMenuItem,
            this.readDeniedControlledOutputsToolStripMenuItem,
            this.readAddOnModulesToolStripMenuItem,
            this.commonCommandToolStripMenuItem,
            this.readClockToolStripMenuItem,
            this.readFireCountToolStripMenuItem,
            this.readTelephonesToolStripMenuItem,
            this.startAlarmToolStripMenuItem,
            this.stopAlarmToolStripMenuItem,
            this.toolStripSeparator3,
            this.readArchiveToolStripMenuItem});
            this.toolStripRead.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripRead.Image")));
            this.toolStripRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRead.Name = "toolStripRead";
            this.toolStripRead.Size = new System.Drawing.Size(164, 51);
            this.toolStripRead.Text = "toolStripDropDownButton1";
            this.toolStripRead.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // readAllToolStripMenuItem
            // 
            this.readAllToolStripMenuItem.Name = "readAllToolStripMenuItem";
            this.readAllToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.readAllToolStripMenuItem.Text = "ReadAll";
            this.readAllToolStripMenuItem.Click += new System.EventHandler(this.readAllToolStripMenuItem_Click);
            // 
            // readCentralSettingsToolStripMenuItem
            // 
            this.readCentralSettingsToolStripMenuItem.Name = "readCentralSettingsToolStripMenuItem";
            this.readCentralSettingsToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.readCentralSettingsToolStripMenuItem.Text = "ReadCentralSettings";
            this.readCentralSettingsToolStripMenuItem.Click += new System.EventHandler(this.readCentralSettingsToolStripMenuItem_Click);
            // 
            // readAllLinesMItem
            // 
            this.readAllLinesMItem.Name = "readAllLinesMItem";
            this.readAllLinesMItem.Size = new System.Drawing.Size(245, 22);
            this.readAllLinesMItem.Text = "ReadAllLines";
            this.readAllLinesMItem.Click += new System.EventHandler(this.readAllToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(242, 6);
            // 
            // linesToolStripMenuItem
            // 
            this.linesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readAllToolStripMenuItem1,
            this.readLineToolStripMenuItem,
            this.readDisabledLinesToolStripMenuItem,
            this.readLinesInTestToolStripMenuItem});
            this.linesToolStripMenuItem.Name = "linesToolStripMenuItem";
            this.linesToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.linesToolStripMenuItem.Text = "Lines";
            // 
            // readAllToolStripMenuItem1
            // 
            this.readAllToolStripMenuItem1.Name = "readAllToolStripMenuItem1";
            this.readAllToolStripMenuItem1.Size = new System.Drawing.Size(178, 22);
            this.readAllToolStripMenuItem1.Text = "Read All Lines";
            this.readAllToolStripMenuItem1.Click += new System.EventHandler(this.readAllToolStripMenuItem1_Click);
            // 
            // readLineToolStripMenuItem
            // 
            this.readLineToolStripMenuItem.Name = "readLineToolStripMenuItem";
            this.readLineToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.readLineToolStripMenuItem.Text = "Read Line";
            this.readLineToolStripMenuItem.Click += new System.EventHandler(this.readLineToolStripMenuItem_Click);
            // 
            // readDisabledLinesToolStripMenuItem
            // 
            this.readDisabledLinesToolStripMenuItem.Name = "readDisabledLinesToolStripMenuItem";
            this.readDisabledLinesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.readDisabledLinesToolStripMenuItem.Text = "Read Disabled Lines";
            this.readDisabledLinesToolStripMenuItem.Click += new System.EventHandler(this.readDisabledLinesToolStripMenuItem_Click);
            // 
            // readLinesInTestToolStripMenuItem
            // 
            this.readLinesInTestToolStripMenuItem.Name = "readLinesInTestToolStripMenuItem";
            this.readLinesInTestToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.readLinesInTestToolStripMenuItem.Text = "Read Lines in Test";
            this.readLinesInTestToolStripMenuItem.Click += new System.EventHandler(this.readLinesInTestToolStripMenuItem_Click);
            // 
            // readDeniedControlledOutputsToolStripMenuItem
            // 
            this.readDeniedControlledOutputsToolStripMenuItem.Name = "readDeniedControlledOutputsToolStripMenuItem";
            this.readDeniedControlledOutputsToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.readDeniedControlledOutputsToolStripMenuItem.Text = "Read Denied Controlled Outputs";
            this.readDeniedControlledOutputsToolStripMenuItem.Click += new System.EventHandler(this.readDeniedControlledOutputsToolStripMenuItem_Click);
            // 
            // readAddOnModulesToolStripMenuItem
            // 
            this.readAddOnModulesToolStripMenuItem.Name = "readAddOnModulesToolStripMenuItem";
            this.readAddOnModulesToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.readAddOnModulesToolStripMenuItem.Text = "Read AddOn Modules";
            this.readAddOnModulesToolStripMenuItem.Click += new System.EventHandler(this.readAddOnModulesToolStripMenuItem_Click);
            // 
            // commonCommandToolStripMenuItem
            // 
            this.commonCommandToolStripMenuItem.Name = "commonCommandToolStripMenuItem";
            this.commonCommandToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.commonCommandToolStripMenuItem.Text = "CommonCommand";
            this.commonCommandToolStripMenuItem.Click += new System.EventHandler(this.commonCommandToolStripMenuItem_Click);
            // 
            // readClockToolStripMenuItem
            // 
            this.readClockToolStripMenuItem.Name = "readClockToolStripMenuItem";
            this.readClockToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.readClockToolStripMenuItem.Text = "Read Clock";
            this.readClockToolStripMenuItem.Click += new System.EventHandler(this.readClockToolStripMenuItem_Click);
            // 
            // readFireCountToolStripMenuItem
            // 
            this.readFireCountToolStripMenuItem.Name = "readFireCountToolStripMenuItem";
            this.readFireCountToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.readFireCountToolStripMenuItem.Text = "Read Fire count";
            this.readFireCountToolStripMenuItem.Click += new System.EventHandler(this.readFireCountToolStripMenuItem_Click);
            // 
            // readTelephonesToolStripMenuItem
            // 
            this.readTelephonesToolStripMenuItem.Name = "readTelephonesToolStripMenuItem";
            this.readTelephonesToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.readTelephonesToolStripMenuItem.Text = "Read Telephones";
            this.readTelephonesToolStripMenuItem.Click += new System.EventHandler(this.readTelephonesToolStripMenuItem_Click);
            // 
            // startAlarmToolStripMenuItem
            // 
            this.startAlarmToolStripMenuItem.Name = "startAlarmToolStripMenuItem";
            this.startAlarmToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.startAlarmToolStripMenuItem.Text = "Start Alarm";
            this.startAlarmToolStripMenuItem.Click += new System.EventHandler(this.startAlarmToolStripMenuItem_Click);
            // 
            // stopAlarmToolStripMenuItem
            // 
            this.stopAlarmToolStripMenuItem.Name = "stopAlarmToolStripMenuItem";
            this.stopAlarmToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.stopAlarmToolStripMenuItem.Text = "Stop Alarm";
            this.stopAlarmToolStripMenuItem.Click += new System.EventHandler(this.stopAlarmToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(242, 6);
            // 
            // readArchiveToolStripMenuItem
            // 
            this.readArchiveToolStripMenuItem.Name = "readArchiveToolStripMenuItem";
            this.readArchiveToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.readArchiveToolStripMenuItem.Text = "Read Archive";
            this.readArchiveToolStripMenuItem.Click += new System.EventHandler(this.readArchiveToolStripMenuItem_Click);
            // 
            // toolStripWrite
            // 
            this.toolStripWrite.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendAllSettingsToolStripMenuItem,
            this.sendCentralSettingsToolStripMenuItem,
            this.sendAllLinesMItem,
            this.toolStripSeparator2,
            this.linesToolStripMenuItem1,
            this.allowControlledOutputToolStripMenuItem,
            this.denyControlledOutputToolStripMenuItem,
            this.setTimeToolStripMenuItem,
            this.toolStripSeparator4,
            this.deleteArchiveToolStripMenuItem});
            this.toolStripWrite.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripWrite.Image")));
            this.toolStripWrite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripWrite.Name = "toolStripWrite";
            this.toolStripWrite.Size = new System.Drawing.Size(164, 51);
            this.toolStripWrite.Text = "toolStripDropDownButton2";
            this.toolStripWrite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // sendAllSettingsToolStripMenuItem
            // 
            this.sendAllSettingsToolStripMenuItem.Name = "sendAllSettingsToolStripMenuItem";
            this.sendAllSettingsToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.sendAllSettingsToolStripMenuItem.Text = "SendAllSettings";
            this.sendAllSettingsToolStripMenuItem.Click += new System.EventHandler(this.sendAllSettingsToolStripMenuItem_Click);
            // 
            // sendCentralSettingsToolStripMenuItem
            // 
            this.sendCentralSettingsToolStripMenuItem.Name = "sendCentralSettingsToolStripMenuItem";
            this.sendCentralSettingsToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.sendCentralSettingsToolStripMenuItem.Text = "SendCentralSettings";
            this.sendCentralSettingsToolStripMenuItem.Click += new System.EventHandler(this.sendCentralSettingsToolStripMenuItem_Click);
            // 
            // sendAllLinesMItem
            // 
            this.sendAllLinesMItem.Name = "sendAllLinesMItem";
            this.sendAllLinesMItem.Size = new System.Drawing.Size(198, 22);
            this.sendAllLinesMItem.Text = "SendAllLines";
            this.sendAllLinesMItem.Click += new System.EventHandler(this.sendAllLinesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(195, 6);
            // 
            // linesToolStripMenuItem1
            // 
            this.linesToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendAllLinesToolStripMenuItem,
            this.sendLineToolStripMenuItem,
            this.denyLineToolStripMenuItem,
            this.allowLineToolStripMenuItem,
            this.nullLineToolStripMenuItem});
            this.linesToolStripMenuItem1.Name = "linesToolStripMenuItem1";
            this.linesToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
            this.linesToolStripMenuItem1.Text = "Lines";
            // 
            // sendAllLinesToolStripMenuItem
            // 
            this.sendAllLinesToolStripMenuItem.Name = "sendAllLinesToolStripMenuItem";
            this.sendAllLinesToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.sendAllLinesToolStripMenuItem.Text = "SendAllLines";
            this.sendAllLinesToolStripMenuItem.Click += new System.EventHandler(this.sendAllLinesToolStripMenuItem_Click);
            // 
            // sendLineToolStripMenuItem
            // 
            this.sendLineToolStripMenuItem.Name = "sendLineToolStripMenuItem";
            this.sendLineToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.sendLineToolStripMenuItem.Text = "SendLine";
            this.sendLineToolStripMenuItem.Click += new System.EventHandler(this.sendLineToolStripMenuItem_Click);
            // 
            // denyLineToolStripMenuItem
            // 
            this.denyLineToolStripMenuItem.Name = "denyLineToolStripMenuItem";
            this.denyLineToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.denyLineToolStripMenuItem.Text = "DenyLine";
            this.denyLineToolStripMenuItem.Click += new System.EventHandler(this.denyLineToolStripMenuItem_Click);
            // 
            // allowLineToolStripMenuItem
            // 
            this.allowLineToolStripMenuItem.Name = "allowLineToolStripMenuItem";
            this.allowLineToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.allowLineToolStripMenuItem.Text = "AllowLine";
            this.allowLineToolStripMenuItem.Click += new System.EventHandler(this.allowLineToolStripMenuItem_Click);
            // 
            // nullLineToolStripMenuItem
            // 
            this.nullLineToolStripMenuItem.Name = "nullLineToolStripMenuItem";
            this.nullLineToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.nullLineToolStripMenuItem.Text = "NullLine";
            this.nullLineToolStripMenuItem.Click += new System.EventHandler(this.nullLineToolStripMenuItem_Click);
            // 
            // allowControlledOutputToolStripMenuItem
            // 
            this.allowControlledOutputToolStripMenuItem.Name = "allowControlledOutputToolStripMenuItem";
            this.allowControlledOutputToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.allowControlledOutputToolStripMenuItem.Text = "AllowControlledOutput";
            this.allowControlledOutputToolStripMenuItem.Click += new System.EventHandler(this.allowControlledOutputToolStripMenuItem_Click);
            // 
            // denyControlledOutputToolStripMenuItem
            // 
            this.denyControlledOutputToolStripMenuItem.Name = "denyControlledOutputToolStripMenuItem";
            this.denyControlledOutputToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.denyControlledOutputToolStripMenuItem.Text = "DenyControlledOutput";
            this.denyControlledOutputToolStripMenuItem.Click += new System.EventHandler(this.denyControlledOutputToolStripMenuItem_Click);
            // 
            // setTimeToolStripMenuItem
            // 
            this.setTimeToolStripMenuItem.Name = "setTimeToolStripMenuItem";
            this.setTimeToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.setTimeToolStripMenuItem.Text = "SetTime";
            this.setTimeToolStripMenuItem.Click += new System.EventHandler(this.setTimeToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(195, 6);
            // 
            // deleteArchiveToolStripMenuItem
            // 
            this.deleteArchiveToolStripMenuItem.Name = "deleteArchiveToolStripMenuItem";
            this.deleteArchiveToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.deleteArchiveToolStripMenuItem.Text = "Delete Archive";
            this.deleteArchiveToolStripMenuItem.Click += new System.EventHandler(this.deleteArchiveToolStripMenuItem_Click);
            // 
            // toolStripRemote
            // 
            this.toolStripRemote.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripRemote.Image")));
            this.toolStripRemote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRemote.Name = "toolStripRemote";
            this.toolStripRemote.Size = new System.Drawing.Size(98, 51);
            this.toolStripRemote.Text = "toolStripButton6";
            this.toolStripRemote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripRemote.Click += new System.EventHandler(this.toolStripRemote_Click);
            // 
            // toolStripRemoteEnd
            // 
            this.toolStripRemoteEnd.Image = ((System.Drawing.Image)(resourceManager.GetObject("toolStripRemoteEnd.Image")));
            this.toolStripRemoteEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRemoteEnd.Name = "toolStripRemoteEnd";
            this.toolStripRemoteEnd.Size = new System.Drawing.Size(98, 51);
            this.toolStripRemoteEnd.Text = "toolStripButton7";
            this.toolStripRemoteEnd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripRemoteEnd.Click += new System.EventHandler(this.toolStripRemoteEnd_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(515, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 276);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // FS5100Panel
            // 
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.richTextBox1);
            this.Name = "FS5100Panel";
            this.Size = new System.Drawing.Size(768, 472);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
