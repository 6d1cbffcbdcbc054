namespace ValnoNo
{
	partial class DesignerForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportGALToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportPrinterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportPeptidePrinterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.overlappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.permutationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stochasticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.controlSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.backgroundControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.newSlideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.arrayTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configArrayTemplatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configAminoAcidsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configMicroscopeSlideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configControlSequencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configBorderPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMain = new System.Windows.Forms.ToolStrip();
			this.butNew = new System.Windows.Forms.ToolStripButton();
			this.butOpen = new System.Windows.Forms.ToolStripButton();
			this.butSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.butCut = new System.Windows.Forms.ToolStripButton();
			this.butCopy = new System.Windows.Forms.ToolStripButton();
			this.butPaste = new System.Windows.Forms.ToolStripButton();
			this.butUndo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.butSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripArrayView = new System.Windows.Forms.ToolStrip();
			this.butZoomIn = new System.Windows.Forms.ToolStripButton();
			this.butZoomOut = new System.Windows.Forms.ToolStripButton();
			this.butDetails = new System.Windows.Forms.ToolStripButton();
			this.butProperties = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.tabDesigns = new System.Windows.Forms.TabControl();
			this.menuStrip1.SuspendLayout();
			this.toolStripMain.SuspendLayout();
			this.toolStripArrayView.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.editToolStripMenuItem,
			this.insertToolStripMenuItem,
			this.viewToolStripMenuItem,
			this.configurationToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1200, 24);
			this.menuStrip1.TabIndex = 0;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newToolStripMenuItem,
			this.openToolStripMenuItem,
			this.saveToolStripMenuItem,
			this.saveAsToolStripMenuItem,
			this.closeToolStripMenuItem,
			this.toolStripSeparator1,
			this.exportCSVToolStripMenuItem,
			this.exportGALToolStripMenuItem,
			this.exportPrinterToolStripMenuItem,
			this.exportPeptidePrinterToolStripMenuItem,
			this.exportImageToolStripMenuItem,
			this.toolStripSeparator2,
			this.printToolStripMenuItem,
			this.toolStripSeparator3,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.newToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.newToolStripMenuItem.Text = "&New";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.openToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.openToolStripMenuItem.Text = "&Open...";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.saveAsToolStripMenuItem.Text = "Save &As...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.closeToolStripMenuItem.Text = "&Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(230, 6);
			// 
			// exportCSVToolStripMenuItem
			// 
			this.exportCSVToolStripMenuItem.Name = "exportCSVToolStripMenuItem";
			this.exportCSVToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.exportCSVToolStripMenuItem.Text = "Export &CSV...";
			this.exportCSVToolStripMenuItem.Click += new System.EventHandler(this.exportCSVToolStripMenuItem_Click);
			// 
			// exportGALToolStripMenuItem
			// 
			this.exportGALToolStripMenuItem.Name = "exportGALToolStripMenuItem";
			this.exportGALToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.exportGALToolStripMenuItem.Text = "Export &GAL file...";
			this.exportGALToolStripMenuItem.Click += new System.EventHandler(this.exportGALToolStripMenuItem_Click);
			// 
			// exportPrinterToolStripMenuItem
			// 
			this.exportPrinterToolStripMenuItem.Name = "exportPrinterToolStripMenuItem";
			this.exportPrinterToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.exportPrinterToolStripMenuItem.Text = "Export to &printer...";
			this.exportPrinterToolStripMenuItem.Click += new System.EventHandler(this.exportPrinterToolStripMenuItem_Click);
			// 
			// exportPeptidePrinterToolStripMenuItem
			// 
			this.exportPeptidePrinterToolStripMenuItem.Name = "exportPeptidePrinterToolStripMenuItem";
			this.exportPeptidePrinterToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.exportPeptidePrinterToolStripMenuItem.Text = "Export to p&eptide printer...";
			this.exportPeptidePrinterToolStripMenuItem.Click += new System.EventHandler(this.exportPeptidePrinterToolStripMenuItem_Click);
			// 
			// exportImageToolStripMenuItem
			// 
			this.exportImageToolStripMenuItem.Name = "exportImageToolStripMenuItem";
			this.exportImageToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.exportImageToolStripMenuItem.Text = "Export &image...";
			this.exportImageToolStripMenuItem.Click += new System.EventHandler(this.exportImageToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(230, 6);
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.printToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.printToolStripMenuItem.Text = "P&rint...";
			this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(230, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.undoToolStripMenuItem,
			this.toolStripSeparator4,
			this.cutToolStripMenuItem,
			this.copyToolStripMenuItem,
			this.pasteToolStripMenuItem,
			this.toolStripSeparator5,
			this.searchToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
			this.editToolStripMenuItem.Text = "&Edit";
			// 
			// undoToolStripMenuItem
			// 
			this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
			this.undoToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.undoToolStripMenuItem.Text = "&Undo";
			this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(230, 6);
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.cutToolStripMenuItem.Text = "Cu&t";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.copyToolStripMenuItem.Text = "&Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.pasteToolStripMenuItem.Text = "&Paste";
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(230, 6);
			// 
			// searchToolStripMenuItem
			// 
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.searchToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.searchToolStripMenuItem.Text = "&Search...";
			this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
			// 
			// insertToolStripMenuItem
			// 
			this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.overlappingToolStripMenuItem,
			this.permutationToolStripMenuItem,
			this.importedToolStripMenuItem,
			this.stochasticToolStripMenuItem,
			this.toolStripSeparator6,
			this.controlSequenceToolStripMenuItem,
			this.backgroundControlToolStripMenuItem,
			this.toolStripSeparator7,
			this.newSlideToolStripMenuItem});
			this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
			this.insertToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
			this.insertToolStripMenuItem.Text = "&Insert";
			// 
			// overlappingToolStripMenuItem
			// 
			this.overlappingToolStripMenuItem.Name = "overlappingToolStripMenuItem";
			this.overlappingToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.overlappingToolStripMenuItem.Text = "&Overlapping peptides...";
			this.overlappingToolStripMenuItem.Click += new System.EventHandler(this.overlappingToolStripMenuItem_Click);
			// 
			// permutationToolStripMenuItem
			// 
			this.permutationToolStripMenuItem.Name = "permutationToolStripMenuItem";
			this.permutationToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.permutationToolStripMenuItem.Text = "&Permutation peptides...";
			this.permutationToolStripMenuItem.Click += new System.EventHandler(this.permutationToolStripMenuItem_Click);
			// 
			// importedToolStripMenuItem
			// 
			this.importedToolStripMenuItem.Name = "importedToolStripMenuItem";
			this.importedToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.importedToolStripMenuItem.Text = "&Imported protein list...";
			this.importedToolStripMenuItem.Click += new System.EventHandler(this.importedToolStripMenuItem_Click);
			// 
			// stochasticToolStripMenuItem
			// 
			this.stochasticToolStripMenuItem.Name = "stochasticToolStripMenuItem";
			this.stochasticToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.stochasticToolStripMenuItem.Text = "&Stochastic peptides...";
			this.stochasticToolStripMenuItem.Click += new System.EventHandler(this.stochasticToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(230, 6);
			// 
			// controlSequenceToolStripMenuItem
			// 
			this.controlSequenceToolStripMenuItem.Name = "controlSequenceToolStripMenuItem";
			this.controlSequenceToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.controlSequenceToolStripMenuItem.Text = "&Control sequence...";
			this.controlSequenceToolStripMenuItem.Click += new System.EventHandler(this.controlSequenceToolStripMenuItem_Click);
			// 
			// backgroundControlToolStripMenuItem
			// 
			this.backgroundControlToolStripMenuItem.Name = "backgroundControlToolStripMenuItem";
			this.backgroundControlToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.backgroundControlToolStripMenuItem.Text = "&Background control...";
			this.backgroundControlToolStripMenuItem.Click += new System.EventHandler(this.backgroundControlToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(230, 6);
			// 
			// newSlideToolStripMenuItem
			// 
			this.newSlideToolStripMenuItem.Name = "newSlideToolStripMenuItem";
			this.newSlideToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.newSlideToolStripMenuItem.Text = "New s&lide...";
			this.newSlideToolStripMenuItem.Click += new System.EventHandler(this.newSlideToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.zoomInToolStripMenuItem,
			this.zoomOutToolStripMenuItem,
			this.toolStripSeparator8,
			this.arrayTemplateToolStripMenuItem,
			this.detailsToolStripMenuItem,
			this.propertiesToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// zoomInToolStripMenuItem
			// 
			this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
			this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.zoomInToolStripMenuItem.Text = "Zoom &in";
			this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
			// 
			// zoomOutToolStripMenuItem
			// 
			this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
			this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.zoomOutToolStripMenuItem.Text = "Zoom &out";
			this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(230, 6);
			// 
			// arrayTemplateToolStripMenuItem
			// 
			this.arrayTemplateToolStripMenuItem.Name = "arrayTemplateToolStripMenuItem";
			this.arrayTemplateToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.arrayTemplateToolStripMenuItem.Text = "&Array template...";
			this.arrayTemplateToolStripMenuItem.Click += new System.EventHandler(this.arrayTemplateToolStripMenuItem_Click);
			// 
			// detailsToolStripMenuItem
			// 
			this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
			this.detailsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.detailsToolStripMenuItem.Text = "&Details";
			this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.propertiesToolStripMenuItem.Text = "P&roperties...";
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// configurationToolStripMenuItem
			// 
			this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.configArrayTemplatesToolStripMenuItem,
			this.configAminoAcidsToolStripMenuItem,
			this.configMicroscopeSlideToolStripMenuItem,
			this.configControlSequencesToolStripMenuItem,
			this.configBorderPatternToolStripMenuItem});
			this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
			this.configurationToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
			this.configurationToolStripMenuItem.Text = "&Configuration";
			// 
			// configArrayTemplatesToolStripMenuItem
			// 
			this.configArrayTemplatesToolStripMenuItem.Name = "configArrayTemplatesToolStripMenuItem";
			this.configArrayTemplatesToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.configArrayTemplatesToolStripMenuItem.Text = "&Array templates...";
			this.configArrayTemplatesToolStripMenuItem.Click += new System.EventHandler(this.configArrayTemplatesToolStripMenuItem_Click);
			// 
			// configAminoAcidsToolStripMenuItem
			// 
			this.configAminoAcidsToolStripMenuItem.Name = "configAminoAcidsToolStripMenuItem";
			this.configAminoAcidsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.configAminoAcidsToolStripMenuItem.Text = "A&mino acids...";
			this.configAminoAcidsToolStripMenuItem.Click += new System.EventHandler(this.configAminoAcidsToolStripMenuItem_Click);
			// 
			// configMicroscopeSlideToolStripMenuItem
			// 
			this.configMicroscopeSlideToolStripMenuItem.Name = "configMicroscopeSlideToolStripMenuItem";
			this.configMicroscopeSlideToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.configMicroscopeSlideToolStripMenuItem.Text = "Microscope &slide...";
			this.configMicroscopeSlideToolStripMenuItem.Click += new System.EventHandler(this.configMicroscopeSlideToolStripMenuItem_Click);
			// 
			// configControlSequencesToolStripMenuItem
			// 
			this.configControlSequencesToolStripMenuItem.Name = "configControlSequencesToolStripMenuItem";
			this.configControlSequencesToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.configControlSequencesToolStripMenuItem.Text = "&Control sequences...";
			this.configControlSequencesToolStripMenuItem.Click += new System.EventHandler(this.configControlSequencesToolStripMenuItem_Click);
			// 
			// configBorderPatternToolStripMenuItem
			// 
			this.configBorderPatternToolStripMenuItem.Name = "configBorderPatternToolStripMenuItem";
			this.configBorderPatternToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.configBorderPatternToolStripMenuItem.Text = "&Border pattern...";
			this.configBorderPatternToolStripMenuItem.Click += new System.EventHandler(this.configBorderPatternToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.aboutToolStripMenuItem,
			this.licenseToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.aboutToolStripMenuItem.Text = "&About...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// licenseToolStripMenuItem
			// 
			this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
			this.licenseToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.licenseToolStripMenuItem.Text = "&Licence information...";
			this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
			// 
			// toolStripMain
			// 
			this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.butNew,
			this.butOpen,
			this.butSave,
			this.toolStripSeparator9,
			this.butCut,
			this.butCopy,
			this.butPaste,
			this.butUndo,
			this.toolStripSeparator10,
			this.butSearch});
			this.toolStripMain.Location = new System.Drawing.Point(0, 24);
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Size = new System.Drawing.Size(1200, 25);
			this.toolStripMain.TabIndex = 1;
			// 
			// butNew
			// 
			this.butNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butNew.Name = "butNew";
			this.butNew.Size = new System.Drawing.Size(60, 22);
			this.butNew.Text = "New";
			this.butNew.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
			// 
			// butOpen
			// 
			this.butOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butOpen.Name = "butOpen";
			this.butOpen.Size = new System.Drawing.Size(60, 22);
			this.butOpen.Text = "Open";
			this.butOpen.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// butSave
			// 
			this.butSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(60, 22);
			this.butSave.Text = "Save";
			this.butSave.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
			// 
			// butCut
			// 
			this.butCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butCut.Name = "butCut";
			this.butCut.Size = new System.Drawing.Size(60, 22);
			this.butCut.Text = "Cut";
			this.butCut.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// butCopy
			// 
			this.butCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butCopy.Name = "butCopy";
			this.butCopy.Size = new System.Drawing.Size(60, 22);
			this.butCopy.Text = "Copy";
			this.butCopy.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// butPaste
			// 
			this.butPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butPaste.Name = "butPaste";
			this.butPaste.Size = new System.Drawing.Size(60, 22);
			this.butPaste.Text = "Paste";
			this.butPaste.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// butUndo
			// 
			this.butUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butUndo.Name = "butUndo";
			this.butUndo.Size = new System.Drawing.Size(60, 22);
			this.butUndo.Text = "Undo";
			this.butUndo.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
			// 
			// butSearch
			// 
			this.butSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butSearch.Name = "butSearch";
			this.butSearch.Size = new System.Drawing.Size(60, 22);
			this.butSearch.Text = "Search";
			this.butSearch.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
			// The tools that act on the slide view of the selected design; EnableToolStripArrayView
			// switches them as a whole.
			// 
			// toolStripArrayView
			// 
			this.toolStripArrayView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.butZoomIn,
			this.butZoomOut,
			this.butDetails,
			this.butProperties});
			this.toolStripArrayView.Location = new System.Drawing.Point(0, 49);
			this.toolStripArrayView.Name = "toolStripArrayView";
			this.toolStripArrayView.Size = new System.Drawing.Size(1200, 25);
			this.toolStripArrayView.TabIndex = 2;
			// 
			// butZoomIn
			// 
			this.butZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butZoomIn.Name = "butZoomIn";
			this.butZoomIn.Size = new System.Drawing.Size(60, 22);
			this.butZoomIn.Text = "Zoom in";
			this.butZoomIn.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
			// 
			// butZoomOut
			// 
			this.butZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butZoomOut.Name = "butZoomOut";
			this.butZoomOut.Size = new System.Drawing.Size(60, 22);
			this.butZoomOut.Text = "Zoom out";
			this.butZoomOut.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
			// 
			// butDetails
			// 
			this.butDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butDetails.Name = "butDetails";
			this.butDetails.Size = new System.Drawing.Size(60, 22);
			this.butDetails.Text = "Details";
			this.butDetails.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
			// 
			// butProperties
			// 
			this.butProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.butProperties.Name = "butProperties";
			this.butProperties.Size = new System.Drawing.Size(60, 22);
			this.butProperties.Text = "Properties";
			this.butProperties.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel,
			this.statusProgressBar});
			this.statusStrip1.Location = new System.Drawing.Point(0, 778);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1200, 22);
			this.statusStrip1.TabIndex = 4;
			// 
			// statusLabel
			// 
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(983, 17);
			this.statusLabel.Spring = true;
			this.statusLabel.Text = "Ready";
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statusProgressBar
			// 
			this.statusProgressBar.Name = "statusProgressBar";
			this.statusProgressBar.Size = new System.Drawing.Size(200, 16);
			this.statusProgressBar.Visible = false;
			// 
			// tabDesigns
			// 
			// One page per open design, each holding its MainForm.
			this.tabDesigns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabDesigns.Location = new System.Drawing.Point(0, 74);
			this.tabDesigns.Name = "tabDesigns";
			this.tabDesigns.SelectedIndex = 0;
			this.tabDesigns.Size = new System.Drawing.Size(1200, 704);
			this.tabDesigns.TabIndex = 3;
			this.tabDesigns.SelectedIndexChanged += new System.EventHandler(this.tabDesigns_SelectedIndexChanged);
			// 
			// DesignerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 680);
			this.Controls.Add(this.tabDesigns);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStripArrayView);
			this.Controls.Add(this.toolStripMain);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "DesignerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ValnoNo Designer";
			this.Load += new System.EventHandler(this.DesignerForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DesignerForm_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			this.toolStripArrayView.ResumeLayout(false);
			this.toolStripArrayView.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem exportCSVToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportGALToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportPrinterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportPeptidePrinterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportImageToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem overlappingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem permutationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stochasticToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem controlSequenceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backgroundControlToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem newSlideToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem arrayTemplateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configArrayTemplatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configAminoAcidsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configMicroscopeSlideToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configControlSequencesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configBorderPatternToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStripMain;
		private System.Windows.Forms.ToolStripButton butNew;
		private System.Windows.Forms.ToolStripButton butOpen;
		private System.Windows.Forms.ToolStripButton butSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton butCut;
		private System.Windows.Forms.ToolStripButton butCopy;
		private System.Windows.Forms.ToolStripButton butPaste;
		private System.Windows.Forms.ToolStripButton butUndo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton butSearch;
		private System.Windows.Forms.ToolStrip toolStripArrayView;
		private System.Windows.Forms.ToolStripButton butZoomIn;
		private System.Windows.Forms.ToolStripButton butZoomOut;
		private System.Windows.Forms.ToolStripButton butDetails;
		private System.Windows.Forms.ToolStripButton butProperties;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.ToolStripProgressBar statusProgressBar;
		private System.Windows.Forms.TabControl tabDesigns;
	}
}
