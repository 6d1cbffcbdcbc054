using System.Windows.Forms;

/*
  The class implements the new DataGridCell and Column 
  Adding new CheckBox column name DataGridViewDisableCheckBoxColumn to 
  user interface
*/

namespace ValnoNo
{
    /// <summary>
    /// Checkbox column whose cells can be painted as disabled through their Enabled flag.
    /// </summary>
    public class DataGridViewDisableCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public DataGridViewDisableCheckBoxColumn()
        {
            // Every cell the column creates is cloned from this template, so new rows get the
            // disabled-capable cell type.
            this.CellTemplate = new DataGridViewDisableCheckBoxCell();
        }
    }
}
