/*
 * Load copies the template's units into a private list, fills the amino-acid box with one-letter
 * codes and shows the template's own printed region as the starting unit. Every number box shares
 * one ValueChanged handler that recomputes the window limits and repaints the spot preview. Add
 * and Remove change only the private list, and RefreshList rebuilds the list box in the same
 * order, so a list index is also an index into that list. OK hands the list and the spot size to
 * Template; the spot fields set by the caller are only read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Edits the printing units of a pixel-based array template: for an amino acid (its one-letter
	/// code is the unit's name, as ExportPrinter2 matches it) the window of spot pixels that the
	/// printer lights instead of the template's own printed region. The caller sets Template and the
	/// spot values shown in its panel; on OK the dialog writes the spot size and the units into
	/// Template and returns DialogResult.OK, and the caller saves the configuration file. On Cancel
	/// Template is left as it was.
	/// </summary>
	public class frmPrintingUnitsConfiguration : Form
	{
		public ArrayTemplate Template;
		public int SpotShape;
		public int SpotWidth;
		public int SpotHeight;
		public int SpotHorizontalStart;
		public int SpotHorizontalPixels;
		public int SpotVerticalStart;
		public int SpotVerticalPixels;

		/// <summary>
		/// Working copy of the units; on OK this list itself becomes Template.ListPrintingUnits.
		/// </summary>
		private ArrayList units;

		private System.ComponentModel.IContainer components;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private NumericUpDown numSpotWidth;
		private NumericUpDown numSpotHeight;
		private ComboBox cboName;
		private NumericUpDown numHStart;
		private NumericUpDown numHPixels;
		private NumericUpDown numVStart;
		private NumericUpDown numVPixels;
		private ListBox listUnits;
		private Panel panelSpot;
		private Button butAdd;
		private Button butRemove;
		private Button butOK;
		private Button butCancel;

		public frmPrintingUnitsConfiguration()
		{
			InitializeComponent();
			units = new ArrayList();
		}

		private void frmPrintingUnitsConfiguration_Load(object sender, EventArgs e)
		{
			// The units are edited on copies, so Cancel leaves the template's own list untouched.
			units.Clear();
			for (int i = 0; i < Template.ListPrintingUnits.Count; i++)
			{
				PrintingUnit pu = (PrintingUnit)Template.ListPrintingUnits[i];
				units.Add(CopyUnit(pu.Name, pu.SpotHorizontalStart, pu.SpotHorizontalPixels, pu.SpotVerticalStart, pu.SpotVerticalPixels));
			}
			// The amino acid list supplies the names a unit may take; a unit whose name is not in
			// it is listed but leaves the box empty when shown.
			utilities util = new utilities();
			cboName.Items.Clear();
			for (int i = 0; i < util.ListAminoAcids.Count; i++)
			{
				cboName.Items.Add(((AminoAcids)util.ListAminoAcids[i]).OLC);
			}
			// The boxes accept 1 to 1000, so a spot size of 0 or less is shown as 1; each
			// assignment also fires SetConstraints.
			numSpotWidth.Value = Math.Max(1, SpotWidth);
			numSpotHeight.Value = Math.Max(1, SpotHeight);
			SetConstraints();
			// A new unit starts from the template's own printed region.
			ShowUnit(CopyUnit("", SpotHorizontalStart, SpotHorizontalPixels, SpotVerticalStart, SpotVerticalPixels));
			RefreshList();
		}

		private static PrintingUnit CopyUnit(string name, int hStart, int hPixels, int vStart, int vPixels)
		{
			PrintingUnit pu = new PrintingUnit();
			pu.Name = name;
			pu.SpotHorizontalStart = hStart;
			pu.SpotHorizontalPixels = hPixels;
			pu.SpotVerticalStart = vStart;
			pu.SpotVerticalPixels = vPixels;
			return pu;
		}

		/// <summary>
		/// Keeps the window inside the spot, as the template panel does: a start of at most the
		/// spot size and at most size + 1 - start pixels.
		/// </summary>
		private void SetConstraints()
		{
			// Example: width 10 and start 4 allow up to 7 pixels, columns 4 to 10. Lowering a
			// maximum below a box's current value pulls that value down to it.
			numHStart.Maximum = numSpotWidth.Value;
			numHPixels.Maximum = numSpotWidth.Value + 1 - numHStart.Value;
			numVStart.Maximum = numSpotHeight.Value;
			numVPixels.Maximum = numSpotHeight.Value + 1 - numVStart.Value;
			panelSpot.Invalidate();
		}

		private void ShowUnit(PrintingUnit pu)
		{
			// IndexOf gives -1 for an empty or unknown name, which clears the selection.
			cboName.SelectedIndex = cboName.Items.IndexOf(pu.Name);
			// Starts are clamped and set first and the limits recomputed before the pixel counts,
			// so each count is clamped against the room left by its own start; a value outside a
			// box's range would make the assignment throw.
			numHStart.Value = Math.Min(Math.Max(1, pu.SpotHorizontalStart), (int)numHStart.Maximum);
			numVStart.Value = Math.Min(Math.Max(1, pu.SpotVerticalStart), (int)numVStart.Maximum);
			SetConstraints();
			numHPixels.Value = Math.Min(Math.Max(1, pu.SpotHorizontalPixels), (int)numHPixels.Maximum);
			numVPixels.Value = Math.Min(Math.Max(1, pu.SpotVerticalPixels), (int)numVPixels.Maximum);
		}

		private void RefreshList()
		{
			listUnits.Items.Clear();
			for (int i = 0; i < units.Count; i++)
			{
				PrintingUnit pu = (PrintingUnit)units[i];
				// Shows inclusive ranges: start 3 with 4 pixels reads columns 3-6.
				listUnits.Items.Add(pu.Name + ": columns " + pu.SpotHorizontalStart + "-" + (pu.SpotHorizontalStart + pu.SpotHorizontalPixels - 1)
					+ ", rows " + pu.SpotVerticalStart + "-" + (pu.SpotVerticalStart + pu.SpotVerticalPixels - 1));
			}
		}

		private void numSpot_ValueChanged(object sender, EventArgs e)
		{
			// Wired to all six number boxes, so any change refreshes the limits and the preview.
			SetConstraints();
		}

		private void listUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listUnits.SelectedIndex != -1)
			{
				ShowUnit((PrintingUnit)units[listUnits.SelectedIndex]);
			}
		}

		/// <summary>
		/// Adds the unit in the fields, or replaces the unit of the same amino acid.
		/// </summary>
		private void butAdd_Click(object sender, EventArgs e)
		{
			if (cboName.SelectedIndex == -1)
			{
				MessageBox.Show("Please choose the amino acid of the printing unit!", "Printing units");
				cboName.Focus();
				return;
			}
			string name = cboName.SelectedItem.ToString();
			PrintingUnit pu = CopyUnit(name, (int)numHStart.Value, (int)numHPixels.Value, (int)numVStart.Value, (int)numVPixels.Value);
			int i = 0;
			// Names compare exactly; a match is replaced in place and keeps its list position,
			// otherwise the unit is appended.
			for (; i < units.Count; i++)
			{
				if (((PrintingUnit)units[i]).Name == name)
				{
					break;
				}
			}
			if (i < units.Count)
			{
				units[i] = pu;
			}
			else
			{
				units.Add(pu);
			}
			RefreshList();
		}

		private void butRemove_Click(object sender, EventArgs e)
		{
			if (listUnits.SelectedIndex != -1)
			{
				// The list box index matches units because RefreshList adds the items in list
				// order.
				units.RemoveAt(listUnits.SelectedIndex);
				RefreshList();
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// Only the spot size and the units go back to Template.
			Template.SpotWidth = (int)numSpotWidth.Value;
			Template.SpotHeight = (int)numSpotHeight.Value;
			Template.ListPrintingUnits = units;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Draws the spot's pixels, the window in the fields filled and the spot's shape (0
		/// rectangle, 1 ellipse) over them.
		/// </summary>
		private void panelSpot_Paint(object sender, PaintEventArgs e)
		{
			int w = (int)numSpotWidth.Value;
			int h = (int)numSpotHeight.Value;
			// The cell size fits the whole grid in the panel on both axes; a 160 by 160 panel with
			// a 10 by 5 spot gives min(15.9, 31.8) = 15.9.
			float cell = Math.Min((panelSpot.Width - 1) / (float)w, (panelSpot.Height - 1) / (float)h);
			Graphics g = e.Graphics;
			// Starts are 1-based, so start 1 is drawn at 0; the fill goes first so the grid lines
			// stay visible over it.
			g.FillRectangle(Brushes.SteelBlue, ((int)numHStart.Value - 1) * cell, ((int)numVStart.Value - 1) * cell,
				(int)numHPixels.Value * cell, (int)numVPixels.Value * cell);
			// w + 1 lines bound w columns.
			for (int i = 0; i <= w; i++)
			{
				g.DrawLine(Pens.LightGray, i * cell, 0, i * cell, h * cell);
			}
			for (int j = 0; j <= h; j++)
			{
				g.DrawLine(Pens.LightGray, 0, j * cell, w * cell, j * cell);
			}
			// Any shape value other than 1 draws a rectangle.
			if (SpotShape == 1)
			{
				g.DrawEllipse(Pens.Red, 0, 0, w * cell, h * cell);
			}
			else
			{
				g.DrawRectangle(Pens.Red, 0, 0, w * cell, h * cell);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static NumericUpDown NewNumber(string name, int x, int y, int tabIndex)
		{
			NumericUpDown num = new NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(num)).BeginInit();
			num.Location = new Point(x, y);
			num.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			num.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			num.Name = name;
			num.Size = new Size(60, 20);
			num.TabIndex = tabIndex;
			num.Value = new decimal(new int[] { 1, 0, 0, 0 });
			((System.ComponentModel.ISupportInitialize)(num)).EndInit();
			return num;
		}

		private static Label NewLabel(string name, string text, int x, int y)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(x, y);
			label.Name = name;
			label.Text = text;
			return label;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintingUnitsConfiguration));
			this.label1 = NewLabel("label1", "Spot width (pixels)", 12, 15);
			this.label2 = NewLabel("label2", "Spot height (pixels)", 12, 41);
			this.label3 = NewLabel("label3", "Amino acid", 12, 80);
			this.label4 = NewLabel("label4", "Horizontal start", 12, 106);
			this.label5 = NewLabel("label5", "Horizontal pixels", 12, 132);
			this.label6 = NewLabel("label6", "Vertical start", 12, 158);
			this.label7 = NewLabel("label7", "Vertical pixels", 12, 184);
			this.label8 = NewLabel("label8", "Printing units", 12, 215);
			this.numSpotWidth = NewNumber("numSpotWidth", 120, 13, 0);
			this.numSpotHeight = NewNumber("numSpotHeight", 120, 39, 1);
			this.cboName = new ComboBox();
			this.numHStart = NewNumber("numHStart", 120, 104, 3);
			this.numHPixels = NewNumber("numHPixels", 120, 130, 4);
			this.numVStart = NewNumber("numVStart", 120, 156, 5);
			this.numVPixels = NewNumber("numVPixels", 120, 182, 6);
			this.listUnits = new ListBox();
			this.panelSpot = new Panel();
			this.butAdd = new Button();
			this.butRemove = new Button();
			this.butOK = new Button();
			this.butCancel = new Button();
			this.SuspendLayout();
			this.numSpotWidth.ValueChanged += new EventHandler(this.numSpot_ValueChanged);
			this.numSpotHeight.ValueChanged += new EventHandler(this.numSpot_ValueChanged);
			this.numHStart.ValueChanged += new EventHandler(this.numSpot_ValueChanged);
			this.numHPixels.ValueChanged += new EventHandler(this.numSpot_ValueChanged);
			this.numVStart.ValueChanged += new EventHandler(this.numSpot_ValueChanged);
			this.numVPixels.ValueChanged += new EventHandler(this.numSpot_ValueChanged);
			// 
			// cboName
			// 
			this.cboName.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboName.FormattingEnabled = true;
			this.cboName.Location = new Point(120, 77);
			this.cboName.Name = "cboName";
			this.cboName.Size = new Size(60, 21);
			this.cboName.TabIndex = 2;
			// 
			// listUnits
			// 
			this.listUnits.FormattingEnabled = true;
			this.listUnits.Location = new Point(12, 232);
			this.listUnits.Name = "listUnits";
			this.listUnits.Size = new Size(250, 95);
			this.listUnits.TabIndex = 9;
			this.listUnits.SelectedIndexChanged += new EventHandler(this.listUnits_SelectedIndexChanged);
			// 
			// panelSpot
			// 
			this.panelSpot.BackColor = Color.White;
			this.panelSpot.Location = new Point(200, 13);
			this.panelSpot.Name = "panelSpot";
			this.panelSpot.Size = new Size(160, 160);
			this.panelSpot.TabIndex = 10;
			this.panelSpot.Paint += new PaintEventHandler(this.panelSpot_Paint);
			// 
			// butAdd
			// 
			this.butAdd.Location = new Point(200, 180);
			this.butAdd.Name = "butAdd";
			this.butAdd.Size = new Size(75, 23);
			this.butAdd.TabIndex = 7;
			this.butAdd.Text = "Add";
			this.butAdd.UseVisualStyleBackColor = true;
			this.butAdd.Click += new EventHandler(this.butAdd_Click);
			// 
			// butRemove
			// 
			this.butRemove.Location = new Point(285, 180);
			this.butRemove.Name = "butRemove";
			this.butRemove.Size = new Size(75, 23);
			this.butRemove.TabIndex = 8;
			this.butRemove.Text = "Remove";
			this.butRemove.UseVisualStyleBackColor = true;
			this.butRemove.Click += new EventHandler(this.butRemove_Click);
			// 
			// butOK
			// 
			this.butOK.Location = new Point(285, 275);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(75, 23);
			this.butOK.TabIndex = 11;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new Point(285, 304);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(75, 23);
			this.butCancel.TabIndex = 12;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// frmPrintingUnitsConfiguration
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new Size(372, 340);
			this.Controls.AddRange(new Control[] {
				this.label1, this.label2, this.label3, this.label4, this.label5, this.label6, this.label7, this.label8,
				this.numSpotWidth, this.numSpotHeight, this.cboName, this.numHStart, this.numHPixels, this.numVStart,
				this.numVPixels, this.butAdd, this.butRemove, this.listUnits, this.panelSpot, this.butOK, this.butCancel});
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPrintingUnitsConfiguration";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Printing units";
			this.Load += new EventHandler(this.frmPrintingUnitsConfiguration_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
