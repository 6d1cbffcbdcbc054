/*
 * Collects an output folder, dataset name, description, print-head count and compression choice,
 * then drives ExportPrinter2 to write the printer dataset. The caller fills the public fields
 * before showing the form. Load proposes a print-head count from the amino acid codes. OK checks
 * the template type, folder and name, copies the pixel template values into ExportPrinter2, calls
 * CreateAAArea, calls ExportToFiles once per printed sheet, and calls CreateDatasetFile last.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Writes a dataset for the pixel-based peptide printer through ExportPrinter2: one bitmap per
	/// amino acid and layer (.PHD, or zlib-compressed .CPHD) and the DATASET.DSF that lists them.
	/// The caller hands over the sheets, the array size and the pixel template's spot and working
	/// area values before showing the dialog, and reads ExportSuccess afterwards.
	/// </summary>
	public class frmExportToPrinter2 : Form
	{
		/// <summary>
		/// Entry 0 is skipped, and every later entry is cast to ucGridView when exported.
		/// </summary>
		public IList MySheets;
		public int ArrayWidth;
		public int ArrayHeight;
		public int SynthesizerType;
		public int WorkingAreaWidthP;
		public int WorkingAreaHeightP;
		public int SpotWidth;
		public int SpotHeight;
		public int SpotHorizontalPixels;
		public int SpotHorizontalStart;
		public int SpotVerticalPixels;
		public int SpotVerticalStart;
		/// <summary>
		/// Starts empty in the constructor and is passed to ExportPrinter2 by reference, so the
		/// caller fills this same list.
		/// </summary>
		public ArrayList ListPrintingUnits;
		/// <summary>
		/// Becomes true only after every export call in butOK_Click returns. Cancel, closing the
		/// form or a failed check leave it false.
		/// </summary>
		public bool ExportSuccess;

		private System.ComponentModel.IContainer components;
		private StatusStrip statusBar;
		private ToolStripStatusLabel statusLabel;
		private ToolStripProgressBar statusProgressBar;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextBox txtFolder;
		private Button butBrowse;
		private TextBox txtDatasetName;
		private TextBox txtDescription;
		private NumericUpDown numPrintHeads;
		private CheckBox chkCompressed;
		private Button butOK;
		private Button butCancel;

		public frmExportToPrinter2()
		{
			InitializeComponent();
			ExportSuccess = false;
			ListPrintingUnits = new ArrayList();
		}

		private void frmExportToPrinter2_Load(object sender, EventArgs e)
		{
			statusLabel.Text = "";
			statusProgressBar.Visible = false;
			// Each amino acid's bitmap is named after its synthesizer code, which is also the number
			// of the print head that prints it, so by default every code gets a print head.
			utilities util = new utilities();
			int printHeads = 1;
			for (int i = 0; i < util.ListAminoAcids.Count; i++)
			{
				// For example, if the highest code among the amino acids is 20, the proposed count
				// is 20.
				printHeads = Math.Max(printHeads, ((AminoAcids)util.ListAminoAcids[i]).Synthesizer_Code);
			}
			// The value is clamped to the control's Maximum of 99 because NumericUpDown throws
			// when Value exceeds Maximum. It never falls below Minimum, because printHeads starts
			// at 1.
			numPrintHeads.Value = Math.Min(printHeads, (int)numPrintHeads.Maximum);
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
			// Spot-based templates have no pixel working area to draw the bitmaps on.
			if (SynthesizerType != 1)
			{
				MessageBox.Show("The peptide printer needs a pixel-based array template!", "Exporting to Peptide printer");
				return;
			}
			// The folder must already exist, because it is never created here.
			string folder = txtFolder.Text.Trim();
			if (folder == "" || !Directory.Exists(folder))
			{
				MessageBox.Show("Please choose folder to save files!", "Exporting to Peptide printer");
				return;
			}
			string name = txtDatasetName.Text.Trim();
			if (name == "")
			{
				MessageBox.Show("Please input dataset name!", "Exporting to Peptide printer");
				txtDatasetName.Focus();
				return;
			}

			// Every template value and option is assigned before CreateAAArea, which runs once
			// before any layer is exported.
			ExportPrinter2 ep = new ExportPrinter2();
			ep.SpotWidth = SpotWidth;
			ep.SpotHeight = SpotHeight;
			ep.Horizontal_Start = SpotHorizontalStart;
			ep.Horizontal_Pixels = SpotHorizontalPixels;
			ep.Vertical_Start = SpotVerticalStart;
			ep.Vertical_Pixels = SpotVerticalPixels;
			ep.WorkAreaWidth = (uint)WorkingAreaWidthP;
			ep.WorkAreaHeight = (uint)WorkingAreaHeightP;
			ep.ListPrintingUnits = ListPrintingUnits;
			ep.Compressed = chkCompressed.Checked;
			ep.progressbar = statusProgressBar;
			ep.CreateAAArea();

			statusLabel.Text = "Exporting";
			statusProgressBar.Visible = true;
			statusProgressBar.Minimum = 0;
			// Maximum equals the number of printed sheets and each sheet makes one PerformStep, so
			// the bar is full after the last layer.
			statusProgressBar.Maximum = MySheets.Count - 1;
			statusProgressBar.Value = 0;
			statusProgressBar.Step = 1;

			// Sheet 0 holds the whole peptides and is not printed. The layers are numbered as in the
			// text export: with 4 sheets, sheet 1 is layer 3 and sheet 3 is layer 1.
			int numLayers = MySheets.Count - 1;
			for (int i = 1; i < MySheets.Count; i++)
			{
				char[,] content = ((ucGridView)MySheets[i]).GetTableValue();
				// The last argument is the layer number. For example, with 4 sheets, i = 1 gives
				// layer 3.
				ep.ExportToFiles(content, ArrayHeight, ArrayWidth, folder, name, MySheets.Count - i);
				statusProgressBar.PerformStep();
			}
			// The dataset file is written after all layers, with the same layer count as the
			// number of ExportToFiles calls.
			ep.CreateDatasetFile(folder, name, txtDescription.Text.Trim(), numLayers, (int)numPrintHeads.Value);

			ExportSuccess = true;
			// DialogResult is never set, so the caller must read ExportSuccess to learn whether
			// the export ran.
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

		/// <summary>
		/// Cancel is the form's CancelButton, so pressing Escape also closes the form without
		/// exporting.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportToPrinter2));
			this.statusBar = new StatusStrip();
			this.statusLabel = new ToolStripStatusLabel();
			this.statusProgressBar = new ToolStripProgressBar();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.txtFolder = new TextBox();
			this.butBrowse = new Button();
			this.txtDatasetName = new TextBox();
			this.txtDescription = new TextBox();
			this.numPrintHeads = new NumericUpDown();
			this.chkCompressed = new CheckBox();
			this.butOK = new Button();
			this.butCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numPrintHeads)).BeginInit();
			this.statusBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Items.AddRange(new ToolStripItem[] {
				this.statusLabel,
				this.statusProgressBar});
			this.statusBar.Location = new Point(0, 198);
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
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(20, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(74, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Dataset name";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(20, 76);
			this.label3.Name = "label3";
			this.label3.Size = new Size(60, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Description";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(20, 132);
			this.label4.Name = "label4";
			this.label4.Size = new Size(64, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Print heads";
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new Point(120, 17);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new Size(276, 20);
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
			// txtDatasetName
			// 
			this.txtDatasetName.Location = new Point(120, 45);
			this.txtDatasetName.Name = "txtDatasetName";
			this.txtDatasetName.Size = new Size(307, 20);
			this.txtDatasetName.TabIndex = 5;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new Point(120, 73);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new Size(307, 48);
			this.txtDescription.TabIndex = 7;
			// 
			// numPrintHeads
			// 
			this.numPrintHeads.Location = new Point(120, 130);
			this.numPrintHeads.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
			this.numPrintHeads.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numPrintHeads.Name = "numPrintHeads";
			this.numPrintHeads.Size = new Size(60, 20);
			this.numPrintHeads.TabIndex = 9;
			this.numPrintHeads.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// chkCompressed
			// 
			this.chkCompressed.AutoSize = true;
			this.chkCompressed.Location = new Point(220, 131);
			this.chkCompressed.Name = "chkCompressed";
			this.chkCompressed.Size = new Size(125, 17);
			this.chkCompressed.TabIndex = 10;
			this.chkCompressed.Text = "Compress data files";
			this.chkCompressed.UseVisualStyleBackColor = true;
			// 
			// butOK
			// 
			this.butOK.Location = new Point(270, 165);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(75, 23);
			this.butOK.TabIndex = 11;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new Point(351, 165);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(75, 23);
			this.butCancel.TabIndex = 12;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// frmExportToPrinter2
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new Size(449, 220);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.chkCompressed);
			this.Controls.Add(this.numPrintHeads);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtDatasetName);
			this.Controls.Add(this.butBrowse);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExportToPrinter2";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Exporting to Peptide printer";
			this.Load += new EventHandler(this.frmExportToPrinter2_Load);
			((System.ComponentModel.ISupportInitialize)(this.numPrintHeads)).EndInit();
			this.statusBar.ResumeLayout(false);
			this.statusBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
