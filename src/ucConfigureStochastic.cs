/*
 * Builds a 26-row grid where each amino-acid letter can be marked as used and given a probability,
 * and keeps running totals of those probabilities in a row of read-only boxes under the grid. The
 * constructor only creates the controls; the Load handler adds the columns and rows, fills the
 * letter labels, greys out the category cells and ticks them from the letter lists below. At run
 * time, clicking the Used box opens or clears that row's probability cell. Entering a probability
 * cell saves its text in oldValue. Every change is then checked and, if rejected, put back from
 * that saved text. After each accepted change CountSum rewrites the total and the nine category
 * sums. Callers read the result through SumPercentage and getPercentageList.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;


namespace ValnoNo
{
    /// <summary>
    /// user control to configure the probability of each amino acid.
    /// This control also calculates the percentage sums of the amino acid categories
    /// </summary>
    public class ucConfigureStochastic : UserControl
    {
        /// <summary>
        /// Row i of the grid takes its category flags from aminoacids[i], so this order must match
        /// the labels in InitialFirstColumnData and the length must match RowCount (26).
        /// </summary>
        private char[] aminoacids = { 'A', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'K', 'L', 'M', 'N', 'P', 'Q', 'R', 'S', 'T', 'V', 'W', 'Y', 'B', 'J', 'O', 'U', 'X', 'Z' };
        /// <summary>
        /// Category membership lists; a letter can sit in several, e.g. 'A' is in tiny, small,
        /// aliphatic and nonpolar, so its probability adds to all four sums, while J, O, U and X
        /// are in none and count only toward the total.
        /// </summary>
        private char[] tiny = { 'A', 'C', 'G', 'S', 'T' };
        private char[] small = { 'A', 'B', 'C', 'D', 'G', 'N', 'P', 'S', 'T', 'V' };
        private char[] aliphatic = { 'A', 'I', 'L', 'V' };
        private char[] aromatic = { 'F', 'H', 'W', 'Y' };
        private char[] nonpolar = { 'A', 'C', 'F', 'G', 'I', 'L', 'M', 'P', 'V', 'W', 'Y' };
        private char[] polar = { 'D', 'E', 'H', 'K', 'N', 'Q', 'R', 'S', 'T', 'Z' };
        private char[] charged = { 'B', 'D', 'E', 'H', 'K', 'R', 'Z' };
        private char[] basic = { 'H', 'K', 'R' };
        private char[] acidic = { 'B', 'D', 'E', 'Z' };
        /// <summary>
        /// Text of the last probability cell entered, used to restore a rejected edit; one value
        /// shared by all rows and overwritten each time a column-2 cell is entered.
        /// </summary>
        private string oldValue;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSumPercentage;
        private System.Windows.Forms.TextBox txtSumTiny;
        private System.Windows.Forms.TextBox txtSumSmall;
        private System.Windows.Forms.TextBox txtSumAliphatic;
        private System.Windows.Forms.TextBox txtSumAromatic;
        private System.Windows.Forms.TextBox txtSumNonpolar;
        private System.Windows.Forms.TextBox txtSumPolar;
        private System.Windows.Forms.TextBox txtSumCharged;
        private System.Windows.Forms.TextBox txtSumBasic;
        private System.Windows.Forms.TextBox txtSumAcidic;

        /// <summary>
        /// get the sum of percentage
        /// </summary>
        public float SumPercentage
        {
            // Parsed with the current culture, which matches how CountSum writes the box with
            // float.ToString; before CountSum has run the box is empty and this returns 0.
            get
            {
                float result = 0;
                if (txtSumPercentage.Text != "" && txtSumPercentage.Text != " ")
                {
                    result = float.Parse(txtSumPercentage.Text);
                }
                return result;
            }
        }

        /// <summary>
        /// The grid has no columns or rows until the Load handler runs, so grid-reading calls such
        /// as getPercentageList only work after the control has loaded.
        /// </summary>
        public ucConfigureStochastic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Columns are added first because every later step addresses cells by index: 0 label, 1
        /// Used, 2 probability, 3 to 11 the categories in the order Tiny, Small, Aliphatic,
        /// Aromatic, Non-polar, Polar, Charged, Basic, Acidic. CellValueChanged is already wired,
        /// so the writes in InitialFirstColumnData and InitialData pass through it; CountSum's null
        /// checks cover category cells not yet set by SetCheckBox.
        /// </summary>
        private void ucConfigureStochastic_Load(object sender, EventArgs e)
        {
            //inital Amino acid table            
            InsertTextBoxIntoGrid("Amino acid", ref dgGrid);
            // Used is the only editable checkbox column (plain type); all category columns are
            // created read-only and therefore of the disable-checkbox type that InitialData casts
            // to.
            InsertCheckBoxIntoGrid("Used", false, ref dgGrid);
            InsertTextBoxIntoGrid("Probability (%)", ref dgGrid);

            InsertCheckBoxIntoGrid("Tiny", true, ref dgGrid);
            InsertCheckBoxIntoGrid("Small", true, ref dgGrid);
            InsertCheckBoxIntoGrid("Aliphatic", true, ref dgGrid);
            InsertCheckBoxIntoGrid("Aromatic", true, ref dgGrid);
            InsertCheckBoxIntoGrid("Non-polar", true, ref dgGrid);
            InsertCheckBoxIntoGrid("Polar", true, ref dgGrid);
            InsertCheckBoxIntoGrid("Charged", true, ref dgGrid);
            InsertCheckBoxIntoGrid("Basic", true, ref dgGrid);
            InsertCheckBoxIntoGrid("Acidic", true, ref dgGrid);
            // Set after the columns exist; with AllowUserToAddRows off, this count stays fixed at
            // one row per letter.
            this.dgGrid.RowCount = 26;
            this.dgGrid.RowHeadersVisible = false;
            this.dgGrid.AllowUserToResizeColumns = false;
            this.dgGrid.AllowUserToResizeRows = false;

            //defind first column data
            InitialFirstColumnData(ref dgGrid);
            //inital data in table
            InitialData(ref dgGrid);            
            //check the checkbox value based on amino acid rule
            SetCheckBox();
        }

        /// <summary>
        /// insert checkbox into grid
        /// </summary>
        /// <param name="headerText"></param>
        /// <param name="readOnly"></param>
        /// <param name="grid"></param>
        public void InsertCheckBoxIntoGrid(string headerText, bool readOnly, ref DataGridView grid)
        {
            // The readOnly flag picks the column type; DisplayIndex set to the current count keeps
            // each new column visually last, matching its position in Columns.
            if (readOnly == true)
            {
                DataGridViewDisableCheckBoxColumn column = new DataGridViewDisableCheckBoxColumn();
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.ReadOnly = readOnly;
                column.TrueValue = true;
                column.Width = 50;
                column.HeaderText = headerText;
                column.FalseValue = false;
                column.DisplayIndex = grid.Columns.Count;

                grid.Columns.Add(column);
            }
            else
            {
                DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.ReadOnly = readOnly;
                column.TrueValue = true;
                column.Width = 50;
                column.HeaderText = headerText;
                column.FalseValue = false;
                column.DisplayIndex = grid.Columns.Count;
                grid.Columns.Add(column);
            }
        }

        /// <summary>
        /// insert textbox into grid
        /// </summary>
        /// <param name="headerText"></param>
        /// <param name="grid"></param>
        public void InsertTextBoxIntoGrid(string headerText, ref DataGridView grid)
        {
            // Column-level ReadOnly stays false; InitialData and EnablePercentage lock and unlock
            // individual probability cells instead.
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.ReadOnly = false;
            column.Width = 75;
            column.HeaderText = headerText;
            column.DisplayIndex = grid.Columns.Count;

            grid.Columns.Insert(grid.Columns.Count, column);
        }

        /// <summary>
        /// initial first column data
        /// </summary>
        /// <param name="grid"></param>
        public void InitialFirstColumnData(ref DataGridView grid)
        {
            // Requires at least 26 rows; the label order here is the same order as the aminoacids
            // field, e.g. row 20 is B and row 25 is Z.
            grid.Columns[0].ReadOnly = true;
            grid.Rows[0].Cells[0].Value = "A = Ala";
            grid.Rows[1].Cells[0].Value = "C = Cys";
            grid.Rows[2].Cells[0].Value = "D = Asp";
            grid.Rows[3].Cells[0].Value = "E = Glu";
            grid.Rows[4].Cells[0].Value = "F = Phe";
            grid.Rows[5].Cells[0].Value = "G = Gly";
            grid.Rows[6].Cells[0].Value = "H = His";
            grid.Rows[7].Cells[0].Value = "I = Ile";
            grid.Rows[8].Cells[0].Value = "K = Lys";
            grid.Rows[9].Cells[0].Value = "L = Leu";
            grid.Rows[10].Cells[0].Value = "M = Met";
            grid.Rows[11].Cells[0].Value = "N = Asn";
            grid.Rows[12].Cells[0].Value = "P = Pro";
            grid.Rows[13].Cells[0].Value = "Q = Gln";
            grid.Rows[14].Cells[0].Value = "R = Arg";
            grid.Rows[15].Cells[0].Value = "S = Ser";
            grid.Rows[16].Cells[0].Value = "T = Thr";
            grid.Rows[17].Cells[0].Value = "V = Val";
            grid.Rows[18].Cells[0].Value = "W = Trp";
            grid.Rows[19].Cells[0].Value = "Y = Tyr";
            grid.Rows[20].Cells[0].Value = "B = Asx";
            grid.Rows[21].Cells[0].Value = "J = ---";
            grid.Rows[22].Cells[0].Value = "O = ---";
            grid.Rows[23].Cells[0].Value = "U = ---";
            grid.Rows[24].Cells[0].Value = "X = Xaa";
            grid.Rows[25].Cells[0].Value = "Z = Glx";
        }

        /// <summary>
        /// inital Amino acid Default Data, set Used be false, Percentage be empty and read-only, category cells grey and disabled
        /// </summary>
        private void InitialData(ref DataGridView grid)
        {
            //initial default value          
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                // Used starts unchecked and the probability blank; the blank text counts as 0 in
                // ToNumber and passes isNumber when CellValueChanged sees it.
                grid.Rows[i].Cells[1].Value = false;
                grid.Rows[i].Cells[2].Value = "";
                grid.Rows[i].Cells[3].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[4].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[5].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[6].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[7].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[8].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[9].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[10].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[11].Style.BackColor = Color.Gainsboro;
                grid.Rows[i].Cells[3].Style.SelectionBackColor = Color.Gainsboro;
                grid.Rows[i].Cells[4].Style.SelectionBackColor = Color.Gainsboro;
                grid.Rows[i].Cells[5].Style.SelectionBackColor = Color.Gainsboro;
                grid.Rows[i].Cells[6].Style.SelectionBackColor = Color.Gainsboro;
                grid.Rows[i].Cells[7].Style.SelectionBackColor = Color.Gainsboro;
                grid.Rows[i].Cells[8].Style.SelectionBackColor = Color.Gainsboro;
                grid.Rows[i].Cells[9].Style.SelectionBackColor = Color.Gainsboro;
                grid.Rows[i].Cells[10].Style.SelectionBackColor = Color.Gainsboro;
                grid.Rows[i].Cells[11].Style.SelectionBackColor = Color.Gainsboro;
                // The probability cell stays locked until its Used box is ticked.
                grid.Rows[i].Cells[2].ReadOnly = true;
            }

            //initial checkbox value
            for (int col = 3; col < this.dgGrid.Columns.Count; col++)
            {
                // Every column from index 3 onward is cast to the disable-checkbox cell type, so a
                // column of another type added after column 2 would make this cast throw.
                for (int row = 0; row < this.dgGrid.Rows.Count; row++)
                {
                    DataGridViewDisableCheckBoxCell chkRow = (DataGridViewDisableCheckBoxCell)this.dgGrid.Rows[row].Cells[col];
                    chkRow.Enabled = false;
                }
            }
        }

        /// <summary>
        /// check the category checkboxes of each amino acid
        /// </summary>
        private void SetCheckBox()
        {
            // Writes true or false into each category cell from the letter lists; e.g. row 2 ('D')
            // gets Small, Polar, Charged and Acidic ticked.
            for (int i = 0; i < aminoacids.Length; i++)
            {
                char c = this.aminoacids[i];

                this.dgGrid.Rows[i].Cells[3].Value = belongToTiny(c);
                this.dgGrid.Rows[i].Cells[4].Value = belongToSmall(c);
                this.dgGrid.Rows[i].Cells[5].Value = belongToAliphatic(c);
                this.dgGrid.Rows[i].Cells[6].Value = belongToAromatic(c);
                this.dgGrid.Rows[i].Cells[7].Value = belongToNonpolar(c);
                this.dgGrid.Rows[i].Cells[8].Value = belongToPolar(c);
                this.dgGrid.Rows[i].Cells[9].Value = belongToCharged(c);
                this.dgGrid.Rows[i].Cells[10].Value = belongToBasic(c);
                this.dgGrid.Rows[i].Cells[11].Value = belongToAcidic(c);
            }
        }

        /// <summary>
        /// count the sum of each category in percentage
        /// </summary>
        private void CountSum()
        {
            // Adds each row's probability to the total and to every category whose cell is true.
            // The Used flag is not read; unused rows hold blank text and add 0. Example: A = 10
            // and D = 20 give a total of 30, Small 30, Tiny 10, Aliphatic 10, Non-polar 10, Polar
            // 20, Charged 20, Acidic 20, Aromatic 0 and Basic 0.
            float sum = 0;
            float sumTiny = 0;
            float sumSmall = 0;
            float sumAliphatic = 0;
            float sumAromatic = 0;
            float sumNonpolar = 0;
            float sumPolar = 0;
            float sumCharged = 0;
            float sumBasic = 0;
            float sumAcidic = 0;

            for (int i = 0; i < dgGrid.Rows.Count; i++)
            {
                // Rows whose probability cell has no value yet are skipped, which happens while
                // InitialData is still filling rows.
                if (dgGrid.Rows[i].Cells[2].Value != null)
                {
                    sum += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                    // Category cells are null until SetCheckBox runs, so each flag is checked for
                    // null before the cast to bool.
                    if (dgGrid.Rows[i].Cells[3].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[3].Value == true)
                        {
                            sumTiny += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                    if (dgGrid.Rows[i].Cells[4].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[4].Value == true)
                        {
                            sumSmall += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                    if (dgGrid.Rows[i].Cells[5].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[5].Value == true)
                        {
                            sumAliphatic += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                    if (dgGrid.Rows[i].Cells[6].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[6].Value == true)
                        {
                            sumAromatic += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                    if (dgGrid.Rows[i].Cells[7].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[7].Value == true)
                        {
                            sumNonpolar += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                    if (dgGrid.Rows[i].Cells[8].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[8].Value == true)
                        {
                            sumPolar += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                    if (dgGrid.Rows[i].Cells[9].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[9].Value == true)
                        {
                            sumCharged += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                    if (dgGrid.Rows[i].Cells[10].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[10].Value == true)
                        {
                            sumBasic += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                    if (dgGrid.Rows[i].Cells[11].Value != null)
                    {
                        if ((bool)dgGrid.Rows[i].Cells[11].Value == true)
                        {
                            sumAcidic += ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                }
            }

            // Written with the current culture; SumPercentage parses the total back with the same
            // culture.
            this.txtSumPercentage.Text = sum.ToString();
            this.txtSumTiny.Text = sumTiny.ToString();
            this.txtSumSmall.Text = sumSmall.ToString();
            this.txtSumAliphatic.Text = sumAliphatic.ToString();
            this.txtSumAromatic.Text = sumAromatic.ToString();
            this.txtSumNonpolar.Text = sumNonpolar.ToString();
            this.txtSumPolar.Text = sumPolar.ToString();
            this.txtSumCharged.Text = sumCharged.ToString();
            this.txtSumBasic.Text = sumBasic.ToString();
            this.txtSumAcidic.Text = sumAcidic.ToString();
        }

        /// <summary>
        /// if str is empty return 0
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private float ToNumber(string str)
        {
            // Parsing uses the invariant culture, so '.' is the decimal separator whatever the
            // user's locale: "12.5" gives 12.5. Text that float.Parse cannot read makes it throw,
            // so callers rely on cells having passed isNumber.
            float result = 0;
            // Empty or all-whitespace text counts as 0, which covers the blank values this control
            // writes into probability cells. Any other text goes straight to float.Parse.
            if (str.Trim() != "")
            {
                result = float.Parse(str, CultureInfo.InvariantCulture);
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Linear scan with no early exit; returns true when ch equals any entry, e.g. 'C' gives
        /// true and 'B' gives false. The other belongTo methods below work the same way on their
        /// own lists.
        /// </summary>
        private bool belongToTiny(char ch)
        {
            bool result = false;
            for (int i = 0; i < tiny.Length; i++)
            {
                if (ch.CompareTo(tiny[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        private bool belongToSmall(char ch)
        {
            bool result = false;
            for (int i = 0; i < small.Length; i++)
            {
                if (ch.CompareTo(small[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        private bool belongToAliphatic(char ch)
        {
            bool result = false;
            for (int i = 0; i < aliphatic.Length; i++)
            {
                if (ch.CompareTo(aliphatic[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 'H' is both aromatic here and basic and charged below, so its probability adds to all
        /// three sums.
        /// </summary>
        private bool belongToAromatic(char ch)
        {
            bool result = false;
            for (int i = 0; i < aromatic.Length; i++)
            {
                if (ch.CompareTo(aromatic[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        private bool belongToNonpolar(char ch)
        {
            bool result = false;
            for (int i = 0; i < nonpolar.Length; i++)
            {
                if (ch.CompareTo(nonpolar[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        private bool belongToPolar(char ch)
        {
            bool result = false;
            for (int i = 0; i < polar.Length; i++)
            {
                if (ch.CompareTo(polar[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        private bool belongToCharged(char ch)
        {
            bool result = false;
            for (int i = 0; i < charged.Length; i++)
            {
                if (ch.CompareTo(charged[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        private bool belongToBasic(char ch)
        {
            bool result = false;
            for (int i = 0; i < basic.Length; i++)
            {
                if (ch.CompareTo(basic[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// B and Z count as acidic, charged and small or polar, so their probabilities reach
        /// several sums at once.
        /// </summary>
        private bool belongToAcidic(char ch)
        {
            bool result = false;
            for (int i = 0; i < acidic.Length; i++)
            {
                if (ch.CompareTo(acidic[i]) == 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// enable or disabled Percentage when checkbox's state change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Used column reacts; the category checkboxes are read-only and disabled.
            if (e.ColumnIndex == 1)
            {
                // While the click is being handled, the checkbox edit is not yet committed, so
                // Value still holds the state before the click: false here means the box is being
                // ticked, which unlocks the cell.
                if (!(bool)dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                {
                    EnablePercentage(e.RowIndex, true);
                }
                else
                {
                    EnablePercentage(e.RowIndex, false);
                }
                CountSum();
            }
        }

        /// <summary>
        /// Clearing and locking go together so an unused row never keeps a probability that would
        /// still count toward the sums.
        /// </summary>
        private void EnablePercentage(int rowIdx, bool isEnable)
        {
            if (!isEnable)
            {
                // A single space rather than "" is written; this write fires CellValueChanged,
                // which accepts blank text, counts it as 0 and recomputes the sums.
                dgGrid.Rows[rowIdx].Cells[2].Value = " ";
            }
            dgGrid.Rows[rowIdx].Cells[2].ReadOnly = !isEnable;
        }

        /// <summary>
        /// Programmatic writes also land here, including the reverts below, which re-enter this
        /// handler with oldValue. oldValue always passes the checks and recomputes the sums.
        /// </summary>
        private void dgGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                // Assumes the cell holds a value; InitialData gives every probability cell ""
                // before any edit.
                string value = this.dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (!isNumber(value))
                {
                    MessageBox.Show("Input value must be number!", "Warning");
                    dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                    return;
                }
                    // Values from 0 to 100 inclusive pass; the minus sign is already rejected by
                    // isNumber.
                    if (ToNumber(value) < 0 || ToNumber(value) > 100)
                {
                    MessageBox.Show("Probability value must be more than 0 and less than 100!", "Warning");
                    dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                    return;
                }
                CountSum();
            }
            // Runs after every cell change, not only probability edits. Example: other rows total
            // 95 and a cell is changed from 0 to 10, so CountSum shows 105. The cell is set back
            // to "0", the nested call brings the total back to 95, and CountSum runs once more.
            if (SumPercentage > 100)
            {
                MessageBox.Show("The collective probability of all amino acids must be 100%!", "Error");
                dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                CountSum();
            }
        }

        private void dgGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                // Stored before any edit starts, so it holds the cell's last accepted text.
                oldValue = dgGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (oldValue == "")
                {
                    // A blank cell is saved as "0" so that a revert writes a number.
                    oldValue = "0";
                }
            }
        }

        /// <summary>
        /// Accepts blank or all-whitespace text, and otherwise only digits and '.' that
        /// float.TryParse can also read. Examples: " " gives true, "12.5" gives true, "-3" gives
        /// false, and "1.2.3" passes the character test but fails TryParse.
        /// </summary>
        private bool isNumber(string value)
        {
            bool result = true;
            for (int i = 0; i < value.Length; i++)
            {
                if (!Char.IsDigit(value, i) && value[i] != '.')
                {
                    result = false;
                }

                // Inside the loop, this resets the result to true on every pass when the whole
                // text is blank, so whitespace-only input is accepted.
                if (value.Trim() == "")
                {
                    result = true;
                }
            }
            if (result && value.Trim() != "")
            {
                float parsed;
                result = float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed);
            }
            return result;
        }

        /// <summary>
        /// get percentage list from user define(one element for one letter)
        /// </summary>
        /// <returns></returns>
        public float[] getPercentageList()
        {
            // Index i is row i, which is aminoacids[i]: index 0 is A, 20 is B and 25 is Z. Blank
            // and unused cells give 0.
            float[] percentage = new float[26];
            for (int i = 0; i < 26; i++)
            {
                percentage[i] = ToNumber(dgGrid.Rows[i].Cells[2].Value.ToString());
            }
            return percentage;
        }

        private void dgGrid_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// ajust Key behavior.
        /// Tab key: jump from the percentage input to the first column of the next row
        /// </summary>
        private void dgGrid_KeyDown(object sender, KeyEventArgs e)
        {
            //handle tab
            if (e.KeyCode == Keys.Tab)
            {
                //jump to first column of next row
                if ((dgGrid.CurrentCell.ColumnIndex == 2) && (dgGrid.CurrentCell.RowIndex < 25))
                {
                    // Moves from a probability cell to the label cell of the next row. The second
                    // check below then no longer matches because the current column is now 0.
                    int row = dgGrid.CurrentCell.RowIndex + 1;
                    int col = 0;
                    dgGrid.CurrentCell = dgGrid[col, row];
                }
                if ((dgGrid.CurrentCell.ColumnIndex == 2) && (dgGrid.CurrentCell.RowIndex == 25))
                {
                    // On the last row (25) there is no next row, so the current cell stays on its
                    // probability cell.
                    dgGrid.CurrentCell = dgGrid.Rows[25].Cells[2];

                }
            }
        }

        /// <summary>
        /// Disposes the components container before the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the grid's value, key, enter and click handlers plus the Load handler, and turns
        /// off adding and deleting rows. The sum boxes sit under the grid with 50-pixel spacing:
        /// with columns 75, 50 and 75 wide, the first category column starts at x = 200, so Tiny's
        /// box at 207 sits under it and Small's at 257 under the next.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgGrid = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSumPercentage = new System.Windows.Forms.TextBox();
            this.txtSumTiny = new System.Windows.Forms.TextBox();
            this.txtSumSmall = new System.Windows.Forms.TextBox();
            this.txtSumAliphatic = new System.Windows.Forms.TextBox();
            this.txtSumAromatic = new System.Windows.Forms.TextBox();
            this.txtSumNonpolar = new System.Windows.Forms.TextBox();
            this.txtSumPolar = new System.Windows.Forms.TextBox();
            this.txtSumCharged = new System.Windows.Forms.TextBox();
            this.txtSumBasic = new System.Windows.Forms.TextBox();
            this.txtSumAcidic = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // dgGrid
            // 
            this.dgGrid.AllowUserToAddRows = false;
            this.dgGrid.AllowUserToDeleteRows = false;
            this.dgGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGrid.Location = new System.Drawing.Point(3, 3);
            this.dgGrid.Name = "dgGrid";
            this.dgGrid.Size = new System.Drawing.Size(671, 476);
            this.dgGrid.TabIndex = 0;
            this.dgGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGrid_CellValueChanged);
            this.dgGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgGrid_KeyDown);
            this.dgGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGrid_CellEnter);
            this.dgGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgGrid_KeyPress);
            this.dgGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGrid_CellContentClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 487);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Sum (%)";
            // 
            // txtSumPercentage
            // 
            this.txtSumPercentage.Location = new System.Drawing.Point(133, 484);
            this.txtSumPercentage.Name = "txtSumPercentage";
            this.txtSumPercentage.ReadOnly = true;
            this.txtSumPercentage.Size = new System.Drawing.Size(65, 20);
            this.txtSumPercentage.TabIndex = 2;
            // 
            // txtSumTiny
            // 
            this.txtSumTiny.Location = new System.Drawing.Point(207, 484);
            this.txtSumTiny.Name = "txtSumTiny";
            this.txtSumTiny.ReadOnly = true;
            this.txtSumTiny.Size = new System.Drawing.Size(45, 20);
            this.txtSumTiny.TabIndex = 2;
            // 
            // txtSumSmall
            // 
            this.txtSumSmall.Location = new System.Drawing.Point(257, 484);
            this.txtSumSmall.Name = "txtSumSmall";
            this.txtSumSmall.ReadOnly = true;
            this.txtSumSmall.Size = new System.Drawing.Size(45, 20);
            this.txtSumSmall.TabIndex = 2;
            // 
            // txtSumAliphatic
            // 
            this.txtSumAliphatic.Location = new System.Drawing.Point(307, 484);
            this.txtSumAliphatic.Name = "txtSumAliphatic";
            this.txtSumAliphatic.ReadOnly = true;
            this.txtSumAliphatic.Size = new System.Drawing.Size(45, 20);
            this.txtSumAliphatic.TabIndex = 2;
            // 
            // txtSumAromatic
            // 
            this.txtSumAromatic.Location = new System.Drawing.Point(357, 484);
            this.txtSumAromatic.Name = "txtSumAromatic";
            this.txtSumAromatic.ReadOnly = true;
            this.txtSumAromatic.Size = new System.Drawing.Size(45, 20);
            this.txtSumAromatic.TabIndex = 2;
            // 
            // txtSumNonpolar
            // 
            this.txtSumNonpolar.Location = new System.Drawing.Point(407, 484);
            this.txtSumNonpolar.Name = "txtSumNonpolar";
            this.txtSumNonpolar.ReadOnly = true;
            this.txtSumNonpolar.Size = new System.Drawing.Size(45, 20);
            this.txtSumNonpolar.TabIndex = 2;
            // 
            // txtSumPolar
            // 
            this.txtSumPolar.Location = new System.Drawing.Point(457, 484);
            this.txtSumPolar.Name = "txtSumPolar";
            this.txtSumPolar.ReadOnly = true;
            this.txtSumPolar.Size = new System.Drawing.Size(45, 20);
            this.txtSumPolar.TabIndex = 2;
            // 
            // txtSumCharged
            // 
            this.txtSumCharged.Location = new System.Drawing.Point(507, 484);
            this.txtSumCharged.Name = "txtSumCharged";
            this.txtSumCharged.ReadOnly = true;
            this.txtSumCharged.Size = new System.Drawing.Size(45, 20);
            this.txtSumCharged.TabIndex = 2;
            // 
            // txtSumBasic
            // 
            this.txtSumBasic.Location = new System.Drawing.Point(557, 484);
            this.txtSumBasic.Name = "txtSumBasic";
            this.txtSumBasic.ReadOnly = true;
            this.txtSumBasic.Size = new System.Drawing.Size(45, 20);
            this.txtSumBasic.TabIndex = 2;
            // 
            // txtSumAcidic
            // 
            this.txtSumAcidic.Location = new System.Drawing.Point(607, 484);
            this.txtSumAcidic.Name = "txtSumAcidic";
            this.txtSumAcidic.ReadOnly = true;
            this.txtSumAcidic.Size = new System.Drawing.Size(45, 20);
            this.txtSumAcidic.TabIndex = 2;
            // 
            // ucConfigureStochastic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSumAcidic);
            this.Controls.Add(this.txtSumBasic);
            this.Controls.Add(this.txtSumPolar);
            this.Controls.Add(this.txtSumAromatic);
            this.Controls.Add(this.txtSumCharged);
            this.Controls.Add(this.txtSumNonpolar);
            this.Controls.Add(this.txtSumAliphatic);
            this.Controls.Add(this.txtSumSmall);
            this.Controls.Add(this.txtSumTiny);
            this.Controls.Add(this.txtSumPercentage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgGrid);
            this.Name = "ucConfigureStochastic";
            this.Size = new System.Drawing.Size(678, 509);
            this.Load += new System.EventHandler(this.ucConfigureStochastic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
