using System.Windows.Forms;
using System.Drawing;

/*
  The class implements the new DataGridCell and Column 
  Adding new CheckBox column name DataGridViewDisableCheckBoxColumn to 
  user interface
*/

namespace ValnoNo
{
    /// <summary>
    /// Checkbox cell that draws a greyed box when Enabled is false; Enabled only changes painting,
    /// not whether the value can be edited.
    /// </summary>
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        private bool enabledValue;
        public bool Enabled
        {
            get
            {
                return enabledValue;
            }
            set
            {
                enabledValue = value;
            }
        }

        /// <summary>
        /// The base Clone copies only base state, so Enabled has to be carried over here or cloned
        /// cells would fall back to enabled.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)base.Clone();
            cell.Enabled = this.Enabled;
            return cell;
        }

        // By default, enable the CheckBox cell.
        public DataGridViewDisableCheckBoxCell()
        {
            // Cells start enabled so they behave like a plain checkbox cell until told otherwise.
            this.enabledValue = true;
        }

        /// <summary>
        /// Paints the disabled look by hand; the enabled case is left wholly to the base class.
        /// </summary>
        protected override void Paint(Graphics graphics,
            Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value,
            object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // The checkBox cell is disabled, so paint the border,
            // background, and disabled checkBox for the cell.
            if (!this.enabledValue)
            {
                // Each brush is disposed right after use because this runs on every repaint.
                SolidBrush cellBackground;

                // Draw the cell background, if specified.
                if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                {
                    cellBackground = new SolidBrush(cellStyle.BackColor);
                    graphics.FillRectangle(cellBackground, cellBounds);
                    cellBackground.Dispose();
                }

                // Draw the cell borders, if specified.
                if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                {
                    PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
                }

                // Calculate the area in which to draw the checkbox.
                System.Windows.Forms.VisualStyles.CheckBoxState state = ((value != null) && ((bool)value))
               ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled
               : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled;

                // Glyph size comes from the current visual style, so centring follows the theme
                // rather than a fixed size.
                Size glyphSize = System.Windows.Forms.CheckBoxRenderer.GetGlyphSize(graphics, state);

                // Center the checkbox in the cell.
                Point glyphLocation = new Point(cellBounds.X, cellBounds.Y);
                // Integer halving centres the glyph; with an odd leftover it sits one pixel toward
                // the top-left, e.g. (20-13)/2 = 3.
                glyphLocation.X += (cellBounds.Width - glyphSize.Width) / 2;
                glyphLocation.Y += (cellBounds.Height - glyphSize.Height) / 2;

                // Draw the disabled checkbox.
                System.Windows.Forms.CheckBoxRenderer.DrawCheckBox(graphics, glyphLocation, state);
            }
            else
            {
                // The checkbox cell is enabled, so let the base class
                // handle painting the cell.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
        }
    }    
}
