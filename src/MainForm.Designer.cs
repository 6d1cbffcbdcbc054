namespace ValnoNo
{
	partial class MainForm
	{
		#region Component Designer generated code

		/// <summary>
		/// Builds the controls declared at the top of MainForm.cs: the project tree with its context
		/// menu and the information tabs on the left, the slide view and the sheets on the right.
		/// Dispose is in MainForm.LayoutAndStatus.cs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.ctmnuTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBoxSpotInformation = new System.Windows.Forms.GroupBox();
			this.tabInformation = new System.Windows.Forms.TabControl();
			this.tabPageSlide = new System.Windows.Forms.TabPage();
			this.tabPageSequence = new System.Windows.Forms.TabPage();
			this.tabPageSpot = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.txtSlideName = new System.Windows.Forms.TextBox();
			this.txtSlideRow = new System.Windows.Forms.TextBox();
			this.txtSlideColumn = new System.Windows.Forms.TextBox();
			this.txtSlideX0 = new System.Windows.Forms.TextBox();
			this.txtSlideY0 = new System.Windows.Forms.TextBox();
			this.txtSlideWidth = new System.Windows.Forms.TextBox();
			this.txtSlideHeight = new System.Windows.Forms.TextBox();
			this.txtFrameName = new System.Windows.Forms.TextBox();
			this.txtFrameRow = new System.Windows.Forms.TextBox();
			this.txtFrameColumn = new System.Windows.Forms.TextBox();
			this.txtFrameX0 = new System.Windows.Forms.TextBox();
			this.txtFrameY0 = new System.Windows.Forms.TextBox();
			this.txtFrameWidth = new System.Windows.Forms.TextBox();
			this.txtFrameHeight = new System.Windows.Forms.TextBox();
			this.txtSpotSequence = new System.Windows.Forms.TextBox();
			this.txtSpotRow = new System.Windows.Forms.TextBox();
			this.txtSpotColumn = new System.Windows.Forms.TextBox();
			this.txtSpotX = new System.Windows.Forms.TextBox();
			this.txtSpotY = new System.Windows.Forms.TextBox();
			this.txtSpotMotherName = new System.Windows.Forms.TextBox();
			this.txtSpotDaughterName = new System.Windows.Forms.TextBox();
			this.txtSpotBarcode = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.maintabControl = new ValnoNo.MirroredTabControl();
			this.tabSlideView = new System.Windows.Forms.TabPage();
			this.ucSlide = new ValnoNo.ucSlideView();
			this.tabSequence = new System.Windows.Forms.TabPage();
			this.tabSheets = new System.Windows.Forms.TabControl();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.ctmnuTreeView.SuspendLayout();
			this.groupBoxSpotInformation.SuspendLayout();
			this.tabInformation.SuspendLayout();
			this.tabPageSlide.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPageSequence.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPageSpot.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.maintabControl.SuspendLayout();
			this.tabSlideView.SuspendLayout();
			this.tabSequence.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			// The container holds only its content panel; the menus and tool strips belong to the
			// main window.
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer2);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1100, 640);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			this.toolStripContainer1.Size = new System.Drawing.Size(1100, 640);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.TopToolStripPanelVisible = false;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Panel1.Controls.Add(this.label1);
			this.splitContainer2.Panel1.Controls.Add(this.treeView1);
			this.splitContainer2.Panel1.Controls.Add(this.groupBoxSpotInformation);
			this.splitContainer2.Panel1.Resize += new System.EventHandler(this.splitContainer2_Panel1_Resize);
			this.splitContainer2.Panel2.Controls.Add(this.maintabControl);
			this.splitContainer2.Size = new System.Drawing.Size(1100, 640);
			this.splitContainer2.SplitterDistance = 340;
			this.splitContainer2.TabIndex = 0;
			this.splitContainer2.Resize += new System.EventHandler(this.splitContainer2_Resize);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Project";
			// 
			// treeView1
			// 
			// MainForm_Resize keeps the tree between the caption and the information box.
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(5, 20);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.ShowNodeToolTips = true;
			this.treeView1.Size = new System.Drawing.Size(326, 310);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
			// 
			// imageList1
			// 
			// Tree images by index: slide, overlapping, substitution, imported sequence,
			// stochastic, marker and background control. Blank placeholders stand in for the art.
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			for (int i = 0; i < 7; i++)
			{
				this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			}
			// 
			// imageList2
			// 
			// Images of the two view tabs (slide view and sheets): blank placeholders.
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.imageList2.Images.Add(new System.Drawing.Bitmap(16, 16));
			// 
			// ctmnuTreeView
			// 
			// Opened by treeView1_MouseUp, which shows only the items that fit the clicked node.
			this.ctmnuTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cutToolStripMenuItem,
			this.copyToolStripMenuItem,
			this.pasteToolStripMenuItem,
			this.deleteToolStripMenuItem,
			this.toolStripMenuItem2,
			this.propertiesToolStripMenuItem});
			this.ctmnuTreeView.Name = "ctmnuTreeView";
			this.ctmnuTreeView.Size = new System.Drawing.Size(137, 120);
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.cutToolStripMenuItem.Text = "Cut";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.copyToolStripMenuItem.Text = "Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.pasteToolStripMenuItem.Text = "Paste";
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.propertiesToolStripMenuItem.Text = "Properties";
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// groupBoxSpotInformation
			// 
			this.groupBoxSpotInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxSpotInformation.Controls.Add(this.tabInformation);
			this.groupBoxSpotInformation.Location = new System.Drawing.Point(5, 340);
			this.groupBoxSpotInformation.Name = "groupBoxSpotInformation";
			this.groupBoxSpotInformation.Size = new System.Drawing.Size(326, 300);
			this.groupBoxSpotInformation.TabIndex = 2;
			this.groupBoxSpotInformation.TabStop = false;
			this.groupBoxSpotInformation.Text = "Information";
			// 
			// tabInformation
			// 
			// Index 0 is the slide page, 1 the frame page and 2 the spot page (SelectTabInformation);
			// the spot page is taken out at the overview zoom and put back when zooming in.
			this.tabInformation.Controls.Add(this.tabPageSlide);
			this.tabInformation.Controls.Add(this.tabPageSequence);
			this.tabInformation.Controls.Add(this.tabPageSpot);
			this.tabInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabInformation.Location = new System.Drawing.Point(3, 16);
			this.tabInformation.Name = "tabInformation";
			this.tabInformation.SelectedIndex = 0;
			this.tabInformation.Size = new System.Drawing.Size(320, 281);
			this.tabInformation.TabIndex = 0;
			this.tabInformation.SelectedIndexChanged += new System.EventHandler(this.tabInformation_SelectedIndexChanged);
			// 
			// tabPageSlide
			// 
			this.tabPageSlide.Controls.Add(this.groupBox1);
			this.tabPageSlide.Location = new System.Drawing.Point(4, 22);
			this.tabPageSlide.Name = "tabPageSlide";
			this.tabPageSlide.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSlide.Size = new System.Drawing.Size(312, 255);
			this.tabPageSlide.TabIndex = 0;
			this.tabPageSlide.Text = "Slide";
			this.tabPageSlide.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.txtSlideName);
			this.groupBox1.Controls.Add(this.label23);
			this.groupBox1.Controls.Add(this.txtSlideRow);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.txtSlideColumn);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.txtSlideX0);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.txtSlideY0);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.txtSlideWidth);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.txtSlideHeight);

			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(306, 249);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Slide";
			// 
			// tabPageSequence
			// 
			this.tabPageSequence.Controls.Add(this.groupBox2);
			this.tabPageSequence.Location = new System.Drawing.Point(4, 22);
			this.tabPageSequence.Name = "tabPageSequence";
			this.tabPageSequence.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSequence.Size = new System.Drawing.Size(312, 255);
			this.tabPageSequence.TabIndex = 1;
			this.tabPageSequence.Text = "Frame";
			this.tabPageSequence.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.txtFrameName);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Controls.Add(this.txtFrameRow);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.txtFrameColumn);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.txtFrameX0);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.txtFrameY0);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.txtFrameWidth);
			this.groupBox2.Controls.Add(this.label22);
			this.groupBox2.Controls.Add(this.txtFrameHeight);

			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.button1);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(3, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(306, 249);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Frame";
			// 
			// tabPageSpot
			// 
			this.tabPageSpot.Controls.Add(this.groupBox4);
			this.tabPageSpot.Controls.Add(this.groupBox3);
			this.tabPageSpot.Location = new System.Drawing.Point(4, 22);
			this.tabPageSpot.Name = "tabPageSpot";
			this.tabPageSpot.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSpot.Size = new System.Drawing.Size(312, 255);
			this.tabPageSpot.TabIndex = 2;
			this.tabPageSpot.Text = "Spot";
			this.tabPageSpot.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label25);
			this.groupBox3.Controls.Add(this.txtSpotSequence);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.txtSpotRow);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.txtSpotColumn);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.txtSpotX);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.txtSpotY);

			this.groupBox3.Location = new System.Drawing.Point(3, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(306, 148);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Spot";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label11);
			this.groupBox4.Controls.Add(this.txtSpotMotherName);
			this.groupBox4.Controls.Add(this.label15);
			this.groupBox4.Controls.Add(this.txtSpotDaughterName);
			this.groupBox4.Controls.Add(this.label24);
			this.groupBox4.Controls.Add(this.txtSpotBarcode);

			this.groupBox4.Location = new System.Drawing.Point(3, 155);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(306, 98);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Barcode";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(8, 25);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 13);
			this.label13.TabIndex = 0;
			this.label13.Text = "Name";
			// 
			// txtSlideName
			// 
			this.txtSlideName.Location = new System.Drawing.Point(110, 22);
			this.txtSlideName.Name = "txtSlideName";
			this.txtSlideName.ReadOnly = true;
			this.txtSlideName.Size = new System.Drawing.Size(180, 20);
			this.txtSlideName.TabIndex = 1;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(8, 49);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(80, 13);
			this.label23.TabIndex = 2;
			this.label23.Text = "Row";
			// 
			// txtSlideRow
			// 
			this.txtSlideRow.Location = new System.Drawing.Point(110, 46);
			this.txtSlideRow.Name = "txtSlideRow";
			this.txtSlideRow.ReadOnly = true;
			this.txtSlideRow.Size = new System.Drawing.Size(180, 20);
			this.txtSlideRow.TabIndex = 3;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(8, 73);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(80, 13);
			this.label17.TabIndex = 4;
			this.label17.Text = "Column";
			// 
			// txtSlideColumn
			// 
			this.txtSlideColumn.Location = new System.Drawing.Point(110, 70);
			this.txtSlideColumn.Name = "txtSlideColumn";
			this.txtSlideColumn.ReadOnly = true;
			this.txtSlideColumn.Size = new System.Drawing.Size(180, 20);
			this.txtSlideColumn.TabIndex = 5;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(8, 97);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(80, 13);
			this.label14.TabIndex = 6;
			this.label14.Text = "X0 (µm)";
			// 
			// txtSlideX0
			// 
			this.txtSlideX0.Location = new System.Drawing.Point(110, 94);
			this.txtSlideX0.Name = "txtSlideX0";
			this.txtSlideX0.ReadOnly = true;
			this.txtSlideX0.Size = new System.Drawing.Size(180, 20);
			this.txtSlideX0.TabIndex = 7;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(8, 121);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 13);
			this.label12.TabIndex = 8;
			this.label12.Text = "Y0 (µm)";
			// 
			// txtSlideY0
			// 
			this.txtSlideY0.Location = new System.Drawing.Point(110, 118);
			this.txtSlideY0.Name = "txtSlideY0";
			this.txtSlideY0.ReadOnly = true;
			this.txtSlideY0.Size = new System.Drawing.Size(180, 20);
			this.txtSlideY0.TabIndex = 9;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(8, 145);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(80, 13);
			this.label16.TabIndex = 10;
			this.label16.Text = "Width";
			// 
			// txtSlideWidth
			// 
			this.txtSlideWidth.Location = new System.Drawing.Point(110, 142);
			this.txtSlideWidth.Name = "txtSlideWidth";
			this.txtSlideWidth.ReadOnly = true;
			this.txtSlideWidth.Size = new System.Drawing.Size(180, 20);
			this.txtSlideWidth.TabIndex = 11;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(8, 169);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(80, 13);
			this.label18.TabIndex = 12;
			this.label18.Text = "Height";
			// 
			// txtSlideHeight
			// 
			this.txtSlideHeight.Location = new System.Drawing.Point(110, 166);
			this.txtSlideHeight.Name = "txtSlideHeight";
			this.txtSlideHeight.ReadOnly = true;
			this.txtSlideHeight.Size = new System.Drawing.Size(180, 20);
			this.txtSlideHeight.TabIndex = 13;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 25);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Name";
			// 
			// txtFrameName
			// 
			this.txtFrameName.Location = new System.Drawing.Point(110, 22);
			this.txtFrameName.Name = "txtFrameName";
			this.txtFrameName.ReadOnly = true;
			this.txtFrameName.Size = new System.Drawing.Size(180, 20);
			this.txtFrameName.TabIndex = 1;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(8, 49);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(80, 13);
			this.label19.TabIndex = 2;
			this.label19.Text = "Row";
			// 
			// txtFrameRow
			// 
			this.txtFrameRow.Location = new System.Drawing.Point(110, 46);
			this.txtFrameRow.Name = "txtFrameRow";
			this.txtFrameRow.ReadOnly = true;
			this.txtFrameRow.Size = new System.Drawing.Size(180, 20);
			this.txtFrameRow.TabIndex = 3;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(8, 73);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(80, 13);
			this.label21.TabIndex = 4;
			this.label21.Text = "Column";
			// 
			// txtFrameColumn
			// 
			this.txtFrameColumn.Location = new System.Drawing.Point(110, 70);
			this.txtFrameColumn.Name = "txtFrameColumn";
			this.txtFrameColumn.ReadOnly = true;
			this.txtFrameColumn.Size = new System.Drawing.Size(180, 20);
			this.txtFrameColumn.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 97);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "X0 (µm)";
			// 
			// txtFrameX0
			// 
			this.txtFrameX0.Location = new System.Drawing.Point(110, 94);
			this.txtFrameX0.Name = "txtFrameX0";
			this.txtFrameX0.ReadOnly = true;
			this.txtFrameX0.Size = new System.Drawing.Size(180, 20);
			this.txtFrameX0.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 121);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Y0 (µm)";
			// 
			// txtFrameY0
			// 
			this.txtFrameY0.Location = new System.Drawing.Point(110, 118);
			this.txtFrameY0.Name = "txtFrameY0";
			this.txtFrameY0.ReadOnly = true;
			this.txtFrameY0.Size = new System.Drawing.Size(180, 20);
			this.txtFrameY0.TabIndex = 9;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(8, 145);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(80, 13);
			this.label20.TabIndex = 10;
			this.label20.Text = "Width";
			// 
			// txtFrameWidth
			// 
			this.txtFrameWidth.Location = new System.Drawing.Point(110, 142);
			this.txtFrameWidth.Name = "txtFrameWidth";
			this.txtFrameWidth.ReadOnly = true;
			this.txtFrameWidth.Size = new System.Drawing.Size(180, 20);
			this.txtFrameWidth.TabIndex = 11;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(8, 169);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(80, 13);
			this.label22.TabIndex = 12;
			this.label22.Text = "Height";
			// 
			// txtFrameHeight
			// 
			this.txtFrameHeight.Location = new System.Drawing.Point(110, 166);
			this.txtFrameHeight.Name = "txtFrameHeight";
			this.txtFrameHeight.ReadOnly = true;
			this.txtFrameHeight.Size = new System.Drawing.Size(180, 20);
			this.txtFrameHeight.TabIndex = 13;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(8, 25);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(80, 13);
			this.label25.TabIndex = 0;
			this.label25.Text = "Sequence";
			// 
			// txtSpotSequence
			// 
			this.txtSpotSequence.Location = new System.Drawing.Point(110, 22);
			this.txtSpotSequence.Name = "txtSpotSequence";
			this.txtSpotSequence.ReadOnly = true;
			this.txtSpotSequence.Size = new System.Drawing.Size(180, 20);
			this.txtSpotSequence.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 49);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 13);
			this.label7.TabIndex = 2;
			this.label7.Text = "Row";
			// 
			// txtSpotRow
			// 
			this.txtSpotRow.Location = new System.Drawing.Point(110, 46);
			this.txtSpotRow.Name = "txtSpotRow";
			this.txtSpotRow.ReadOnly = true;
			this.txtSpotRow.Size = new System.Drawing.Size(180, 20);
			this.txtSpotRow.TabIndex = 3;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(8, 73);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 13);
			this.label8.TabIndex = 4;
			this.label8.Text = "Column";
			// 
			// txtSpotColumn
			// 
			this.txtSpotColumn.Location = new System.Drawing.Point(110, 70);
			this.txtSpotColumn.Name = "txtSpotColumn";
			this.txtSpotColumn.ReadOnly = true;
			this.txtSpotColumn.Size = new System.Drawing.Size(180, 20);
			this.txtSpotColumn.TabIndex = 5;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(8, 97);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 13);
			this.label9.TabIndex = 6;
			this.label9.Text = "X (µm)";
			// 
			// txtSpotX
			// 
			this.txtSpotX.Location = new System.Drawing.Point(110, 94);
			this.txtSpotX.Name = "txtSpotX";
			this.txtSpotX.ReadOnly = true;
			this.txtSpotX.Size = new System.Drawing.Size(180, 20);
			this.txtSpotX.TabIndex = 7;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(8, 121);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 13);
			this.label10.TabIndex = 8;
			this.label10.Text = "Y (µm)";
			// 
			// txtSpotY
			// 
			this.txtSpotY.Location = new System.Drawing.Point(110, 118);
			this.txtSpotY.Name = "txtSpotY";
			this.txtSpotY.ReadOnly = true;
			this.txtSpotY.Size = new System.Drawing.Size(180, 20);
			this.txtSpotY.TabIndex = 9;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(8, 25);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 13);
			this.label11.TabIndex = 0;
			this.label11.Text = "Mother name";
			// 
			// txtSpotMotherName
			// 
			this.txtSpotMotherName.Location = new System.Drawing.Point(110, 22);
			this.txtSpotMotherName.Name = "txtSpotMotherName";
			this.txtSpotMotherName.ReadOnly = true;
			this.txtSpotMotherName.Size = new System.Drawing.Size(180, 20);
			this.txtSpotMotherName.TabIndex = 1;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(8, 49);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(80, 13);
			this.label15.TabIndex = 2;
			this.label15.Text = "Daughter name";
			// 
			// txtSpotDaughterName
			// 
			this.txtSpotDaughterName.Location = new System.Drawing.Point(110, 46);
			this.txtSpotDaughterName.Name = "txtSpotDaughterName";
			this.txtSpotDaughterName.ReadOnly = true;
			this.txtSpotDaughterName.Size = new System.Drawing.Size(180, 20);
			this.txtSpotDaughterName.TabIndex = 3;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(8, 73);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(80, 13);
			this.label24.TabIndex = 4;
			this.label24.Text = "Barcode";
			// 
			// txtSpotBarcode
			// 
			this.txtSpotBarcode.Location = new System.Drawing.Point(110, 70);
			this.txtSpotBarcode.Name = "txtSpotBarcode";
			this.txtSpotBarcode.ReadOnly = true;
			this.txtSpotBarcode.Size = new System.Drawing.Size(180, 20);
			this.txtSpotBarcode.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 196);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 13);
			this.label2.TabIndex = 14;
			this.label2.Text = "Rows and columns are counted from 1.";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 196);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Rows and columns are counted from 1.";
			// 
			// button1
			// 
			// Shows the selected frame on the sheets, as View > Details does.
			this.button1.Location = new System.Drawing.Point(215, 218);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 15;
			this.button1.Text = "Details";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.butDetails_Click);
			// 
			// maintabControl
			// 
			// Index 0 is the slide view and index 1 the sheets; the pages are also looked up by
			// name ("tabSlideView", "tabSequence").
			this.maintabControl.Controls.Add(this.tabSlideView);
			this.maintabControl.Controls.Add(this.tabSequence);
			this.maintabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.maintabControl.ImageList = this.imageList2;
			this.maintabControl.Location = new System.Drawing.Point(0, 0);
			this.maintabControl.Name = "maintabControl";
			this.maintabControl.SelectedIndex = 0;
			this.maintabControl.Size = new System.Drawing.Size(756, 640);
			this.maintabControl.TabIndex = 0;
			this.maintabControl.SelectedIndexChanged += new System.EventHandler(this.maintabControl_SelectedIndexChanged);
			this.maintabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.maintabControl_KeyDown);
			// 
			// tabSlideView
			// 
			this.tabSlideView.Controls.Add(this.ucSlide);
			this.tabSlideView.Location = new System.Drawing.Point(4, 22);
			this.tabSlideView.Name = "tabSlideView";
			this.tabSlideView.Size = new System.Drawing.Size(748, 614);
			this.tabSlideView.TabIndex = 0;
			this.tabSlideView.Text = "Design slide";
			this.tabSlideView.UseVisualStyleBackColor = true;
			this.tabSlideView.Paint += new System.Windows.Forms.PaintEventHandler(this.tabSlideView_Paint);
			// 
			// ucSlide
			// 
			this.ucSlide.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucSlide.Location = new System.Drawing.Point(0, 0);
			this.ucSlide.Name = "ucSlide";
			this.ucSlide.Size = new System.Drawing.Size(748, 614);
			this.ucSlide.TabIndex = 0;
			this.ucSlide.SelectedObjectEvent += new ValnoNo.SelectedObjectEventHandler(this.ucSlide_SelectedObjectEvent);
			this.ucSlide.FramePositionChanged += new ValnoNo.FramePositionChangedEventHandler(this.ucSlide_FramePositionChanged);
			this.ucSlide.FramePositionChanging += new ValnoNo.FramePositionChangingEventHandler(this.ucSlide_FramePositionChanging);
			this.ucSlide.FrameCopy += new ValnoNo.FrameCopyEventHandler(this.ucSlide_FrameCopy);
			this.ucSlide.SlideCreated += new ValnoNo.SlideEventHandler(this.ucSlide_SlideCreated);
			this.ucSlide.SlideResize += new ValnoNo.ResizeSlideEventHandler(this.ucSlide_SlideResize);
			this.ucSlide.SlidePosChanged += new ValnoNo.SlidePositionChangedEventHandler(this.ucSlide_SlidePosChanged);
			this.ucSlide.SlideCopied += new ValnoNo.SlideCopiedEventHandler(this.ucSlide_SlideCopied);
			this.ucSlide.ViewSpot += new ValnoNo.ViewSpotEventHandler(this.ucSlide_ViewSpot);
			this.ucSlide.CSPositionChanged += new ValnoNo.ControlSequencePositionChangedEventHandler(this.ucSlide_CSPositionChanged);
			this.ucSlide.Paint += new System.Windows.Forms.PaintEventHandler(this.ucSlide_Paint);
			this.ucSlide.Leave += new System.EventHandler(this.ucSlide_Leave);
			// 
			// tabSequence
			// 
			this.tabSequence.Controls.Add(this.tabSheets);
			this.tabSequence.Location = new System.Drawing.Point(4, 22);
			this.tabSequence.Name = "tabSequence";
			this.tabSequence.Size = new System.Drawing.Size(748, 614);
			this.tabSequence.TabIndex = 1;
			this.tabSequence.Text = "Sheets";
			this.tabSequence.UseVisualStyleBackColor = true;
			// 
			// tabSheets
			// 
			// One page per sheet, added by AddGrid and insertGrid: the general grid first, then one
			// layer per peptide position.
			this.tabSheets.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabSheets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabSheets.Location = new System.Drawing.Point(0, 0);
			this.tabSheets.Name = "tabSheets";
			this.tabSheets.SelectedIndex = 0;
			this.tabSheets.Size = new System.Drawing.Size(748, 614);
			this.tabSheets.TabIndex = 0;
			this.tabSheets.SelectedIndexChanged += new System.EventHandler(this.tabSheets_SelectedIndexChanged);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStripContainer1);
			this.Name = "MainForm";
			this.Size = new System.Drawing.Size(1100, 640);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.tabSequence.ResumeLayout(false);
			this.tabSlideView.ResumeLayout(false);
			this.maintabControl.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPageSpot.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPageSequence.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPageSlide.ResumeLayout(false);
			this.tabInformation.ResumeLayout(false);
			this.groupBoxSpotInformation.ResumeLayout(false);
			this.ctmnuTreeView.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
