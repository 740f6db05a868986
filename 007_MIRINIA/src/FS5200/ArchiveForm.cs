/*
 * Shows a device archive as a read-only, sortable three-column grid and prints it. The settings
 * constructor decodes the central archive bytes and records which decoder it used. It uses the
 * FS5200 decoder when the settings are FS5200Settings and the FS5100 decoder otherwise. It then
 * binds the resulting items to the grid. The Load handler relabels, sizes and makes sortable the
 * three designer columns. The two toolbar buttons pass the grid to DGVPrinter, either to print
 * directly or to preview, with a title chosen by the recorded type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FSSettings;

namespace MIRINIA.FS5200
{
    public class ArchiveForm : Form
    {
        private AbstractSettings settings;

        private IContainer components;
        private DataGridView dataGridView1;
        private BindingSource archiveItemBindingSource;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private PrintPreviewDialog printPreviewDialog1;
        private DataGridViewTextBoxColumn dateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn eventNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;

        public ArchiveForm()
        {
            InitializeComponent();
            toolStripButton1.Text = Res.Print;
            toolStripButton2.Text = Res.PrintPreview;
        }

        /// <summary>
        /// Set only by the settings constructor; getTitleString returns an empty title for any
        /// value other than the two types assigned there.
        /// </summary>
        private FSTypes.FSTypes CurrentType { get; set; }

        /// <summary>
        /// Any settings object that is not FS5200Settings is decoded as an FS5100 archive; there is
        /// no third branch.
        /// </summary>
        public ArchiveForm(AbstractSettings settings)
            : this()
        {
            this.settings = settings;
            SortableBindingList<ArchiveItem> binding = null;
            List<ArchiveItem> list = null;
            if (settings is FS5200Settings)
            {
                list = FS5200ArchiveDecoder.get(settings.AbstractCentralSettings.Archive);
                CurrentType = FSTypes.FSTypes._FS_5200;
            }
            else
            {
                list = FS5100.FS5100ArchiveDecoder.get(settings.AbstractCentralSettings.Archive);
                CurrentType = FSTypes.FSTypes._FS_5100;
            }
            // Items are copied into a SortableBindingList, which replaces the designer's
            // archiveItemBindingSource as the grid's data source.
            binding = new SortableBindingList<ArchiveItem>();
            foreach (ArchiveItem item in list)
            {
                binding.Add(item);
            }
            dataGridView1.DataSource = binding;
            // With no archive items both print buttons are disabled, so the print handlers never
            // run on an empty grid; the status label shows the item count, for example 0 or 37.
            if (binding.Count < 1)
            {
                toolStripButton1.Enabled = false;
                toolStripButton2.Enabled = false;
            }
            else
            {
                toolStripButton1.Enabled = true;
                toolStripButton2.Enabled = true;
            }
            toolStripStatusLabel1.Text = binding.Count.ToString();
        }

        /// <summary>
        /// Runs after the constructor and relies on the designer adding the columns in the order
        /// Date, EventName, Description, so index 0 is the date column formatted as dd-MM-yy
        /// HH:mm:ss.
        /// </summary>
        private void ArchiveForm_Load(object sender, EventArgs e)
        {
            Text = Res.ArchiveFormCaption;

            dataGridView1.Columns[0].HeaderText = Res.ArchiveDate;
            dataGridView1.Columns[1].HeaderText = Res.ArchiveEvent;
            dataGridView1.Columns[2].HeaderText = Res.ArchiveDescription;

            dataGridView1.Columns[0].Width = 120;
            dataGridView1.Columns[1].Width = 280;
            dataGridView1.Columns[2].Width = 300;

            dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;
        }

        /// <summary>
        /// Prints straight to the printer, keeping the grid's column widths, with no page numbers
        /// and an empty footer.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            DGVPrinterHelper.DGVPrinter printer = new DGVPrinterHelper.DGVPrinter();
            printer.Title = getTitleString();
            printer.SubTitle = " ";
            printer.SubTitleFormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            printer.PageNumbers = false;
            printer.PageNumberInHeader = false;
            printer.PorportionalColumns = false;
            printer.HeaderCellAlignment = StringAlignment.Near;
            printer.Footer = string.Empty;
            printer.FooterSpacing = 15;
            printer.PrintDataGridView(dataGridView1);
        }

        /// <summary>
        /// Uses the same settings as printing, except that columns are scaled to the page and rows
        /// take the grid's cell height; PrintPreviewNoDisplay is used rather than the form's
        /// printPreviewDialog1.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            DGVPrinterHelper.DGVPrinter printer = new DGVPrinterHelper.DGVPrinter();
            printer.Title = getTitleString();
            printer.SubTitle = " ";
            printer.SubTitleFormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            printer.PageNumbers = false;
            printer.PageNumberInHeader = false;
            printer.PorportionalColumns = true;
            printer.HeaderCellAlignment = StringAlignment.Near;
            printer.Footer = string.Empty;
            printer.FooterSpacing = 15;
            printer.RowHeight = DGVPrinterHelper.DGVPrinter.RowHeightSetting.CellHeight;
            printer.PrintPreviewNoDisplay(dataGridView1);                                    
        }

        /// <summary>
        /// Maps the device type recorded by the constructor to a localized title; any other value
        /// yields an empty string.
        /// </summary>
        private string getTitleString()
        {
            string result = string.Empty;
            switch (CurrentType)
            {
                case FSTypes.FSTypes._FS_5100:
                    result = Res.Archive5100;
                    break;
                case FSTypes.FSTypes._FS_5200:
                    result = Res.Archive5200;
                    break;
                default:
                    break;
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the grid fills the space between the toolbar and the status strip.
        /// AutoGenerateColumns is off, so only the three declared columns appear, each bound by
        /// property name to ArchiveItem.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dateCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle eventNameCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle descriptionCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ArchiveForm));
            this.dataGridView1 = new DataGridView();
            this.dateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.eventNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.descriptionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.archiveItemBindingSource = new BindingSource(this.components);
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.archiveItemBindingSource)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.dateDataGridViewTextBoxColumn,
                this.eventNameDataGridViewTextBoxColumn,
                this.descriptionDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.archiveItemBindingSource;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 54);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(816, 395);
            this.dataGridView1.TabIndex = 0;
            // 
            // dateDataGridViewTextBoxColumn
            // 
            this.dateDataGridViewTextBoxColumn.DataPropertyName = "Date";
            dateCellStyle.Format = "dd-MM-yy HH:mm:ss";
            dateCellStyle.NullValue = null;
            dateCellStyle.WrapMode = DataGridViewTriState.True;
            this.dateDataGridViewTextBoxColumn.DefaultCellStyle = dateCellStyle;
            this.dateDataGridViewTextBoxColumn.HeaderText = "Date";
            this.dateDataGridViewTextBoxColumn.Name = "dateDataGridViewTextBoxColumn";
            this.dateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // eventNameDataGridViewTextBoxColumn
            // 
            this.eventNameDataGridViewTextBoxColumn.DataPropertyName = "EventName";
            eventNameCellStyle.WrapMode = DataGridViewTriState.True;
            this.eventNameDataGridViewTextBoxColumn.DefaultCellStyle = eventNameCellStyle;
            this.eventNameDataGridViewTextBoxColumn.HeaderText = "EventName";
            this.eventNameDataGridViewTextBoxColumn.Name = "eventNameDataGridViewTextBoxColumn";
            this.eventNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // descriptionDataGridViewTextBoxColumn
            // 
            this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            descriptionCellStyle.WrapMode = DataGridViewTriState.True;
            this.descriptionDataGridViewTextBoxColumn.DefaultCellStyle = descriptionCellStyle;
            this.descriptionDataGridViewTextBoxColumn.HeaderText = "Description";
            this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // archiveItemBindingSource
            // 
            this.archiveItemBindingSource.AllowNew = false;
            this.archiveItemBindingSource.DataSource = typeof(ArchiveItem);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripButton1,
                this.toolStripButton2});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(816, 54);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(98, 51);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(98, 51);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1});
            this.statusStrip1.Location = new Point(0, 449);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(816, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(13, 17);
            this.toolStripStatusLabel1.Text = "0";
            // 
            // ArchiveForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(816, 471);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ArchiveForm";
            this.Text = "ArchiveForm";
            this.Load += new EventHandler(this.ArchiveForm_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.archiveItemBindingSource)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
