/*
 * Lets the user pick a set of amino acid codes in a two-column grid, where each row shows the OLC
 * of one entry from util.ListAminoAcids next to a "Used" checkbox. The caller sets
 * PermutatedAminoAcid, ExceptAminoAcid and flagDisableAll before the form loads. Load builds the
 * columns, fills the codes, ticks rows found in PermutatedAminoAcid and locks the excepted row as
 * ticked. OK writes the ticked codes back to PermutatedAminoAcid in grid row order, while Close
 * leaves it as the caller set it. For example, with PermutatedAminoAcid "D" and ExceptAminoAcid
 * 'C', OK without edits returns "CD".
 */
namespace ValnoNo
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmPermutatedAminoAcid : Form
    {
        private static char[] AminoAcids = new char[] { 
            'A', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'K', 'L', 'M', 'N', 'P', 'Q', 'R', 'S', 
            'T', 'V', 'W', 'Y'
         };
        /// <summary>
        /// When true, Load locks every checkbox after the rows are filled, so the grid only
        /// displays the selection.
        /// </summary>
        public bool flagDisableAll;
        /// <summary>
        /// The row whose OLC equals this character is shown ticked, shaded and locked; the default
        /// space is compared the same way as any other character.
        /// </summary>
        public char ExceptAminoAcid;
        /// <summary>
        /// Read by InitialData to pre-tick rows, and overwritten only by OK.
        /// </summary>
        public string PermutatedAminoAcid;
        private string fullAminoAcids;
        private ArrayList aminos;
        private utilities util;

        public frmPermutatedAminoAcid()
        {
            this.InitializeComponent();
            this.util = new utilities();
            this.ExceptAminoAcid = ' ';
            this.flagDisableAll = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Rebuilt on each OK by appending the code cell of every ticked row, so the result
            // follows row order, not the order of the original string.
            this.fullAminoAcids = "";
            for (int i = 0; i < this.dgGrid.Rows.Count; i++)
            {
                // The null check comes first because a checkbox cell that never got a value cannot
                // be cast to bool.
                if ((this.dgGrid.Rows[i].Cells[1].Value != null) && ((bool) this.dgGrid.Rows[i].Cells[1].Value))
                {
                    this.fullAminoAcids = this.fullAminoAcids + this.dgGrid.Rows[i].Cells[0].Value;
                }
            }
            this.PermutatedAminoAcid = this.fullAminoAcids;
            base.Close();
        }

        private void DisableAll()
        {
            // The cast to DataGridViewDisableCheckBoxCell relies on column 1 being the column
            // added by InsertCheckBoxIntoGrid.
            for (int i = 0; i < this.dgGrid.Rows.Count; i++)
            {
                this.dgGrid.Rows[i].Cells[1].Style.BackColor = Color.Gainsboro;
                this.dgGrid.Rows[i].Cells[0].Style.BackColor = Color.Gainsboro;
                DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell) this.dgGrid.Rows[i].Cells[1];
                cell.Enabled = false;
            }
        }

        private void frmPermutatedAminoAcid_Load(object sender, EventArgs e)
        {
            // The text column must be added first so it lands at index 0 and the checkbox at index
            // 1, which every other method addresses by index; RowCount can only be set after the
            // grid has columns.
            this.InsertTextBoxIntoGrid("Amino acid", ref this.dgGrid);
            this.InsertCheckBoxIntoGrid("Used", ref this.dgGrid);
            this.dgGrid.RowCount = this.util.ListAminoAcids.Count;
            this.dgGrid.RowHeadersVisible = false;
            this.dgGrid.AllowUserToResizeColumns = false;
            this.dgGrid.AllowUserToResizeRows = false;
            this.InitialFirstColumnData(ref this.dgGrid);
            this.InitialData(ref this.dgGrid);
            if (this.flagDisableAll)
            {
                this.DisableAll();
            }
        }

        private void InitialData(ref DataGridView grid)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                // Row i maps to ListAminoAcids[i] because RowCount was taken from the same list.
                AminoAcids acids = (AminoAcids) this.util.ListAminoAcids[i];
                if (acids.OLC.CompareTo(this.ExceptAminoAcid.ToString()) == 0)
                {
                    grid.Rows[i].Cells[1].Value = true;
                    grid.Rows[i].Cells[1].Style.BackColor = Color.Gainsboro;
                    grid.Rows[i].Cells[0].Style.BackColor = Color.Gainsboro;
                    DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell) grid.Rows[i].Cells[1];
                    cell.Enabled = false;
                }
                else
                {
                    int num;
                    // Linear search: with "DK", row D matches at num 0, and 0 < 2 ticks it; row E
                    // runs num to 2, which equals the length and leaves it unticked.
                    for (num = 0; num < this.PermutatedAminoAcid.Length; num++)
                    {
                        if (acids.OLC.CompareTo(this.PermutatedAminoAcid[num].ToString()) == 0)
                        {
                            break;
                        }
                    }
                    if (num < this.PermutatedAminoAcid.Length)
                    {
                        grid.Rows[i].Cells[1].Value = true;
                    }
                    else
                    {
                        grid.Rows[i].Cells[1].Value = false;
                    }
                    // Enabled is set explicitly for unlocked rows so a row's checkbox state comes
                    // only from this pass.
                    DataGridViewDisableCheckBoxCell cell2 = (DataGridViewDisableCheckBoxCell) grid.Rows[i].Cells[1];
                    cell2.Enabled = true;
                }
            }
        }

        public void InitialFirstColumnData(ref DataGridView grid)
        {
            // This overrides the ReadOnly = false given to the column when InsertTextBoxIntoGrid
            // created it.
            grid.Columns[0].ReadOnly = true;
            for (int i = 0; i < this.util.ListAminoAcids.Count; i++)
            {
                AminoAcids acids = (AminoAcids) this.util.ListAminoAcids[i];
                grid.Rows[i].Cells[0].Value = acids.OLC;
            }
        }

        public void InsertCheckBoxIntoGrid(string headerText, ref DataGridView grid)
        {
            // DisplayIndex set to the current column count places the new column after all
            // existing ones.
            DataGridViewDisableCheckBoxColumn dataGridViewColumn = new DataGridViewDisableCheckBoxColumn {
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                TrueValue = true,
                Width = 60,
                HeaderText = headerText,
                FalseValue = false,
                DisplayIndex = grid.Columns.Count
            };
            grid.Columns.Add(dataGridViewColumn);
        }

        public void InsertTextBoxIntoGrid(string headerText, ref DataGridView grid)
        {
            DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn {
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                ReadOnly = false,
                Width = 90,
                HeaderText = headerText,
                DisplayIndex = grid.Columns.Count
            };
            grid.Columns.Insert(grid.Columns.Count, dataGridViewColumn);
        }
    }
}
