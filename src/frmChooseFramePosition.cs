/*
 * Dialog that chooses where a copied or cut frame will be placed on the grid before it is pasted.
 * The caller must fill the public fields (ListSlides, ListFrames, frmParent, GridTable, CopyFrame,
 * cutMode, CurrentCell) before the form loads, because the Load handler reads all of them. Load
 * offers up to three start positions: CurrentCell if utilities.isReadyCell accepts it, and the
 * first fitting cells found by a left-to-right scan and by a top-to-bottom scan. The user can edit
 * the scanned rows and columns in 1-based form; radio changes and leaving a box recheck the
 * position and enable or disable OK and Apply. OK and Apply set CopyFrame's name and position and
 * pass a clone to frmParent.updateCopyFrame or updateCutFrame, with applyFlag and applyTimes
 * tracking earlier applies.
 */
namespace ValnoNo
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmChooseFramePosition : Form
    {
        public ArrayList ListSlides;
        public ArrayList ListFrames;
        public MainForm frmParent;
        /// <summary>
        /// Occupancy grid passed unchanged to every utilities.isReadyCell and FindReadyCell call;
        /// its bounds are given separately as frmParent.ArrayHeight and ArrayWidth.
        /// </summary>
        public char[,] GridTable;
        /// <summary>
        /// Frame being pasted; Load reads its Name, Width and Height, and OK and Apply overwrite
        /// its Name and position before passing a clone to frmParent.
        /// </summary>
        public PFrame CopyFrame;
        /// <summary>
        /// Set by the caller before Load; when true, CutFrame is captured and every update goes
        /// through updateCutFrame instead of updateCopyFrame.
        /// </summary>
        public bool cutMode;
        /// <summary>
        /// Clone of CopyFrame taken in Load, and passed as the first argument of every
        /// updateCutFrame call.
        /// </summary>
        private PFrame CutFrame;
        /// <summary>
        /// Position offered as the first choice; may be null, in which case the current-cell option
        /// is hidden.
        /// </summary>
        public Cell CurrentCell;
        private utilities util;
        private Cell cell1;
        private Cell cell2;
        /// <summary>
        /// Stays false until a radio handler first runs with its button checked, so the Checked
        /// assignments made during Load are not validated; after that, each check of radioCell1 or
        /// radioCell2 revalidates its typed position.
        /// </summary>
        private bool flag;
        /// <summary>
        /// True after Apply until the user changes a radio or types a digit or backspace in a cell
        /// box; while true, OK closes without another update call.
        /// </summary>
        private bool applyFlag;
        /// <summary>
        /// Whether CurrentCell exists and isReadyCell accepted it for the frame's height and width.
        /// </summary>
        private bool hasReadCurrentCell;
        /// <summary>
        /// Number of Apply clicks that passed the name check; forwarded as the count argument, and
        /// OK passes one more.
        /// </summary>
        private int applyTimes;
        private string oldFrameName;
        private IContainer components; 
        private Button butOK;
        private Button butCancel;
        private Button butApply;
        private Panel panel1;
        private TextBox txtFrameName;
        private Label label1;
        private Label label6;
        private GroupBox groupBox1;
        private TextBox numCell2Column;
        private TextBox textBox4;
        private TextBox numCell1Column;
        private TextBox numCell2Row;
        private TextBox textBox3;
        private TextBox numCell1Row;
        private Label label5;
        private Label label3;
        private Label label4;
        private Label label2;
        private RadioButton radioCell1;
        private RadioButton radioCell2;
        private TextBox numCurrentCellColumn;
        private TextBox numCurrentCellRow;
        private Label label8;
        private Label label7;
        private RadioButton radioCurrentCell;

        public frmChooseFramePosition()
        {
            this.InitializeComponent();
            this.util = new utilities();
            this.flag = false;
            this.applyFlag = false;
            this.cutMode = false;
            this.hasReadCurrentCell = false;
        }

        private void frmChooseFramePosition_Load(object sender, EventArgs e)
        {
            // The clone is taken here, before this form changes any field of CopyFrame.
            if (this.cutMode)
                this.CutFrame = this.CopyFrame.Clone();

            this.Text = "Pasting";
            this.applyTimes = 0;

            this.txtFrameName.Text = this.CopyFrame.Name;
            this.oldFrameName = this.CopyFrame.Name;

            int width = this.CopyFrame.Width;
            int height = this.CopyFrame.Height;

			// isReadyCell takes the 0-based row and column, the frame's height and width, the
			// grid, and the grid's bounds from frmParent.
			if (CurrentCell != null)
				this.hasReadCurrentCell = this.util.isReadyCell(this.CurrentCell.numRow, this.CurrentCell.numCol, height, width, this.GridTable, this.frmParent.ArrayHeight, this.frmParent.ArrayWidth);
			else
				this.hasReadCurrentCell = false;
            if (this.hasReadCurrentCell)
            {
                this.radioCurrentCell.Visible = true;
                this.label7.Visible = true;
                this.label8.Visible = true;
                this.numCurrentCellRow.Visible = true;
                this.numCurrentCellColumn.Visible = true;
                this.radioCurrentCell.Text = "";
                this.radioCurrentCell.Checked = true;
                // Cells are 0-based internally and shown 1-based: row index 3 is displayed as 4,
                // and GetCellValue undoes this shift.
                this.numCurrentCellRow.Text = (this.CurrentCell.numRow + 1).ToString();
                this.numCurrentCellColumn.Text = (this.CurrentCell.numCol + 1).ToString();
            }
            else
            {
                this.radioCurrentCell.Visible = false;
                this.label7.Visible = false;
                this.label8.Visible = false;
                this.numCurrentCellRow.Visible = false;
                this.numCurrentCellColumn.Visible = false;
            }
            // Two scans starting at (0,0) for a cell where the frame fits, one left-to-right and
            // one top-to-bottom; either may return null, which hides its option below.
            this.cell1 = this.util.FindReadyCell_FromLtoR(height, width, this.GridTable, 0, 0, this.frmParent.ArrayHeight, this.frmParent.ArrayWidth, this.ListSlides);
            this.cell2 = this.util.FindReadyCell_FromTtoB(height, width, this.GridTable, 0, 0, this.frmParent.ArrayHeight, this.frmParent.ArrayWidth, this.ListSlides);
            this.radioCell1.Visible = true;
            this.radioCell2.Visible = true;
            this.radioCell1.Text = "";
            this.radioCell2.Text = "";
            // With a usable current cell, that option stays checked and both editable pairs start
            // disabled; otherwise the left-to-right option is checked and only its boxes are
            // editable.
            if (this.hasReadCurrentCell)
            {
                this.radioCell1.Checked = false;
                this.radioCell1.Enabled = true;
                this.radioCell2.Enabled = true;
                this.numCell1Row.Enabled = false;
                this.numCell1Column.Enabled = false;
                this.numCell2Row.Enabled = false;
                this.numCell2Column.Enabled = false;
            }
            else
            {
                this.radioCell1.Checked = true;
                this.radioCell1.Enabled = true;
                this.radioCell2.Enabled = true;

                this.numCell1Row.Enabled = true;
                this.numCell1Column.Enabled = true;
                this.numCell2Row.Enabled = false;
                this.numCell2Column.Enabled = false;
            }
            if (this.cell1 != null)
            {
                this.numCell1Row.Text = (this.cell1.numRow + 1).ToString();
                this.numCell1Column.Text = (this.cell1.numCol + 1).ToString();

            }
            else
            {
                this.radioCell1.Visible = false;
                this.numCell1Row.Visible = false;
                this.numCell1Column.Visible = false;
            }
            if (this.cell2 != null)
            {
                this.numCell2Row.Text = (this.cell2.numRow + 1).ToString();
                this.numCell2Column.Text = (this.cell2.numCol + 1).ToString();
            }
            else
            {
                this.radioCell2.Visible = false;
                this.numCell2Row.Visible = false;
                this.numCell2Column.Visible = false;
            }

            // radioCell1 is only checked here when no current cell is usable; if the left-to-right
            // scan found nothing, fall back to the top-to-bottom result, or disable OK and Apply
            // when neither exists.
            if (this.cell1 == null && this.radioCell1.Checked)
            {
                if (this.cell2 != null)
                {
                    this.radioCell2.Checked = true;
                }
                else
                {
                    this.butOK.Enabled = false;
                    this.butApply.Enabled = false;
                }
            }

            if (cell1 == null && cell2 == null)
            {
                this.radioCell1.Visible = false;
                this.numCell1Row.Visible = false;
                this.numCell1Column.Visible = false;
                this.radioCell2.Visible = false;
                this.numCell2Row.Visible = false;
                this.numCell2Column.Visible = false;

                this.label6.Text = "There is no available space for this sequence!";
            }
        }

        /// <summary>
        /// Checks the name, then, unless an Apply already sent the current choices, renames and
        /// positions CopyFrame and sends one clone to frmParent before closing.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            // The trimmed name must differ from every frame Name in ListFrames; on failure the
            // dialog stays open.
            if (!this.isUniqueName(this.txtFrameName.Text.Trim()))
            {
                MessageBox.Show("Please enter a unique frame name.", "Pasting");
                return;
            }
            // When applyFlag is set, nothing changed since the last Apply, so no further update
            // call is made and the form just closes.
            if (!this.applyFlag)
            {
                // An empty box keeps CopyFrame's existing name; otherwise the first sequence and
                // first permutation, when present, take the same trimmed name.
                if (this.txtFrameName.Text != "")
                {
                    this.CopyFrame.Name = this.txtFrameName.Text.Trim();
                    if (this.CopyFrame.ListSequences.Count > 0)
                        ((Sequence)this.CopyFrame.ListSequences[0]).Name = this.CopyFrame.Name;
                    if (this.CopyFrame.ListPermutations.Count > 0)
                        ((Permuation)this.CopyFrame.ListPermutations[0]).Name = this.CopyFrame.Name;
                }

                // The three radios share groupBox1, so at most one of these branches applies;
                // GetCellValue turns the typed 1-based values back into 0-based indices.
                if (this.hasReadCurrentCell && this.radioCurrentCell.Checked)
                {
                    this.CopyFrame.SetFramePosition(this.CurrentCell.numRow, this.CurrentCell.numCol);
                }

                if (this.radioCell1.Checked)
                {
                    Cell cellValue = this.GetCellValue(1);
                    this.CopyFrame.SetFramePosition(cellValue.numRow, cellValue.numCol);
                }
                if (this.radioCell2.Checked)
                {
                    Cell cell2 = this.GetCellValue(2);
                    this.CopyFrame.SetFramePosition(cell2.numRow, cell2.numCol);
                }

                // The count is 1 when no Apply happened, otherwise applyTimes + 1; after two
                // Applies, OK passes 3.
                if (this.applyTimes != 0)
                {
                    if (!this.cutMode)
                    {
                        this.frmParent.updateCopyFrame(this.CopyFrame.Clone(), this.applyTimes + 1);
                    }
                    else
                    {
                        this.frmParent.updateCutFrame(this.CutFrame, this.CopyFrame.Clone(), this.applyTimes + 1);
                    }
                }
                else if (!this.cutMode)
                {
                    this.frmParent.updateCopyFrame(this.CopyFrame.Clone(), 1);
                }
                else
                {
                    this.frmParent.updateCutFrame(this.CutFrame, this.CopyFrame.Clone(), 1);
                }
            }
            this.Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Pastes without closing: each click increments applyTimes and passes the new value, so
        /// the first Apply sends 1 and the second 2. Unlike OK, only the frame's Name is set here;
        /// sequence and permutation names are left as they are.
        /// </summary>
        private void butApply_Click(object sender, EventArgs e)
        {
            if (!this.isUniqueName(this.txtFrameName.Text.Trim()))
            {
                MessageBox.Show("Please enter a unique frame name.", "Pasting");
                return;
            }
            this.applyFlag = true;
            this.applyTimes++;
            if (this.txtFrameName.Text != "")
            {
                this.CopyFrame.Name = this.txtFrameName.Text.Trim();
            }
            if (this.hasReadCurrentCell && this.radioCurrentCell.Checked)
            {
                this.CopyFrame.SetFramePosition(this.CurrentCell.numRow, this.CurrentCell.numCol);
            }
            if (this.radioCell1.Checked)
            {
                Cell cellValue = this.GetCellValue(1);
                this.CopyFrame.SetFramePosition(cellValue.numRow, cellValue.numCol);
            }
            if (this.radioCell2.Checked)
            {
                Cell cell2 = this.GetCellValue(2);
                this.CopyFrame.SetFramePosition(cell2.numRow, cell2.numCol);
            }
            if (!this.cutMode)
            {
                this.frmParent.updateCopyFrame(this.CopyFrame.Clone(), this.applyTimes);
            }
            else
            {
                this.frmParent.updateCutFrame(this.CutFrame, this.CopyFrame.Clone(), this.applyTimes);
            }
        }

        /// <summary>
        /// Also wired to radioCurrentCell, so selecting the current cell runs this with radioCell1
        /// unchecked and only disables the first pair of boxes. Any change clears applyFlag so the
        /// next OK sends an update again.
        /// </summary>
        private void radioCell1_CheckedChanged(object sender, EventArgs e)
        {
            this.applyFlag = false;
            if (this.radioCell1.Checked)
            {
                this.numCell1Row.Enabled = true;
                this.numCell1Column.Enabled = true;
                this.numCell2Row.Enabled = false;
                this.numCell2Column.Enabled = false;
                // Skipped on the first checked call, which comes from Load; later calls validate
                // the typed position and set OK, Apply and the label to match.
                if (this.flag)
                {
                    int width = this.CopyFrame.Width;
                    int height = this.CopyFrame.Height;
                    Cell cellValue = this.GetCellValue(1);
                    if (cellValue != null)
                    {
                        bool flag = this.util.isReadyCell(cellValue.numRow, cellValue.numCol, height, width, this.GridTable, this.frmParent.ArrayHeight, this.frmParent.ArrayWidth);
                        if (!flag)
                        {
                            this.butApply.Enabled = false;
                            this.butOK.Enabled = false;
                            this.label6.Text = "The position is not ready for frame! Please choose another position.";
                        }
                        else
                        {
                            this.butApply.Enabled = true;
                            this.butOK.Enabled = true;
                            this.label6.Text = "Start position";
                        }
                    }
                }
                this.flag = true;
            }
            else
            {
                this.numCell1Row.Enabled = false;
                this.numCell1Column.Enabled = false;
            }
        }

        /// <summary>
        /// Same steps as radioCell1_CheckedChanged, for the top-to-bottom option and its boxes.
        /// </summary>
        private void radioCell2_CheckedChanged(object sender, EventArgs e)
        {
            this.applyFlag = false;
            if (this.radioCell2.Checked)
            {
                this.numCell2Row.Enabled = true;
                this.numCell2Column.Enabled = true;
                this.numCell1Row.Enabled = false;
                this.numCell1Column.Enabled = false;
                if (this.flag)
                {
                    int width = this.CopyFrame.Width;
                    int height = this.CopyFrame.Height;
                    Cell cellValue = this.GetCellValue(2);
                    if (cellValue != null)
                    {
                        bool flag = this.util.isReadyCell(cellValue.numRow, cellValue.numCol, height, width, this.GridTable, this.frmParent.ArrayHeight, this.frmParent.ArrayWidth);
                        if (!flag)
                        {
                            this.butApply.Enabled = false;
                            this.butOK.Enabled = false;
                            this.label6.Text = "The position is not ready for frame! Please choose another position.";
                        }
                        else
                        {
                            this.butApply.Enabled = true;
                            this.butOK.Enabled = true;
                            this.label6.Text = "Start position";
                        }
                    }
                }
                this.flag = true;
            }
            else
            {
                this.numCell2Row.Enabled = false;
                this.numCell2Column.Enabled = false;
            }
        }

        /// <summary>
        /// Reads the row and column boxes of option 1 or 2 and returns them as a 0-based Cell. An
        /// empty box is first filled with "0"; values above zero are decremented, so "5" becomes 4
        /// while both "0" and "1" become 0. For any other number this method sets no fields on the
        /// new Cell.
        /// </summary>
        public Cell GetCellValue(int number)
        {
            Cell cell1 = new Cell();
            if (number == 1)
            {
                if (this.numCell1Row.Text == "")
                {
                    this.numCell1Row.Text = "0";
                }
                if (this.numCell1Column.Text == "")
                {
                    this.numCell1Column.Text = "0";
                }
                // int.Parse throws on text that is not an integer or that exceeds the int range.
                int num = int.Parse(this.numCell1Row.Text.Trim());
                if (num > 0)
                {
                    num--;
                }
                cell1.numRow = num;
                int num2 = int.Parse(this.numCell1Column.Text.Trim());
                if (num2 > 0)
                {
                    num2--;
                }
                cell1.numCol = num2;
            }
            if (number == 2)
            {
                if (this.numCell2Row.Text == "")
                {
                    this.numCell2Row.Text = "0";
                }
                if (this.numCell2Column.Text == "")
                {
                    this.numCell2Column.Text = "0";
                }
                int num3 = int.Parse(this.numCell2Row.Text.Trim());
                if (num3 > 0)
                {
                    num3--;
                }
                cell1.numRow = num3;
                int num4 = int.Parse(this.numCell2Column.Text.Trim());
                if (num4 > 0)
                {
                    num4--;
                }
                cell1.numCol = num4;
            }
            return cell1;
        }

        /// <summary>
        /// Shared KeyPress handler of the four editable cell boxes: digits and backspace pass
        /// through and clear applyFlag, while every other key is swallowed by setting Handled.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar))
            {
                this.applyFlag = false;
            }
            else if (e.KeyChar == '\b')
            {
                this.applyFlag = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Leaving any editable cell box revalidates the selected option.
        /// </summary>
        private void numCell1Row_Leave(object sender, EventArgs e)
        {
            this.CheckPosition();
        }

        private void numCell1Column_Leave(object sender, EventArgs e)
        {
            this.CheckPosition();
        }

        private void numCell2Row_Leave(object sender, EventArgs e)
        {
            this.CheckPosition();
        }

        private void numCell2Column_Leave(object sender, EventArgs e)
        {
            this.CheckPosition();
        }

        /// <summary>
        /// Validates the typed position of the checked scanned option against the frame's size and
        /// the grid, then either enables OK and Apply and restores the Start position label, or
        /// disables both and shows a warning.
        /// </summary>
        private void CheckPosition()
        {
            int width = this.CopyFrame.Width;
            int height = this.CopyFrame.Height;
            Cell cell1 = new Cell();
            if (this.radioCell1.Checked)
            {
                cell1 = this.GetCellValue(1);
            }
            if (this.radioCell2.Checked)
            {
                cell1 = this.GetCellValue(2);
            }
            bool flag = this.util.isReadyCell(cell1.numRow, cell1.numCol, height, width, this.GridTable, this.frmParent.ArrayHeight, this.frmParent.ArrayWidth);
            if (!flag)
            {
                this.butApply.Enabled = false;
                this.butOK.Enabled = false;
                this.label6.Text = "The position is not ready for frame! Please choose another position.";
            }
            else
            {
                this.butApply.Enabled = true;
                this.butOK.Enabled = true;
                this.label6.Text = "Start position";
            }
        }

        /// <summary>
        /// Linear scan of ListFrames: returns true for an empty list and false at the first Name
        /// that string.CompareTo reports as equal, a culture-sensitive, case-sensitive comparison.
        /// </summary>
        private bool isUniqueName(string name)
        {
            bool flag = true;
            for (int i = 0; i < this.ListFrames.Count; i++)
            {
                if (name.CompareTo(((PFrame)this.ListFrames[i]).Name) == 0)
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Disposes the designer container's components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout: the four editable cell boxes get Leave handlers that run CheckPosition
        /// and share textBox_KeyPress, the current-cell boxes are read-only, and radioCurrentCell
        /// is wired to radioCell1_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseFramePosition));
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.butApply = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtFrameName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numCell2Column = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.numCurrentCellColumn = new System.Windows.Forms.TextBox();
            this.numCell1Column = new System.Windows.Forms.TextBox();
            this.numCell2Row = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.numCurrentCellRow = new System.Windows.Forms.TextBox();
            this.numCell1Row = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.radioCurrentCell = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.radioCell1 = new System.Windows.Forms.RadioButton();
            this.radioCell2 = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(272, 193);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 9;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(354, 193);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 10;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butApply
            // 
            this.butApply.Location = new System.Drawing.Point(435, 193);
            this.butApply.Name = "butApply";
            this.butApply.Size = new System.Drawing.Size(75, 23);
            this.butApply.TabIndex = 11;
            this.butApply.Text = "Apply";
            this.butApply.UseVisualStyleBackColor = true;
            this.butApply.Click += new System.EventHandler(this.butApply_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtFrameName);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(552, 188);
            this.panel1.TabIndex = 12;
            // 
            // txtFrameName
            // 
            this.txtFrameName.Location = new System.Drawing.Point(114, 18);
            this.txtFrameName.Name = "txtFrameName";
            this.txtFrameName.Size = new System.Drawing.Size(358, 20);
            this.txtFrameName.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(33, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Start position";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numCell2Column);
            this.groupBox1.Controls.Add(this.textBox4);
            this.groupBox1.Controls.Add(this.numCurrentCellColumn);
            this.groupBox1.Controls.Add(this.numCell1Column);
            this.groupBox1.Controls.Add(this.numCell2Row);
            this.groupBox1.Controls.Add(this.textBox3);
            this.groupBox1.Controls.Add(this.numCurrentCellRow);
            this.groupBox1.Controls.Add(this.numCell1Row);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioCurrentCell);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radioCell1);
            this.groupBox1.Controls.Add(this.radioCell2);
            this.groupBox1.Location = new System.Drawing.Point(35, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(478, 115);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            // 
            // numCell2Column
            // 
            this.numCell2Column.Location = new System.Drawing.Point(318, 69);
            this.numCell2Column.Name = "numCell2Column";
            this.numCell2Column.Size = new System.Drawing.Size(117, 20);
            this.numCell2Column.TabIndex = 4;
            this.numCell2Column.Leave += new System.EventHandler(this.numCell2Column_Leave);
            this.numCell2Column.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(318, 69);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(100, 20);
            this.textBox4.TabIndex = 4;
            // 
            // numCurrentCellColumn
            // 
            this.numCurrentCellColumn.Location = new System.Drawing.Point(318, 16);
            this.numCurrentCellColumn.Name = "numCurrentCellColumn";
            this.numCurrentCellColumn.ReadOnly = true;
            this.numCurrentCellColumn.Size = new System.Drawing.Size(117, 20);
            this.numCurrentCellColumn.TabIndex = 4;
            // 
            // numCell1Column
            // 
            this.numCell1Column.Location = new System.Drawing.Point(318, 42);
            this.numCell1Column.Name = "numCell1Column";
            this.numCell1Column.Size = new System.Drawing.Size(117, 20);
            this.numCell1Column.TabIndex = 4;
            this.numCell1Column.Leave += new System.EventHandler(this.numCell1Column_Leave);
            this.numCell1Column.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numCell2Row
            // 
            this.numCell2Row.Location = new System.Drawing.Point(110, 69);
            this.numCell2Row.Name = "numCell2Row";
            this.numCell2Row.Size = new System.Drawing.Size(118, 20);
            this.numCell2Row.TabIndex = 4;
            this.numCell2Row.Leave += new System.EventHandler(this.numCell2Row_Leave);
            this.numCell2Row.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(110, 69);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(100, 20);
            this.textBox3.TabIndex = 4;
            // 
            // numCurrentCellRow
            // 
            this.numCurrentCellRow.Location = new System.Drawing.Point(110, 16);
            this.numCurrentCellRow.Name = "numCurrentCellRow";
            this.numCurrentCellRow.ReadOnly = true;
            this.numCurrentCellRow.Size = new System.Drawing.Size(118, 20);
            this.numCurrentCellRow.TabIndex = 4;
            // 
            // numCell1Row
            // 
            this.numCell1Row.Location = new System.Drawing.Point(110, 42);
            this.numCell1Row.Name = "numCell1Row";
            this.numCell1Row.Size = new System.Drawing.Size(118, 20);
            this.numCell1Row.TabIndex = 4;
            this.numCell1Row.Leave += new System.EventHandler(this.numCell1Row_Leave);
            this.numCell1Row.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(75, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Row";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(270, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Column";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Column";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(75, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Row";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(270, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Column";
            // 
            // radioCurrentCell
            // 
            this.radioCurrentCell.AutoSize = true;
            this.radioCurrentCell.Location = new System.Drawing.Point(34, 19);
            this.radioCurrentCell.Name = "radioCurrentCell";
            this.radioCurrentCell.Size = new System.Drawing.Size(14, 13);
            this.radioCurrentCell.TabIndex = 1;
            this.radioCurrentCell.TabStop = true;
            this.radioCurrentCell.UseVisualStyleBackColor = true;
            this.radioCurrentCell.CheckedChanged += new System.EventHandler(this.radioCell1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(75, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Row";
            // 
            // radioCell1
            // 
            this.radioCell1.AutoSize = true;
            this.radioCell1.Location = new System.Drawing.Point(34, 45);
            this.radioCell1.Name = "radioCell1";
            this.radioCell1.Size = new System.Drawing.Size(14, 13);
            this.radioCell1.TabIndex = 1;
            this.radioCell1.TabStop = true;
            this.radioCell1.UseVisualStyleBackColor = true;
            this.radioCell1.CheckedChanged += new System.EventHandler(this.radioCell1_CheckedChanged);
            // 
            // radioCell2
            // 
            this.radioCell2.AutoSize = true;
            this.radioCell2.Location = new System.Drawing.Point(34, 72);
            this.radioCell2.Name = "radioCell2";
            this.radioCell2.Size = new System.Drawing.Size(14, 13);
            this.radioCell2.TabIndex = 2;
            this.radioCell2.TabStop = true;
            this.radioCell2.UseVisualStyleBackColor = true;
            this.radioCell2.CheckedChanged += new System.EventHandler(this.radioCell2_CheckedChanged);
            // 
            // frmChooseFramePosition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 220);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.butApply);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChooseFramePosition";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmChooseFramePosition";
            this.Load += new System.EventHandler(this.frmChooseFramePosition_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
