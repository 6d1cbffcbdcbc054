/*
 * Fills the name box and read-only boxes from a sequence and its frame, and lets the user edit
 * only the name. The caller must set CurrentFrame and CurrentSequence before showing the form,
 * because Load reads both with no null check. OK trims the name and refuses an empty one, then
 * writes it to the sequence and reports through frmParent when that is set. Cancel closes and
 * changes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Properties of one overlapping sequence of a frame. The name is edited; the text and layout
	/// are shown as the wizard built them. OK renames the sequence in place and hands it to the
	/// main window, which renames the selected tree node and redraws the frame.
	/// </summary>
	public class frmEditSequence : Form
	{
		public PFrame CurrentFrame;
		public Sequence CurrentSequence;

		/// <summary>
		/// Position of CurrentSequence in CurrentFrame.ListSequences.
		/// </summary>
		public int SequenceIndex;

		/// <summary>
		/// May be left null, in which case OK still renames the sequence but tells no window about
		/// it.
		/// </summary>
		public MainForm frmParent;

		private IContainer components;
		private Panel panel1;
		private Label label1;
		private TextBox txtName;
		private Label label2;
		private TextBox txtSequence;
		private Label label3;
		private TextBox numPeptideLength;
		private Label label4;
		private TextBox numShift;
		private Label label5;
		private TextBox numWidth;
		private Label label6;
		private TextBox numHeight;
		private GroupBox groupBox1;
		private Label label9;
		private TextBox txtRow;
		private Label label10;
		private TextBox txtColumn;
		private Button butOK;
		private Button butCancel;

		public frmEditSequence()
		{
			InitializeComponent();
		}

		private void frmEditSequence_Load(object sender, EventArgs e)
		{
			txtName.Text = CurrentSequence.Name;
			txtSequence.Text = CurrentSequence.Text;
			// The peptide length belongs to the frame, not to the sequence, so it is read from
			// CurrentFrame.
			numPeptideLength.Text = CurrentFrame.PeptideLength.ToString();
			numShift.Text = CurrentSequence.NumShift.ToString();
			numWidth.Text = CurrentSequence.NumColumns.ToString();
			numHeight.Text = CurrentSequence.NumRows.ToString();
			// Start cells are zero-based and shown one-based.
			txtRow.Text = (CurrentSequence.StartRow + 1).ToString();
			txtColumn.Text = (CurrentSequence.StartColumn + 1).ToString();
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// Trimming makes a name of only spaces count as empty: "   " becomes "", the warning
			// is shown, and the form stays open.
			string name = txtName.Text.Trim();
			if (name == "")
			{
				MessageBox.Show("Please enter a sequence name!", "Warning");
				return;
			}
			// The wizards name a frame after its first sequence, and the main window looks frames
			// up by the text of their tree node, which the update below sets to the new name. So a
			// frame that carries the name of its first sequence is renamed with it.
			if (SequenceIndex == 0 && CurrentFrame.Name == CurrentSequence.Name)
			{
				CurrentFrame.Name = name;
			}
			// This must come after the frame check, which compares against the old name still held
			// by CurrentSequence; if the two steps were swapped, the names would never match and
			// the frame would keep its old name.
			CurrentSequence.Name = name;
			if (frmParent != null)
			{
				frmParent.updateStatus(CurrentFrame, CurrentSequence);
			}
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

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEditSequence));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSequence = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numPeptideLength = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.numShift = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.numHeight = new System.Windows.Forms.TextBox();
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
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txtSequence);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numPeptideLength);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.numShift);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.numWidth);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.numHeight);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(549, 265);
			this.panel1.TabIndex = 0;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(34, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.Text = "Name";
			this.txtName.Location = new System.Drawing.Point(180, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(335, 20);
			this.txtName.TabIndex = 0;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(34, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 13);
			this.label2.Text = "Sequence";
			this.txtSequence.BackColor = System.Drawing.SystemColors.Control;
			this.txtSequence.Location = new System.Drawing.Point(180, 40);
			this.txtSequence.Multiline = true;
			this.txtSequence.Name = "txtSequence";
			this.txtSequence.ReadOnly = true;
			this.txtSequence.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSequence.Size = new System.Drawing.Size(335, 60);
			this.txtSequence.TabIndex = 1;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(34, 111);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(75, 13);
			this.label3.Text = "Peptide length";
			this.numPeptideLength.BackColor = System.Drawing.SystemColors.Control;
			this.numPeptideLength.Location = new System.Drawing.Point(180, 108);
			this.numPeptideLength.Name = "numPeptideLength";
			this.numPeptideLength.ReadOnly = true;
			this.numPeptideLength.Size = new System.Drawing.Size(335, 20);
			this.numPeptideLength.TabIndex = 2;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(34, 135);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(28, 13);
			this.label4.Text = "Shift";
			this.numShift.BackColor = System.Drawing.SystemColors.Control;
			this.numShift.Location = new System.Drawing.Point(180, 132);
			this.numShift.Name = "numShift";
			this.numShift.ReadOnly = true;
			this.numShift.Size = new System.Drawing.Size(335, 20);
			this.numShift.TabIndex = 3;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(34, 159);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(98, 13);
			this.label5.Text = "Number of columns";
			this.numWidth.BackColor = System.Drawing.SystemColors.Control;
			this.numWidth.Location = new System.Drawing.Point(180, 156);
			this.numWidth.Name = "numWidth";
			this.numWidth.ReadOnly = true;
			this.numWidth.Size = new System.Drawing.Size(335, 20);
			this.numWidth.TabIndex = 4;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(34, 183);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(81, 13);
			this.label6.Text = "Number of rows";
			this.numHeight.BackColor = System.Drawing.SystemColors.Control;
			this.numHeight.Location = new System.Drawing.Point(180, 180);
			this.numHeight.Name = "numHeight";
			this.numHeight.ReadOnly = true;
			this.numHeight.Size = new System.Drawing.Size(335, 20);
			this.numHeight.TabIndex = 5;
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtRow);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.txtColumn);
			this.groupBox1.Location = new System.Drawing.Point(28, 206);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(495, 50);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Start position";
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(44, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 13);
			this.label9.Text = "Row";
			this.txtRow.Location = new System.Drawing.Point(94, 19);
			this.txtRow.Name = "txtRow";
			this.txtRow.ReadOnly = true;
			this.txtRow.Size = new System.Drawing.Size(100, 20);
			this.txtRow.TabIndex = 1;
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(282, 22);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(42, 13);
			this.label10.Text = "Column";
			this.txtColumn.Location = new System.Drawing.Point(342, 19);
			this.txtColumn.Name = "txtColumn";
			this.txtColumn.ReadOnly = true;
			this.txtColumn.Size = new System.Drawing.Size(100, 20);
			this.txtColumn.TabIndex = 2;
			this.butOK.Location = new System.Drawing.Point(370, 271);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.butCancel.Location = new System.Drawing.Point(451, 271);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			base.AcceptButton = this.butOK;
			base.CancelButton = this.butCancel;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(548, 303);
			base.Controls.Add(this.butOK);
			base.Controls.Add(this.butCancel);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmEditSequence";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Overlapping peptides - Properties";
			base.Load += new System.EventHandler(this.frmEditSequence_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
