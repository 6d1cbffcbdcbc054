/*
 * Shows a placed control's shape, name, size and start cell, and for a marker its six peptides and
 * pattern, filled from conSequence and from the configuration file's listControlSequence and
 * borderPattern sections. Changing the shape or leaving a size or position box runs CheckPosition.
 * CheckPosition tests the block against a copy of GridTable with the control's own cells freed and
 * against ListSlides, and enables OK only when the block fits. OK builds the result on a clone, so
 * the caller's object is untouched until it takes conSequence back. With DisableWidthHeight called
 * first, the geometry is locked and no position test runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
	/// <summary>
	/// Properties of a marker or background control that is already on the array. The caller hands
	/// the control in conSequence; OK hands back an edited copy in conSequence, and Cancel leaves
	/// the one handed in. The control itself is not changed here, because the caller still has to
	/// clear it from its old cells (resize) or copies only some values back (properties).
	/// </summary>
	public class frmControlSequenceProperties : Form
	{
		/// <summary>
		/// Occupancy of the array by zero-based row and column; a space marks a free cell, as
		/// FreeOwnCells writes it.
		/// </summary>
		public char[,] GridTable;

		/// <summary>
		/// Slides the control must not lie partly on; passed to utilities.FindReadyCell_FromLtoR.
		/// </summary>
		public ArrayList ListSlides;

		public ControlSequence conSequence;

		/// <summary>
		/// The column count; together with ArrayHeight, CheckPosition rejects a block whose last
		/// cell would pass the array's edge.
		/// </summary>
		public int ArrayWidth;

		public int ArrayHeight;

		/// <summary>
		/// 0 shows the marker inputs (six peptides and a pattern), 1 hides them for a background
		/// control.
		/// </summary>
		public int Type;

		public string ConfigurationFile;

		private utilities util;

		/// <summary>
		/// Set by DisableWidthHeight: shape, size and start position are shown but not edited.
		/// </summary>
		private bool isSizeFixed;

		private IContainer components;
		private Panel panel1;
		private Label label6;
		private ComboBox cboType;
		private Label label7;
		private TextBox txtName;
		private Label label3;
		private TextBox numWidth;
		private Label label4;
		private TextBox numHeight;
		private Label label5;
		private ComboBox cboControlSequence1;
		private Label label11;
		private ComboBox cboControlSequence2;
		private Label label12;
		private ComboBox cboControlSequence3;
		private Label label13;
		private ComboBox cboControlSequence4;
		private Label label14;
		private ComboBox cboControlSequence5;
		private Label label15;
		private ComboBox cboControlSequence6;
		private Label label8;
		private ComboBox cboBorderPattern;
		private Label lblInform;
		private GroupBox groupBox1;
		private Label label9;
		private TextBox txtRow;
		private Label label10;
		private TextBox txtColumn;
		private Button butOK;
		private Button butCancel;

		public frmControlSequenceProperties()
		{
			InitializeComponent();
			util = new utilities();
			isSizeFixed = false;
			Type = 0;
		}

		/// <summary>
		/// Called before the dialog is shown, when only the name and peptides are to be edited.
		/// </summary>
		public void DisableWidthHeight()
		{
			isSizeFixed = true;
			cboType.Enabled = false;
			numWidth.ReadOnly = true;
			numWidth.Enabled = false;
			numHeight.ReadOnly = true;
			numHeight.Enabled = false;
			txtRow.ReadOnly = true;
			txtColumn.ReadOnly = true;
		}

		private void frmControlSequenceProperties_Load(object sender, EventArgs e)
		{
			ComboBox[] peptides = new ComboBox[] { cboControlSequence1, cboControlSequence2, cboControlSequence3, cboControlSequence4, cboControlSequence5, cboControlSequence6 };
			// Every peptide box gets the same configured sequences, in file order.
			ArrayList sequences = frmConfigureControlSequence.ReadItems(ConfigurationFile, "listControlSequence", "controlSequence");
			for (int k = 0; k < peptides.Length; k++)
			{
				peptides[k].Items.Clear();
				for (int j = 0; j < sequences.Count; j++)
				{
					peptides[k].Items.Add(((XmlNode)sequences[j]).InnerText);
				}
			}
			ArrayList patterns = frmConfigureControlSequence.ReadItems(ConfigurationFile, "borderPattern", "pattern");
			cboBorderPattern.Items.Clear();
			for (int j = 0; j < patterns.Count; j++)
			{
				cboBorderPattern.Items.Add(((XmlNode)patterns[j]).InnerText);
			}

			// The control's own peptides and pattern stay selectable even when the configuration
			// no longer lists them.
			string[] values = new string[] { conSequence.Sequence1, conSequence.Sequence2, conSequence.Sequence3, conSequence.Sequence4, conSequence.Sequence5, conSequence.Sequence6 };
			for (int i = 0; i < peptides.Length; i++)
			{
				SelectItem(peptides[i], values[i]);
			}
			SelectItem(cboBorderPattern, conSequence.BorderPattern);

			txtName.Text = conSequence.Name;
			numWidth.Text = conSequence.Width.ToString();
			numHeight.Text = conSequence.Height.ToString();
			// Start cells are zero-based and shown one-based.
			txtRow.Text = (conSequence.StartRow + 1).ToString();
			txtColumn.Text = (conSequence.StartColumn + 1).ToString();
			// Setting the index raises cboType_SelectedIndexChanged, which, unless the size is
			// fixed, enables the size boxes for the shape and forces 1 into a bar's fixed side.
			cboType.SelectedIndex = conSequence.Type;

			// Type chooses the dialog's layout (marker or background), while cboType is the
			// control's shape; the two are separate values.
			bool marker = (Type == 0);
			for (int i = 0; i < peptides.Length; i++)
			{
				peptides[i].Visible = marker;
			}
			cboBorderPattern.Visible = marker;
			label5.Visible = marker;
			label11.Visible = marker;
			label12.Visible = marker;
			label13.Visible = marker;
			label14.Visible = marker;
			label15.Visible = marker;
			label8.Visible = marker;
			if (marker)
			{
				base.Text = "Marker Control - Properties";
			}
			else
			{
				// Without the peptide rows, the position group, buttons and form move up to close
				// the gap.
				base.Text = "Background Control - Properties";
				lblInform.Location = new Point(13, 121);
				groupBox1.Location = new Point(13, 137);
				panel1.Size = new Size(396, 195);
				butOK.Location = new Point(226, 200);
				butCancel.Location = new Point(307, 200);
				base.ClientSize = new Size(396, 232);
			}
			lblInform.Text = "Start position";
			// Checking the loaded position at once leaves OK disabled from the start when the
			// control does not fit as given.
			CheckPosition();
		}

		private void SelectItem(ComboBox box, string value)
		{
			// A null value leaves the box unselected.
			if (value == null)
			{
				return;
			}
			if (!box.Items.Contains(value))
			{
				box.Items.Add(value);
			}
			box.SelectedItem = value;
		}

		private void cboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (isSizeFixed)
			{
				return;
			}
			// A horizontal bar is one row high and a vertical bar one column wide; a rectangle
			// takes both sizes.
			numWidth.Enabled = (cboType.SelectedIndex != 1);
			numWidth.ReadOnly = !numWidth.Enabled;
			numHeight.Enabled = (cboType.SelectedIndex != 0);
			numHeight.ReadOnly = !numHeight.Enabled;
			// Index 0 is the horizontal bar and index 1 the vertical bar, in the order the items
			// are added in InitializeComponent.
			if (cboType.SelectedIndex == 0)
			{
				numHeight.Text = "1";
			}
			if (cboType.SelectedIndex == 1)
			{
				numWidth.Text = "1";
			}
			CheckPosition();
		}

		/// <summary>
		/// Shared by the size and position boxes: only digits and backspace pass.
		/// </summary>
		private void numWidth_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void numWidth_Leave(object sender, EventArgs e)
		{
			CheckPosition();
		}

		/// <summary>
		/// A blank or zero box counts as 1.
		/// </summary>
		private int ReadNumber(TextBox box)
		{
			int value = 0;
			if (box.Text.Trim() != "")
			{
				value = Convert.ToInt32(box.Text.Trim());
			}
			// Example: "" or "0" gives 1 and rewrites the box to 1; "7" gives 7.
			if (value < 1)
			{
				value = 1;
				box.Text = "1";
			}
			return value;
		}

		/// <summary>
		/// OK is only allowed while the control, at its start cell and size, fits on the array,
		/// covers no occupied cell of GridTable other than its own, and does not lie partly on a
		/// slide. With a fixed size nothing can move, so nothing is checked.
		/// </summary>
		private bool CheckPosition()
		{
			if (isSizeFixed)
			{
				return true;
			}
			int width = ReadNumber(numWidth);
			int height = ReadNumber(numHeight);
			// The boxes are one-based; row 1 and column 3 give the zero-based start cell (0, 2).
			int row = ReadNumber(txtRow) - 1;
			int column = ReadNumber(txtColumn) - 1;
			bool ready = false;
			// Example: with ArrayHeight 20 and height 3, start rows 0 to 17 pass, since 17 + 3 =
			// 20; row 18 would end past the last row.
			if (row + height <= ArrayHeight && column + width <= ArrayWidth)
			{
				// Searching only the block itself finds its start cell exactly when all its cells
				// are free and no slide is crossed.
				ready = util.FindReadyCell_FromLtoR(height, width, FreeOwnCells(), row, column, height, width, ListSlides) != null;
			}
			// OK follows the result, so leaving a box with a value that does not fit also disables
			// it.
			butOK.Enabled = ready;
			if (ready)
			{
				lblInform.Text = "Start position";
			}
			else
			{
				lblInform.Text = "There is no space available for the selected size and position!";
			}
			return ready;
		}

		/// <summary>
		/// A copy of GridTable in which the cells of the control being edited count as free.
		/// </summary>
		private char[,] FreeOwnCells()
		{
			// The copy is cloned so that freeing the control's cells does not change the caller's
			// GridTable.
			char[,] table = (char[,])GridTable.Clone();
			for (int i = conSequence.StartRow; i < conSequence.StartRow + conSequence.Height; i++)
			{
				for (int j = conSequence.StartColumn; j < conSequence.StartColumn + conSequence.Width; j++)
				{
					// A rectangle covers only its border ring; its inside belongs to others.
					bool border = (i == conSequence.StartRow || i == conSequence.StartRow + conSequence.Height - 1 || j == conSequence.StartColumn || j == conSequence.StartColumn + conSequence.Width - 1);
					// Type 2 is the rectangle, the third shape item; bars free every cell.
					// Example: a rectangle 3 wide and 4 high at (0,0) frees rows 0 and 3 fully,
					// but only columns 0 and 2 of rows 1 and 2.
					if (conSequence.Type != 2 || border)
					{
						table[i, j] = ' ';
					}
				}
			}
			return table;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// Rechecking here means OK never returns a position that fails the test; with a fixed
			// size the check passes at once.
			if (!CheckPosition())
			{
				return;
			}
			// Edits go to a clone, so Cancel or a failed check leaves the handed-in object as it
			// was.
			ControlSequence edited = conSequence.Clone();
			edited.Name = txtName.Text.Trim();
			// ControlType takes the dialog's Type, so the result is the marker or background
			// control the dialog showed.
			edited.ControlType = Type;
			if (cboType.SelectedIndex >= 0)
			{
				edited.Type = cboType.SelectedIndex;
			}
			edited.Width = ReadNumber(numWidth);
			edited.Height = ReadNumber(numHeight);
			edited.StartRow = ReadNumber(txtRow) - 1;
			edited.StartColumn = ReadNumber(txtColumn) - 1;
			// A background control keeps the peptides and pattern it had, because those boxes were
			// hidden.
			if (Type == 0)
			{
				edited.Sequence1 = cboControlSequence1.Text;
				edited.Sequence2 = cboControlSequence2.Text;
				edited.Sequence3 = cboControlSequence3.Text;
				edited.Sequence4 = cboControlSequence4.Text;
				edited.Sequence5 = cboControlSequence5.Text;
				edited.Sequence6 = cboControlSequence6.Text;
				edited.BorderPattern = cboBorderPattern.Text;
			}
			conSequence = edited;
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out one label and combo pair at height y; the tab index also builds both controls'
		/// Name values.
		/// </summary>
		private void AddPeptideRow(Label label, string text, ComboBox box, int y, int tabIndex)
		{
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(13, y + 3);
			label.Name = "label" + tabIndex;
			label.Size = new System.Drawing.Size(88, 13);
			label.Text = text;
			box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			box.FormattingEnabled = true;
			box.Location = new System.Drawing.Point(118, y);
			box.Name = "cboControlSequence" + tabIndex;
			box.Size = new System.Drawing.Size(264, 21);
			box.TabIndex = tabIndex;
			this.panel1.Controls.Add(label);
			this.panel1.Controls.Add(box);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmControlSequenceProperties));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.numHeight = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboControlSequence1 = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cboControlSequence2 = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cboControlSequence3 = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cboControlSequence4 = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cboControlSequence5 = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.cboControlSequence6 = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cboBorderPattern = new System.Windows.Forms.ComboBox();
			this.lblInform = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtRow = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtColumn = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.cboType);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numWidth);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.numHeight);
			this.panel1.Controls.Add(this.lblInform);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(395, 375);
			this.panel1.TabIndex = 0;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(13, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 13);
			this.label6.Text = "Shape";
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			this.cboType.Items.AddRange(new object[]
			{
				"Horizontal Bar",
				"Vertical Bar",
				"Rectangle"
			});
			this.cboType.Location = new System.Drawing.Point(118, 15);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(264, 21);
			this.cboType.TabIndex = 0;
			this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(13, 43);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 13);
			this.label7.Text = "Name";
			this.txtName.Location = new System.Drawing.Point(118, 40);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(264, 20);
			this.txtName.TabIndex = 1;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 13);
			this.label3.Text = "Number of columns";
			this.numWidth.Location = new System.Drawing.Point(118, 64);
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(264, 20);
			this.numWidth.TabIndex = 2;
			this.numWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWidth_KeyPress);
			this.numWidth.Leave += new System.EventHandler(this.numWidth_Leave);
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(13, 91);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(81, 13);
			this.label4.Text = "Number of rows";
			this.numHeight.Location = new System.Drawing.Point(118, 88);
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(264, 20);
			this.numHeight.TabIndex = 3;
			this.numHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWidth_KeyPress);
			this.numHeight.Leave += new System.EventHandler(this.numWidth_Leave);
			this.AddPeptideRow(this.label5, "Control peptide X", this.cboControlSequence1, 120, 4);
			this.AddPeptideRow(this.label11, "                         Y", this.cboControlSequence2, 145, 5);
			this.AddPeptideRow(this.label12, "                         Z", this.cboControlSequence3, 170, 6);
			this.AddPeptideRow(this.label13, "                         O", this.cboControlSequence4, 195, 7);
			this.AddPeptideRow(this.label14, "                         U", this.cboControlSequence5, 220, 8);
			this.AddPeptideRow(this.label15, "                         W", this.cboControlSequence6, 245, 9);
			this.AddPeptideRow(this.label8, "Combination pattern", this.cboBorderPattern, 270, 10);
			this.lblInform.AutoSize = true;
			this.lblInform.Location = new System.Drawing.Point(10, 303);
			this.lblInform.Name = "lblInform";
			this.lblInform.Size = new System.Drawing.Size(68, 13);
			this.lblInform.Text = "Start position";
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtRow);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.txtColumn);
			this.groupBox1.Location = new System.Drawing.Point(13, 319);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(369, 45);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(62, 18);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 13);
			this.label9.Text = "Row";
			this.txtRow.Location = new System.Drawing.Point(112, 15);
			this.txtRow.Name = "txtRow";
			this.txtRow.Size = new System.Drawing.Size(67, 20);
			this.txtRow.TabIndex = 0;
			this.txtRow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWidth_KeyPress);
			this.txtRow.Leave += new System.EventHandler(this.numWidth_Leave);
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(209, 18);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(42, 13);
			this.label10.Text = "Column";
			this.txtColumn.Location = new System.Drawing.Point(269, 15);
			this.txtColumn.Name = "txtColumn";
			this.txtColumn.Size = new System.Drawing.Size(67, 20);
			this.txtColumn.TabIndex = 1;
			this.txtColumn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWidth_KeyPress);
			this.txtColumn.Leave += new System.EventHandler(this.numWidth_Leave);
			this.butOK.Location = new System.Drawing.Point(226, 381);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 12;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.butCancel.Location = new System.Drawing.Point(307, 381);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 13;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			base.CancelButton = this.butCancel;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(396, 413);
			base.Controls.Add(this.butOK);
			base.Controls.Add(this.butCancel);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmControlSequenceProperties";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Marker Control - Properties";
			base.Load += new System.EventHandler(this.frmControlSequenceProperties_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
