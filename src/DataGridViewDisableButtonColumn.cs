using System.Windows.Forms;

/*
  The class implements the new DataGridCell and Column 
  Adding new Button column name DataGridViewDisableButtonColumn to 
  user interface
*/

namespace ValnoNo
{
    /// <summary>
    /// Button column whose cells can be disabled through their Enabled flag.
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            // Every cell the column creates is cloned from this template, so new rows get the
            // disabled-capable cell type.
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }
}
