/*
 * Collects four rack file paths through one text box and browse button per rack, built in a loop,
 * and replaces ListRacks only when all four name existing files. The browse buttons share one
 * handler and find their text box through Tag.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Asks for the four tab-separated rack files that name a slide's plates, one per quadrant.
	/// After the dialog closes, ListRacks holds the four file names in rack order (rack 1 first)
	/// when the user pressed OK, and is empty otherwise.
	/// </summary>
	public class frmImportBarcode : Form
	{
		public ArrayList ListRacks;

		private System.ComponentModel.IContainer components;
		private Label[] labels;
		private TextBox[] txtRacks;
		private Button[] butBrowse;
		private Button butOK;
		private Button butCancel;

		public frmImportBarcode()
		{
			InitializeComponent();
			ListRacks = new ArrayList();
		}

		private void butBrowse_Click(object sender, EventArgs e)
		{
			// The button's Tag is the rack index, 0 to 3.
			int idx = (int)((Button)sender).Tag;
			OpenFileDialog fDlg = new OpenFileDialog();
			fDlg.Filter = "Rack files (*.txt)|*.txt|All files (*.*)|*.*";
			fDlg.Title = "Rack " + (idx + 1);
			if (fDlg.ShowDialog() == DialogResult.OK)
			{
				txtRacks[idx].Text = fDlg.FileName;
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// Names are gathered into a new list first, so a rejected rack leaves ListRacks as it
			// was.
			ArrayList racks = new ArrayList();
			for (int i = 0; i < txtRacks.Length; i++)
			{
				string name = txtRacks[i].Text.Trim();
				// Racks are checked in order, so the first empty or missing file is reported and
				// focused, e.g. rack 3 when racks 1 and 2 are fine.
				if (name == "" || !File.Exists(name))
				{
					MessageBox.Show("Please choose an existing file for rack " + (i + 1) + "!", "Importing barcodes");
					txtRacks[i].Focus();
					return;
				}
				racks.Add(name);
			}
			ListRacks = racks;
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			// Escape also lands here through CancelButton.
			ListRacks.Clear();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportBarcode));
			this.labels = new Label[4];
			this.txtRacks = new TextBox[4];
			this.butBrowse = new Button[4];
			this.butOK = new Button();
			this.butCancel = new Button();
			this.SuspendLayout();
			// 
			// one label, file box and browse button per rack
			// 
			for (int i = 0; i < 4; i++)
			{
				this.labels[i] = new Label();
				this.labels[i].AutoSize = true;
				this.labels[i].Location = new Point(12, 20 + 28 * i);
				this.labels[i].Name = "label" + (i + 1);
				this.labels[i].Size = new Size(45, 13);
				this.labels[i].TabIndex = 3 * i;
				this.labels[i].Text = "Rack " + (i + 1);

				this.txtRacks[i] = new TextBox();
				this.txtRacks[i].Location = new Point(70, 17 + 28 * i);
				this.txtRacks[i].Name = "txtRack" + (i + 1);
				this.txtRacks[i].Size = new Size(300, 20);
				this.txtRacks[i].TabIndex = 3 * i + 1;

				this.butBrowse[i] = new Button();
				this.butBrowse[i].Location = new Point(376, 15 + 28 * i);
				this.butBrowse[i].Name = "butBrowse" + (i + 1);
				this.butBrowse[i].Size = new Size(25, 23);
				this.butBrowse[i].TabIndex = 3 * i + 2;
				this.butBrowse[i].Tag = i;
				this.butBrowse[i].Text = "...";
				this.butBrowse[i].UseVisualStyleBackColor = true;
				this.butBrowse[i].Click += new EventHandler(this.butBrowse_Click);

				this.Controls.Add(this.labels[i]);
				this.Controls.Add(this.txtRacks[i]);
				this.Controls.Add(this.butBrowse[i]);
			}
			// 
			// butOK
			// 
			this.butOK.Location = new Point(245, 135);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(75, 23);
			this.butOK.TabIndex = 12;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new Point(326, 135);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(75, 23);
			this.butCancel.TabIndex = 13;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// frmImportBarcode
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new Size(413, 170);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportBarcode";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Importing barcodes";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
