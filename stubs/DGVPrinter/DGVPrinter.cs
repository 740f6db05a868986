// Stand-in for the outside DGVPrinter library (DGVPrinterHelper), which no package registry serves:
// only the members this program uses, written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace DGVPrinterHelper
{
    /// <summary>
    /// Prints the visible columns and the rows of a DataGridView as a table: title, subtitle,
    /// a header row on each page, one line per row, then footer and page number.
    /// </summary>
    public class DGVPrinter
    {
        /// <summary>
        /// How tall a printed row is.
        /// </summary>
        public enum RowHeightSetting
        {
            /// <summary>Just tall enough for the cell texts.</summary>
            StringHeight,
            /// <summary>At least as tall as the row on screen.</summary>
            CellHeight
        }

        /// <summary>Hundredths of an inch (also taken for screen pixels) to points.</summary>
        private const float PointsPerUnit = 0.72f;
        private const float CellPadding = 2f;

        private DataGridView m_grid;
        private List<DataGridViewColumn> m_columns;
        private List<DataGridViewRow> m_rows;
        private int m_nextRow;
        private int m_page;
        /// <summary>Drawing units per hundredth of an inch on the current page.</summary>
        private float m_unit;

        #region Settings

        public string Title { get; set; } = string.Empty;
        public string SubTitle { get; set; } = string.Empty;
        public StringFormatFlags SubTitleFormatFlags { get; set; } = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
        public bool PageNumbers { get; set; } = true;
        public bool PageNumberInHeader { get; set; }
        /// <summary>Stretches or shrinks the columns to the page width; else their screen widths.</summary>
        public bool PorportionalColumns { get; set; }
        public StringAlignment HeaderCellAlignment { get; set; } = StringAlignment.Near;
        public string Footer { get; set; } = string.Empty;
        /// <summary>Space kept between the table and the footer.</summary>
        public float FooterSpacing { get; set; }
        public RowHeightSetting RowHeight { get; set; } = RowHeightSetting.StringHeight;

        #endregion Settings

        #region Printing

        /// <summary>
        /// Shows a print dialog and prints on OK.
        /// </summary>
        public void PrintDataGridView(DataGridView grid)
        {
            using (PrintDocument document = createDocument(grid))
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = document;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog(grid.FindForm()) == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        /// <summary>
        /// Shows the print preview at once, with no print dialog before it.
        /// </summary>
        public void PrintPreviewNoDisplay(DataGridView grid)
        {
            using (PrintDocument document = createDocument(grid))
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = document;
                preview.UseAntiAlias = true;
                preview.Text = Title;
                preview.StartPosition = FormStartPosition.Manual;
                preview.Bounds = Screen.FromControl(grid).WorkingArea;
                preview.ShowDialog(grid.FindForm());
            }
        }

        /// <summary>
        /// The document that both public methods print; each print run starts at the first row.
        /// </summary>
        internal PrintDocument createDocument(DataGridView grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }
            m_grid = grid;
            PrintDocument document = new PrintDocument();
            document.DocumentName = string.IsNullOrEmpty(Title) ? grid.Name : Title;
            document.BeginPrint += (sender, e) =>
            {
                m_columns = m_grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible)
                    .OrderBy(c => c.DisplayIndex).ToList();
                m_rows = m_grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).ToList();
                m_nextRow = 0;
                m_page = 0;
            };
            document.PrintPage += printPage;
            return document;
        }

        private void printPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // A printer page is drawn in points, since Mono puts printed text in points whatever the
            // page unit; a preview page keeps hundredths of an inch, the unit of the margins.
            m_unit = 1f;
            if (!((PrintDocument)sender).PrintController.IsPreview)
            {
                g.PageUnit = GraphicsUnit.Point;
                m_unit = PointsPerUnit;
            }
            Rectangle margins = e.MarginBounds;
            RectangleF bounds = new RectangleF(margins.X * m_unit, margins.Y * m_unit, margins.Width * m_unit, margins.Height * m_unit);
            m_page++;
            string pageText = "Page " + m_page;
            using (Font titleFont = new Font(m_grid.Font.FontFamily, 14f, FontStyle.Bold))
            using (Font headerFont = new Font(m_grid.Font, FontStyle.Bold))
            // Row heights are measured to fit the text; NoClip also keeps Mono's printer output from
            // dropping text drawn in a layout rectangle.
            using (StringFormat centered = new StringFormat(StringFormatFlags.NoClip) { Alignment = StringAlignment.Center })
            using (StringFormat subFormat = new StringFormat(SubTitleFormatFlags) { Alignment = StringAlignment.Center })
            using (StringFormat headerFormat = new StringFormat(StringFormatFlags.NoClip) { Alignment = HeaderCellAlignment })
            using (StringFormat cellFormat = new StringFormat(StringFormatFlags.NoClip))
            using (StringFormat right = new StringFormat(StringFormatFlags.NoClip) { Alignment = StringAlignment.Far })
            {
                Font font = m_grid.Font;
                float y = bounds.Top;
                if (PageNumbers && PageNumberInHeader)
                {
                    y = drawText(g, pageText, font, right, bounds, y);
                }
                y = drawText(g, Title, titleFont, centered, bounds, y);
                y = drawText(g, SubTitle, font, subFormat, bounds, y);

                // Footer and page number sit at the bottom margin, FooterSpacing below the table.
                float footerHeight = string.IsNullOrEmpty(Footer) ? 0 : g.MeasureString(Footer, font, (int)bounds.Width).Height;
                float numberHeight = PageNumbers && !PageNumberInHeader ? font.GetHeight(g) : 0;
                float bottom = bounds.Bottom - footerHeight - numberHeight;
                if (footerHeight + numberHeight > 0)
                {
                    bottom -= FooterSpacing * m_unit;
                }

                float[] widths = columnWidths(bounds.Width);
                float headerHeight = 0;
                for (int i = 0; i < m_columns.Count; i++)
                {
                    headerHeight = Math.Max(headerHeight, g.MeasureString(m_columns[i].HeaderText, headerFont, (int)(widths[i] - 2 * CellPadding * m_unit), headerFormat).Height);
                }
                drawRow(g, m_columns.Select(c => c.HeaderText).ToArray(), headerFont, headerFormat, widths, bounds.Left, y, headerHeight, true);
                y += headerHeight;

                bool firstOnPage = true;
                while (m_nextRow < m_rows.Count)
                {
                    DataGridViewRow row = m_rows[m_nextRow];
                    string[] texts = m_columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray();
                    float height = 0;
                    for (int i = 0; i < texts.Length; i++)
                    {
                        height = Math.Max(height, g.MeasureString(texts[i], font, (int)(widths[i] - 2 * CellPadding * m_unit), cellFormat).Height);
                    }
                    if (RowHeight == RowHeightSetting.CellHeight)
                    {
                        height = Math.Max(height, row.Height * m_unit);
                    }
                    // A row taller than the page still goes on a page of its own, its box cut at the bottom.
                    if (y + height > bottom && !firstOnPage)
                    {
                        break;
                    }
                    drawRow(g, texts, font, cellFormat, widths, bounds.Left, y, Math.Min(height, bottom - y), false);
                    y += height;
                    firstOnPage = false;
                    m_nextRow++;
                }

                drawText(g, Footer, font, centered, bounds, bounds.Bottom - footerHeight - numberHeight);
                if (numberHeight > 0)
                {
                    drawText(g, pageText, font, centered, bounds, bounds.Bottom - numberHeight);
                }
                e.HasMorePages = m_nextRow < m_rows.Count;
            }
        }

        /// <summary>
        /// Draws text across the margins at y and returns the y below it.
        /// </summary>
        private static float drawText(Graphics g, string text, Font font, StringFormat format, RectangleF bounds, float y)
        {
            if (string.IsNullOrEmpty(text))
            {
                return y;
            }
            SizeF size = g.MeasureString(text, font, new SizeF(bounds.Width, bounds.Height), format);
            g.DrawString(text, font, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, size.Height), format);
            return y + size.Height;
        }

        private void drawRow(Graphics g, string[] texts, Font font, StringFormat format, float[] widths, float x, float y, float height, bool header)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                RectangleF cell = new RectangleF(x, y, widths[i], height);
                if (header)
                {
                    g.FillRectangle(Brushes.LightGray, cell);
                }
                g.DrawString(texts[i], font, Brushes.Black, RectangleF.Inflate(cell, -CellPadding * m_unit, 0), format);
                g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                x += widths[i];
            }
        }

        private float[] columnWidths(float pageWidth)
        {
            float total = m_columns.Sum(c => (float)c.Width);
            return m_columns.Select(c => PorportionalColumns && total > 0 ? c.Width * pageWidth / total : c.Width * m_unit).ToArray();
        }

        #endregion Printing
    }
}
