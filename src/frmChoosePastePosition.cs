using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Dialog that pastes a copied slide (frmChooseSlidePosition) or control sequence
	/// (frmControlSequencePosition) by picking a name and a start cell, like
	/// frmChooseFramePosition does for frames. Two free start cells are suggested, one found row by
	/// row and one column by column, and either can be edited. A start cell is accepted only when
	/// IsFreePosition holds there; Apply and OK hand a placed clone to MainForm, the n-th time with
	/// times n, so that MainForm replaces the clone placed before.
	/// </summary>
	public class frmChoosePastePosition : Form
	{
		public MainForm frmParent;
		public char[,] GridTable;
		public ArrayList ListSlides;
		protected utilities util;
		private int applyTimes;
		/// <summary>
		/// Set once Apply has placed a clone; an edit after it clears it again, so that OK places
		/// the clone once more.
		/// </summary>
		private bool applyFlag;

		private IContainer components;
		private Panel panel1;
		private Label label1;
		private TextBox txtName;
		private Label lblInform;
		private GroupBox groupBox1;
		private RadioButton radioCell1;
		private RadioButton radioCell2;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private TextBox numCell1Row;
		private TextBox numCell1Column;
		private TextBox numCell2Row;
		private TextBox numCell2Column;
		private Button butOK;
		private Button butCancel;
		private Button butApply;

		public frmChoosePastePosition()
		{
			InitializeComponent();
			util = new utilities();
			applyTimes = 0;
			applyFlag = false;
		}

		protected virtual int PasteWidth { get { return 0; } }
		protected virtual int PasteHeight { get { return 0; } }
		/// <summary>
		/// The name shown when the dialog opens.
		/// </summary>
		protected virtual string PasteName { get { return ""; } }

		protected virtual bool IsNameUsed(string name)
		{
			return false;
		}

		/// <summary>
		/// The pasted object must lie inside the array and cover only free cells of GridTable.
		/// </summary>
		protected virtual bool IsFreePosition(int row, int column)
		{
			return util.isReadyCell(row, column, PasteHeight, PasteWidth, GridTable, frmParent.ArrayHeight, frmParent.ArrayWidth);
		}

		/// <summary>
		/// Hands a clone named name and placed at row, column to MainForm.
		/// </summary>
		protected virtual void Paste(string name, int row, int column, int times)
		{
		}

		/// <summary>
		/// True when the block of height rows and width columns at row, column shares a cell with
		/// the slide.
		/// </summary>
		protected static bool Overlaps(Slide slide, int row, int column, int height, int width)
		{
			return row < slide.StartRow + slide.Height && slide.StartRow < row + height
				&& column < slide.StartColumn + slide.Width && slide.StartColumn < column + width;
		}

		/// <summary>
		/// The first free start cell, scanning row by row (byRows) or column by column from the
		/// top-left corner, or null when there is none.
		/// </summary>
		private Cell FindFreeCell(bool byRows)
		{
			int outer = byRows ? frmParent.ArrayHeight : frmParent.ArrayWidth;
			int inner = byRows ? frmParent.ArrayWidth : frmParent.ArrayHeight;
			for (int i = 0; i < outer; i++)
			{
				for (int j = 0; j < inner; j++)
				{
					Cell cell = new Cell();
					cell.numRow = byRows ? i : j;
					cell.numCol = byRows ? j : i;
					if (IsFreePosition(cell.numRow, cell.numCol))
						return cell;
				}
			}
			return null;
		}

		private void frmChoosePastePosition_Load(object sender, EventArgs e)
		{
			this.Text = "Pasting";
			txtName.Text = PasteName;
			Cell cell1 = FindFreeCell(true);
			Cell cell2 = FindFreeCell(false);
			// Grid cells are 0-based and are shown 1-based.
			if (cell1 != null)
			{
				numCell1Row.Text = (cell1.numRow + 1).ToString();
				numCell1Column.Text = (cell1.numCol + 1).ToString();
			}
			if (cell2 != null)
			{
				numCell2Row.Text = (cell2.numRow + 1).ToString();
				numCell2Column.Text = (cell2.numCol + 1).ToString();
			}
			radioCell1.Visible = numCell1Row.Visible = numCell1Column.Visible = cell1 != null;
			radioCell2.Visible = numCell2Row.Visible = numCell2Column.Visible = cell2 != null;
			if (cell1 == null && cell2 == null)
			{
				groupBox1.Visible = false;
				butOK.Enabled = false;
				butApply.Enabled = false;
				lblInform.Text = "There is no available space for this object!";
				return;
			}
			if (cell1 != null)
				radioCell1.Checked = true;
			else
				radioCell2.Checked = true;
		}

		/// <summary>
		/// The 0-based start cell of the checked suggestion, or null when its boxes do not hold
		/// a row and a column of at least 1.
		/// </summary>
		private Cell GetCellValue()
		{
			TextBox rowBox = radioCell1.Checked ? numCell1Row : numCell2Row;
			TextBox columnBox = radioCell1.Checked ? numCell1Column : numCell2Column;
			int row, column;
			if (!int.TryParse(rowBox.Text.Trim(), out row) || !int.TryParse(columnBox.Text.Trim(), out column) || row < 1 || column < 1)
				return null;
			Cell cell = new Cell();
			cell.numRow = row - 1;
			cell.numCol = column - 1;
			return cell;
		}

		/// <summary>
		/// Checks the start cell of the checked suggestion. A cell that is not free disables OK
		/// and Apply until a free one is entered or chosen.
		/// </summary>
		private bool CheckPosition()
		{
			Cell cell = GetCellValue();
			bool free = cell != null && IsFreePosition(cell.numRow, cell.numCol);
			butOK.Enabled = free;
			butApply.Enabled = free;
			lblInform.Text = free ? "Start position" : "The position is not free! Please choose another position.";
			return free;
		}

		/// <summary>
		/// Places one more clone after checking its name and position. Returns false, placing
		/// nothing, when either is refused.
		/// </summary>
		private bool Place()
		{
			string name = txtName.Text.Trim();
			if (IsNameUsed(name))
			{
				MessageBox.Show("Please enter a unique name.", "Pasting");
				return false;
			}
			if (!CheckPosition())
				return false;
			Cell cell = GetCellValue();
			applyTimes++;
			Paste(name, cell.numRow, cell.numCol, applyTimes);
			return true;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// After an Apply with nothing changed since, the clone is already placed.
			if (!applyFlag && !Place())
				return;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void butApply_Click(object sender, EventArgs e)
		{
			if (Place())
				applyFlag = true;
		}

		private void radioCell_CheckedChanged(object sender, EventArgs e)
		{
			applyFlag = false;
			numCell1Row.Enabled = numCell1Column.Enabled = radioCell1.Checked;
			numCell2Row.Enabled = numCell2Column.Enabled = radioCell2.Checked;
			if (((RadioButton)sender).Checked)
				CheckPosition();
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			applyFlag = false;
		}

		/// <summary>
		/// Only digits and backspace get into the number boxes; either counts as an edit.
		/// </summary>
		private void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsDigit(e.KeyChar) || e.KeyChar == '\b')
				applyFlag = false;
			else
				e.Handled = true;
		}

		private void numCell_Leave(object sender, EventArgs e)
		{
			CheckPosition();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChoosePastePosition));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblInform = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioCell1 = new System.Windows.Forms.RadioButton();
			this.radioCell2 = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.numCell1Row = new System.Windows.Forms.TextBox();
			this.numCell1Column = new System.Windows.Forms.TextBox();
			this.numCell2Row = new System.Windows.Forms.TextBox();
			this.numCell2Column = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.butApply = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.lblInform);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Location = new System.Drawing.Point(-1, -1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(552, 170);
			this.panel1.TabIndex = 12;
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
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(114, 18);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(358, 20);
			this.txtName.TabIndex = 1;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// lblInform
			// 
			this.lblInform.AutoSize = true;
			this.lblInform.Location = new System.Drawing.Point(33, 45);
			this.lblInform.Name = "lblInform";
			this.lblInform.Size = new System.Drawing.Size(68, 13);
			this.lblInform.TabIndex = 13;
			this.lblInform.Text = "Start position";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioCell1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.numCell1Row);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.numCell1Column);
			this.groupBox1.Controls.Add(this.radioCell2);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.numCell2Row);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.numCell2Column);
			this.groupBox1.Location = new System.Drawing.Point(35, 60);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(478, 90);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			// 
			// radioCell1
			// 
			this.radioCell1.AutoSize = true;
			this.radioCell1.Location = new System.Drawing.Point(34, 24);
			this.radioCell1.Name = "radioCell1";
			this.radioCell1.Size = new System.Drawing.Size(14, 13);
			this.radioCell1.TabIndex = 1;
			this.radioCell1.TabStop = true;
			this.radioCell1.UseVisualStyleBackColor = true;
			this.radioCell1.CheckedChanged += new System.EventHandler(this.radioCell_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(75, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Row";
			// 
			// numCell1Row
			// 
			this.numCell1Row.Location = new System.Drawing.Point(110, 21);
			this.numCell1Row.Name = "numCell1Row";
			this.numCell1Row.Size = new System.Drawing.Size(118, 20);
			this.numCell1Row.TabIndex = 4;
			this.numCell1Row.Leave += new System.EventHandler(this.numCell_Leave);
			this.numCell1Row.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(270, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Column";
			// 
			// numCell1Column
			// 
			this.numCell1Column.Location = new System.Drawing.Point(318, 21);
			this.numCell1Column.Name = "numCell1Column";
			this.numCell1Column.Size = new System.Drawing.Size(117, 20);
			this.numCell1Column.TabIndex = 5;
			this.numCell1Column.Leave += new System.EventHandler(this.numCell_Leave);
			this.numCell1Column.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// radioCell2
			// 
			this.radioCell2.AutoSize = true;
			this.radioCell2.Location = new System.Drawing.Point(34, 54);
			this.radioCell2.Name = "radioCell2";
			this.radioCell2.Size = new System.Drawing.Size(14, 13);
			this.radioCell2.TabIndex = 6;
			this.radioCell2.TabStop = true;
			this.radioCell2.UseVisualStyleBackColor = true;
			this.radioCell2.CheckedChanged += new System.EventHandler(this.radioCell_CheckedChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(75, 54);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(29, 13);
			this.label5.TabIndex = 3;
			this.label5.Text = "Row";
			// 
			// numCell2Row
			// 
			this.numCell2Row.Location = new System.Drawing.Point(110, 51);
			this.numCell2Row.Name = "numCell2Row";
			this.numCell2Row.Size = new System.Drawing.Size(118, 20);
			this.numCell2Row.TabIndex = 7;
			this.numCell2Row.Leave += new System.EventHandler(this.numCell_Leave);
			this.numCell2Row.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(270, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(42, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Column";
			// 
			// numCell2Column
			// 
			this.numCell2Column.Location = new System.Drawing.Point(318, 51);
			this.numCell2Column.Name = "numCell2Column";
			this.numCell2Column.Size = new System.Drawing.Size(117, 20);
			this.numCell2Column.TabIndex = 8;
			this.numCell2Column.Leave += new System.EventHandler(this.numCell_Leave);
			this.numCell2Column.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(272, 176);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 9;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(354, 176);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 10;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butApply
			// 
			this.butApply.Location = new System.Drawing.Point(435, 176);
			this.butApply.Name = "butApply";
			this.butApply.Size = new System.Drawing.Size(75, 23);
			this.butApply.TabIndex = 11;
			this.butApply.Text = "Apply";
			this.butApply.UseVisualStyleBackColor = true;
			this.butApply.Click += new System.EventHandler(this.butApply_Click);
			// 
			// frmChoosePastePosition
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(550, 205);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.butApply);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChoosePastePosition";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pasting";
			this.Load += new System.EventHandler(this.frmChoosePastePosition_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
