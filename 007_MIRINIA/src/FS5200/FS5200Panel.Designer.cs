namespace MIRINIA.FS5200
{
    partial class FS5200Panel
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FS5200Panel));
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
            this.readLinesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.linesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readAllLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readLinesInTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readDisabledLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.denyAllowLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allowLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.denyLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nullLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlledOutputsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readControlledOutputsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allowCoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.denyCoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allowDenyControlledOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alltextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.choosetextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readTelephonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allTelephonesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.chooseTelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.readAddonModulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readClockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readFireCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commonCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.readArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripWrite = new System.Windows.Forms.ToolStripDropDownButton();
            this.sendAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendCentralSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAllLinesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.linesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAllLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.denyWriteLineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.allowWriteLineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.nullWriteLineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.denyAllowWriteLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendTextMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allTextWriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chooseTextWriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendTelephonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allTelWriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chooseTelWriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlledOutputsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.allowCoWriteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.denyCoWriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allowDenyCoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDateTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richTextBox1.Location = new System.Drawing.Point(0, 301);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(518, 171);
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
            this.groupBox1.Size = new System.Drawing.Size(250, 472);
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
            this.listView1.Size = new System.Drawing.Size(244, 433);
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // m_columnCommand
            // 
            this.m_columnCommand.Text = "Command";
            this.m_columnCommand.Width = 129;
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
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolStripClose
            // 
            this.toolStripClose.Image = ((System.Drawing.Image)(resources.GetObject("toolStripClose.Image")));
            this.toolStripClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripClose.Name = "toolStripClose";
            this.toolStripClose.Size = new System.Drawing.Size(98, 51);
            this.toolStripClose.Text = "toolStripButton1";
            this.toolStripClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripClose.Click += new System.EventHandler(this.toolStripClose_Click);
            // 
            // toolStripLoad
            // 
            this.toolStripLoad.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLoad.Image")));
            this.toolStripLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLoad.Name = "toolStripLoad";
            this.toolStripLoad.Size = new System.Drawing.Size(98, 51);
            this.toolStripLoad.Text = "toolStripButton2";
            this.toolStripLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripLoad.Click += new System.EventHandler(this.toolStripLoad_Click);
            // 
            // toolStripSave
            // 
            this.toolStripSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSave.Image")));
            this.toolStripSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Size = new System.Drawing.Size(98, 51);
            this.toolStripSave.Text = "toolStripButton1";
            this.toolStripSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripConnect
            // 
            this.toolStripConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripConnect.Image")));
            this.toolStripConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripConnect.Name = "toolStripConnect";
            this.toolStripConnect.Size = new System.Drawing.Size(98, 51);
            this.toolStripConnect.Text = "toolStripButton2";
            this.toolStripConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripConnect.Click += new System.EventHandler(this.toolStripConnect_Click);
            // 
            // toolStripDisconnect
            // 
            this.toolStripDisconnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDisconnect.Image")));
            this.toolStripDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDisconnect.Name = "toolStripDisconnect";
            this.toolStripDisconnect.Size = new System.Drawing.Size(98, 51);
            this.toolStripDisconnect.Text = "toolStripButton3";
            this.toolStripDisconnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripDisconnect.Click += new System.EventHandler(this.toolStripDisconnect_Click);
            // 
            // toolStripRead
            // 
            this.toolStripRead.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readAllToolStripMenuItem,
            this.readCentralSettingsToolStripMenuItem,
            this.readLinesItem,
            this.toolStripSeparator1,
            this.linesToolStripMenuItem,
            this.controlledOutputsToolStripMenuItem,
            this.readTextToolStripMenuItem,
            this.readTelephonesToolStripMenuItem,
            this.readAddonModulesToolStripMenuItem,
            this.readIDToolStripMenuItem,
            this.readClockToolStripMenuItem,
            this.readFireCountToolStripMenuItem,
            this.commonCommandToolStripMenuItem,
            this.startAlarmToolStripMenuItem,
            this.stopAlarmToolStripMenuItem,
            this.toolStripSeparator3,
            this.readArchiveToolStripMenuItem});
            this.toolStripRead.Image = ((System.Drawing.Image)(resources.GetObject("toolStripRead.Image")));
            this.toolStripRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRead.Name = "toolStripRead";
            this.toolStripRead.Size = new System.Drawing.Size(164, 51);
            this.toolStripRead.Text = "toolStripDropDownButton1";
            this.toolStripRead.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // readAllToolStripMenuItem
            // 
            this.readAllToolStripMenuItem.Name = "readAllToolStripMenuItem";
            this.readAllToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readAllToolStripMenuItem.Text = "ReadAll";
            this.readAllToolStripMenuItem.Click += new System.EventHandler(this.readAllToolStripMenuItem_Click);
            // 
            // readCentralSettingsToolStripMenuItem
            // 
            this.readCentralSettingsToolStripMenuItem.Name = "readCentralSettingsToolStripMenuItem";
            this.readCentralSettingsToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readCentralSettingsToolStripMenuItem.Text = "ReadCentralSettings";
            this.readCentralSettingsToolStripMenuItem.Click += new System.EventHandler(this.readCentralSettingsToolStripMenuItem_Click);
            // 
            // readLinesItem
            // 
            this.readLinesItem.Name = "readLinesItem";
            this.readLinesItem.Size = new System.Drawing.Size(182, 22);
            this.readLinesItem.Text = "ReadAllLines";
            this.readLinesItem.Click += new System.EventHandler(this.readAllLinesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
            // 
            // linesToolStripMenuItem
            // 
            this.linesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readAllLinesToolStripMenuItem,
            this.readLineToolStripMenuItem,
            this.readLinesInTestToolStripMenuItem,
            this.readDisabledLinesToolStripMenuItem,
            this.denyAllowLinesToolStripMenuItem,
            this.allowLineToolStripMenuItem,
            this.denyLineToolStripMenuItem,
            this.nullLineToolStripMenuItem});
            this.linesToolStripMenuItem.Name = "linesToolStripMenuItem";
            this.linesToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.linesToolStripMenuItem.Text = "Lines";
            // 
            // readAllLinesToolStripMenuItem
            // 
            this.readAllLinesToolStripMenuItem.Name = "readAllLinesToolStripMenuItem";
            this.readAllLinesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.readAllLinesToolStripMenuItem.Text = "ReadAllLines";
            this.readAllLinesToolStripMenuItem.Click += new System.EventHandler(this.readAllLinesToolStripMenuItem_Click);
            // 
            // readLineToolStripMenuItem
            // 
            this.readLineToolStripMenuItem.Name = "readLineToolStripMenuItem";
            this.readLineToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.readLineToolStripMenuItem.Text = "ReadLine";
            this.readLineToolStripMenuItem.Click += new System.EventHandler(this.readLineToolStripMenuItem_Click);
            // 
            // readLinesInTestToolStripMenuItem
            // 
            this.readLinesInTestToolStripMenuItem.Name = "readLinesInTestToolStripMenuItem";
            this.readLinesInTestToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.readLinesInTestToolStripMenuItem.Text = "ReadLinesInTest";
            this.readLinesInTestToolStripMenuItem.Click += new System.EventHandler(this.readLinesInTestToolStripMenuItem_Click);
            // 
            // readDisabledLinesToolStripMenuItem
            // 
            this.readDisabledLinesToolStripMenuItem.Name = "readDisabledLinesToolStripMenuItem";
            this.readDisabledLinesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.readDisabledLinesToolStripMenuItem.Text = "ReadDisabledLines";
            this.readDisabledLinesToolStripMenuItem.Click += new System.EventHandler(this.readDisabledLinesToolStripMenuItem_Click);
            // 
            // denyAllowLinesToolStripMenuItem
            // 
            this.denyAllowLinesToolStripMenuItem.Name = "denyAllowLinesToolStripMenuItem";
            this.denyAllowLinesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.denyAllowLinesToolStripMenuItem.Text = "DenyAllowLines";
            this.denyAllowLinesToolStripMenuItem.Click += new System.EventHandler(this.denyAllowLinesToolStripMenuItem_Click);
            // 
            // allowLineToolStripMenuItem
            // 
            this.allowLineToolStripMenuItem.Name = "allowLineToolStripMenuItem";
            this.allowLineToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.allowLineToolStripMenuItem.Text = "AllowLine";
            this.allowLineToolStripMenuItem.Click += new System.EventHandler(this.allowLineToolStripMenuItem_Click);
            // 
            // denyLineToolStripMenuItem
            // 
            this.denyLineToolStripMenuItem.Name = "denyLineToolStripMenuItem";
            this.denyLineToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.denyLineToolStripMenuItem.Text = "DenyLine";
            this.denyLineToolStripMenuItem.Click += new System.EventHandler(this.denyLineToolStripMenuItem_Click);
            // 
            // nullLineToolStripMenuItem
            // 
            this.nullLineToolStripMenuItem.Name = "nullLineToolStripMenuItem";
            this.nullLineToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.nullLineToolStripMenuItem.Text = "NullLine";
            this.nullLineToolStripMenuItem.Click += new System.EventHandler(this.nullLineToolStripMenuItem_Click);
            // 
            // controlledOutputsToolStripMenuItem
            // 
            this.controlledOutputsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readControlledOutputsToolStripMenuItem,
            this.allowCoToolStripMenuItem,
            this.denyCoToolStripMenuItem,
            this.allowDenyControlledOutputToolStripMenuItem});
            this.controlledOutputsToolStripMenuItem.Name = "controlledOutputsToolStripMenuItem";
            this.controlledOutputsToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.controlledOutputsToolStripMenuItem.Text = "ControlledOutputs";
            // 
            // readControlledOutputsToolStripMenuItem
            // 
            this.readControlledOutputsToolStripMenuItem.Name = "readControlledOutputsToolStripMenuItem";
            this.readControlledOutputsToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.readControlledOutputsToolStripMenuItem.Text = "ReadControlledOutputs";
            this.readControlledOutputsToolStripMenuItem.Click += new System.EventHandler(this.readControlledOutputsToolStripMenuItem_Click);
            // 
            // allowCoToolStripMenuItem
            // 
            this.allowCoToolStripMenuItem.Name = "allowCoToolStripMenuItem";
            this.allowCoToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.allowCoToolStripMenuItem.Text = "AllowCo";
            this.allowCoToolStripMenuItem.Click += new System.EventHandler(this.allowCoToolStripMenuItem_Click);
            // 
            // denyCoToolStripMenuItem
            // 
            this.denyCoToolStripMenuItem.Name = "denyCoToolStripMenuItem";
            this.denyCoToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.denyCoToolStripMenuItem.Text = "DenyCo";
            this.denyCoToolStripMenuItem.Click += new System.EventHandler(this.denyCoToolStripMenuItem_Click);
            // 
            // allowDenyControlledOutputToolStripMenuItem
            // 
            this.allowDenyControlledOutputToolStripMenuItem.Name = "allowDenyControlledOutputToolStripMenuItem";
            this.allowDenyControlledOutputToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.allowDenyControlledOutputToolStripMenuItem.Text = "AllowDenyControlledOutput";
            this.allowDenyControlledOutputToolStripMenuItem.Click += new System.EventHandler(this.allowDenyControlledOutputToolStripMenuItem_Click);
            // 
            // readTextToolStripMenuItem
            // 
            this.readTextToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alltextToolStripMenuItem,
            this.choosetextToolStripMenuItem});
            this.readTextToolStripMenuItem.Name = "readTextToolStripMenuItem";
            this.readTextToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readTextToolStripMenuItem.Text = "ReadText";
            // 
            // alltextToolStripMenuItem
            // 
            this.alltextToolStripMenuItem.Name = "alltextToolStripMenuItem";
            this.alltextToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.alltextToolStripMenuItem.Text = "All";
            this.alltextToolStripMenuItem.Click += new System.EventHandler(this.alltextToolStripMenuItem_Click);
            // 
            // choosetextToolStripMenuItem
            // 
            this.choosetextToolStripMenuItem.Name = "choosetextToolStripMenuItem";
            this.choosetextToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.choosetextToolStripMenuItem.Text = "Choose";
            this.choosetextToolStripMenuItem.Click += new System.EventHandler(this.choosetextToolStripMenuItem_Click);
            // 
            // readTelephonesToolStripMenuItem
            // 
            this.readTelephonesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allTelephonesToolStripMenuItem1,
            this.chooseTelToolStripMenuItem1});
            this.readTelephonesToolStripMenuItem.Name = "readTelephonesToolStripMenuItem";
            this.readTelephonesToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readTelephonesToolStripMenuItem.Text = "ReadTelephones";
            // 
            // allTelephonesToolStripMenuItem1
            // 
            this.allTelephonesToolStripMenuItem1.Name = "allTelephonesToolStripMenuItem1";
            this.allTelephonesToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.allTelephonesToolStripMenuItem1.Text = "All";
            this.allTelephonesToolStripMenuItem1.Click += new System.EventHandler(this.allTelephonesToolStripMenuItem1_Click);
            // 
            // chooseTelToolStripMenuItem1
            // 
            this.chooseTelToolStripMenuItem1.Name = "chooseTelToolStripMenuItem1";
            this.chooseTelToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.chooseTelToolStripMenuItem1.Text = "Choose";
            this.chooseTelToolStripMenuItem1.Click += new System.EventHandler(this.chooseTelToolStripMenuItem1_Click);
            // 
            // readAddonModulesToolStripMenuItem
            // 
            this.readAddonModulesToolStripMenuItem.Name = "readAddonModulesToolStripMenuItem";
            this.readAddonModulesToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readAddonModulesToolStripMenuItem.Text = "ReadAddonModules";
            this.readAddonModulesToolStripMenuItem.Click += new System.EventHandler(this.readAddonModulesToolStripMenuItem_Click);
            // 
            // readIDToolStripMenuItem
            // 
            this.readIDToolStripMenuItem.Name = "readIDToolStripMenuItem";
            this.readIDToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readIDToolStripMenuItem.Text = "ReadID";
            this.readIDToolStripMenuItem.Click += new System.EventHandler(this.readIDToolStripMenuItem_Click);
            // 
            // readClockToolStripMenuItem
            // 
            this.readClockToolStripMenuItem.Name = "readClockToolStripMenuItem";
            this.readClockToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readClockToolStripMenuItem.Text = "ReadClock";
            this.readClockToolStripMenuItem.Click += new System.EventHandler(this.readClockToolStripMenuItem_Click);
            // 
            // readFireCountToolStripMenuItem
            // 
            this.readFireCountToolStripMenuItem.Name = "readFireCountToolStripMenuItem";
            this.readFireCountToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readFireCountToolStripMenuItem.Text = "ReadFireCount";
            this.readFireCountToolStripMenuItem.Click += new System.EventHandler(this.readFireCountToolStripMenuItem_Click);
            // 
            // commonCommandToolStripMenuItem
            // 
            this.commonCommandToolStripMenuItem.Name = "commonCommandToolStripMenuItem";
            this.commonCommandToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.commonCommandToolStripMenuItem.Text = "CommonCommand";
            this.commonCommandToolStripMenuItem.Click += new System.EventHandler(this.commonCommandToolStripMenuItem_Click);
            // 
            // startAlarmToolStripMenuItem
            // 
            this.startAlarmToolStripMenuItem.Name = "startAlarmToolStripMenuItem";
            this.startAlarmToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.startAlarmToolStripMenuItem.Text = "StartAlarm";
            this.startAlarmToolStripMenuItem.Click += new System.EventHandler(this.startAlarmToolStripMenuItem_Click);
            // 
            // stopAlarmToolStripMenuItem
            // 
            this.stopAlarmToolStripMenuItem.Name = "stopAlarmToolStripMenuItem";
            this.stopAlarmToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.stopAlarmToolStripMenuItem.Text = "StopAlarm";
            this.stopAlarmToolStripMenuItem.Click += new System.EventHandler(this.stopAlarmToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(179, 6);
            // 
            // readArchiveToolStripMenuItem
            // 
            this.readArchiveToolStripMenuItem.Name = "readArchiveToolStripMenuItem";
            this.readArchiveToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.readArchiveToolStripMenuItem.Text = "Read Archive";
            this.readArchiveToolStripMenuItem.Click += new System.EventHandler(this.readArchiveToolStripMenuItem_Click);
            // 
            // toolStripWrite
            // 
            this.toolStripWrite.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendAllToolStripMenuItem,
            this.sendCentralSettingsToolStripMenuItem,
            this.sendAllLinesItem,
            this.toolStripSeparator2,
            this.linesToolStripMenuItem1,
            this.sendTextMessageToolStripMenuItem,
            this.sendTelephonesToolStripMenuItem,
            this.controlledOutputsToolStripMenuItem1,
            this.setDateTimeToolStripMenuItem,
            this.setIDToolStripMenuItem,
            this.toolStripSeparator4,
            this.deleteArchiveToolStripMenuItem});
            this.toolStripWrite.Image = ((System.Drawing.Image)(resources.GetObject("toolStripWrite.Image")));
            this.toolStripWrite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripWrite.Name = "toolStripWrite";
            this.toolStripWrite.Size = new System.Drawing.Size(164, 51);
            this.toolStripWrite.Text = "toolStripDropDownButton2";
            this.toolStripWrite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // sendAllToolStripMenuItem
            // 
            this.sendAllToolStripMenuItem.Name = "sendAllToolStripMenuItem";
            this.sendAllToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sendAllToolStripMenuItem.Text = "SendAll";
            this.sendAllToolStripMenuItem.Click += new System.EventHandler(this.sendAllToolStripMenuItem_Click);
            // 
            // sendCentralSettingsToolStripMenuItem
            // 
            this.sendCentralSettingsToolStripMenuItem.Name = "sendCentralSettingsToolStripMenuItem";
            this.sendCentralSettingsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sendCentralSettingsToolStripMenuItem.Text = "SendCentralSettings";
            this.sendCentralSettingsToolStripMenuItem.Click += new System.EventHandler(this.sendCentralSettingsToolStripMenuItem_Click);
            // 
            // sendAllLinesItem
            // 
            this.sendAllLinesItem.Name = "sendAllLinesItem";
            this.sendAllLinesItem.Size = new System.Drawing.Size(180, 22);
            this.sendAllLinesItem.Text = "SendAllLines";
            this.sendAllLinesItem.Click += new System.EventHandler(this.sendAllLinesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // linesToolStripMenuItem1
            // 
            this.linesToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendAllLinesToolStripMenuItem,
            this.sendLineToolStripMenuItem,
            this.denyWriteLineToolStripMenuItem1,
            this.allowWriteLineToolStripMenuItem1,
            this.nullWriteLineToolStripMenuItem1,
            this.denyAllowWriteLineToolStripMenuItem});
            this.linesToolStripMenuItem1.Name = "linesToolStripMenuItem1";
            this.linesToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.linesToolStripMenuItem1.Text = "Lines";
            // 
            // sendAllLinesToolStripMenuItem
            // 
            this.sendAllLinesToolStripMenuItem.Name = "sendAllLinesToolStripMenuItem";
            this.sendAllLinesToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.sendAllLinesToolStripMenuItem.Text = "SendAllLines";
            this.sendAllLinesToolStripMenuItem.Click += new System.EventHandler(this.sendAllLinesToolStripMenuItem_Click);
            // 
            // sendLineToolStripMenuItem
            // 
            this.sendLineToolStripMenuItem.Name = "sendLineToolStripMenuItem";
            this.sendLineToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.sendLineToolStripMenuItem.Text = "SendLine";
            this.sendLineToolStripMenuItem.Click += new System.EventHandler(this.sendLineToolStripMenuItem_Click);
            // 
            // denyWriteLineToolStripMenuItem1
            // 
            this.denyWriteLineToolStripMenuItem1.Name = "denyWriteLineToolStripMenuItem1";
            this.denyWriteLineToolStripMenuItem1.Size = new System.Drawing.Size(153, 22);
            this.denyWriteLineToolStripMenuItem1.Text = "DenyLine";
            this.denyWriteLineToolStripMenuItem1.Visible = false;
            this.denyWriteLineToolStripMenuItem1.Click += new System.EventHandler(this.denyWriteLineToolStripMenuItem1_Click);
            // 
            // allowWriteLineToolStripMenuItem1
            // 
            this.allowWriteLineToolStripMenuItem1.Name = "allowWriteLineToolStripMenuItem1";
            this.allowWriteLineToolStripMenuItem1.Size = new System.Drawing.Size(153, 22);
            this.allowWriteLineToolStripMenuItem1.Text = "AllowLine";
            this.allowWriteLineToolStripMenuItem1.Visible = false;
            this.allowWriteLineToolStripMenuItem1.Click += new System.EventHandler(this.allowWriteLineToolStripMenuItem1_Click);
            // 
            // nullWriteLineToolStripMenuItem1
            // 
            this.nullWriteLineToolStripMenuItem1.Name = "nullWriteLineToolStripMenuItem1";
            this.nullWriteLineToolStripMenuItem1.Size = new System.Drawing.Size(153, 22);
            this.nullWriteLineToolStripMenuItem1.Text = "NullLine";
            this.nullWriteLineToolStripMenuItem1.Visible = false;
            this.nullWriteLineToolStripMenuItem1.Click += new System.EventHandler(this.nullWriteLineToolStripMenuItem1_Click);
            // 
            // denyAllowWriteLineToolStripMenuItem
            // 
            this.denyAllowWriteLineToolStripMenuItem.Name = "denyAllowWriteLineToolStripMenuItem";
            this.denyAllowWriteLineToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.denyAllowWriteLineToolStripMenuItem.Text = "DenyAllowLine";
            this.denyAllowWriteLineToolStripMenuItem.Visible = false;
            this.denyAllowWriteLineToolStripMenuItem.Click += new System.EventHandler(this.denyAllowWriteLineToolStripMenuItem_Click);
            // 
            // sendTextMessageToolStripMenuItem
            // 
            this.sendTextMessageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allTextWriteToolStripMenuItem,
            this.chooseTextWriteToolStripMenuItem});
            this.sendTextMessageToolStripMenuItem.Name = "sendTextMessageToolStripMenuItem";
            this.sendTextMessageToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sendTextMessageToolStripMenuItem.Text = "SendTextMessage";
            // 
            // allTextWriteToolStripMenuItem
            // 
            this.allTextWriteToolStripMenuItem.Name = "allTextWriteToolStripMenuItem";
            this.allTextWriteToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.allTextWriteToolStripMenuItem.Text = "All";
            this.allTextWriteToolStripMenuItem.Click += new System.EventHandler(this.allTextWriteToolStripMenuItem_Click);
            // 
            // chooseTextWriteToolStripMenuItem
            // 
            this.chooseTextWriteToolStripMenuItem.Name = "chooseTextWriteToolStripMenuItem";
            this.chooseTextWriteToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.chooseTextWriteToolStripMenuItem.Text = "Choose";
            this.chooseTextWriteToolStripMenuItem.Click += new System.EventHandler(this.chooseTextWriteToolStripMenuItem_Click);
            // 
            // sendTelephonesToolStripMenuItem
            // 
            this.sendTelephonesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allTelWriteToolStripMenuItem,
            this.chooseTelWriteToolStripMenuItem});
            this.sendTelephonesToolStripMenuItem.Name = "sendTelephonesToolStripMenuItem";
            this.sendTelephonesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sendTelephonesToolStripMenuItem.Text = "SendTelephones";
            // 
            // allTelWriteToolStripMenuItem
            // 
            this.allTelWriteToolStripMenuItem.Name = "allTelWriteToolStripMenuItem";
            this.allTelWriteToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.allTelWriteToolStripMenuItem.Text = "All";
            this.allTelWriteToolStripMenuItem.Click += new System.EventHandler(this.allTelWriteToolStripMenuItem_Click);
            // 
            // chooseTelWriteToolStripMenuItem
            // 
            this.chooseTelWriteToolStripMenuItem.Name = "chooseTelWriteToolStripMenuItem";
            this.chooseTelWriteToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.chooseTelWriteToolStripMenuItem.Text = "Choose";
            this.chooseTelWriteToolStripMenuItem.Click += new System.EventHandler(this.chooseTelWriteToolStripMenuItem_Click);
            // 
            // controlledOutputsToolStripMenuItem1
            // 
            this.controlledOutputsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allowCoWriteToolStripMenuItem1,
            this.denyCoWriteToolStripMenuItem,
            this.allowDenyCoToolStripMenuItem});
            this.controlledOutputsToolStripMenuItem1.Name = "controlledOutputsToolStripMenuItem1";
            this.controlledOutputsToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.controlledOutputsToolStripMenuItem1.Text = "ControlledOutputs";
            this.controlledOutputsToolStripMenuItem1.Visible = false;
            // 
            // allowCoWriteToolStripMenuItem1
            // 
            this.allowCoWriteToolStripMenuItem1.Name = "allowCoWriteToolStripMenuItem1";
            this.allowCoWriteToolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
            this.allowCoWriteToolStripMenuItem1.Text = "AllowCo";
            this.allowCoWriteToolStripMenuItem1.Click += new System.EventHandler(this.allowCoWriteToolStripMenuItem1_Click);
            // 
            // denyCoWriteToolStripMenuItem
            // 
            this.denyCoWriteToolStripMenuItem.Name = "denyCoWriteToolStripMenuItem";
            this.denyCoWriteToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.denyCoWriteToolStripMenuItem.Text = "DenyCo";
            this.denyCoWriteToolStripMenuItem.Click += new System.EventHandler(this.denyCoWriteToolStripMenuItem_Click);
            // 
            // allowDenyCoToolStripMenuItem
            // 
            this.allowDenyCoToolStripMenuItem.Name = "allowDenyCoToolStripMenuItem";
            this.allowDenyCoToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.allowDenyCoToolStripMenuItem.Text = "AllowDenyCo";
            this.allowDenyCoToolStripMenuItem.Click += new System.EventHandler(this.allowDenyCoToolStripMenuItem_Click);
            // 
            // setDateTimeToolStripMenuItem
            // 
            this.setDateTimeToolStripMenuItem.Name = "setDateTimeToolStripMenuItem";
            this.setDateTimeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setDateTimeToolStripMenuItem.Text = "SetDateTime";
            this.setDateTimeToolStripMenuItem.Click += new System.EventHandler(this.setDateTimeToolStripMenuItem_Click);
            // 
            // setIDToolStripMenuItem
            // 
            this.setIDToolStripMenuItem.Name = "setIDToolStripMenuItem";
            this.setIDToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setIDToolStripMenuItem.Text = "SetID";
            this.setIDToolStripMenuItem.Click += new System.EventHandler(this.setIDToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
            // 
            // deleteArchiveToolStripMenuItem
            // 
            this.deleteArchiveToolStripMenuItem.Name = "deleteArchiveToolStripMenuItem";
            this.deleteArchiveToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteArchiveToolStripMenuItem.Text = "DeleteArchive";
            this.deleteArchiveToolStripMenuItem.Click += new System.EventHandler(this.deleteArchiveToolStripMenuItem_Click);
            // 
            // toolStripRemote
            // 
            this.toolStripRemote.Image = ((System.Drawing.Image)(resources.GetObject("toolStripRemote.Image")));
            this.toolStripRemote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRemote.Name = "toolStripRemote";
            this.toolStripRemote.Size = new System.Drawing.Size(98, 51);
            this.toolStripRemote.Text = "toolStripButton4";
            this.toolStripRemote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripRemote.Click += new System.EventHandler(this.toolStripRemote_Click);
            // 
            // toolStripRemoteEnd
            // 
            this.toolStripRemoteEnd.Image = ((System.Drawing.Image)(resources.GetObject("toolStripRemoteEnd.Image")));
            this.toolStripRemoteEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRemoteEnd.Name = "toolStripRemoteEnd";
            this.toolStripRemoteEnd.Size = new System.Drawing.Size(98, 51);
            this.toolStripRemoteEnd.Text = "toolStripButton5";
            this.toolStripRemoteEnd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripRemoteEnd.Click += new System.EventHandler(this.toolStripRemoteEnd_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(515, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 301);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // FS5200Panel
            // 
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.groupBox1);
            this.Name = "FS5200Panel";
            this.Size = new System.Drawing.Size(768, 472);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ColumnHeader m_columnCommand;
        private System.Windows.Forms.ColumnHeader m_columnStatus;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripClose;
        private System.Windows.Forms.ToolStripButton toolStripLoad;
        private System.Windows.Forms.ToolStripButton toolStripSave;
        private System.Windows.Forms.ToolStripButton toolStripConnect;
        private System.Windows.Forms.ToolStripButton toolStripDisconnect;
        private System.Windows.Forms.ToolStripDropDownButton toolStripRead;
        private System.Windows.Forms.ToolStripDropDownButton toolStripWrite;
        private System.Windows.Forms.ToolStripButton toolStripRemote;
        private System.Windows.Forms.ToolStripButton toolStripRemoteEnd;
        private System.Windows.Forms.ToolStripMenuItem readAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readCentralSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlledOutputsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readTelephonesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readAddonModulesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readClockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readFireCountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commonCommandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startAlarmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopAlarmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readAllLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readLinesInTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readDisabledLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem denyAllowLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allowLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem denyLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nullLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alltextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem choosetextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allTelephonesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem chooseTelToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem readControlledOutputsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allowCoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem denyCoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allowDenyControlledOutputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendCentralSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sendTextMessageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allTextWriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chooseTextWriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendTelephonesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allTelWriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chooseTelWriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlledOutputsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem allowCoWriteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem setDateTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem denyCoWriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allowDenyCoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendAllLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem denyWriteLineToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem allowWriteLineToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem nullWriteLineToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem denyAllowWriteLineToolStripMenuItem;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem readLinesItem;
        private System.Windows.Forms.ToolStripMenuItem sendAllLinesItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem readArchiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem deleteArchiveToolStripMenuItem;
    }
}
