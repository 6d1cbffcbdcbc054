/*
 * Checks the chosen folder, then turns every layer sheet after the first into a character table
 * and hands it to Export.ExportToFile. The progress bar in the status strip advances once per
 * file. ExportSuccess is set only after the loop ends, so Cancel, the window box or an exception
 * while writing leaves it false.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Writes the printer files of a design: one comma-separated file of synthesizer codes per
	/// layer sheet, through Export. The caller sets MySheets, ArrayWidth and ArrayHeight before
	/// showing the dialog and reads ExportSuccess afterwards, true only after every file is written.
	/// </summary>
	public class frmExportToPrinter : Form
	{
		public IList MySheets;
		public int ArrayWidth;
		public int ArrayHeight;
		public bool ExportSuccess;

		private System.ComponentModel.IContainer components;
		private StatusStrip statusBar;
		private ToolStripStatusLabel statusLabel;
		private ToolStripProgressBar statusProgressBar;
		private Label label1;
		private TextBox txtFolder;
		private Button butBrowse;
		private Button butOK;
		private Button butCancel;

		public frmExportToPrinter()
		{
			InitializeComponent();
			ExportSuccess = false;
		}

		private void frmExportToPrinter_Load(object sender, EventArgs e)
		{
			statusLabel.Text = "";
			statusProgressBar.Visible = false;
		}

		private void butBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fDlg = new FolderBrowserDialog();
			if (fDlg.ShowDialog() == DialogResult.OK)
			{
				txtFolder.Text = fDlg.SelectedPath;
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			string mydir = txtFolder.Text.Trim();
			// An empty or non-existent path stops here before anything is written, and the folder
			// is not created.
			if (mydir == "" || !Directory.Exists(mydir))
			{
				MessageBox.Show("Please choose folder to save files!", "Exporting to Peptide printer");
				return;
			}

			statusLabel.Text = "Exporting";
			statusProgressBar.Visible = true;
			statusProgressBar.Minimum = 0;
			// Count - 1 steps follow, one per exported sheet, so the bar ends full; with 4 sheets
			// it runs from 0 to 3.
			statusProgressBar.Maximum = MySheets.Count - 1;
			statusProgressBar.Value = 0;
			statusProgressBar.Step = 1;

			Export ex = new Export();
			// As in the Export menu: sheet 0 (the peptide sheet) is not exported, and the layer
			// numbers run in reverse of the sheet order, so with 4 sheets sheet 1 becomes
			// layer3.txt and sheet 3 becomes layer1.txt.
			for (int i = 1; i < MySheets.Count; i++)
			{
				char[,] ArrayValue = ((ucGridView)MySheets[i]).GetTableValue();
				string filename = mydir + "\\layer" + (MySheets.Count - i).ToString() + ".txt";
				// ArrayHeight and ArrayWidth come from the caller and are passed as they are, not
				// read from the table.
				ex.ExportToFile(ArrayValue, ArrayHeight, ArrayWidth, filename);
				statusProgressBar.PerformStep();
			}
			// Reached only if every ExportToFile call has returned.
			ExportSuccess = true;
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportToPrinter));
			this.statusBar = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.statusProgressBar = new ToolStripProgressBar();
			this.label1 = new Label();
			this.txtFolder = new TextBox();
			this.butBrowse = new Button();
			this.butOK = new Button();
			this.butCancel = new Button();
			this.statusBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Items.AddRange(new ToolStripItem[] {
				this.statusLabel,
				this.statusProgressBar});
			this.statusBar.Location = new Point(0, 88);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new Size(449, 22);
			this.statusBar.TabIndex = 0;
			// 
			// statusLabel
			// 
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(0, 17);
			// 
			// statusProgressBar
			// 
			this.statusProgressBar.Name = "statusProgressBar";
			this.statusProgressBar.Size = new Size(100, 16);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(20, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(36, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Folder";
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new Point(80, 17);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new Size(316, 20);
			this.txtFolder.TabIndex = 2;
			// 
			// butBrowse
			// 
			this.butBrowse.Location = new Point(402, 15);
			this.butBrowse.Name = "butBrowse";
			this.butBrowse.Size = new Size(25, 23);
			this.butBrowse.TabIndex = 3;
			this.butBrowse.Text = "...";
			this.butBrowse.UseVisualStyleBackColor = true;
			this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
			// 
			// butOK
			// 
			this.butOK.Location = new Point(270, 55);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(75, 23);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new Point(351, 55);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(75, 23);
			this.butCancel.TabIndex = 5;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// frmExportToPrinter
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new Size(449, 110);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butBrowse);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExportToPrinter";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Exporting to Peptide printer";
			this.Load += new EventHandler(this.frmExportToPrinter_Load);
			this.statusBar.ResumeLayout(false);
			this.statusBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
