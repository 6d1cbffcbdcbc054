using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ValnoNo;
using Xunit;

namespace ValnoNo.Tests
{
	/// <summary>
	/// The slide and control-sequence dialogs that MainForm opens, driven as MainForm drives them.
	/// </summary>
	public class SlideDialogTests : IDisposable
	{
		private readonly List<Control> forms = new List<Control>();
		private readonly List<string> files = new List<string>();

		public void Dispose()
		{
			foreach (Control form in forms)
				form.Dispose();
			foreach (string file in files)
				File.Delete(file);
		}

		/// <summary>
		/// A dialog that writes the configuration gets its own copy of the shipped file.
		/// </summary>
		private string ConfigurationCopy()
		{
			string file = Path.GetTempFileName();
			files.Add(file);
			File.Copy(utilities.InstallConfigurationFile(), file, true);
			return file;
		}

		private T Show<T>(T form) where T : Form
		{
			forms.Add(form);
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static object Get(object obj, string name)
		{
			for (Type type = obj.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return field.GetValue(obj);
			}
			throw new MissingFieldException(obj.GetType().Name, name);
		}

		private static T Control<T>(Form form, string name) where T : Control
		{
			return (T)Get(form, name);
		}

		/// <summary>
		/// Calls a handler as its control would, and returns the messages it showed.
		/// </summary>
		private static List<string> Click(Form form, string handler)
		{
			MethodInfo method = null;
			for (Type type = form.GetType(); method == null; type = type.BaseType)
				method = type.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
			return TestHelpers.WithModals(() => method.Invoke(form, new object[] { null, EventArgs.Empty }));
		}

		/// <summary>
		/// The design the position and slide dialogs work on, with an array of the given size.
		/// </summary>
		private MainForm Parent(int width, int height)
		{
			MainForm main = new MainForm(utilities.InstallConfigurationFile());
			forms.Add(main);
			main.ArrayWidth = width;
			main.ArrayHeight = height;
			return main;
		}

		private static char[,] FreeGrid(int height, int width)
		{
			char[,] grid = new char[height, width];
			for (int r = 0; r < height; r++)
				for (int c = 0; c < width; c++)
					grid[r, c] = ' ';
			return grid;
		}

		private static void SetCell1(Form form, string row, string column)
		{
			Control<TextBox>(form, "numCell1Row").Text = row;
			Control<TextBox>(form, "numCell1Column").Text = column;
		}

		[Fact]
		public void SlidePosition_SuggestsFreeCells_RefusesOverlapOccupiedAndOutside()
		{
			// Array of 10 columns and 8 rows; slide 1 covers rows 0-3, columns 0-3; a frame spot at
			// row 0, column 5.
			char[,] grid = FreeGrid(8, 10);
			grid[0, 5] = 'A';
			Slide slide1 = new Slide(0, 0, 4, 4);
			slide1.Name = "Slide 1";
			slide1.ID = 1;
			frmChooseSlidePosition dlg = new frmChooseSlidePosition();
			dlg.frmParent = Parent(10, 8);
			dlg.GridTable = grid;
			dlg.ListSlides = new ArrayList { slide1 };
			dlg.copySlide = new Slide(0, 0, 3, 3);
			Show(dlg);

			Assert.Equal("Slide 2", Control<TextBox>(dlg, "txtName").Text);
			// Row by row the first free 3 x 3 block is at row 1, column 7 (1-based); column by
			// column it is below slide 1, at row 5, column 1.
			Assert.Equal("1", Control<TextBox>(dlg, "numCell1Row").Text);
			Assert.Equal("7", Control<TextBox>(dlg, "numCell1Column").Text);
			Assert.Equal("5", Control<TextBox>(dlg, "numCell2Row").Text);
			Assert.Equal("1", Control<TextBox>(dlg, "numCell2Column").Text);

			Button ok = Control<Button>(dlg, "butOK");
			SetCell1(dlg, "5", "5");
			Click(dlg, "numCell_Leave");
			Assert.True(ok.Enabled);
			// Overlapping slide 1, over the frame spot, past the bottom edge: each is refused and
			// OK places nothing.
			foreach (string[] cell in new[] { new[] { "2", "3" }, new[] { "1", "5" }, new[] { "7", "1" } })
			{
				SetCell1(dlg, cell[0], cell[1]);
				Click(dlg, "butOK_Click");
				Assert.False(ok.Enabled);
				Assert.Contains("not free", Control<Label>(dlg, "lblInform").Text);
				Assert.True(dlg.Visible);
			}
		}

		[Fact]
		public void ControlSequencePosition_MayLieInsideASlideButNotCrossIt_NeedsUnusedName()
		{
			Slide slide = new Slide(2, 2, 4, 4); // rows 2-5, columns 2-5
			ControlSequence existing = new ControlSequence();
			existing.Name = "Marker";
			ControlSequence copy = existing.Clone();
			copy.Width = 3;
			copy.Height = 1;
			frmControlSequencePosition dlg = new frmControlSequencePosition();
			dlg.frmParent = Parent(10, 8);
			dlg.GridTable = FreeGrid(8, 10);
			dlg.ListSlides = new ArrayList { slide };
			dlg.ListSequences = new ArrayList { existing };
			dlg.copyControlSequence = copy;
			Show(dlg);

			Button ok = Control<Button>(dlg, "butOK");
			SetCell1(dlg, "3", "1"); // columns 0-2 of row 2 cross the slide's left edge
			Click(dlg, "numCell_Leave");
			Assert.False(ok.Enabled);
			SetCell1(dlg, "4", "3"); // columns 2-4 of row 3 lie inside the slide
			Click(dlg, "numCell_Leave");
			Assert.True(ok.Enabled);
			// The copy still carries its source's name: Apply refuses it (with a message) and
			// places nothing.
			Assert.Equal("Marker", Control<TextBox>(dlg, "txtName").Text);
			Assert.Single(Click(dlg, "butApply_Click"));
		}

		[Fact]
		public void ControlSequenceConfiguration_IsSavedAndReadBackByTheControlSequenceDialog()
		{
			string configurationFile = ConfigurationCopy();
			frmConfigureControlSequence config = new frmConfigureControlSequence();
			config.ConfigurationFile = configurationFile;
			Show(config);
			ListBox list = Control<ListBox>(config, "listBoxSequences");
			TextBox text = Control<TextBox>(config, "txtSequence");
			Assert.Equal(2, list.Items.Count);

			text.Text = "000wwwdykddddk";
			Assert.Empty(Click(config, "butAdd_Click"));
			text.Text = "0000GGBJK"; // B and J are no amino acids of the configuration
			Assert.Single(Click(config, "butAdd_Click"));
			Assert.Equal(3, list.Items.Count);
			// Removing works down to the last entry, which the control sequence dialog needs.
			list.SelectedIndex = 0;
			Click(config, "butRemove_Click");
			Assert.Equal(2, list.Items.Count);
			list.SelectedIndex = 0;
			Assert.Empty(Click(config, "butRemove_Click"));
			list.SelectedIndex = 0;
			Assert.Single(Click(config, "butRemove_Click"));
			config.Close();

			frmControlSequence reader = new frmControlSequence();
			reader.ConfigurationFile = configurationFile;
			reader.GridTable = FreeGrid(8, 10);
			reader.ListSlides = new ArrayList();
			reader.ArrayWidth = 10;
			reader.ArrayHeight = 8;
			Show(reader);
			ComboBox combo = Control<ComboBox>(reader, "cboControlSequence1");
			Assert.Equal(new object[] { "000WWWDYKDDDDK" }, new ArrayList(combo.Items).ToArray());
			// The rest of the file is kept.
			XmlDocument document = new XmlDocument();
			document.Load(configurationFile);
			Assert.Equal(20, document.GetElementsByTagName("amino_acid").Count);
		}

		[Fact]
		public void MicroscopeSlideConfigured_ThenChosen_GivesItsSize_CancelGivesNone()
		{
			string configurationFile = ConfigurationCopy();
			frmSlideConfiguration config = new frmSlideConfiguration();
			config.ConfigurationFile = configurationFile;
			Show(config);
			Control<TextBox>(config, "txtName").Text = "Half slide";
			Control<TextBox>(config, "numWidth").Text = "1"; // smaller than a slide may be
			Control<TextBox>(config, "numHeight").Text = "30";
			Assert.Single(Click(config, "butAdd_Click"));
			Control<TextBox>(config, "numWidth").Text = "20";
			Assert.Empty(Click(config, "butAdd_Click"));
			config.Close();

			frmChooseSlide choose = new frmChooseSlide();
			choose.ConfigurationFile = configurationFile;
			Show(choose);
			ComboBox combo = Control<ComboBox>(choose, "cboSlide");
			Assert.Equal(new object[] { "Standard slide", "Half slide" }, new ArrayList(combo.Items).ToArray());
			combo.SelectedIndex = 1;
			Assert.Equal("30", Control<TextBox>(choose, "numHeight").Text);
			Click(choose, "butOK_Click");
			Assert.Equal(DialogResult.OK, choose.DialogResult);
			Assert.Equal(20, choose.SlideWidth);
			Assert.Equal(30, choose.SlideHeight);

			frmChooseSlide cancelled = new frmChooseSlide();
			cancelled.ConfigurationFile = configurationFile;
			Show(cancelled);
			Click(cancelled, "butCancel_Click");
			Assert.Equal(DialogResult.Cancel, cancelled.DialogResult);
			Assert.Equal(0, cancelled.SlideWidth);
		}

		[Fact]
		public void EditSlideProperties_ShowsTheSlidesValues_RefusesAnotherSlidesName()
		{
			Slide slide1 = new Slide(0, 0, 4, 4);
			slide1.Name = "Slide 1";
			slide1.ID = 1;
			Slide slide2 = new Slide(5, 2, 3, 6);
			slide2.Name = "Slide 2";
			slide2.ID = 2;
			slide2.ControlSequence1 = "00000YPYDVPDYAG";
			frmEditSlideProperties dlg = new frmEditSlideProperties();
			dlg.ConfigurationFile = utilities.InstallConfigurationFile();
			dlg.SlideIndex = 1;
			dlg.ListSlides = new ArrayList { slide1, slide2 };
			dlg.CurrentSlide = slide2;
			dlg.frmParent = Parent(10, 8);
			Show(dlg);

			ComboBox sequence1 = Control<ComboBox>(dlg, "cboControlSequence1");
			Assert.Equal(2, sequence1.Items.Count);
			Assert.Equal("00000YPYDVPDYAG", sequence1.SelectedItem);
			Assert.Equal("3", Control<TextBox>(dlg, "txtFrameRow").Text);
			Assert.Equal("6", Control<TextBox>(dlg, "txtFrameColumn").Text);
			Assert.False(Control<Button>(dlg, "butApply").Enabled);

			Control<TextBox>(dlg, "txtName").Text = "Slide 1";
			sequence1.SelectedIndex = 0;
			Assert.Single(Click(dlg, "butOK_Click"));
			Assert.True(dlg.Visible);
			Assert.Equal("Slide 2", slide2.Name);
			Assert.Equal("00000YPYDVPDYAG", slide2.ControlSequence1);
		}
	}
}
