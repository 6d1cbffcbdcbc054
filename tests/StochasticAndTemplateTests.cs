/*
 * Tests that drive the stochastic spot family wizard and the array template dialog the way
 * MainForm does: each form is shown non-modally, its fields are set, and its private button
 * handlers are invoked through reflection. The test results are then read from the same members
 * MainForm reads. Each test gets its own instance of the class, so each one copies the shipped
 * configuration into a fresh temp file in the constructor and deletes it in Dispose. The template
 * dialog reads and writes only that copy. Message boxes raised by a handler are caught by
 * TestHelpers.WithModals, whose returned texts let a test count the refusals.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ValnoNo.Tests
{
    /// <summary>
    /// The stochastic spot family wizard (with the native PSUtility generator) and the array
    /// template dialog, driven as MainForm drives them: the same fields set, the pages filled and
    /// the buttons' handlers called, and the results read where MainForm reads them.
    /// </summary>
    public class StochasticAndTemplateTests : IDisposable
    {
        // The template dialog writes the configuration: it gets its own copy of the shipped file.
        private readonly string configFile = Path.GetTempFileName();

        public StochasticAndTemplateTests()
        {
            // Overwrite must be true because GetTempFileName has already created the empty file at
            // that path.
            File.Copy(utilities.InstallConfigurationFile(), configFile, true);
        }

        public void Dispose()
        {
            File.Delete(configFile);
        }

        /// <summary>
        /// Searches only the runtime type's own instance fields, public or not. Inherited fields
        /// are not looked up.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Passes the form itself as sender, as a real click would not. DoEvents then processes
        /// what the handler queued (page switches, repaints) before the caller asserts.
        /// </summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { form, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// Every cell of the 60-row by 40-column table starts as a space. ArrayWidth takes the
        /// column count and ArrayHeight the row count, matching the table's [rows, columns] order.
        /// </summary>
        private static frmStochasticWizard ShowStochasticWizard()
        {
            // What MainForm.addStochasticPeptidesToolStripMenuItem_Click sets before ShowDialog.
            const int rows = 60, columns = 40;
            var table = new char[rows, columns];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < columns; j++)
                    table[i, j] = ' ';
            var wizard = new frmStochasticWizard
            {
                ConfigurationFile = utilities.InstallConfigurationFile(),
                NumberFrame = 0,
                ListFrames = new ArrayList(),
                GridTable = table,
                ListSlides = new ArrayList(),
                ArrayWidth = columns,
                ArrayHeight = rows,
            };
            // Show, not ShowDialog, keeps control with the test. DoEvents processes the messages
            // Show queued before the pages are touched.
            wizard.Show();
            Application.DoEvents();
            return wizard;
        }

        [Fact]
        public void StochasticWizardNeedsSequences_ThenGeneratesThemFromTheChosenAminoAcidsOnly()
        {
            var wizard = ShowStochasticWizard();
            try
            {
                // ucDefine is the wizard's first page. The Frame* and PeptideLength values set
                // here are read back later from the frame the wizard builds.
                var define = (ucDefiningStochastic)Field(wizard, "ucDefine");
                Assert.Equal("Spot family 1", define.FrameName);
                define.FrameWidth = 10;
                define.PeptideLength = 9;

                // Without sequences Next stays on the first page.
                define.NumSequences = 0;
                // Exactly one message box is expected; WithModals closes it so the handler can
                // return.
                Assert.Single(TestHelpers.WithModals(() => Click(wizard, "butNext_Click")));
                var configure = (ucConfigureStochastic)Field(wizard, "ucConfigure");
                Assert.True(define.Visible);
                Assert.False(configure.Visible);
                // countNext staying 0 and frame.Number staying 0 show that the refused Next
                // neither advanced the page nor built a frame.
                Assert.Equal(0, (int)Field(wizard, "countNext"));
                Assert.Equal(0, wizard.frame.Number);

                define.NumSequences = 12;
                Click(wizard, "butNext_Click");

                // The user gives A, K and W a share; every other letter keeps an empty cell.
                Assert.True(configure.Visible);
                // In each row, column 1 is the letter's tick box and column 2 is its percentage.
                var grid = (DataGridView)Field(configure, "dgGrid");
                foreach (var share in new[] { Tuple.Create(0, "50"), Tuple.Create(8, "30"), Tuple.Create(18, "20") })
                {
                    grid.Rows[share.Item1].Cells[1].Value = true;
                    // Writing the tick directly fires no click, so the percentage cell is unlocked
                    // by hand before its value is written.
                    grid.Rows[share.Item1].Cells[2].ReadOnly = false;
                    grid.Rows[share.Item1].Cells[2].Value = share.Item2;
                }
                // The three shares 50 + 30 + 20 must total exactly 100 before Next is pressed.
                Assert.Equal(100f, configure.SumPercentage);
                Click(wizard, "butNext_Click");
                // Two more Next clicks take the wizard past the configure page to where it fills
                // wizard.frame.
                Click(wizard, "butNext_Click");

                // With NumberFrame set to 0, the new frame gets Number 1.
                PFrame frame = wizard.frame;
                Assert.Equal(1, frame.Number);
                Assert.Equal(9, frame.PeptideLength);
                Assert.Equal(12, frame.ListStochastics.Count);
                var sequences = frame.ListStochastics.Cast<StochasticSequence>().Select(s => s.Sequence).ToList();
                Assert.All(sequences, s => Assert.Equal(9, s.Length));
                // The sequence itself is passed as the message, so a failure shows which sequence
                // held a letter without a share.
                Assert.All(sequences, s => Assert.True(s.All(c => "AKW".IndexOf(c) >= 0), s));
                // 108 draws at 50% each: A turning up nowhere would point at a broken draw.
                Assert.Contains(sequences, s => s.Contains('A'));
            }
            finally
            {
                // Disposing in finally keeps a failed assertion from leaving the wizard open for
                // the tests that follow one at a time.
                wizard.Dispose();
            }
        }

        /// <summary>
        /// The template dialog works on the temp copy, with the same 40 by 60 array the wizard
        /// uses.
        /// </summary>
        private frmArrayTemplateConfiguration ShowTemplateDialog()
        {
            // What MainForm.ConfigurationArrayTemplate sets before ShowDialog.
            var dialog = new frmArrayTemplateConfiguration { ConfigurationFile = configFile, ArrayWidth = 40, ArrayHeight = 60 };
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        [Fact]
        public void StochasticWizardTakesAGridOneSpotWide()
        {
            var wizard = ShowStochasticWizard();
            try
            {
                var define = (ucDefiningStochastic)Field(wizard, "ucDefine");
                define.FrameWidth = 10;
                define.PeptideLength = 9;
                define.NumSequences = 12;
                ((CheckBox)Field(define, "chkApplyGrid")).Checked = true;
                Click(wizard, "butNext_Click");
                var grid = (ucApplyGrid)Field(wizard, "ucGrid");
                Assert.True(grid.Visible);
                // A grid one spot wide and five spots high is the narrow edge case this test
                // covers.
                grid.GridWidth = 1;
                grid.GridHeight = 5;
                Click(wizard, "butNext_Click");
                var configure = (ucConfigureStochastic)Field(wizard, "ucConfigure");
                Assert.True(configure.Visible);
                var shares = (DataGridView)Field(configure, "dgGrid");
                // A single letter at 100% meets the total-of-100 rule with the fewest cells.
                shares.Rows[0].Cells[1].Value = true;
                shares.Rows[0].Cells[2].ReadOnly = false;
                shares.Rows[0].Cells[2].Value = "100";
                Click(wizard, "butNext_Click");
                Click(wizard, "butNext_Click");
                Assert.Equal(12, wizard.frame.ListStochastics.Count);
            }
            finally
            {
                wizard.Dispose();
            }
        }

        [Fact]
        public void TemplateDialogKeepsEveryButtonAndBoxInsideTheWindow_ForSpotAndPixelTemplates()
        {
            var dialog = ShowTemplateDialog();
            try
            {
                // Every shown control lies inside its parent: the buttons and the panel inside the
                // window, the template inside the panel, its boxes inside the template.
                Action<Control> inside = null;
                // The delegate is declared as null first so that the lambda can call itself on
                // each child.
                inside = parent =>
                {
                    // Only visible controls are checked, so the hidden panel of the other template
                    // kind is skipped.
                    foreach (Control c in parent.Controls.Cast<Control>().Where(c => c.Visible))
                    {
                        // Child Bounds are in the parent's client coordinates, so they are
                        // compared with ClientRectangle, not with the parent's Bounds.
                        Assert.True(parent.ClientRectangle.Contains(c.Bounds), c.Name + " " + c.Bounds + " outside " + parent.Name + " " + parent.ClientSize);
                        inside(c);
                    }
                };
                var type = (ComboBox)Field(dialog, "cboSynthesizerType");
                foreach (int kind in new[] { 0, 1 })
                {
                    // Index 0 and index 1 switch between the spot and the pixel template. DoEvents
                    // lets the switched layout settle before it is measured.
                    type.SelectedIndex = kind;
                    Application.DoEvents();
                    inside(dialog);
                }
            }
            finally
            {
                dialog.Dispose();
            }
        }

        [Fact]
        public void PixelTemplateWithOnlyItsSpotShapeChangedIsOfferedForSaving()
        {
            var dialog = ShowTemplateDialog();
            try
            {
                var list = (ListBox)Field(dialog, "listBox1");
                // Index 1 of the shipped list is selected so the pixel template control is the one
                // that gets loaded.
                list.SelectedIndex = 1;
                Application.DoEvents();
                var pixel = (ucArrayTemplatePixel)Field(dialog, "ucPixelTemplate");
                // Subtracting from 1 flips a shape of 0 to 1 and a shape of 1 to 0, so exactly one
                // field differs from the saved template.
                pixel.SpotShape = 1 - pixel.SpotShape;
                // Moving away from the edited entry triggers the keep-changes prompt. The expected
                // text is matched exactly as the dialog spells it.
                Assert.Equal(new[] { "Would you like to keep changes made to the configuraiton?" },
                    TestHelpers.WithModals(() => list.SelectedIndex = 0));
            }
            finally
            {
                // Dispose runs inside WithModals because closing with an unsaved change can raise
                // the prompt again.
                TestHelpers.WithModals(() => dialog.Dispose());
            }
        }

        [Fact]
        public void SpotArrayTemplateNeedsAllFields_ThenIsSavedAndReadBackFromTheConfigurationFile()
        {
            // A snapshot of the file lets the test prove that a refused add writes nothing.
            string before = File.ReadAllText(configFile);
            var dialog = ShowTemplateDialog();
            try
            {
                var spot = (ucArrayTemplateSpot)Field(dialog, "ucSpotTemplate");
                spot.ArrayName = "Slide 25x75";
                spot.ArrayWidth = 25000;
                spot.ArrayHeight = 75000;
                spot.WorkingAreaX = 1000;
                spot.WorkingAreaY = 2000;
                spot.WorkingAreaWidth = 18000;
                spot.WorkingAreaHeight = 60000;
                spot.X0 = 1500;
                spot.Y0 = 2500;
                spot.DistantX = 1500;
                spot.DistantY = 1200;

                // With the spot diameter empty nothing is added, and the fields stay.
                ((TextBox)Field(spot, "numSpotDiameter")).Text = "";
                // The one message is the refusal, and the list still holds only the two shipped
                // templates.
                Assert.Single(TestHelpers.WithModals(() => Click(dialog, "butAdd_Click")));
                Assert.Equal(2, dialog.ListArrayTemplate.Count);
                // The file and the entered fields are unchanged, so the user can fix the missing
                // field and retry.
                Assert.Equal(before, File.ReadAllText(configFile));
                Assert.Equal("Slide 25x75", spot.ArrayName);

                spot.SpotDiameter = 800;
                Click(dialog, "butAdd_Click");
                // Once SpotDiameter has a value, the add passes and is saved to the copy.
                dialog.Close();
            }
            finally
            {
                dialog.Dispose();
            }

            // A new dialog reads the file afresh, so every value checked below has come back from
            // disk.
            var reopened = ShowTemplateDialog();
            try
            {
                // After the two shipped templates.
                Assert.Equal(3, reopened.ListArrayTemplate.Count);
                var list = (ListBox)Field(reopened, "listBox1");
                Assert.Equal("Slide 25x75", list.Items[2]);
                list.SelectedIndex = 2;
                Application.DoEvents();

                var spot = (ucArrayTemplateSpot)Field(reopened, "ucSpotTemplate");
                Assert.Equal("Slide 25x75", spot.ArrayName);
                Assert.Equal(new float[] { 25000, 75000, 1000, 2000, 18000, 60000, 1500, 2500, 1500, 1200, 800 },
                    new[] { spot.ArrayWidth, spot.ArrayHeight, spot.WorkingAreaX, spot.WorkingAreaY, spot.WorkingAreaWidth,
                        spot.WorkingAreaHeight, spot.X0, spot.Y0, spot.DistantX, spot.DistantY, spot.SpotDiameter });
                // The expected 12 and 50 equal the working-area width over the X distance (18000 /
                // 1500) and the height over the Y distance (60000 / 1200).
                Assert.Equal(12f, spot.WorkingAreaColumns);
                Assert.Equal(50f, spot.WorkingAreaRows);
                // checkChanged returns false because the reloaded fields match the stored template
                // exactly.
                Assert.False(spot.checkChanged((ArrayTemplate)reopened.ListArrayTemplate[2]));
            }
            finally
            {
                reopened.Dispose();
            }
        }
    }
}
