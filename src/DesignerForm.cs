using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// The main window: one MainForm per open design, each docked in its own tab page, with the
	/// menus and tool strips that run the selected design's jobs and the status strip that the
	/// designs report to. It also holds what the designs share: the configuration file and the
	/// clipboard that copies slides, frames and control sequences between designs.
	/// </summary>
	public partial class DesignerForm : Form
	{
		// Path of the configuration file, as utilities.cs reads it.
		public string ConfigurationFile;

		// The shared clipboard. At most one of copySlide, copyFrame and copyControlSequence is set;
		// a copied slide brings the frames and control sequences it contains in the two lists, and
		// oldSlideRow / oldSlideColumn keep its position so that pasting keeps their offsets.
		public Slide copySlide;
		public PFrame copyFrame;
		public ControlSequence copyControlSequence;
		public ArrayList listCopyFrames;
		public ArrayList listCopyControlSequences;
		public int oldSlideRow;
		public int oldSlideColumn;

		// One more than the number of open designs: MainForm.CloseForm removes a design's tab only
		// while more than one design is open (childCount > 2) and otherwise resets it.
		public int childCount;

		// The file named on the command line, opened once the window loads.
		private string startFile;

		// The licence object that SingleInstanceController set up and checked before the window
		// opened.
		public callarel.LicenseCSharp psLicense_;

		public DesignerForm(string file)
		{
			InitializeComponent();
			// Where utilities.cs reads the configuration file; the shipped one is put there first.
			ConfigurationFile = utilities.InstallConfigurationFile();
			copySlide = null;
			copyFrame = null;
			copyControlSequence = null;
			listCopyFrames = new ArrayList();
			listCopyControlSequences = new ArrayList();
			childCount = 1;
			startFile = file;
			AddDesign();
		}

		#region designs

		/// <summary>
		/// The design in the selected tab, or null when there is none.
		/// </summary>
		public MainForm CurrentForm
		{
			get
			{
				if (tabDesigns.SelectedTab == null || tabDesigns.SelectedTab.Controls.Count == 0)
					return null;
				return tabDesigns.SelectedTab.Controls[0] as MainForm;
			}
		}

		/// <summary>
		/// Every open design, in tab order.
		/// </summary>
		public ArrayList Forms
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach (TabPage page in tabDesigns.TabPages)
				{
					if (page.Controls.Count > 0 && page.Controls[0] is MainForm)
						list.Add(page.Controls[0]);
				}
				return list;
			}
		}

		/// <summary>
		/// Adds a new, empty design in its own tab and selects it.
		/// </summary>
		private MainForm AddDesign()
		{
			TabPage page = new TabPage("New Array " + childCount);
			MainForm form = new MainForm(ConfigurationFile);
			form.Text = page.Text;
			form.parent = this;
			form.TabCtrl = tabDesigns;
			form.TabPag = page;
			form.Dock = DockStyle.Fill;
			form.SetControlParent(page);
			// MainForm_Load sets the design's menu flags; the menus follow them once it has run.
			form.Load += new EventHandler(MainForm_Loaded);
			childCount++;
			tabDesigns.TabPages.Add(page);
			tabDesigns.SelectedTab = page;
			UpdateMenus();
			return form;
		}

		private void MainForm_Loaded(object sender, EventArgs e)
		{
			UpdateMenus();
		}

		/// <summary>
		/// Opens a design file: in the selected design when that one is still empty and unnamed,
		/// otherwise in a new tab, which is dropped again when the file cannot be read.
		/// SingleInstanceController hands a second launch's file here.
		/// </summary>
		public void LoadFile(string file)
		{
			MainForm form = CurrentForm;
			bool added = false;
			if (form == null || !form.isEmpty || form.OpenFileName != "")
			{
				form = AddDesign();
				added = true;
			}
			UpdateStatusLabel("Opening...");
			SetStartedValueStatusProgressBar(0, 10, 1);
			bool opened = form.openFile(file);
			EnableStatusProgressBar(false);
			UpdateStatusLabel("Ready");
			if (!opened && added)
			{
				ReleaseFocus();
				form.TabPag.Dispose();
				SubChildForm();
			}
			UpdateMenus();
		}

		/// <summary>
		/// Called by MainForm.CloseForm after it has disposed its tab page.
		/// </summary>
		public void SubChildForm()
		{
			childCount--;
			UpdateMenus();
		}

		/// <summary>
		/// After a copy to the shared clipboard every open design may paste it.
		/// </summary>
		public void enableChildrenPasteMenu()
		{
			foreach (MainForm form in Forms)
			{
				form.enablePasteMenu();
			}
		}

		/// <summary>
		/// Moves the focus from inside a design to the tab control before a design's tab page may
		/// be disposed: when the removed page holds the focus, Mono's TabControl moves the focus on
		/// while its selected index still points past the remaining pages.
		/// </summary>
		private void ReleaseFocus()
		{
			tabDesigns.Select();
		}

		private void tabDesigns_SelectedIndexChanged(object sender, EventArgs e)
		{
			MainForm form = CurrentForm;
			if (form != null)
			{
				form.SelectForm();
			}
			UpdateMenus();
		}

		private void DesignerForm_Load(object sender, EventArgs e)
		{
			if (startFile != null && startFile != "")
			{
				LoadFile(startFile);
			}
		}

		/// <summary>
		/// Closing the window closes every design as Exit does: each may save its changes, and a
		/// design that is cancelled keeps the window open.
		/// </summary>
		private void DesignerForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			ReleaseFocus();
			foreach (MainForm form in Forms)
			{
				form.parentClosing = true;
				if (!form.CloseForm())
				{
					e.Cancel = true;
					break;
				}
			}
			if (e.Cancel)
			{
				foreach (MainForm form in Forms)
				{
					form.parentClosing = false;
				}
				UpdateMenus();
			}
		}

		#endregion

		#region menus and status strip

		/// <summary>
		/// Sets the menus and tool strips from the selected design's flags.
		/// </summary>
		private void UpdateMenus()
		{
			MainForm form = CurrentForm;
			if (form == null)
				return;
			undoToolStripMenuItem.Enabled = butUndo.Enabled = form.UndoMenuEnabled;
			cutToolStripMenuItem.Enabled = butCut.Enabled = form.CutMenuEnabled;
			copyToolStripMenuItem.Enabled = butCopy.Enabled = form.CopyMenuEnabled;
			pasteToolStripMenuItem.Enabled = butPaste.Enabled = form.PasteMenuEnabled;
			exportCSVToolStripMenuItem.Enabled = form.CSVMenuEnabled;
			newSlideToolStripMenuItem.Enabled = form.NewSlideMenuEnabled;
			// The array size can change only while the design holds nothing.
			arrayTemplateToolStripMenuItem.Enabled = form.isEmpty;
			toolStripArrayView.Enabled = form.ToolStripArrayViewEnabled;
			zoomInToolStripMenuItem.Enabled = butZoomIn.Enabled = form.ToolStripButZoomInEnabled;
			zoomOutToolStripMenuItem.Enabled = butZoomOut.Enabled = form.ToolStripButZoomOutEnabled;
		}

		public void EnableUndoMenu(bool value)
		{
			if (CurrentForm != null) CurrentForm.UndoMenuEnabled = value;
			undoToolStripMenuItem.Enabled = butUndo.Enabled = value;
		}

		public void EnableCutMenu(bool value)
		{
			if (CurrentForm != null) CurrentForm.CutMenuEnabled = value;
			cutToolStripMenuItem.Enabled = butCut.Enabled = value;
		}

		public void EnableCopyMenu(bool value)
		{
			if (CurrentForm != null) CurrentForm.CopyMenuEnabled = value;
			copyToolStripMenuItem.Enabled = butCopy.Enabled = value;
		}

		public void EnablePasteMenu(bool value)
		{
			if (CurrentForm != null) CurrentForm.PasteMenuEnabled = value;
			pasteToolStripMenuItem.Enabled = butPaste.Enabled = value;
		}

		public void EnableCSVMenu(bool value)
		{
			if (CurrentForm != null) CurrentForm.CSVMenuEnabled = value;
			exportCSVToolStripMenuItem.Enabled = value;
		}

		public void EnableNewSlideMenu(bool value)
		{
			if (CurrentForm != null) CurrentForm.NewSlideMenuEnabled = value;
			newSlideToolStripMenuItem.Enabled = value;
		}

		public void EnableArrayTemplateMenu(bool value)
		{
			arrayTemplateToolStripMenuItem.Enabled = value;
		}

		public void EnableToolStripArrayView(bool value)
		{
			if (CurrentForm != null) CurrentForm.ToolStripArrayViewEnabled = value;
			toolStripArrayView.Enabled = value;
		}

		public void EnableToolStripButZoomIn(bool value)
		{
			if (CurrentForm != null) CurrentForm.ToolStripButZoomInEnabled = value;
			zoomInToolStripMenuItem.Enabled = butZoomIn.Enabled = value;
		}

		public void EnableToolStripButZoomOut(bool value)
		{
			if (CurrentForm != null) CurrentForm.ToolStripButZoomOutEnabled = value;
			zoomOutToolStripMenuItem.Enabled = butZoomOut.Enabled = value;
		}

		public void UpdateStatusLabel(string text)
		{
			statusLabel.Text = text;
			statusStrip1.Refresh();
		}

		public void EnableStatusProgressBar(bool value)
		{
			statusProgressBar.Visible = value;
		}

		public void SetStartedValueStatusProgressBar(int minimum, int maximum, int step)
		{
			statusProgressBar.Minimum = minimum;
			statusProgressBar.Maximum = maximum;
			statusProgressBar.Step = step;
			statusProgressBar.Value = minimum;
			statusProgressBar.Visible = true;
		}

		public void PerformStep()
		{
			statusProgressBar.PerformStep();
		}

		public ToolStripProgressBar GetStatusProgressBar()
		{
			return statusProgressBar;
		}

		/// <summary>
		/// Runs a job on the selected design, then sets the menus from its flags again.
		/// </summary>
		private void RunOnCurrent(Action<MainForm> job)
		{
			MainForm form = CurrentForm;
			if (form == null)
				return;
			job(form);
			UpdateMenus();
		}

		#endregion

		#region File menu

		private void newToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddDesign();
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = Parameters.VALNONO_FILES + "|All files (*.*)|*.*";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				LoadFile(dialog.FileName);
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.SaveFile());
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.SaveFileAs());
		}

		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ReleaseFocus();
			RunOnCurrent(form => form.CloseForm());
		}

		private void exportCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ExportToCSVFile());
		}

		private void exportGALToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ExportToGALFile());
		}

		private void exportPrinterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ExportToPrinter());
		}

		private void exportPeptidePrinterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ExportToPrinter2());
		}

		private void exportImageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MainForm form = CurrentForm;
			if (form == null)
				return;
			// ucSlideView.ExportBitmap writes the extensions "jpg" and "tiff".
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "JPEG image (*.jpg)|*.jpg|TIFF image (*.tiff)|*.tiff";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				form.ExportToImage(dialog.FileName);
			}
		}

		/// <summary>
		/// Previews the printed image of the selected design's slide. GetPrintedImage measures in
		/// hundredths of an inch, the page unit of the print graphics, so one pixel is drawn as
		/// one unit.
		/// </summary>
		private void printToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MainForm form = CurrentForm;
			if (form == null)
				return;
			Bitmap image = form.GetPrintedImage();
			PrintDocument document = new PrintDocument();
			document.DocumentName = form.Text;
			document.PrintPage += delegate(object s, PrintPageEventArgs pe)
			{
				pe.Graphics.DrawImage(image, new Rectangle(pe.MarginBounds.Left, pe.MarginBounds.Top, image.Width, image.Height));
				pe.HasMorePages = false;
			};
			PrintPreviewDialog preview = new PrintPreviewDialog();
			preview.Document = document;
			preview.ShowDialog(this);
			preview.Dispose();
			document.Dispose();
			image.Dispose();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Edit menu

		private void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.UndoClick());
		}

		private void cutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.CutClick());
		}

		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.CopyClick());
		}

		private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.PasteClick());
		}

		private void searchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.Search());
		}

		#endregion

		#region Insert menu

		// The four wizards run through MainForm's public entries, which hand the wizard the
		// configuration file and fill any sheet they insert from the frames already placed.
		private void overlappingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.OverlappingInput());
		}

		private void permutationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.PermutationInput());
		}

		private void importedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ImportedInput());
		}

		private void stochasticToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.StochasticInput());
		}

		private void controlSequenceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.butControlSequence_Click(sender, e));
		}

		private void backgroundControlToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.butBackgroundControl_Click(sender, e));
		}

		private void newSlideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.NewSlideClick());
		}

		#endregion

		#region View menu

		private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.butZoomIn_Click(sender, e));
		}

		private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.butZoomOut_Click(sender, e));
		}

		private void arrayTemplateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.arrayTemplate_click());
		}

		private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.butDetails_Click(sender, e));
		}

		private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.butProperties_Click(sender, e));
		}

		#endregion

		#region Configuration menu

		private void configArrayTemplatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ConfigurationArrayTemplate());
		}

		/// <summary>
		/// The amino acid codes are edited in the configuration file; every open design then
		/// reads them again.
		/// </summary>
		private void configAminoAcidsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmAminoAcidsConfiguration dialog = new frmAminoAcidsConfiguration();
			dialog.ConfigurationFile = ConfigurationFile;
			dialog.ShowDialog(this);
			foreach (MainForm form in Forms)
			{
				form.updateConfiguration();
			}
		}

		private void configMicroscopeSlideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ConfigurationMicroscopeSlide());
		}

		private void configControlSequencesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ConfigurationControlSequence());
		}

		private void configBorderPatternToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RunOnCurrent(form => form.ConfigurationBorderPattern());
		}

		#endregion

		#region Help menu

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmAbout about = new frmAbout();
			about.ShowDialog(this);
		}

		private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			psLicense_.showLicenseInformation("PSM002");
		}

		#endregion
	}
}
