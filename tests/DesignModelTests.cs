using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValnoNo;
using Xunit;

namespace ValnoNo.Tests
{
	public class DesignModelTests
	{
		private static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
		}

		[Fact]
		public void ShippedConfigurationIsReadIntoAminoAcidsAndTemplates()
		{
			// The program's global reader: amino acids in file order, and the peptide lengths.
			utilities util = new utilities();
			Assert.Equal("ACDEFGHIKLMNPQRSTVWY", util.getStringAminoAcids());
			Assert.Equal(19, util.getAminoAcideIndex('Y'));
			Assert.Equal('W', util.getAminoAcid(18));
			Assert.Equal(15, util.dynamic_length_min);
			Assert.Equal(20, util.dynamic_length_max);

			// The array template dialog's reader: the default spot template fills the whole cell
			// buffer, and the laser template brings its printing unit.
			frmArrayTemplateConfiguration dlg = new frmArrayTemplateConfiguration();
			dlg.ListArrayTemplate = new ArrayList();
			Call(dlg, "GetListArrayTemplate", utilities.InstallConfigurationFile());
			ArrayTemplate spot = dlg.ListArrayTemplate.Cast<ArrayTemplate>().Single(t => t.Default == 1);
			Assert.Equal(0, spot.Type);
			Assert.Equal(Parameters.NUM_COLUMNS, Convert.ToInt32(spot.WorkingAreaWidth / spot.DistantX));
			Assert.Equal(Parameters.NUM_ROWS, Convert.ToInt32(spot.WorkingAreaHeight / spot.DistantY));
			ArrayTemplate laser = dlg.ListArrayTemplate.Cast<ArrayTemplate>().Single(t => t.Type == 1);
			Assert.Equal(Parameters.NUM_COLUMNS, laser.WorkingAreaWidthP / laser.SpotWidth);
			Assert.Equal("Printing unit 1", ((PrintingUnit)laser.ListPrintingUnits[0]).Name);
			dlg.Dispose();
		}

		[Fact]
		public void FrameOfSequencesIsPlacedInTheCellBuffer()
		{
			CellBuffer buffer = new CellBuffer(40, 30);
			Bitmap image = new Bitmap(1000, 1000), image0 = new Bitmap(400, 400);
			buffer.Image = Graphics.FromImage(image);
			buffer.Image0 = Graphics.FromImage(image0);
			ucGeneralGrid general = new ucGeneralGrid(40, 30);
			general.SetData(buffer.celldata);
			buffer.Sheets = new ArrayList { general };

			// As the overlapping wizard builds it: one sequence at the frame's origin, 20 residues
			// read as 15-mers shifted by one, in 2 rows of 4 spots; then the frame is moved.
			PFrame frame = new PFrame();
			Sequence seq = new Sequence();
			seq.Name = "S1";
			seq.Text = "ACDEFGHIKLMNPQRSTVWY";
			seq.NumRows = 2;
			seq.NumColumns = 4;
			seq.PeptideLength = 15;
			seq.NumShift = 1;
			frame.Name = "S1";
			frame.Width = 4;
			frame.Height = 2;
			frame.PeptideLength = 15;
			frame.NumReplicas = 1;
			frame.Number = 1;
			frame.ListSequences.Add(seq);
			frame.SetFramePosition(3, 5);

			// As MainForm adds it.
			frame.cBuffer = buffer;
			frame.SetCellBuffer();
			frame.UpdateData();
			frame.UpdateDataToSheets();

			Assert.Equal(0, buffer.getFrameIdx(3, 5));
			Assert.Equal(0, buffer.getFrameIdx(4, 8));
			Assert.True(buffer.getFrameIdx(5, 5) < 0);
			Assert.True(buffer.getFrameIdx(3, 9) < 0);
			Assert.Equal("ACDEFGHIKLMNPQR", buffer.celldata[3, 5].CellValue);
			Assert.Equal("CDEFGHIKLMNPQRS", buffer.celldata[3, 6].CellValue);
			Assert.Equal("GHIKLMNPQRSTVWY", buffer.celldata[4, 6].CellValue);
			// Six 15-mers fit in 20 residues; the remaining spots stay empty.
			Assert.Equal(new string('0', 15), buffer.celldata[4, 7].CellValue);
			Assert.Equal(buffer.celldata[3, 5].CellDrawingColour, buffer.celldata[4, 6].CellDrawingColour);
			Assert.NotEqual(buffer.celldata[3, 5].CellDrawingColour, buffer.celldata[5, 5].CellDrawingColour);
		}

		[Fact]
		public void SpotHitTestMatchesTheDrawnSpotAtEachZoom()
		{
			Spot spot = new Spot(2, 3);

			// In the slide view (Zoom1, and Zoom2 which enlarges the same image) every pixel
			// that CellBuffer draws for the spot is a hit, and the next pixel out is not.
			CellBuffer buffer = new CellBuffer(10, 10);
			Bitmap image = new Bitmap(200, 200);
			buffer.Image = Graphics.FromImage(image);
			buffer.Image.Clear(Color.White);
			buffer.DrawCell(2, 3, Color.Red);
			int minX = int.MaxValue, maxX = -1, minY = int.MaxValue, maxY = -1;
			for (int x = 0; x < image.Width; x++)
				for (int y = 0; y < image.Height; y++)
					if (image.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
					{
						minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
						minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
					}
			Assert.True(maxX > minX && maxY > minY);
			foreach (int zoom in new[] { Parameters.Zoom1, Parameters.Zoom2 })
			{
				Assert.True(spot.IsInsideObject(minX, minY, zoom));
				Assert.True(spot.IsInsideObject(maxX, maxY, zoom));
				Assert.False(spot.IsInsideObject(minX - 1, (minY + maxY) / 2f, zoom));
				Assert.False(spot.IsInsideObject(maxX + 1, (minY + maxY) / 2f, zoom));
				Assert.False(spot.IsInsideObject((minX + maxX) / 2f, minY - 1, zoom));
				Assert.False(spot.IsInsideObject((minX + maxX) / 2f, maxY + 1, zoom));
			}

			// The overview (Zoom0) puts cell (2, 3) at x 12..16, y 8..12 and the spot in its middle.
			Assert.True(spot.IsInsideObject(14, 10, Parameters.Zoom0));
			Assert.True(spot.IsInsideObject(12.5f, 8.5f, Parameters.Zoom0));
			Assert.False(spot.IsInsideObject(12, 10, Parameters.Zoom0));
			Assert.False(spot.IsInsideObject(16, 10, Parameters.Zoom0));
			Assert.False(spot.IsInsideObject((minX + maxX) / 2f, (minY + maxY) / 2f, Parameters.Zoom0));
		}

		[Fact]
		public void PermutationButtonIgnoresClicksUntilThePositionIsPermutable()
		{
			ucPartialPermutationGrid grid = new ucPartialPermutationGrid();
			grid.peptideLength = 3;
			grid.PermutationConstant = "ACD";
			grid.listPermutatedAminoAcids = new ArrayList { "AC", "CD", "DE" };
			grid.ResetControls();
			DataGridView dg = (DataGridView)typeof(ucPartialPermutationGrid).GetField("dgGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
			Assert.IsType<DataGridViewDisableButtonCell>(dg.Rows[0].Cells[3]);

			// A click on the disabled button opens no amino acid dialog.
			Assert.Empty(TestHelpers.WithModals(() => Call(grid, "dgGrid_CellContentClick", dg, new DataGridViewCellEventArgs(3, 0))));

			// Ticking Permutable enables the row's button, and its click opens the dialog.
			Call(grid, "dgGrid_CellContentClick", dg, new DataGridViewCellEventArgs(2, 0));
			Assert.True(((DataGridViewDisableButtonCell)dg.Rows[0].Cells[3]).Enabled);
			Assert.True(grid.Permutable[0]);
			// The dialog that opens is closed; its caption comes back.
			Assert.Equal(new[] { "Permissible amino acids" }, TestHelpers.WithModals(() => Call(grid, "dgGrid_CellContentClick", dg, new DataGridViewCellEventArgs(3, 0))));
			Assert.Equal("AC", grid.listPermutatedAminoAcids[0]);
		}
	}
}
