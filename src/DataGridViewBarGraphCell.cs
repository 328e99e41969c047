/*
 * Text cell that draws a red horizontal bar scaled against its column's largest value, then writes
 * the formatted value just right of the bar. Its owning column must be a
 * DataGridViewBarGraphColumn, which supplies that maximum.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

namespace FolderSizeExplorer
{
    class DataGridViewBarGraphCell : DataGridViewTextBoxCell
    {
 
        /// <summary>
        /// The base is passed an empty formatted value, so it paints background and borders without
        /// text; the text is drawn later, after the bar.
        /// </summary>
        protected override void Paint(System.Drawing.Graphics graphics,
            System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue,
            string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Paint the base content 
            base.Paint(
                graphics, clipBounds, cellBounds,
                rowIndex, cellState, value, "", errorText,
                cellStyle, advancedBorderStyle, paintParts);
            // Calcurate bar graph's value
            // If value is null then treated as zero.
            decimal decimalValue = new Decimal();
            // DBNull becomes 0, which the next step raises to 1, so every row shows at least a
            // sliver of bar.
            if (Convert.IsDBNull(value))
            {
                decimalValue = Convert.ToDecimal(0);
            }
            else
            {
                decimalValue = Convert.ToDecimal(value);
            }
            // If value is zero then draw 1px.
            if (decimalValue == 0)
            {
                decimalValue = 1;
            }
            // Get maximum number ( Calcurate in DataGridViewBarGraphColumn)
            DataGridViewBarGraphColumn bcol = (DataGridViewBarGraphColumn)OwningColumn;
            bcol.CalcMaxValue();
            long maxValue = bcol.MaxValue;
            // Calcurate ploportion
            Font font = cellStyle.Font;
            SizeF stringSize = graphics.MeasureString(maxValue.ToString(), font);
            // Room left for the bar after reserving the width of the maximum value's text plus 6
            // px of margin. For example, a 200 px cell with 40 px of text leaves 154 px.
            float graphMaxWidth = cellBounds.Width - stringSize.Width - 4 - 2;
            // Scales the value to that room. With a maximum of 100, a value of 50 gives 77 px, and
            // a raised zero (1) gives about 1.5 px.
            decimalValue = Convert.ToDecimal((Convert.ToDouble(decimalValue) / maxValue) * graphMaxWidth);
            // Draw the Bar graph
            RectangleF rec = new RectangleF(
                (float)cellBounds.X + 1,
                (float)cellBounds.Y + 4,
                Convert.ToSingle(decimalValue),
                (float)cellBounds.Height - 8);
            graphics.FillRectangle(Brushes.Red, rec);
            // Set text
            string text = formattedValue.ToString();
            SizeF textSize = graphics.MeasureString(text, font);
            // Text starts 4 px past the bar's end and is centred vertically. These coordinates are
            // relative and get the cell origin added when drawn.
            PointF textPoint = new PointF(
                Convert.ToSingle(1 + decimalValue + 4),
                (cellBounds.Height - textSize.Height) / 2);
            // Set the foregornd color
            Color color = cellStyle.ForeColor;
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                color = cellStyle.SelectionForeColor;
            }
            // At last, draw the text upon the bar graph!!
            using (SolidBrush foreBrush = new SolidBrush(color))
            {
                graphics.DrawString(text, font, foreBrush,
                    cellBounds.X + textPoint.X,
                    cellBounds.Y + textPoint.Y);
            }
        }

    }
}
