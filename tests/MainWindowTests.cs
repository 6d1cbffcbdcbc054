using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValnoNo;
using Xunit;

namespace ValnoNo.Tests
{
	/// <summary>
	/// The jobs of the main window, run as the program joins DesignerForm and MainForm: the window
	/// is created behind the licence check and shown, the menu entries are clicked, and every
	/// dialog or message box on the way is answered by a timer.
	/// </summary>
	public class MainWindowTests : IDisposable
	{
		private readonly DesignerForm window;
		private readonly string folder;

		public MainWindowTests()
		{
			utilities.InstallConfigurationFile();
			folder = Path.Combine(Path.GetTempPath(), "valnono-mainwindow-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Mono's file dialogs open in the desktop folder, and stop on a message when it is missing.
			Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", folder);
			window = new DesignerForm("");
			window.Show();
			Pump();
		}

		public void Dispose()
		{
			// Unsaved designs are let go without saving.
			using (new Modals(f => Answer(f, "No")))
			{
				window.Close();
				Pump();
			}
			window.Dispose();
			Directory.Delete(folder, true);
		}

		[Fact]
		public void NewDesignOpensInItsOwnTabAndClosingItReturnsToTheFirst()
		{
			MainForm first = window.CurrentForm;
			Click("newToolStripMenuItem");

			MainForm second = window.CurrentForm;
			Assert.NotSame(first, second);
			Assert.Equal(2, window.Forms.Count);
			Assert.Equal("New Array 2", second.TabPag.Text);
			Assert.True(second.isEmpty);
			// Its own MainForm_Load set the flags the menus follow.
			Assert.False(Item("copyToolStripMenuItem").Enabled);
			Assert.True(Item("arrayTemplateToolStripMenuItem").Enabled);

			Click("closeToolStripMenuItem");
			Assert.Single(window.Forms);
			Assert.Same(first, window.CurrentForm);
			// The last design is never removed: closing it gives an empty design again.
			Click("closeToolStripMenuItem");
			Assert.Single(window.Forms);
			Assert.Same(first, window.CurrentForm);
		}

		[Fact]
		public void NewDesignShowsItsTreeAndInformationBoxAsTheFirstDoes()
		{
			MainForm first = window.CurrentForm;
			Click("newToolStripMenuItem");
			MainForm second = window.CurrentForm;

			Assert.True(Tree(first).Height > 100);
			Assert.Equal(Tree(first).Bounds, Tree(second).Bounds);
			Assert.Equal(((Control)Field(first, "groupBoxSpotInformation")).Bounds, ((Control)Field(second, "groupBoxSpotInformation")).Bounds);
		}

		[Fact]
		public void FrameFromTheOverlappingWizardIsAddedToTheDesign()
		{
			MainForm form = window.CurrentForm;
			PFrame frame = AddFrame("Pep1", 2, 3);

			Assert.Same(frame, Assert.Single(Frames(form)));
			// 20 residues give 6 peptides of 15; over 4 columns, twice (double spot), 4 rows.
			Assert.Equal(new[] { 1, 2, 3, 4, 4, 15, 2 },
			             new[] { frame.Number, frame.StartRow, frame.StartColumn, frame.Width, frame.Height, frame.PeptideLength, frame.NumReplicas });
			Assert.Equal("ACDEFGHIKLMNPQRSTVWY", ((Sequence)Assert.Single(frame.ListSequences)).Text);
			Assert.False(form.isEmpty);
			Assert.Equal("Pep1", Tree(form).Nodes[0].Text);
			// The general sheet and one sheet per residue of the longest peptide.
			Assert.Equal(16, form.MySheets.Count);
			Assert.Equal("ACDEFGHIKLMNPQR", Sheet(form)[2, 3].Trim());
			Assert.Equal("", Sheet(form)[2, 2].Trim());
			Assert.True(Item("copyToolStripMenuItem").Enabled);
			Assert.True(Item("exportCSVToolStripMenuItem").Enabled);
			// The array template can no longer change.
			Assert.False(Item("arrayTemplateToolStripMenuItem").Enabled);
		}

		[Fact]
		public void LongerPeptidesInsertASheetTabForEachNewSheet()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			AddFrame("Pep2", 10, 0, 18);

			TabControl tabs = (TabControl)Field(form, "tabSheets");
			Assert.Equal(19, form.MySheets.Count);
			Assert.Equal(19, tabs.TabCount);
			for (int i = 0; i < tabs.TabCount; i++)
			{
				Assert.Same(form.MySheets[i], tabs.TabPages[i].Controls[0]);
				Assert.Equal(i == 0 ? "General" : "Sheet " + (19 - i), tabs.TabPages[i].Text);
			}
		}

		[Fact]
		public void NewSlideIsPlacedOnTheArrayAndNamed()
		{
			MainForm form = window.CurrentForm;
			Slide slide = AddSlide("Slide A");

			Assert.Same(slide, Assert.Single(Slides(form)));
			// The configuration's standard slide, at the top left of the view.
			Assert.Equal(new object[] { 0, 0, 20, 60 }, new object[] { slide.StartRow, slide.StartColumn, slide.Width, slide.Height });
			Assert.Equal("Slide A", Tree(form).Nodes[0].Text);
			Assert.False(form.isEmpty);
		}

		[Fact]
		public void MarkerControlIsInsertedAtTheFirstFreeCell()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 0, 0);
			AddMarker("Marker", 6);

			ControlSequence control = (ControlSequence)Assert.Single(Controls(form));
			// A horizontal bar beside the frame, with the default pattern of the six control peptides.
			Assert.Equal(new object[] { "Marker", 0, 4, 6, 1, "XYZOUW" },
			             new object[] { control.Name, control.StartRow, control.StartColumn, control.Width, control.Height, control.BorderPattern });
			Assert.Equal(new[] { "Pep1", "Marker" }, new[] { Tree(form).Nodes[0].Text, Tree(form).Nodes[1].Text });
			Assert.NotEqual("", Sheet(form)[0, 9].Trim());
			Assert.Equal("", Sheet(form)[0, 10].Trim());
		}

		[Fact]
		public void SequencePropertiesRenameTheFrameNodeUnderItsSlide()
		{
			MainForm form = window.CurrentForm;
			PFrame frame = AddFrame("Pep1", 2, 3);
			AddSlide("Slide A");
			// The user picks the frame in the tree, then View > Properties.
			TreeNode slideNode = Tree(form).Nodes[0];
			Tree(form).SelectedNode = slideNode.Nodes[0];
			Pump();
			using (new Modals(f =>
			{
				((TextBox)Field(f, "txtName")).Text = "Kinase";
				((Button)Field(f, "butOK")).PerformClick();
			}))
			{
				Click("propertiesToolStripMenuItem");
			}

			Assert.Equal("Kinase", ((Sequence)frame.ListSequences[0]).Name);
			Assert.Equal(new[] { "Slide A", "Kinase" }, new[] { slideNode.Text, slideNode.Nodes[0].Text });
		}

		[Fact]
		public void ImportedFramePropertiesOpenFromAFamilyNodeAndKeepTheNameWhenARenameIsRefused()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			AddImportedFrame("Imported");
			PFrame imported = (PFrame)Frames(form)[1];
			// The user picks the protein's family node under the imported frame, then View >
			// Properties, and tries the other frame's name.
			Tree(form).SelectedNode = Tree(form).Nodes[1].Nodes[0];
			Pump();
			Modals answers = new Modals(f =>
			{
				if (f is frmEditFrame == false)
				{
					Answer(f, "OK");
					return;
				}
				TextBox name = (TextBox)Field(f, "txtFrameName");
				Typed(name, '1');
				name.Text = "Pep1";
				// After this tick, so that the timer answers the warnings that Apply and OK show.
				f.BeginInvoke((Action)(() =>
				{
					((Button)Field(f, "butApply")).PerformClick();
					((Button)Field(f, "butOK")).PerformClick();
					((Button)Field(f, "butCancel")).PerformClick();
				}));
			});
			using (answers)
				Click("propertiesToolStripMenuItem");

			// A refused Apply leaves OK to check the name again.
			Assert.Equal(new[] { "Imported properties", "Warning", "Warning" }, answers.Seen);
			Assert.Equal("Imported", imported.Name);
		}

		[Fact]
		public void SlideHoldingAFrameIsExportedAsAGALFile()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			AddSlide("Slide A");
			string file = Path.Combine(folder, "slide.gal");
			Modals answers = new Modals(f =>
			{
				if (f is frmExportGALFile)
					((Button)Field(f, "butOK")).PerformClick();
				else if (f.Text == "Save As")
					FileDialog(f, file);
				else
					Answer(f, "OK");
			});
			using (answers)
				Click("exportGALToolStripMenuItem");

			Assert.Equal(new[] { "Exporting to GAL file", "Save As", "Exporting to GAL file" }, answers.Seen);
			string[] lines = File.ReadAllLines(file);
			Assert.Contains("\"BlockCount=1\"", lines);
			// Block 1 is the frame; its first spot is the first peptide.
			Assert.Contains("1\t1\t1\t\"\"\t\"" + Sheet(form)[2, 3].Trim() + "\"", lines);
		}

		[Fact]
		public void EveryConfigurationEntryOpensItsDialog()
		{
			foreach (ToolStripItem entry in ((ToolStripMenuItem)Item("configurationToolStripMenuItem")).DropDownItems)
			{
				Modals closer = new Modals(f => f.Close());
				using (closer)
				{
					entry.PerformClick();
					Pump();
				}
				Assert.True(closer.Seen.Count > 0, entry.Text + " opened nothing");
			}
		}

		[Fact]
		public void ChosenArrayTemplateSetsTheArraySize()
		{
			MainForm form = window.CurrentForm;
			// The user's configuration holds one more template: 2 x 1.5 mm of spots 50 µm apart.
			string configuration = Path.Combine(folder, "configuration.xml");
			string text = File.ReadAllText(window.ConfigurationFile);
			File.WriteAllText(configuration, text.Replace("</template>",
				"<array name=\"Small\" width=\"25000\" height=\"75000\" default=\"0\" type=\"0\" work_x=\"2500\" work_y=\"8000\" work_width=\"2000\" work_height=\"1500\" spot_x=\"0\" spot_y=\"0\" distant_x=\"50\" distant_y=\"50\" spot_diameter=\"40\" unit=\"1\" />" +
				"<array name=\"Wide\" width=\"25000\" height=\"75000\" default=\"0\" type=\"0\" work_x=\"2500\" work_y=\"8000\" work_width=\"10000\" work_height=\"5000\" spot_x=\"0\" spot_y=\"0\" distant_x=\"50\" distant_y=\"50\" spot_diameter=\"40\" unit=\"1\" /></template>"));
			window.ConfigurationFile = configuration;
			ChooseArrayTemplate(2);

			Assert.Equal(new[] { 40, 30 }, new[] { form.ArrayWidth, form.ArrayHeight });
			Assert.Equal(new[] { 30, 40 }, new[] { Sheet(form).GetLength(0), Sheet(form).GetLength(1) });
			// So small an array is shown at the largest zoom only.
			Assert.Equal(Parameters.Zoom2, form.zoom);
			Assert.False(Item("zoomInToolStripMenuItem").Enabled);

			// 200 x 100 spots: wide enough for the overview, which the Spot tab leaves and comes
			// back with.
			ChooseArrayTemplate(3);
			Assert.Equal(new[] { 200, 100 }, new[] { form.ArrayWidth, form.ArrayHeight });
			Assert.Equal(Parameters.Zoom1, form.zoom);
			Assert.True(Item("zoomOutToolStripMenuItem").Enabled);
			Click("zoomOutToolStripMenuItem");
			Assert.Equal(Parameters.Zoom0, form.zoom);
			TabControl information = (TabControl)Field(form, "tabInformation");
			Assert.DoesNotContain((TabPage)Field(form, "tabPageSpot"), information.TabPages.Cast<TabPage>());
			ChooseArrayTemplate(3);
			Assert.Equal(Parameters.Zoom1, form.zoom);
			Assert.Contains((TabPage)Field(form, "tabPageSpot"), information.TabPages.Cast<TabPage>());

			// A new design starts on the default template: Wide, here.
			File.WriteAllText(configuration, File.ReadAllText(configuration).Replace("default=\"1\"", "default=\"0\"").Replace("\"Wide\" width=\"25000\" height=\"75000\" default=\"0\"", "\"Wide\" width=\"25000\" height=\"75000\" default=\"1\""));
			Click("newToolStripMenuItem");
			Assert.Equal(new[] { 200, 100 }, new[] { window.CurrentForm.ArrayWidth, window.CurrentForm.ArrayHeight });
			Assert.Equal(0, window.CurrentForm.zoomLevel);
		}

		private void ChooseArrayTemplate(int index)
		{
			using (new Modals(f =>
			{
				((ListBox)Field(f, "listBox1")).SelectedIndex = index;
				((Button)Field(f, "butOK")).PerformClick();
			}))
			{
				Click("arrayTemplateToolStripMenuItem");
			}
		}

		[Fact]
		public void SavedDesignOpensAgainAsTheSameDesign()
		{
			MainForm saved = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			AddSlide("Slide A");
			AddMarker("Marker", 6);
			string file = Path.Combine(folder, "design.vnn");
			using (new Modals(f => FileDialog(f, file)))
				Click("saveAsToolStripMenuItem");
			Assert.True(File.Exists(file));

			using (new Modals(f => FileDialog(f, file)))
				Click("openToolStripMenuItem");

			// The saved design is not empty, so the file opens in a tab of its own.
			MainForm opened = window.CurrentForm;
			Assert.NotSame(saved, opened);
			Assert.Equal(file, opened.OpenFileName);
			Assert.Equal("design", opened.Text);
			PFrame a = (PFrame)Frames(saved)[0];
			PFrame b = (PFrame)Assert.Single(Frames(opened));
			Assert.Equal(new object[] { a.Name, a.StartRow, a.StartColumn, a.Width, a.Height, a.PeptideLength },
			             new object[] { b.Name, b.StartRow, b.StartColumn, b.Width, b.Height, b.PeptideLength });
			Assert.Equal(((Sequence)a.ListSequences[0]).Text, ((Sequence)b.ListSequences[0]).Text);
			Slide sa = (Slide)Slides(saved)[0];
			Slide sb = (Slide)Assert.Single(Slides(opened));
			Assert.Equal(new object[] { sa.Name, sa.StartRow, sa.StartColumn, sa.Width, sa.Height },
			             new object[] { sb.Name, sb.StartRow, sb.StartColumn, sb.Width, sb.Height });
			ControlSequence ca = (ControlSequence)Controls(saved)[0];
			ControlSequence cb = (ControlSequence)Assert.Single(Controls(opened));
			Assert.Equal(new object[] { ca.Name, ca.StartRow, ca.StartColumn, ca.Width, ca.Height, ca.BorderPattern, ca.Sequence2 },
			             new object[] { cb.Name, cb.StartRow, cb.StartColumn, cb.Width, cb.Height, cb.BorderPattern, cb.Sequence2 });
			Assert.Equal(Sheet(saved), Sheet(opened));
		}

		[Fact]
		public void SavedDesignIsNamedAfterItsFileAndExportsAsCSVUnderThatName()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			using (new Modals(f => FileDialog(f, Path.Combine(folder, "run1.psf"))))
				Click("saveAsToolStripMenuItem");
			Assert.Equal(new[] { "run1", "run1", "run1" }, new[] { form.Text, form.TabPag.Text.Trim(), (string)Field(form, "ProjectName") });

			// The whole design: the Sheets tab, its General sheet.
			((TabControl)Field(form, "maintabControl")).SelectedTab = (TabPage)Field(form, "tabSequence");
			Pump();
			using (new Modals(f =>
			{
				Assert.Equal("run1", ((TextBox)Field(f, "txtFileName")).Text);
				((TextBox)Field(f, "txtFolder")).Text = folder;
				((Button)Field(f, "butOK")).PerformClick();
			}))
			{
				Click("exportCSVToolStripMenuItem");
			}
			Assert.Contains(Sheet(form)[2, 3], File.ReadAllText(Path.Combine(folder, "run1.csv")));
		}

		[Fact]
		public void SheetsTabOpensOnGeneralAndAPositionSheetTakesItsPlace()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			((TabControl)Field(form, "maintabControl")).SelectedTab = (TabPage)Field(form, "tabSequence");
			Pump();
			Assert.True(Item("exportCSVToolStripMenuItem").Enabled);

			TabControl tabs = (TabControl)Field(form, "tabSheets");
			tabs.SelectedIndex = 1;
			Pump();
			Assert.True(tabs.TabPages[1].Visible);
			Assert.False(tabs.TabPages[0].Visible);
		}

		[Fact]
		public void SheetGridsDrawThePeptidesAndResiduesInTheirRows()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			((TabControl)Field(form, "maintabControl")).SelectedTab = (TabPage)Field(form, "tabSequence");
			// The peptide on General, its first residue on Sheet 15; neither cell is selected.
			for (int sheet = 0; sheet < 2; sheet++)
			{
				((TabControl)Field(form, "tabSheets")).SelectedIndex = sheet;
				Pump();
				DataGridView grid = (DataGridView)Field(form.MySheets[sheet], "dgGrid");
				Assert.False(grid[3, 2].Selected);
				System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(3, 2, false);
				using (System.Drawing.Bitmap drawn = new System.Drawing.Bitmap(grid.Width, grid.Height))
				{
					grid.DrawToBitmap(drawn, new System.Drawing.Rectangle(0, 0, drawn.Width, drawn.Height));
					int dark = 0;
					for (int x = cell.Left; x < cell.Right; x++)
						for (int y = cell.Top; y < cell.Bottom; y++)
							if (drawn.GetPixel(x, y).GetBrightness() < 0.4)
								dark++;
					Assert.True(dark > 10, "no text drawn in sheet " + sheet);
				}
			}
		}

		[Fact]
		public void CopiedFrameIsPastedIntoAnotherDesign()
		{
			MainForm target = window.CurrentForm;
			Click("newToolStripMenuItem");
			MainForm source = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			Assert.False(Item("pasteToolStripMenuItem").Enabled);
			Click("copyToolStripMenuItem");
			Assert.Equal("Pep1", window.copyFrame.Name);

			SelectDesign(target);
			Assert.True(Item("pasteToolStripMenuItem").Enabled);
			using (new Modals(f => ((Button)Field(f, "butOK")).PerformClick()))
				Click("pasteToolStripMenuItem");

			PFrame pasted = (PFrame)Assert.Single(Frames(target));
			Assert.Equal("Pep1", pasted.Name);
			Assert.False(target.isEmpty);
			Assert.Single(Frames(source));
		}

		[Fact]
		public void CopyAfterACutPastesACopyAndKeepsEveryFrame()
		{
			MainForm form = window.CurrentForm;
			AddImportedFrame("Pep1");
			AddImportedFrame("Pep2");
			// The tree's menu: Cut on Pep1, then Copy on Pep2, then Paste.
			Tree(form).SelectedNode = Tree(form).Nodes[0];
			((ToolStripMenuItem)Field(form, "cutToolStripMenuItem")).PerformClick();
			Tree(form).SelectedNode = Tree(form).Nodes[1];
			((ToolStripMenuItem)Field(form, "copyToolStripMenuItem")).PerformClick();
			Modals answers = new Modals(f =>
			{
				((TextBox)Field(f, "txtFrameName")).Text = "Pep3";
				Answer(f, "OK");
			});
			using (answers)
				((ToolStripMenuItem)Field(form, "pasteToolStripMenuItem")).PerformClick();

			Assert.Equal(new[] { "Pasting" }, answers.Seen);
			Assert.Equal(3, Frames(form).Count);
			Assert.Equal(new[] { "Pep1", "Pep2" }, new[] { ((PFrame)Frames(form)[0]).Name, ((PFrame)Frames(form)[1]).Name });
		}

		[Fact]
		public void UndoBringsBackADeletedFrame()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			Assert.False(Item("undoToolStripMenuItem").Enabled);
			// The Delete key on the slide view deletes the selected frame.
			Invoke(form, "maintabControl_KeyDown", null, new KeyEventArgs(Keys.Delete));
			Assert.Empty(Frames(form));
			Assert.Equal("", Sheet(form)[2, 3].Trim());

			Click("undoToolStripMenuItem");

			Assert.Equal("Pep1", ((PFrame)Assert.Single(Frames(form))).Name);
			Assert.NotEqual("", Sheet(form)[2, 3].Trim());
			Assert.False(Item("undoToolStripMenuItem").Enabled);
		}

		[Fact]
		public void UndoPutsADraggedFrameBackWhereItWas()
		{
			MainForm form = window.CurrentForm;
			PFrame frame = AddFrame("Pep1", 2, 3);
			AddMarker("Marker", 6);
			// The user drags the frame 5 columns (10 pixels each at zoom 100) to the right.
			object view = Field(form, "ucSlide");
			Invoke(view, "panel1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 50, 40, 0));
			Invoke(view, "panel1_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 100, 40, 0));
			Invoke(view, "panel1_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 100, 40, 0));
			Pump();
			Assert.Equal(new[] { 2, 8 }, new[] { frame.StartRow, frame.StartColumn });

			Click("undoToolStripMenuItem");

			frame = (PFrame)Assert.Single(Frames(form));
			Assert.Equal(new[] { 2, 3 }, new[] { frame.StartRow, frame.StartColumn });
			Assert.NotEqual("", Sheet(form)[2, 3].Trim());
		}

		[Fact]
		public void ZoomStepsInAndBackOut()
		{
			MainForm form = window.CurrentForm;
			int start = form.zoom;
			Assert.Equal(form.ToolStripButZoomOutEnabled, Item("zoomOutToolStripMenuItem").Enabled);

			Click("zoomInToolStripMenuItem");
			Assert.True(form.zoom > start);
			Assert.True(Item("butZoomOut").Enabled);
			Assert.Equal(form.zoom < Parameters.Zoom2, Item("zoomInToolStripMenuItem").Enabled);

			Click("zoomOutToolStripMenuItem");
			Assert.Equal(start, form.zoom);
			Assert.True(Item("butZoomIn").Enabled);
		}

		[Fact]
		public void SearchByRowAndColumnShowsTheSpot()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			using (new Modals(f =>
			{
				((RadioButton)Field(f, "rdRowColumn")).Checked = true;
				((TextBox)Field(f, "txtValue1")).Text = "3";
				((TextBox)Field(f, "txtValue2")).Text = "5";
				((Button)Field(f, "butOK")).PerformClick();
			}))
			{
				Click("searchToolStripMenuItem");
			}

			TabControl information = (TabControl)Field(form, "tabInformation");
			Assert.Same(Field(form, "tabPageSpot"), information.SelectedTab);
			Assert.Equal("3", ((TextBox)Field(form, "txtSpotRow")).Text);
			Assert.Equal("5", ((TextBox)Field(form, "txtSpotColumn")).Text);
			Assert.Equal(Sheet(form)[2, 4], ((TextBox)Field(form, "txtSpotSequence")).Text);
			Assert.NotEqual("", Sheet(form)[2, 4].Trim());
		}

		[Fact]
		public void SearchByPositionReadsAPointInAnyCulture_AndEachModeKeepsItsKeysAndRefusesWhatItCannotRead()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			List<bool> accepted = new List<bool>();
			Modals answers = new Modals(f =>
			{
				if (f is frmSearch == false)
				{
					Answer(f, "OK");
					return;
				}
				TextBox value1 = (TextBox)Field(f, "txtValue1"), value2 = (TextBox)Field(f, "txtValue2");
				// Barcode after XY takes letters; XY after Row/Column takes a point but no letter.
				((RadioButton)Field(f, "rdXY")).Checked = true;
				((RadioButton)Field(f, "rdBarcode")).Checked = true;
				accepted.Add(Typed(value1, 'A'));
				((RadioButton)Field(f, "rdRowColumn")).Checked = true;
				((RadioButton)Field(f, "rdXY")).Checked = true;
				accepted.Add(Typed(value1, '.'));
				accepted.Add(Typed(value1, 'A'));
				// After this tick, so that the timer answers the messages that OK shows.
				f.BeginInvoke((Action)(() =>
				{
					// Letters left from barcode mode, then a row too long for a number.
					value1.Text = "ABC";
					value2.Text = "150.0";
					((Button)Field(f, "butOK")).PerformClick();
					((RadioButton)Field(f, "rdRowColumn")).Checked = true;
					value1.Text = "99999999999";
					value2.Text = "5";
					((Button)Field(f, "butOK")).PerformClick();
					// 100 and 150 µm from the first spot: row 4, column 3.
					((RadioButton)Field(f, "rdXY")).Checked = true;
					value1.Text = "100.0";
					value2.Text = "150.0";
					((Button)Field(f, "butOK")).PerformClick();
				}));
			});
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				using (answers)
					Click("searchToolStripMenuItem");
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}

			Assert.Equal(new[] { true, true, false }, accepted);
			Assert.Equal(3, answers.Seen.Count);
			Assert.Equal(new[] { "4", "3" }, new[] { ((TextBox)Field(form, "txtSpotRow")).Text, ((TextBox)Field(form, "txtSpotColumn")).Text });
		}

		[Fact]
		public void ExportWritesTheFrameAsCSVAndTheSlideAsAnImage()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			using (new Modals(f =>
			{
				((TextBox)Field(f, "txtFolder")).Text = folder;
				((Button)Field(f, "butOK")).PerformClick();
			}))
			{
				Click("exportCSVToolStripMenuItem");
			}
			string csv = Path.Combine(folder, "Pep1.csv");
			Assert.True(File.Exists(csv));
			Assert.Contains(Sheet(form)[2, 3], File.ReadAllText(csv));

			string image = Path.Combine(folder, "slide.jpg");
			using (new Modals(f => FileDialog(f, image)))
				Click("exportImageToolStripMenuItem");
			using (System.Drawing.Image written = System.Drawing.Image.FromFile(image))
			{
				Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, written.RawFormat.Guid);
				Assert.Equal(form.GetPrintedImage().Size, written.Size);
			}
		}

		[Fact]
		public void ClosingWithUnsavedChangesAsksAndCancelKeepsTheDesign()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);

			Modals cancel = new Modals(f => Answer(f, "Cancel"));
			using (cancel)
			{
				window.Close();
				Pump();
			}
			Assert.Equal(new[] { "ValnoNo Designer" }, cancel.Seen);
			Assert.True(window.Visible);
			Assert.Single(Frames(form));
			// Yes, then Cancel in the save dialog, keeps the design too.
			Modals save = new Modals(f => Answer(f, f.Text == "ValnoNo Designer" ? "Yes" : "Cancel"));
			using (save)
				Click("closeToolStripMenuItem");
			Assert.Equal(2, save.Seen.Count);
			Assert.Single(Frames(form));
			// A delete that Undo could bring back.
			Invoke(form, "maintabControl_KeyDown", null, new KeyEventArgs(Keys.Delete));
			Assert.True(Item("undoToolStripMenuItem").Enabled);

			using (new Modals(f => Answer(f, "No")))
				Click("closeToolStripMenuItem");
			// The only design is kept and emptied, with nothing left to undo.
			Assert.Same(form, window.CurrentForm);
			Assert.Empty(Frames(form));
			Assert.True(form.isEmpty);
			Assert.False(Item("undoToolStripMenuItem").Enabled);
		}

		[Fact]
		public void OpeningAFileThatIsNotADesignIsRefusedAndLeavesTheDesignsAsTheyWere()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
			string file = Path.Combine(folder, "notes.txt");
			File.WriteAllText(file, "shopping list\nmilk\n");

			Modals answers = new Modals(f =>
			{
				if (f is DesignerForm == false && f.Text == "Open")
					FileDialog(f, file);
				else
					Answer(f, "OK");
			});
			using (answers)
				Click("openToolStripMenuItem");

			Assert.Equal(2, answers.Seen.Count);
			Assert.Single(window.Forms);
			Assert.Same(form, window.CurrentForm);
			Assert.Single(Frames(form));
		}

		[Fact]
		public void TextDesignOpensAFrameOfSequencesAfterAFrameOfImportedOnes()
		{
			// The older text format: a frame header of 13 tokens with one imported sequence, then a
			// header of 11 tokens that counts one sequence line and no imported ones.
			string file = Path.Combine(folder, "old.txt");
			File.WriteAllLines(file, new[] {
				"0 0 Imp 10 10 0 0 6 10 A C XY 1",
				"Prot1 ACDEFGHIKLMNPQRSTV 0 0 0 0 0 0 0",
				"1 0 Seq 40 40 0 0 6 10 A C",
				"Pep2 ACDEFGHIKLMNPQRS 41 41 4 8 1" });
			Modals answers = new Modals(f =>
			{
				if (f is DesignerForm == false && f.Text == "Open")
					FileDialog(f, file);
				else
					Answer(f, "OK");
			});
			using (answers)
				Click("openToolStripMenuItem");

			Assert.Single(answers.Seen);
			PFrame seq = (PFrame)Assert.Single(Frames(window.CurrentForm).ToArray(), f => ((PFrame)f).Name == "Pep2");
			Assert.Equal("ACDEFGHIKLMNPQRS", ((Sequence)seq.ListSequences[0]).Text);
			Assert.Equal(2, Controls(window.CurrentForm).Count);
		}

		#region helpers

		/// <summary>
		/// Adds a frame through Insert > Overlapping peptides as a user fills the wizard: a name,
		/// 20 residues, the peptide length (the wizard's 15 by default), 4 columns, and the start
		/// cell typed over the first one the wizard offers (the boxes count from 1).
		/// </summary>
		private PFrame AddFrame(string name, int row, int column, int length = 15)
		{
			using (new Modals(f =>
			{
				object page = Field(f, "ucSequence");
				((TextBox)Field(page, "txtSequenceName")).Text = name;
				((TextBox)Field(page, "txtSequence")).Text = "ACDEFGHIKLMNPQRSTVWY";
				((TextBox)Field(page, "numPeptideLength")).Text = length.ToString();
				((TextBox)Field(page, "numColumns")).Text = "4";
				Leave(Field(page, "numColumns"));
				object position = Field(f, "ucPosFrame");
				((TextBox)Field(position, "txtRow1")).Text = (row + 1).ToString();
				((TextBox)Field(position, "txtColumn1")).Text = (column + 1).ToString();
				Leave(Field(position, "txtRow1"));
				((Button)Field(f, "butNext")).PerformClick();
			}))
			{
				Click("overlappingToolStripMenuItem");
			}
			ArrayList frames = Frames(window.CurrentForm);
			return (PFrame)frames[frames.Count - 1];
		}

		/// <summary>
		/// Adds a frame through Insert > Imported, from a list of one 30-residue protein.
		/// </summary>
		private void AddImportedFrame(string name)
		{
			string list = Path.Combine(folder, "proteins.csv");
			File.WriteAllLines(list, new[] { "Sequence identifier,Sequence description,Sequence", "P1,kinase," + new string('K', 30) });
			using (new Modals(f =>
			{
				ucImportProtein import = (ucImportProtein)Field(f, "ucImport");
				import.ProteinFile = list;
				import.FrameName = name;
				import.FrameWidth = 10;
				((Button)Field(f, "butNext")).PerformClick();
				((Button)Field(f, "butNext")).PerformClick();
			}))
			{
				Click("importedToolStripMenuItem");
			}
		}

		/// <summary>
		/// Adds a slide as a user does: the Slide tab of the information panel offers Insert > New
		/// slide, the size is the configuration's first slide, a click on the view puts it in
		/// place, and the properties dialog that follows names it.
		/// </summary>
		private Slide AddSlide(string name)
		{
			MainForm form = window.CurrentForm;
			TabControl information = (TabControl)Field(form, "tabInformation");
			information.SelectedTab = (TabPage)Field(form, "tabPageSlide");
			Pump();
			using (new Modals(f => ((Button)Field(f, "butOK")).PerformClick()))
				Click("newSlideToolStripMenuItem");
			using (new Modals(f =>
			{
				((TextBox)Field(f, "txtName")).Text = name;
				((Button)Field(f, "butOK")).PerformClick();
			}))
			{
				object view = Field(form, "ucSlide");
				MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
				Invoke(view, "panel1_MouseDown", null, press);
				Invoke(view, "panel1_MouseUp", null, press);
				Pump();
			}
			ArrayList slides = Slides(form);
			return (Slide)slides[slides.Count - 1];
		}

		/// <summary>
		/// Inserts a marker control through Insert > Control sequence: a horizontal bar of the
		/// given width at the first free cell the dialog offers.
		/// </summary>
		private void AddMarker(string name, int width)
		{
			using (new Modals(f =>
			{
				((TextBox)Field(f, "txtName")).Text = name;
				((TextBox)Field(f, "numWidth")).Text = width.ToString();
				Leave(Field(f, "numWidth"));
				((Button)Field(f, "butOK")).PerformClick();
			}))
			{
				Click("controlSequenceToolStripMenuItem");
			}
		}

		/// <summary>
		/// The user leaving a box: raises its Leave event.
		/// </summary>
		private static void Leave(object control)
		{
			typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		private void Click(string item)
		{
			ToolStripItem menu = Item(item);
			Assert.True(menu.Enabled, item + " is disabled");
			menu.PerformClick();
			Pump();
		}

		private ToolStripItem Item(string name)
		{
			return (ToolStripItem)typeof(DesignerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
		}

		private static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		private void SelectDesign(MainForm form)
		{
			TabControl tabs = (TabControl)Field(window, "tabDesigns");
			tabs.SelectedTab = form.TabPag;
			Pump();
		}

		private static object Invoke(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
		}

		/// <summary>
		/// The general sheet (sheet 0): the peptide at each spot, by row and column.
		/// </summary>
		private static string[,] Sheet(MainForm form)
		{
			return ((ucGeneralGrid)form.MySheets[0]).GetTableValue();
		}

		/// <summary>
		/// Answers Mono's open or save file dialog with a path.
		/// </summary>
		private static void FileDialog(Form form, string path)
		{
			foreach (Control c in All(form))
			{
				if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
					c.Text = path;
			}
			Answer(form, form.Text == "Open" ? "Open" : "Save");
		}

		private static ArrayList Frames(MainForm form)
		{
			return ((DataObjects)Field(form, "ListObjects")).ListFrames;
		}

		private static ArrayList Controls(MainForm form)
		{
			return ((DataObjects)Field(form, "ListObjects")).ListSequences;
		}

		private static ArrayList Slides(MainForm form)
		{
			return ((DataObjects)Field(form, "ListObjects")).ListSlides;
		}

		private static TreeView Tree(MainForm form)
		{
			return (TreeView)Field(form, "treeView1");
		}

		/// <summary>
		/// Types one key into a box and tells whether the box's key filters let it through.
		/// </summary>
		private static bool Typed(TextBox box, char key)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(key);
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
			return !e.Handled;
		}

		private static void Pump()
		{
			for (int i = 0; i < 5; i++)
				Application.DoEvents();
		}

		/// <summary>
		/// Clicks the button of a message box or dialog whose text starts with the answer.
		/// </summary>
		private static void Answer(Form form, string answer)
		{
			foreach (Control c in All(form))
			{
				if (c is Button && c.Text.Replace("&", "").StartsWith(answer))
				{
					((Button)c).PerformClick();
					return;
				}
			}
			form.Close();
		}

		private static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c))
					yield return d;
			}
		}

		/// <summary>
		/// While alive, a timer hands each modal window (dialog or message box) that opens over
		/// the main window to the given answer, in turn, and records its caption.
		/// </summary>
		private sealed class Modals : IDisposable
		{
			public readonly List<string> Seen = new List<string>();
			private readonly Timer timer = new Timer();
			private readonly Action<Form> answer;
			private readonly Dictionary<Form, int> handled = new Dictionary<Form, int>();
			private Exception failure;

			public Modals(Action<Form> answer)
			{
				this.answer = answer;
				timer.Interval = 50;
				timer.Tick += Tick;
				timer.Start();
			}

			private void Tick(object sender, EventArgs e)
			{
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					if (f is DesignerForm || !f.Visible)
						continue;
					if (handled.ContainsKey(f))
					{
						// An answer the window refused (a disabled OK) would leave the test waiting.
						if (++handled[f] == 40)
						{
							failure = failure ?? new Exception("'" + f.Text + "' stayed open after its answer");
							f.Close();
						}
						continue;
					}
					handled.Add(f, 0);
					Seen.Add(f.Text);
					try
					{
						answer(f);
					}
					catch (Exception ex)
					{
						// Rethrown by Dispose; the window is closed so that nothing waits on it.
						failure = failure ?? ex;
						f.Close();
					}
					return;
				}
			}

			public void Dispose()
			{
				timer.Stop();
				timer.Dispose();
				if (failure != null)
					throw new Exception("Answering a modal window failed", failure);
			}
		}

		#endregion
	}
}
