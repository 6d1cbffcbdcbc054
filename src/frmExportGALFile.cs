/*
 * Fills a list box with one line per slide, in ListSlides order, so a list index is also that
 * slide's index in ListSlides. OK or a double-click copies the index out, and Cancel resets it.
 * Neither path sets DialogResult, so the caller goes by SelectedIndex alone.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Lets the user pick the slide whose layout MainForm writes to a GAL file. The caller sets
	/// ListSlides before showing the dialog and reads SelectedIndex afterwards: the index of the
	/// chosen slide in ListSlides, or -1 when the dialog is closed without a choice.
	/// </summary>
	public class frmExportGALFile : Form
	{
		public ArrayList ListSlides;
		public int SelectedIndex;

		private System.ComponentModel.IContainer components;
		private Label label1;
		private ListBox listSlides;
		private Button butOK;
		private Button butCancel;

		public frmExportGALFile()
		{
			InitializeComponent();
			// Stays -1 when the window box closes the dialog, since only a successful OK changes
			// it.
			SelectedIndex = -1;
		}

		private void frmExportGALFile_Load(object sender, EventArgs e)
		{
			listSlides.Items.Clear();
			for (int i = 0; i < ListSlides.Count; i++)
			{
				Slide sl = (Slide)ListSlides[i];
				// A slide without a name is listed by its position, e.g. "Slide 2".
				string name = (sl.Name == null || sl.Name.Trim() == "") ? "Slide " + (i + 1) : sl.Name;
				listSlides.Items.Add(name + " (" + sl.Width + " x " + sl.Height + ")");
			}
			// With a single slide it is preselected, so OK or Enter exports it without a click.
			if (listSlides.Items.Count == 1)
			{
				listSlides.SelectedIndex = 0;
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			if (listSlides.SelectedIndex == -1)
			{
				MessageBox.Show("Please choose a slide to export!", "Exporting to GAL file");
				return;
			}
			SelectedIndex = listSlides.SelectedIndex;
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			SelectedIndex = -1;
			Close();
		}

		private void listSlides_DoubleClick(object sender, EventArgs e)
		{
			// A double-click with nothing selected gets the same warning as OK.
			butOK_Click(sender, e);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportGALFile));
			this.label1 = new Label();
			this.listSlides = new ListBox();
			this.butOK = new Button();
			this.butCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(136, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Choose the slide to export:";
			// 
			// listSlides
			// 
			this.listSlides.FormattingEnabled = true;
			this.listSlides.Location = new Point(12, 30);
			this.listSlides.Name = "listSlides";
			this.listSlides.Size = new Size(260, 134);
			this.listSlides.TabIndex = 1;
			this.listSlides.DoubleClick += new EventHandler(this.listSlides_DoubleClick);
			// 
			// butOK
			// 
			this.butOK.Location = new Point(116, 175);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(75, 23);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new Point(197, 175);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(75, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// frmExportGALFile
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new Size(284, 210);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.listSlides);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExportGALFile";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Exporting to GAL file";
			this.Load += new EventHandler(this.frmExportGALFile_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
