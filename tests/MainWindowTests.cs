using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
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
		public void FrameFromTheOverlappingWizardIsAddedToTheDesign()
		{
			MainForm form = window.CurrentForm;
			AddFrame("Pep1", 2, 3);

			Assert.Single(Frames(form));
			Assert.False(form.isEmpty);
			Assert.Equal("Pep1", Tree(form).Nodes[0].Text);
			Assert.NotEqual("", Sheet(form)[2, 3].Trim());
			Assert.True(Item("copyToolStripMenuItem").Enabled);
			Assert.True(Item("exportCSVToolStripMenuItem").Enabled);
			// The array template can no longer change.
			Assert.False(Item("arrayTemplateToolStripMenuItem").Enabled);
		}

		[Fact]
		public void SavedDesignOpensAgainAsTheSameDesign()
		{
			MainForm saved = window.CurrentForm;
			AddFrame("Pep1", 2, 3);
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
			PFrame a = (PFrame)Frames(saved)[0];
			PFrame b = (PFrame)Assert.Single(Frames(opened));
			Assert.Equal(new object[] { a.Name, a.StartRow, a.StartColumn, a.Width, a.Height, a.PeptideLength },
			             new object[] { b.Name, b.StartRow, b.StartColumn, b.Width, b.Height, b.PeptideLength });
			Assert.Equal(((Sequence)a.ListSequences[0]).Text, ((Sequence)b.ListSequences[0]).Text);
			Assert.Equal(Sheet(saved), Sheet(opened));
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

			using (new Modals(f => Answer(f, "No")))
				Click("closeToolStripMenuItem");
			// The only design is kept and emptied.
			Assert.Same(form, window.CurrentForm);
			Assert.Empty(Frames(form));
			Assert.True(form.isEmpty);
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

		#region helpers

		/// <summary>
		/// Adds a frame through Insert > Overlapping peptides. The wizard's pages are filled by the
		/// user; here the timer hands the wizard the frame its pages would build (one sequence at
		/// the frame's origin, placed at row, column) and closes it, and MainForm adds it as after
		/// any wizard run.
		/// </summary>
		private PFrame AddFrame(string name, int row, int column)
		{
			PFrame frame = new PFrame();
			Sequence seq = new Sequence();
			seq.Name = name;
			seq.Text = "ACDEFGHIKLMNPQRSTVWY";
			seq.NumRows = 2;
			seq.NumColumns = 4;
			seq.PeptideLength = 8;
			seq.NumShift = 1;
			frame.Name = name;
			frame.Width = seq.NumColumns;
			frame.Height = seq.NumRows;
			frame.PeptideLength = seq.PeptideLength;
			frame.NumReplicas = 1;
			frame.Number = Frames(window.CurrentForm).Count + 1;
			frame.ListSequences.Add(seq);
			frame.SetFramePosition(row, column);
			using (new Modals(f =>
			{
				((frmWizard)f).frame = frame;
				f.Close();
			}))
			{
				Click("overlappingToolStripMenuItem");
			}
			return frame;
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

		private static TreeView Tree(MainForm form)
		{
			return (TreeView)Field(form, "treeView1");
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
			private readonly HashSet<Form> handled = new HashSet<Form>();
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
					if (f is DesignerForm || !f.Visible || handled.Contains(f))
						continue;
					handled.Add(f);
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
