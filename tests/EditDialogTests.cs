/*
 * Drives the dialogs MainForm opens to edit its model without showing them. Each test builds the
 * frames, sequences or controls a dialog edits, sets the dialog's public fields, runs Load and the
 * button handlers by reflection, then checks the dialog's output properties and the shared objects
 * it changed. Refused input is detected by counting the modal boxes that TestHelpers.WithModals
 * catches while a handler runs; exactly one means the dialog complained and stayed open. The
 * border pattern and control sequence tests work on temporary configuration files, because
 * frmBorderPattern's OK rewrites the file and the other dialogs fill their combo boxes from it.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ValnoNo;
using Xunit;

namespace ValnoNo.Tests
{
	/// <summary>
	/// The dialogs that MainForm opens to edit a sequence, a permutation, an imported spot family
	/// or a control, to name a copied frame or slide, and to keep the border patterns. Each is
	/// driven as MainForm uses it: fields set, Load and the button handlers called, the values read
	/// back that MainForm reads.
	/// </summary>
	public class EditDialogTests
	{
		/// <summary>
		/// Invokes a private event handler by name with a null sender and empty arguments, as
		/// WinForms would on Load or a click. A misspelt name makes GetMethod return null, so
		/// Invoke then throws NullReferenceException; an exception inside the handler arrives
		/// wrapped in TargetInvocationException.
		/// </summary>
		private static void Call(object form, string handler)
		{
			form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Reads a private designer field, usually a control, so the test can type into it or
		/// inspect it; the cast throws if the control is of another type than T.
		/// </summary>
		private static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		/// <summary>
		/// Collects the inner text of each child of the root's borderPattern element, in document
		/// order, so a test can compare what a dialog wrote with what it showed.
		/// </summary>
		private static ArrayList PatternsOf(string file)
		{
			XmlDocument document = new XmlDocument();
			document.Load(file);
			ArrayList list = new ArrayList();
			foreach (XmlNode node in document.DocumentElement["borderPattern"].ChildNodes)
			{
				list.Add(node.InnerText);
			}
			return list;
		}

		[Fact]
		public void EnterFrameName_RefusesEmptyAndUsedNames_AndHandsBackTheNewOne()
		{
			// Two frames deliberately share the name Frame 1, so any name in the list counts as
			// used.
			PFrame original = new PFrame();
			original.Name = "Frame 1";
			PFrame copy = new PFrame();
			copy.Name = "Frame 1";
			Slide slide = new Slide();
			slide.Name = "Slide 1";

			frmEnterFrameName dlg = new frmEnterFrameName();
			dlg.ListFrames = new ArrayList { original, copy };
			Call(dlg, "frmEnterFrameName_Load");
			TextBox name = Get<TextBox>(dlg, "txtName");

			// A name of blanks only counts as empty. Each refused OK shows one message box, leaves
			// ObjectName empty and keeps DialogResult at None, so the dialog stays open.
			name.Text = "  ";
			Assert.Single(TestHelpers.WithModals(() => Call(dlg, "butOK_Click")));
			name.Text = "Frame 1";
			Assert.Single(TestHelpers.WithModals(() => Call(dlg, "butOK_Click")));
			Assert.Equal("", dlg.ObjectName);
			Assert.Equal(DialogResult.None, dlg.DialogResult);

			// The accepted name is trimmed before it is checked and handed back: " Frame 2 " comes
			// back as "Frame 2".
			name.Text = " Frame 2 ";
			Call(dlg, "butOK_Click");
			Assert.Equal("Frame 2", dlg.ObjectName);
			Assert.Equal(DialogResult.OK, dlg.DialogResult);

			// A copied slide is checked against the slides, not the frames.
			frmEnterFrameName slideDlg = new frmEnterFrameName();
			// Type 1 is the value that selects the slide list; ListFrames is left unset on this
			// dialog.
			slideDlg.Type = 1;
			slideDlg.ListSlides = new ArrayList { slide };
			Call(slideDlg, "frmEnterFrameName_Load");
			name = Get<TextBox>(slideDlg, "txtName");
			name.Text = "Slide 1";
			Assert.Single(TestHelpers.WithModals(() => Call(slideDlg, "butOK_Click")));
			name.Text = "Frame 1";
			Call(slideDlg, "butOK_Click");
			Assert.Equal("Frame 1", slideDlg.ObjectName);

			// Cancel hands back the empty name by which the callers drop the copy.
			frmEnterFrameName cancelled = new frmEnterFrameName();
			cancelled.ListFrames = new ArrayList { original };
			Call(cancelled, "frmEnterFrameName_Load");
			Get<TextBox>(cancelled, "txtName").Text = "Frame 3";
			Call(cancelled, "butCancel_Click");
			Assert.Equal("", cancelled.ObjectName);
		}

		[Fact]
		public void EditSequence_RenamesTheSequence_AndTheFrameNamedAfterIt()
		{
			PFrame frame = new PFrame();
			frame.Name = "Seq A";
			frame.PeptideLength = 15;
			Sequence first = new Sequence();
			first.Name = "Seq A";
			first.Text = "MKTAYIAKQRQISFVKSHFSRQ";
			first.NumShift = 2;
			first.StartRow = 4;
			first.StartColumn = 9;
			Sequence second = new Sequence();
			second.Name = "Seq B";
			second.Text = "GGGDYKDDDDKGGGDYKDDDDK";
			frame.ListSequences.Add(first);
			frame.ListSequences.Add(second);

			frmEditSequence dlg = new frmEditSequence();
			dlg.CurrentSequence = first;
			dlg.SequenceIndex = 0;
			dlg.CurrentFrame = frame;
			Call(dlg, "frmEditSequence_Load");
			// Load copies the sequence into the boxes. StartRow 4 and StartColumn 9 are zero-based
			// and are shown one-based as 5 and 10.
			Assert.Equal("MKTAYIAKQRQISFVKSHFSRQ", Get<TextBox>(dlg, "txtSequence").Text);
			Assert.Equal("2", Get<TextBox>(dlg, "numShift").Text);
			Assert.Equal("5", Get<TextBox>(dlg, "txtRow").Text);
			Assert.Equal("10", Get<TextBox>(dlg, "txtColumn").Text);

			TextBox name = Get<TextBox>(dlg, "txtName");
			// An empty name is refused with one message, and the sequence keeps "Seq A", so
			// nothing is written until the name passes.
			name.Text = "";
			Assert.Single(TestHelpers.WithModals(() => Call(dlg, "butOK_Click")));
			Assert.Equal("Seq A", first.Name);

			// The accepted name is trimmed. Because SequenceIndex is 0, the frame named after its
			// first sequence is renamed along with it.
			name.Text = " Seq C ";
			Call(dlg, "butOK_Click");
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.Equal("Seq C", first.Name);
			Assert.Equal("Seq C", frame.Name);

			// A later sequence keeps the frame's name.
			frmEditSequence dlg2 = new frmEditSequence();
			// The same frame, now called "Seq C" after the first edit, so this rename starts from
			// index 1.
			dlg2.CurrentSequence = second;
			dlg2.SequenceIndex = 1;
			dlg2.CurrentFrame = frame;
			Call(dlg2, "frmEditSequence_Load");
			Get<TextBox>(dlg2, "txtName").Text = "Seq D";
			Call(dlg2, "butOK_Click");
			Assert.Equal("Seq D", second.Name);
			Assert.Equal("Seq C", frame.Name);
		}

		[Fact]
		public void EditPermutation_ShowsThePermutedPositions_AndRenames()
		{
			PFrame frame = new PFrame();
			frame.Name = "Perm A";
			Permuation perm = new Permuation();
			perm.Name = "Perm A";
			perm.Sequence = "ACDE";
			perm.isPartialPermutation = true;
			// Permutable and listPermutatedAminoAcids run parallel to the letters of Sequence.
			// Positions 2 and 4 are permutable with KR and DE; positions 1 and 3 carry the full
			// alphabet but are not permutable.
			perm.Permutable.AddRange(new object[] { false, true, false, true });
			perm.listPermutatedAminoAcids.AddRange(new object[] { "ACDEFGHIKLMNPQRSTVWY", "KR", "ACDEFGHIKLMNPQRSTVWY", "DE" });
			frame.ListPermutations.Add(perm);

			frmEditPermutation dlg = new frmEditPermutation();
			dlg.CurrentPermutation = perm;
			dlg.PermutationIndex = 0;
			dlg.CurrentFrame = frame;
			Call(dlg, "frmEditPermutation_Load");
			ListBox positions = Get<ListBox>(dlg, "lstPositions");
			// Only permutable positions are listed, numbered from one with their permitted amino
			// acids: index 1 gives "Position 2: KR" and index 3 gives "Position 4: DE".
			Assert.Equal(new object[] { "Position 2: KR", "Position 4: DE" }, new ArrayList(positions.Items).ToArray());

			Get<TextBox>(dlg, "txtName").Text = "Perm B";
			// At index 0 the frame is renamed with the permutation, as with sequences.
			Call(dlg, "butOK_Click");
			Assert.Equal("Perm B", perm.Name);
			Assert.Equal("Perm B", frame.Name);
		}

		[Fact]
		public void EditImportedSpotFamily_ShowsItsSpotsOnTheArray_AndRenamesOnlyTheFamily()
		{
			PFrame frame = new PFrame();
			frame.Name = "Imported";
			ImportSequence family = new ImportSequence();
			family.Name = "Imported";
			family.Sequence = "MKTAYIAKQRQISFVK";
			family.StartRow = 10;
			family.StartColumn = 20;
			family.Width = 16;
			family.StartSpot = new Spot(0, 1);
			family.EndSpot = new Spot(2, 3);
			frame.ListImportSequences.Add(family);

			frmEditImportedSpotFamilies dlg = new frmEditImportedSpotFamilies();
			dlg.CurrentSequence = family;
			dlg.SequenceIndex = 0;
			dlg.CurrentFrame = frame;
			Call(dlg, "frmEditImportedSpotFamilies_Load");
			// Spots are offsets from the family's zero-based start and are shown one-based. The
			// first spot is row 10+0+1 = 11, column 20+1+1 = 22; the last is row 10+2+1 = 13,
			// column 20+3+1 = 24.
			Assert.Equal("Row 11, column 22", Get<TextBox>(dlg, "txtFirstSpot").Text);
			Assert.Equal("Row 13, column 24", Get<TextBox>(dlg, "txtLastSpot").Text);

			// Unlike sequences and permutations, renaming an imported family leaves the frame's
			// name as it was, even at index 0.
			Get<TextBox>(dlg, "txtName").Text = "Family 1";
			Call(dlg, "butOK_Click");
			Assert.Equal("Family 1", family.Name);
			Assert.Equal("Imported", frame.Name);
		}

		[Fact]
		public void BorderPattern_KeepsValidPatterns_InTheFileTheOtherDialogsRead()
		{
			// The dialog writes the file: it gets its own copy of the shipped one.
			string file = Path.GetTempFileName();
			File.Copy(utilities.InstallConfigurationFile(), file, true);
			try
			{
				frmBorderPattern dlg = new frmBorderPattern();
				dlg.ConfigurationFile = file;
				Call(dlg, "frmBorderPattern_Load");
				TextBox pattern = Get<TextBox>(dlg, "txtPattern");
				ListBox list = Get<ListBox>(dlg, "lstPatterns");

				// Lower-case input is stored upper-case: "xyzo" is added as "XYZO".
				pattern.Text = "xyzo";
				Call(dlg, "butAdd_Click");
				// The empty text, the already listed XY and XA are each refused with a single
				// message and never reach the list.
				foreach (string refused in new string[] { "", "XY", "XA" })
				{
					pattern.Text = refused;
					Assert.Single(TestHelpers.WithModals(() => Call(dlg, "butAdd_Click")));
				}
				// Deleting index 0 removes XY, the first shipped pattern, leaving XYZOUW and the
				// added XYZO.
				list.SelectedIndex = 0;
				Call(dlg, "butDelete_Click");
				Assert.Equal(new object[] { "XYZOUW", "XYZO" }, new ArrayList(list.Items).ToArray());

				// Cancel leaves the file alone; OK writes the list.
				Call(dlg, "butCancel_Click");
				Assert.Equal(new object[] { "XY", "XYZOUW" }, PatternsOf(file).ToArray());
				// OK replaces the file's patterns with the list in its shown order.
				Call(dlg, "butOK_Click");
				Assert.Equal(new object[] { "XYZOUW", "XYZO" }, PatternsOf(file).ToArray());

				// frmControlSequence fills its border pattern combo from the same file, so it sees
				// the saved list, and its first control sequence combo gets the file's two
				// entries.
				frmControlSequence marker = new frmControlSequence();
				marker.ConfigurationFile = file;
				Call(marker, "frmControlSequence_Load");
				Assert.Equal(new object[] { "XYZOUW", "XYZO" }, new ArrayList(Get<ComboBox>(marker, "cboBorderPattern").Items).ToArray());
				Assert.Equal(2, Get<ComboBox>(marker, "cboControlSequence1").Items.Count);
			}
			finally
			{
				File.Delete(file);
			}

			// Without a configuration file OK creates one that the readers can open.
			string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xml");
			try
			{
				frmBorderPattern dlg = new frmBorderPattern();
				dlg.ConfigurationFile = missing;
				Call(dlg, "frmBorderPattern_Load");
				Call(dlg, "butOK_Click");
				XmlDocument document = new XmlDocument();
				document.Load(missing);
				// FirstChild is the XML declaration, so the root element is its next sibling. The
				// new file holds only the default XY pattern and two control sequences.
				Assert.Equal("configuration", document.FirstChild.NextSibling.Name);
				Assert.Equal(new object[] { "XY" }, PatternsOf(missing).ToArray());
				Assert.Equal(2, document.DocumentElement["listControlSequence"].ChildNodes.Count);
			}
			finally
			{
				File.Delete(missing);
			}
		}

		/// <summary>
		/// Builds a 3 x 1 control at the array's origin with ID 1 and border pattern XY; every
		/// sequence is 15 characters long, leading '0's included.
		/// </summary>
		private static ControlSequence Marker()
		{
			ControlSequence con = new ControlSequence();
			con.ID = 1;
			con.Name = "Marker 1";
			con.ControlType = 0;
			con.Type = 0;
			con.StartRow = 0;
			con.StartColumn = 0;
			con.Width = 3;
			con.Height = 1;
			con.Sequence1 = "0000GGGDYKDDDDK";
			con.Sequence2 = "00000YPYDVPDYAG";
			con.Sequence3 = con.Sequence4 = con.Sequence5 = con.Sequence6 = "0000GGGDYKDDDDK";
			con.BorderPattern = "XY";
			return con;
		}

		[Fact]
		public void ControlSequenceProperties_HandsBackAnEditedCopy_FromTheConfiguredLists()
		{
			// Two border patterns to choose from.
			string file = Path.GetTempFileName();
			// A minimal configuration with two control sequences and two border patterns, so
			// SelectedIndex 1 picks the second entry of each.
			File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n"
				+ "  <listControlSequence><controlSequence>0000GGGDYKDDDDK</controlSequence><controlSequence>00000YPYDVPDYAG</controlSequence></listControlSequence>\n"
				+ "  <borderPattern><pattern>XY</pattern><pattern>XYZ</pattern></borderPattern>\n</configuration>\n");
			try
			{
				ControlSequence live = Marker();
				frmControlSequenceProperties dlg = new frmControlSequenceProperties();
				dlg.ConfigurationFile = file;
				dlg.GridTable = new char[10, 10];
				dlg.ListSlides = new ArrayList();
				dlg.conSequence = live;
				dlg.Type = live.ControlType;
				dlg.ArrayWidth = 10;
				dlg.ArrayHeight = 10;
				// Called before Load; the test checks its effect through numWidth being disabled.
				dlg.DisableWidthHeight();
				Call(dlg, "frmControlSequenceProperties_Load");
				Assert.False(Get<TextBox>(dlg, "numWidth").Enabled);
				ComboBox pattern = Get<ComboBox>(dlg, "cboBorderPattern");
				Assert.Equal(new object[] { "XY", "XYZ" }, new ArrayList(pattern.Items).ToArray());

				Get<TextBox>(dlg, "txtName").Text = "Marker 2";
				Get<ComboBox>(dlg, "cboControlSequence1").SelectedIndex = 1;
				pattern.SelectedIndex = 1;
				Call(dlg, "butOK_Click");

				// MainForm clears the live control from its cells after the dialog, so the
				// edits come back on a copy.
				Assert.NotSame(live, dlg.conSequence);
				Assert.Equal("Marker 1", live.Name);
				Assert.Equal("Marker 2", dlg.conSequence.Name);
				Assert.Equal("00000YPYDVPDYAG", dlg.conSequence.Sequence1);
				Assert.Equal("XYZ", dlg.conSequence.BorderPattern);
				// The copy keeps the ID of the control it was made from.
				Assert.Equal(1, dlg.conSequence.ID);

				// Cancel hands back the control it was given.
				frmControlSequenceProperties cancelled = new frmControlSequenceProperties();
				cancelled.ConfigurationFile = file;
				cancelled.GridTable = new char[10, 10];
				cancelled.ListSlides = new ArrayList();
				cancelled.conSequence = live;
				cancelled.DisableWidthHeight();
				Call(cancelled, "frmControlSequenceProperties_Load");
				Get<TextBox>(cancelled, "txtName").Text = "Marker 3";
				// Cancel discards the typed name: conSequence is the very object passed in, still
				// named Marker 1.
				Call(cancelled, "butCancel_Click");
				Assert.Same(live, cancelled.conSequence);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ControlSequenceResize_RefusesOccupiedCellsTheArrayEdgeAndSlideEdges()
		{
			// A 10 x 10 array: the control's own cells (0,0)-(0,2) and one other taken cell
			// at (0,5); a slide covers rows 2-4, columns 0-4.
			char[,] grid = new char[10, 10];
			for (int i = 0; i < 10; i++)
				for (int j = 0; j < 10; j++)
					grid[i, j] = ' ';
			grid[0, 0] = grid[0, 1] = grid[0, 2] = 'B';
			grid[0, 5] = 'A';
			Slide slide = new Slide(0, 2, 5, 3);

			ControlSequence live = Marker();
			frmControlSequenceProperties dlg = new frmControlSequenceProperties();
			dlg.ConfigurationFile = utilities.InstallConfigurationFile();
			dlg.GridTable = grid;
			dlg.ListSlides = new ArrayList { slide };
			dlg.conSequence = live;
			dlg.Type = live.ControlType;
			dlg.ArrayWidth = 10;
			dlg.ArrayHeight = 10;
			Call(dlg, "frmControlSequenceProperties_Load");
			TextBox width = Get<TextBox>(dlg, "numWidth");
			TextBox row = Get<TextBox>(dlg, "txtRow");
			TextBox column = Get<TextBox>(dlg, "txtColumn");
			Button ok = Get<Button>(dlg, "butOK");

			// Larger over its own cells fits; over the taken cell, past the edge of the
			// array, or partly on the slide it does not.
			width.Text = "5";
			// numWidth_Leave rechecks the placement and enables or disables OK. Row and column
			// still hold the loaded 1 and 1, so width 5 covers zero-based (0,0) to (0,4): the
			// control's own B cells plus free ones.
			Call(dlg, "numWidth_Leave");
			Assert.True(ok.Enabled);
			// Row and column are one-based. Width 6 at (1,1) reaches column 5, the A cell. Width 4
			// at column 8 covers zero-based columns 7 to 10, past the 10-wide array. Width 3 at
			// row 4, column 4 covers zero-based row 3, columns 3 to 5, straddling the slide's
			// right edge at column 4.
			foreach (string[] refused in new string[][] { new[] { "6", "1", "1" }, new[] { "4", "1", "8" }, new[] { "3", "4", "4" } })
			{
				width.Text = refused[0];
				row.Text = refused[1];
				column.Text = refused[2];
				Call(dlg, "numWidth_Leave");
				Assert.False(ok.Enabled);
				// Even when called directly while it is disabled, OK hands back the live control,
				// not an edited copy.
				Call(dlg, "butOK_Click");
				Assert.Same(live, dlg.conSequence);
			}

			// Wholly inside the slide is allowed.
			width.Text = "4";
			row.Text = "4";
			column.Text = "1";
			Call(dlg, "numWidth_Leave");
			Call(dlg, "butOK_Click");
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			// The copy carries the new placement converted back to zero-based, while the live
			// control stays 3 wide.
			Assert.Equal(4, dlg.conSequence.Width);
			Assert.Equal(1, dlg.conSequence.Height);
			Assert.Equal(3, dlg.conSequence.StartRow);
			Assert.Equal(0, dlg.conSequence.StartColumn);
			Assert.Equal(3, live.Width);
		}
	}
}
