/*
 * Shows a peptide as a four-column grid (position, residue, permutable check box, "..." button)
 * and tracks which positions the user marks permutable. Callers set peptideLength,
 * PermutationConstant and the amino acid list before the control loads. Load then calls
 * ResetControls, which builds the grid through ShowPartial and rebuilds the permutable array from
 * the check boxes. Clicking a check box enables or disables that row's button and updates
 * permutable. Clicking an enabled button edits the row's entry of the amino acid list in a dialog.
 * setPermutableCheckBox and DisableControl push state back into a grid that already exists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	///<summary>
	/// Partial permutation control for setup form, where user can edit
	/// the amino acids in the permuted positions of the peptide sequence.
	/// </summary>
    public class ucPartialPermutationGrid : UserControl
    {
        /// <summary>
        /// One flag per peptide position, with index equal to position minus 1; the click handler
        /// keeps it in step with column 2 and ResetControls rebuilds it.
        /// </summary>
        private bool[] permutable = null;
        /// <summary>
        /// Number of rows ShowPartial creates; it must be set before the grid is built, and zero
        /// leaves the existing rows untouched.
        /// </summary>
        public int peptideLength;
        /// <summary>
        /// Entry i is the string handed to and taken back from the dialog for row i, so the list
        /// needs an entry for each grid row before any button is clicked.
        /// </summary>
        public ArrayList listPermutatedAminoAcids
        {
            get
            {
                return listAminoAcids;
            }
            set
            {
                listAminoAcids = value;
            }
        }

        /// <summary>
        /// Replaces the whole array without touching the grid; setPermutableCheckBox is what shows
        /// it.
        /// </summary>
        public bool[] Permutable
        {
            get
            {
                return permutable;
            }
            set
            {
                permutable = value;
            }
        }
        /// <summary>
        /// Residue letters shown in column 1, one character per row, and positions past its end
        /// show an empty cell. ShowPartial reads its Length, so it must be non-null whenever
        /// peptideLength is positive.
        /// </summary>
        public string PermutationConstant;

        /// <summary>
        /// Set by DisableControl and forwarded to every dialog opened from a row button.
        /// </summary>
        private bool flagDisableAll;
        private ArrayList listAminoAcids;

        private System.ComponentModel.IContainer components = null;
        private DataGridView dgGrid;

        public ucPartialPermutationGrid()
        {
            InitializeComponent();
            flagDisableAll = false;
        }

        /// <summary>
        /// Replaces any earlier flags with a fresh array sized to peptideLength, so its length
        /// follows the current peptide.
        /// </summary>
        private void InitializePermutable()
        {
            permutable = new bool[peptideLength];
            for (int i = 0; i < permutable.Length; i++)
            {
                permutable[i] = false;
            }
        }

        /// <summary>
        /// num is the 1-based position shown in column 0, so position 1 maps to index 0.
        /// </summary>
        private void SetPermutable(int num, bool value)
        {
            permutable[num - 1] = value;
        }

        private void ucPartialPermutationGrid_Load(object sender, EventArgs e)
        {
            ResetControls();
        }

        #region insert columns
        /// <summary>
        /// insertTextBoxIntoGrid
        /// </summary>
        /// <param name="headerText"></param>
        public void InsertTextBoxIntoGrid(String headerText, ref DataGridView grid, int width)
        {

            // Appends at the end, with DisplayIndex equal to the old count so the column also
            // shows last; column indices therefore follow call order.
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.ReadOnly = false;
            column.Width = width;
            column.HeaderText = headerText;
            column.DisplayIndex = (grid.Columns.Count);
            grid.Columns.Insert(grid.Columns.Count, column);

        }

        public void InsertCheckBoxIntoGrid(String headerText, ref DataGridView grid)
        {
            // Check box column whose cells expose Enabled, which ShowPartial,
            // setPermutableCheckBox and DisableControl set row by row.
            DataGridViewDisableCheckBoxColumn checkColumn = new DataGridViewDisableCheckBoxColumn();
            checkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            checkColumn.TrueValue = true;
            checkColumn.Width = 100;
            checkColumn.HeaderText = headerText;
            checkColumn.FalseValue = false;
            checkColumn.DisplayIndex = (grid.Columns.Count);
            grid.Columns.Add(checkColumn);

        }

        public void InsertButtonIntoGrid(string headerText, ref DataGridView grid)
        {

            // Button column whose cells expose Enabled; every cell shows "..." because
            // UseColumnTextForButtonValue makes cells use the column Text.
            DataGridViewDisableButtonColumn butColumn = new DataGridViewDisableButtonColumn();

            butColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


            butColumn.Text = "...";

            butColumn.Width = 50;

            butColumn.HeaderText = headerText; butColumn.DisplayIndex = (grid.Columns.Count);

            butColumn.UseColumnTextForButtonValue = true;

            grid.Columns.Add(butColumn);

        }

        /// <summary>
        /// Rebuilds the columns from scratch in a fixed order, 0 position, 1 residue, 2 check box,
        /// 3 button, and both click handlers and the casts below rely on those indices.
        /// </summary>
        public void ShowPartial()
        {
            dgGrid.Columns.Clear();
            InsertTextBoxIntoGrid("Position", ref dgGrid, 50);
            InsertTextBoxIntoGrid("Amino acid in peptide sequence", ref dgGrid, 185);
            InsertCheckBoxIntoGrid("Permutable", ref dgGrid);
            InsertButtonIntoGrid("", ref dgGrid);

            // add the correct number of rows
            if (peptideLength > 0)
            {
                dgGrid.Rows.Clear();
                dgGrid.RowCount = peptideLength;
                dgGrid.RowHeadersVisible = false;
                dgGrid.AllowUserToResizeColumns = false;
                dgGrid.AllowUserToResizeRows = false;
                int tempLength = peptideLength;
                // tempLength becomes the smaller of peptideLength and the constant's length. For
                // example, length 5 with "ACD" gives tempLength 3, so rows 1 to 3 show A, C and D
                // and rows 4 and 5 show an empty residue.
                if (PermutationConstant.Length < tempLength)
                {
                    tempLength = PermutationConstant.Length;
                }

                for (int i = 0; i < peptideLength; i++)
                {
                    if (i < tempLength)
                    {
                        dgGrid.Rows[i].Cells[0].Value = (i + 1).ToString();
                        dgGrid.Rows[i].Cells[1].Value = PermutationConstant[i].ToString();

                        // Every row starts unchecked with its check box enabled and its button
                        // disabled, so a button only becomes usable after its row is checked.
                        dgGrid.Rows[i].Cells[2].Value = false;
                        DataGridViewDisableCheckBoxCell chk = (DataGridViewDisableCheckBoxCell)dgGrid.Rows[i].Cells[2];
                        chk.Enabled = true;

                        DataGridViewDisableButtonCell but = (DataGridViewDisableButtonCell)dgGrid.Rows[i].Cells[3];
                        but.Enabled = false;

                    }
                    else
                    {
                        dgGrid.Rows[i].Cells[0].Value = (i + 1).ToString();
                        dgGrid.Rows[i].Cells[1].Value = "";

                        dgGrid.Rows[i].Cells[2].Value = false;
                        DataGridViewDisableCheckBoxCell chk = (DataGridViewDisableCheckBoxCell)dgGrid.Rows[i].Cells[2];
                        chk.Enabled = true;

                        DataGridViewDisableButtonCell but = (DataGridViewDisableButtonCell)dgGrid.Rows[i].Cells[3];
                        but.Enabled = false;

                    }

                }
            }
        }
        #endregion

        private void dgGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Button column: only rows whose button is enabled, meaning rows marked permutable,
            // open the dialog.
            if (e.ColumnIndex == 3)
            {
                DataGridViewDisableButtonCell but = (DataGridViewDisableButtonCell)dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (but.Enabled)
                {
                    if (e.RowIndex >= 0 && e.RowIndex < dgGrid.Rows.Count)
                    {
                        frmPermutatedAminoAcid permutedDlg = new frmPermutatedAminoAcid();
                        string rowAminoAcid = dgGrid.Rows[e.RowIndex].Cells[1].Value.ToString();
                        // An empty residue leaves ExceptAminoAcid unset on the dialog.
                        if (rowAminoAcid.Length > 0)
                        {
                            permutedDlg.ExceptAminoAcid = rowAminoAcid[0];
                        }
                        permutedDlg.PermutatedAminoAcid = listAminoAcids[e.RowIndex].ToString();
                        permutedDlg.flagDisableAll = flagDisableAll;
                        // ShowDialog blocks until the dialog closes, so PermutatedAminoAcid is
                        // read back only after the user is done.
                        permutedDlg.ShowDialog();
                        // Insert followed by RemoveAt(index + 1) replaces the entry in place. The
                        // new value takes e.RowIndex and the old one, shifted to e.RowIndex + 1,
                        // is removed, so the list length never changes.
                        listAminoAcids.Insert(e.RowIndex, permutedDlg.PermutatedAminoAcid);
                        listAminoAcids.RemoveAt(e.RowIndex + 1);
                    }
                }

            }
            // Check box column. The cell Value still holds the state from before this click,
            // because the edit is not committed yet, so false means the box is being turned on.
            if (e.ColumnIndex == 2)
            {
                if (e.RowIndex >= 0 && e.RowIndex < dgGrid.Rows.Count)
                {
                    if ((bool)(dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == false)
                    {
                        DataGridViewDisableButtonCell but = (DataGridViewDisableButtonCell)dgGrid.Rows[e.RowIndex].Cells[3];
                        but.Enabled = true;
                        permutable[e.RowIndex] = true;
                        // Repaints at once so the button's changed enabled state is visible
                        // without waiting for another redraw.
                        this.Refresh();
                    }
                    else
                    {
                        // amino acids cannot be permutable
                        DataGridViewDisableButtonCell but = (DataGridViewDisableButtonCell)dgGrid.Rows[e.RowIndex].Cells[3];
                        but.Enabled = false;
                        permutable[e.RowIndex] = false;
                        this.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Needs peptideLength and PermutationConstant set beforehand; rebuilding the grid leaves
        /// every box unchecked, so permutable ends up all false.
        /// </summary>
        public void ResetControls()
        {
            ShowPartial();
            permutable = createPermutableArray();
            if (permutable != null)
            {
                for (int i = 0; i < permutable.Length; i++)
                {
                    permutable[i] = false;
                }
            }
        }

        /// <summary>
        /// Copies column 2 of each grid row into an array of peptideLength flags; after ShowPartial
        /// with a positive length the row count equals peptideLength.
        /// </summary>
        private bool[] createPermutableArray()
        {
            bool[] temp = new bool[peptideLength];

            for (int i = 0; i < dgGrid.Rows.Count; i++)
            {
                temp[i] = (bool)dgGrid.Rows[i].Cells[2].Value;
            }

            return temp;


        }

        /// <summary>
        /// Pushes flags into the first min(permutable.Length, peptideLength) rows; for example, 6
        /// flags and length 4 update rows 1 to 4 only. It only enables buttons for true flags and
        /// never disables any, so it fits a freshly built grid. permutable must be non-null.
        /// </summary>
        public void setPermutableCheckBox()
        {
            int tempLength = permutable.Length;
            if (tempLength > peptideLength)
            {
                tempLength = peptideLength;
            }

            for (int i = 0; i < tempLength; i++)
            {
                dgGrid.Rows[i].Cells[2].Value = permutable[i];

                DataGridViewDisableCheckBoxCell chk = (DataGridViewDisableCheckBoxCell)dgGrid.Rows[i].Cells[2];
                chk.Enabled = true;
                if (permutable[i])
                {
                    DataGridViewDisableButtonCell but = (DataGridViewDisableButtonCell)dgGrid.Rows[i].Cells[3];
                    but.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Locks every check box but leaves the buttons as they are; flagDisableAll carries the
        /// locked state into any dialog opened later.
        /// </summary>
        public void DisableControl()
        {
            for (int i = 0; i < dgGrid.Rows.Count; i++)
            {
                DataGridViewDisableCheckBoxCell chk = (DataGridViewDisableCheckBoxCell)dgGrid.Rows[i].Cells[2];
                chk.Enabled = false;
            }
            flagDisableAll = true;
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
        /// The grid fills the control and users cannot add or delete rows, so the row count stays
        /// as ShowPartial set it; the Load and CellContentClick handlers wired here drive the
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgGrid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // dgGrid
            // 
            this.dgGrid.AllowUserToAddRows = false;
            this.dgGrid.AllowUserToDeleteRows = false;
            this.dgGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgGrid.Location = new System.Drawing.Point(0, 0);
            this.dgGrid.Name = "dgGrid";
            this.dgGrid.Size = new System.Drawing.Size(408, 203);
            this.dgGrid.TabIndex = 0;
            this.dgGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGrid_CellContentClick);
            // 
            // ucPartialPermutationGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgGrid);
            this.Name = "ucPartialPermutationGrid";
            this.Size = new System.Drawing.Size(408, 203);
            this.Load += new System.EventHandler(this.ucPartialPermutationGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
