/*
 * Drives the import, export and template dialogs the way a user would: it sets their private
 * controls by reflection, calls their click handlers directly and uses TestHelpers.WithModals to
 * collect the strings from the modal windows they open, so a refused action can be checked by its
 * message. xUnit builds a new instance for each test, so each test gets its own temporary folder
 * from the constructor, and Dispose removes it. Sheets builds the sheet list that the GAL and
 * printer exports read, and Inflate unpacks the compressed bitmaps for byte-by-byte comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValnoNo;
using Xunit;

namespace ValnoNo.Tests
{
	/// <summary>
	/// The import, export and configuration dialogs, driven through their handlers as a user
	/// would. Exports go to a temporary folder; the template dialogs get a configuration file of
	/// their own there with two templates of known sizes.
	/// </summary>
	public class ExportDialogTests : IDisposable
	{
		/// <summary>
		/// The laser template has default="1", so the chooser preselects it; its 10 um pixels give
		/// the 1000 x 600 pixel working area.
		/// </summary>
		private const string Templates = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <template default_type=""1"">
    <array name=""Spot slide"" type=""0"" default=""0"" unit=""1"" width=""76000"" height=""26000"" work_x=""1000"" work_y=""1000"" work_width=""72000"" work_height=""24000"" spot_x=""1500"" spot_y=""1500"" distant_x=""300"" distant_y=""300"" spot_diameter=""250"" />
    <array name=""Laser slide"" type=""1"" default=""1"" unit=""1"" width=""20000"" height=""10000"" work_x=""0"" work_y=""0"" work_width=""10000"" work_height=""6000"" work_width_pixel=""1000"" work_height_pixel=""600"" pixel_width=""10"" pixel_height=""10"" spot_shape=""0"" spot_width=""10"" spot_height=""12"" spot_horizontal_start=""2"" spot_horizontal_pixels=""6"" spot_vertical_start=""3"" spot_vertical_pixels=""8"" />
  </template>
</configuration>";

		/// <summary>
		/// The GUID in "N" format keeps parallel or leftover folders apart.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "valnono-export-" + Guid.NewGuid().ToString("N"));

		public ExportDialogTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// The delete is recursive, so it also removes the exported files and the "wide"
			// subfolder.
			Directory.Delete(dir, true);
		}

		private string TemplatesFile()
		{
			// Each call overwrites the file, so every test starts from the same two templates.
			string file = Path.Combine(dir, Parameters.ConfigurationFileName);
			File.WriteAllText(file, Templates);
			return file;
		}

		// ---- helpers ----

		private static object Get(object o, string name)
		{
			// Only non-public instance fields are searched, so the name must match the dialog's
			// designer field exactly.
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private static void Click(object o, string handler)
		{
			// Handlers get a null sender and EventArgs.Empty, so this only works for handlers that
			// ignore both.
			o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Sheet 0 and one layer sheet per residue over one cell buffer, as MainForm.AddGrid makes
		/// them: with sheets 0..n, sheet i shows residue n - i counted from the peptide's end.
		/// </summary>
		private static ArrayList Sheets(CellBuffer buffer, int width, int height, int layers)
		{
			var sheets = new ArrayList();
			var general = new ucGeneralGrid(width, height);
			general.SetData(buffer.celldata);
			sheets.Add(general);
			// With layers = 2 the loop gives sheet 1 LayerNumber 1 and sheet 2 LayerNumber 0.
			for (int i = 1; i <= layers; i++)
			{
				var layer = new ucGridView(width, height);
				// All sheets share buffer.celldata, so values written into the buffer before or
				// after this call show in every sheet.
				layer.SetData(buffer.celldata);
				layer.LayerNumber = layers - i;
				sheets.Add(layer);
			}
			return sheets;
		}

		private static byte[] Inflate(string file)
		{
			byte[] data = File.ReadAllBytes(file);
			// A zlib stream: skip the 2-byte header, inflate the deflate data before the checksum.
			using (var z = new DeflateStream(new MemoryStream(data, 2, data.Length - 6), CompressionMode.Decompress))
			using (var output = new MemoryStream())
			{
				z.CopyTo(output);
				return output.ToArray();
			}
		}

		// ---- GAL ----

		[Fact]
		public void GalExportAsksForASlide_ThenWritesTheChosenOne()
		{
			var buffer = new CellBuffer(6, 2);
			// celldata is indexed as [row, column]: this is row 0, column 3.
			buffer.celldata[0, 3].CellValue = "ACD";
			buffer.celldata[1, 4].CellValue = "DD";
			var sheets = Sheets(buffer, 6, 2, 3);
			var slides = new ArrayList { new Slide(0, 0, 3, 2), new Slide(3, 0, 3, 2) };
			// The frame covers columns 3 and 4, so it lies inside the second slide, which starts
			// at column 3.
			var frame = new PFrame { Name = "f1", StartRow = 0, StartColumn = 3, Width = 2, Height = 2 };

			var dlg = new frmExportGALFile();
			dlg.ListSlides = slides;
			// The dialog is shown so that its controls exist before its handlers run.
			dlg.Show();
			var messages = TestHelpers.WithModals(() => Click(dlg, "butOK_Click"));
			Assert.Equal(new[] { "Please choose a slide to export!" }, messages);
			// A refused OK leaves the dialog open with no selection.
			Assert.True(dlg.Visible);
			Assert.Equal(-1, dlg.SelectedIndex);

			((ListBox)Get(dlg, "listSlides")).SelectedIndex = 1;
			Click(dlg, "butOK_Click");
			Assert.Equal(1, dlg.SelectedIndex);

			// What MainForm.ExportToGALFile does with the choice.
			Slide selected = (Slide)slides[dlg.SelectedIndex];
			var objects = new ArrayList();
			if (selected.Contain(frame)) objects.Add(frame);
			string file = Path.Combine(dir, "slide.gal");
			var gf = new GALFile(file) { DistantX = 300, DistantY = 300, SpotDiameter = 250, X0 = 1500, Y0 = 1500 };
			gf.pepSeq = (ucGeneralGrid)sheets[0];
			gf.WriteFile(objects, selected);

			string[] lines = File.ReadAllLines(file);
			Assert.Contains("\"BlockCount=1\"", lines);
			// The block has 2 and 2 spots from the 2 x 2 frame, not the slide's 3 columns, at the
			// 300 pitch.
			Assert.Contains("\"Block1=1500, 1500, 250, 2, 300, 2, 300\"", lines);
			Assert.Contains("1\t1\t1\t\"\"\t\"ACD\"", lines);
			Assert.Contains("1\t2\t2\t\"\"\t\"DD\"", lines);
			// The frame's cell without a peptide is written as 'empty' rather than as an empty
			// quoted name.
			Assert.Contains("1\t1\t2\t\"\"\t'empty'", lines);
		}

		// ---- printer files ----

		[Fact]
		public void PrinterExportAsksForAFolder_ThenWritesOneCodeFilePerLayer()
		{
			var buffer = new CellBuffer(3, 2);
			buffer.celldata[0, 0].CellValue = "AC";
			// Last residues are C (code 2) at row 0, column 0 and A (code 1) at row 1, column 2,
			// which gives layer1.txt; the residues before them, A and D (code 3), give layer2.txt.
			buffer.celldata[1, 2].CellValue = "DA";
			var dlg = new frmExportToPrinter { MySheets = Sheets(buffer, 3, 2, 2), ArrayWidth = 3, ArrayHeight = 2 };
			dlg.Show();
			var messages = TestHelpers.WithModals(() => Click(dlg, "butOK_Click"));
			Assert.Equal(new[] { "Please choose folder to save files!" }, messages);
			// Without a folder, the export is not marked as successful.
			Assert.False(dlg.ExportSuccess);

			((TextBox)Get(dlg, "txtFolder")).Text = dir;
			Click(dlg, "butOK_Click");

			Assert.True(dlg.ExportSuccess);
			// Layer 1 is the peptides' last residue, layer 2 the one before.
			Assert.Equal(new[] { "2,0,0", "0,0,1" }, File.ReadAllLines(Path.Combine(dir, "layer1.txt")));
			Assert.Equal(new[] { "1,0,0", "0,0,3" }, File.ReadAllLines(Path.Combine(dir, "layer2.txt")));
		}

		// ---- peptide printer dataset ----

		[Fact]
		public void PeptidePrinterExportAsksForADatasetName_ThenWritesCompressedBitmapsAndDataset()
		{
			var buffer = new CellBuffer(3, 2);
			buffer.celldata[0, 0].CellValue = "AC";
			buffer.celldata[1, 2].CellValue = "DA";
			// Its start fields are 1-based: a horizontal start of 2 is the second pixel column of
			// the spot.
			var unitD = new PrintingUnit { Name = "D", SpotHorizontalStart = 2, SpotHorizontalPixels = 1, SpotVerticalStart = 1, SpotVerticalPixels = 2 };
			// Spots of 2 x 2 pixels on a 6 x 4 pixel working area; the template lights the pixel at
			// column 1, row 2 of a spot, D's printing unit column 2, rows 1 and 2.
			var dlg = new frmExportToPrinter2
			{
				MySheets = Sheets(buffer, 3, 2, 2), ArrayWidth = 3, ArrayHeight = 2, SynthesizerType = 1,
				WorkingAreaWidthP = 6, WorkingAreaHeightP = 4, SpotWidth = 2, SpotHeight = 2,
				SpotHorizontalStart = 1, SpotHorizontalPixels = 1, SpotVerticalStart = 2, SpotVerticalPixels = 1,
				ListPrintingUnits = new ArrayList { unitD },
			};
			dlg.Show();
			((TextBox)Get(dlg, "txtFolder")).Text = dir;
			var messages = TestHelpers.WithModals(() => Click(dlg, "butOK_Click"));
			Assert.Equal(new[] { "Please input dataset name!" }, messages);
			Assert.False(dlg.ExportSuccess);
			// The refusal comes before any file is written.
			Assert.Empty(Directory.GetFiles(dir));

			((TextBox)Get(dlg, "txtDatasetName")).Text = "run";
			((TextBox)Get(dlg, "txtDescription")).Text = "two layers";
			((CheckBox)Get(dlg, "chkCompressed")).Checked = true;
			Click(dlg, "butOK_Click");

			Assert.True(dlg.ExportSuccess);
			// One bitmap per layer and synthesizer code (1 to 20).
			Assert.Equal(40, Directory.GetFiles(dir, "DSrunL0?P??.CPHD").Length);
			Assert.Empty(Directory.GetFiles(dir, "*.PHD"));

			// Bytes run row by row over the 6 x 4 pixels. Layer 1 holds A only at spot (row 1,
			// column 2): pixel row 3, pixel column 4.
			var a1 = new byte[24];
			// Spot (1, 2) starts at pixel row 2, column 4 with 2 x 2 spots; the 1-based starts,
			// column 1 and row 2, move this to row 3, column 4, so the index is 3 * 6 + 4 = 22.
			a1[3 * 6 + 4] = 0xff;
			Assert.Equal(a1, Inflate(Path.Combine(dir, "DSrunL01P01.CPHD")));
			// Layer 2 holds D at the same spot, printed by its own unit: pixel column 5, rows 2 and 3.
			var d2 = new byte[24];
			d2[2 * 6 + 5] = 0xff;
			d2[3 * 6 + 5] = 0xff;
			// P03 is D, the third amino acid; its unit's column 2 and rows 1 to 2 give pixel
			// column 5 on rows 2 and 3.
			Assert.Equal(d2, Inflate(Path.Combine(dir, "DSrunL02P03.CPHD")));
			// Layer 1 holds only C and A, so its D bitmap is all zero.
			Assert.Equal(new byte[24], Inflate(Path.Combine(dir, "DSrunL01P03.CPHD")));

			string[] dataset = File.ReadAllLines(Path.Combine(dir, "DATASET.DSF"));
			Assert.Contains("Name=\"run\"", dataset);
			Assert.Contains("Description=\"two layers\"", dataset);
			// Columns and rows are the working area's pixel counts, not the 3 x 2 spot grid.
			Assert.Contains("Cols_Nr=6", dataset);
			Assert.Contains("Rows_Nr=4", dataset);
			Assert.Contains("Layers=2", dataset);
			Assert.Contains("PrintHeads=20", dataset);
			Assert.Contains("PHDataFileNameFormat=DS%sL%02dP%02d.CPHD", dataset);
			// Printhead 3 is one of the compressed files written while chkCompressed is ticked.
			Assert.Contains("PH03DataFileIsCompressed=1", dataset);

			// On a work area wider than the spots, each pixel row still starts a line of the bitmap.
			string wide = Directory.CreateDirectory(Path.Combine(dir, "wide")).FullName;
			dlg = new frmExportToPrinter2
			{
				MySheets = Sheets(buffer, 3, 2, 2), ArrayWidth = 3, ArrayHeight = 2, SynthesizerType = 1,
				WorkingAreaWidthP = 8, WorkingAreaHeightP = 4, SpotWidth = 2, SpotHeight = 2,
				SpotHorizontalStart = 1, SpotHorizontalPixels = 1, SpotVerticalStart = 2, SpotVerticalPixels = 1,
				ListPrintingUnits = new ArrayList { unitD },
			};
			dlg.Show();
			((TextBox)Get(dlg, "txtFolder")).Text = wide;
			((TextBox)Get(dlg, "txtDatasetName")).Text = "run";
			((CheckBox)Get(dlg, "chkCompressed")).Checked = true;
			Click(dlg, "butOK_Click");
			var wideA1 = new byte[32];
			// The three 2-pixel spots fill only 6 of the 8 columns, yet the row stride stays 8: 3
			// * 8 + 4 = 28.
			wideA1[3 * 8 + 4] = 0xff;
			Assert.Equal(wideA1, Inflate(Path.Combine(wide, "DSrunL01P01.CPHD")));
		}

		// ---- barcode racks ----

		[Fact]
		public void ImportBarcodeHandsOverTheFourRacksInOrder()
		{
			var racks = Enumerable.Range(1, 4).Select(i => Path.Combine(dir, "rack" + i + ".txt")).ToArray();
			foreach (string r in racks) File.WriteAllText(r, "h1\nh2\n");
			var dlg = new frmImportBarcode();
			dlg.Show();
			var boxes = (TextBox[])Get(dlg, "txtRacks");
			boxes[0].Text = racks[0];
			boxes[1].Text = racks[1];
			// The third box is left empty to show that the check goes box by box.
			boxes[3].Text = racks[3];
			var messages = TestHelpers.WithModals(() => Click(dlg, "butOK_Click"));
			// The message counts racks from 1, so box index 2 is rack 3.
			Assert.Equal(new[] { "Please choose an existing file for rack 3!" }, messages);
			// Nothing is handed over while any rack is missing.
			Assert.Empty(dlg.ListRacks);

			boxes[2].Text = racks[2];
			Click(dlg, "butOK_Click");
			// The paths come back in box order, not in the order they were filled.
			Assert.Equal(racks, dlg.ListRacks.Cast<string>().ToArray());
		}

		// ---- array templates and printing units over the configuration file ----

		[Fact]
		public void ChooseArrayTemplateGivesTheSpotCountsOfTheChosenTemplate()
		{
			string file = TemplatesFile();
			var dlg = new frmChooseArrayTemplate { ConfigurationFile = file };
			dlg.Show();
			var list = (ListBox)Get(dlg, "listBox1");
			// The default template is marked in its list entry and selected when the dialog opens.
			Assert.Equal(new[] { "Spot slide", "Laser slide - Default" }, list.Items.Cast<string>().ToArray());
			Assert.Equal(1, list.SelectedIndex);

			list.SelectedIndex = -1;
			var messages = TestHelpers.WithModals(() => Click(dlg, "butOK_Click"));
			Assert.Equal(new[] { "Please choose an array template!" }, messages);
			// After a refusal, the sizes stay at zero.
			Assert.Equal(0, dlg.ArrayWidth);

			list.SelectedIndex = 0;
			Click(dlg, "butOK_Click");
			// 72000 um over a 300 um pitch, 24000 um over 300 um.
			Assert.Equal(240, dlg.ArrayWidth);
			Assert.Equal(80, dlg.ArrayHeight);
			Assert.Equal(300, dlg.Template.DistantX);
		}

		[Fact]
		public void PrintingUnitIsSavedToTheConfigurationFile()
		{
			string file = TemplatesFile();
			var conf = new frmArrayTemplateConfiguration { ConfigurationFile = file };
			conf.Show();
			((ListBox)Get(conf, "listBox1")).SelectedIndex = 1;
			// The callback gets the printing-unit window that opens modally, and it works that
			// window while it is open.
			var messages = TestHelpers.WithModals(() => Click(conf, "butPrintingUnits_Click"), f =>
			{
				var units = (frmPrintingUnitsConfiguration)f;
				// Adding without choosing the amino acid is refused.
				Click(units, "butAdd_Click");
				((ComboBox)Get(units, "cboName")).SelectedItem = "D";
				((NumericUpDown)Get(units, "numHStart")).Value = 4;
				((NumericUpDown)Get(units, "numHPixels")).Value = 5;
				((NumericUpDown)Get(units, "numVStart")).Value = 2;
				((NumericUpDown)Get(units, "numVPixels")).Value = 9;
				Click(units, "butAdd_Click");
				Click(units, "butOK_Click");
			});
			// Only the first Add, with no amino acid chosen, produces a message; the valid Add and
			// the OK produce none.
			Assert.Equal(new[] { "Please choose the amino acid of the printing unit!" }, messages);
			// Disposal is wrapped so that a modal window raised during it is caught instead of
			// blocking the test.
			TestHelpers.WithModals(() => conf.Dispose());

			// A fresh dialog rereads the file, so this checks what was saved and not what was in
			// memory.
			var reread = new frmArrayTemplateConfiguration { ConfigurationFile = file };
			reread.Show();
			var laser = (ArrayTemplate)reread.ListArrayTemplate[1];
			var unit = (PrintingUnit)Assert.Single(laser.ListPrintingUnits);
			Assert.Equal(new object[] { "D", 4, 5, 2, 9 },
				new object[] { unit.Name, unit.SpotHorizontalStart, unit.SpotHorizontalPixels, unit.SpotVerticalStart, unit.SpotVerticalPixels });
			// Adding a unit leaves the template's own spot width of 10 unchanged.
			Assert.Equal(10, laser.SpotWidth);
			TestHelpers.WithModals(() => reread.Dispose());
		}
	}
}
