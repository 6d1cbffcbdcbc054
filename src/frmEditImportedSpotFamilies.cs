/*
 * Shows one imported spot family in a fixed-size dialog and lets the user rename it. Load copies
 * the sequence, its width and its first and last spot cells into read-only boxes, so the caller
 * must set CurrentSequence before the form is shown. OK trims the name and checks that it is not
 * empty. It then writes the name back, calls the main window's updateStatus and closes with
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Properties of one imported spot family (an imported sequence) of a frame. The name is
	/// edited; the sequence and the spots it covers are shown as the import placed them. OK renames
	/// the family in place and hands it to the main window, which renames its tree node and
	/// redraws the frame.
	/// </summary>
	public class frmEditImportedSpotFamilies : Form
	{
		/// <summary>
		/// Not read by this dialog; it is only passed on to frmParent.updateStatus when OK is
		/// pressed.
		/// </summary>
		public PFrame CurrentFrame;
		public ImportSequence CurrentSequence;

		/// <summary>
		/// Position of CurrentSequence in CurrentFrame.ListImportSequences, which is also the index
		/// of its tree node under the frame node.
		/// </summary>
		public int SequenceIndex;

		/// <summary>
		/// May be left null, and OK then renames the sequence without notifying the main window.
		/// </summary>
		public MainForm frmParent;

		private IContainer components;
		private Panel panel1;
		private Label label1;
		private TextBox txtName;
		private Label label2;
		private TextBox txtSequence;
		private Label label3;
		private TextBox txtFirstSpot;
		private Label label4;
		private TextBox txtLastSpot;
		private Label label5;
		private TextBox numWidth;
		private Button butOK;
		private Button butCancel;

		public frmEditImportedSpotFamilies()
		{
			InitializeComponent();
		}

		private void frmEditImportedSpotFamilies_Load(object sender, EventArgs e)
		{
			txtName.Text = CurrentSequence.Name;
			txtSequence.Text = CurrentSequence.Sequence;
			numWidth.Text = CurrentSequence.Width.ToString();
			// Spot cells are kept relative to the family's start cell, zero-based, and are shown
			// on the array, one-based.
			txtFirstSpot.Text = "Row " + (CurrentSequence.StartRow + CurrentSequence.StartSpot.Row + 1).ToString() + ", column " + (CurrentSequence.StartColumn + CurrentSequence.StartSpot.Column + 1).ToString();
			// For example, StartRow 4 and EndSpot.Row 2 show as row 4 + 2 + 1 = 7.
			txtLastSpot.Text = "Row " + (CurrentSequence.StartRow + CurrentSequence.EndSpot.Row + 1).ToString() + ", column " + (CurrentSequence.StartColumn + CurrentSequence.EndSpot.Column + 1).ToString();
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// Trimming makes a name of only spaces count as empty, and the warning returns with
			// the dialog still open and nothing changed.
			string name = txtName.Text.Trim();
			if (name == "")
			{
				MessageBox.Show("Please enter a spot family name!", "Warning");
				return;
			}
			// The name is written only after it passes the check, so Cancel or an empty name leave
			// the sequence untouched.
			CurrentSequence.Name = name;
			if (frmParent != null)
			{
				frmParent.updateStatus(CurrentFrame, CurrentSequence);
			}
			// A ShowDialog caller reads DialogResult to tell OK from Cancel, and Close ends the
			// modal loop.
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
		/// All boxes except txtName are read-only, and AcceptButton and CancelButton map Enter and
		/// Esc to the two buttons.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEditImportedSpotFamilies));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSequence = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtFirstSpot = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtLastSpot = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txtSequence);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.txtFirstSpot);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.txtLastSpot);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.numWidth);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(549, 185);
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
			this.label3.Size = new System.Drawing.Size(47, 13);
			this.label3.Text = "First spot";
			this.txtFirstSpot.BackColor = System.Drawing.SystemColors.Control;
			this.txtFirstSpot.Location = new System.Drawing.Point(180, 108);
			this.txtFirstSpot.Name = "txtFirstSpot";
			this.txtFirstSpot.ReadOnly = true;
			this.txtFirstSpot.Size = new System.Drawing.Size(335, 20);
			this.txtFirstSpot.TabIndex = 2;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(34, 135);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 13);
			this.label4.Text = "Last spot";
			this.txtLastSpot.BackColor = System.Drawing.SystemColors.Control;
			this.txtLastSpot.Location = new System.Drawing.Point(180, 132);
			this.txtLastSpot.Name = "txtLastSpot";
			this.txtLastSpot.ReadOnly = true;
			this.txtLastSpot.Size = new System.Drawing.Size(335, 20);
			this.txtLastSpot.TabIndex = 3;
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
			this.butOK.Location = new System.Drawing.Point(370, 191);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.butCancel.Location = new System.Drawing.Point(451, 191);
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
			base.ClientSize = new System.Drawing.Size(548, 223);
			base.Controls.Add(this.butOK);
			base.Controls.Add(this.butCancel);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmEditImportedSpotFamilies";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Imported spot family - Properties";
			base.Load += new System.EventHandler(this.frmEditImportedSpotFamilies_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
