/*
 * Drives the overlapping, substitution and import wizards the way a caller would. NewWizard fills
 * the public fields a caller sets, using a 40 x 60 grid. Each test then shows the form and reaches
 * the private page controls through reflection to type text. It raises Leave so the page reacts,
 * presses Next or OK, and checks the frame the wizard filled. TestHelpers.WithModals catches
 * message boxes so a test can count them. Every wizard is disposed in a finally block, and the
 * import test also deletes its temporary protein lists there.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ValnoNo.Tests
{
    /// <summary>
    /// The overlapping, substitution and import wizards, driven as MainForm drives them: the
    /// caller's fields are set, the form is shown, the pages are filled as a user would, Next or
    /// OK is pressed, and frame is read back.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// The expected start positions below follow from this size together with the block
        /// NewWizard marks as taken: rows 0-9, columns 0-29.
        /// </summary>
        const int ArrayHeight = 40, ArrayWidth = 60;

        [Fact]
        public void OverlappingWizard_BuildsTheFrameOfASequenceAtTheChosenPosition()
        {
            frmWizard wizard = NewWizard<frmWizard>();
            try
            {
                wizard.Show();
                // DoEvents handles the messages that Show queued, so the pages exist in their
                // shown state before the test reads them.
                Application.DoEvents();
                object page = Get(wizard, "ucSequence");
                SetText(page, "txtSequenceName", "Seq A");
                // 45 residues, peptides of 15 shifted by 3: (45 - 15) / 3 + 1 = 11 peptides,
                // over 4 columns 3 rows, times 2 replicas (the default) 6 rows.
                SetText(page, "txtSequence", new string('A', 20) + new string('C', 25));
                SetText(page, "numColumns", "4");
                // Each edit is followed by Leave, because the test expects numRows to be
                // recomputed only when a box is left.
                Leave(page, "numColumns");
                SetText(page, "numShift", "3");
                Leave(page, "numShift");
                Assert.Equal("6", Get<TextBox>(page, "numRows").Text);

                // Option 1 scans left to right (the block at the top left is taken), option 2
                // top to bottom; the user takes option 2.
                object pos = Get(wizard, "ucPosFrame");
                // Both boxes are 1-based. Scanning row 0 from the left, the first free column is
                // 30, shown as 31. Scanning column 0 downward, the first free row is 10, shown as
                // 11.
                Assert.Equal("31", Get<TextBox>(pos, "txtColumn1").Text);
                Assert.Equal("11", Get<TextBox>(pos, "txtRow2").Text);
                Get<RadioButton>(pos, "radCell2").PerformClick();
                Assert.Equal("Start position", Get<Label>(pos, "lblText").Text);

                // One press of Next is enough to fill wizard.frame here. The frame's number is 1
                // because NumberFrame was set to 0.
                Get<Button>(wizard, "butNext").PerformClick();

                PFrame frame = wizard.frame;
                Assert.Equal(1, frame.Number);
                Assert.Equal("Seq A", frame.Name);
                // A peptide length of 15 and 2 replicas are the page defaults, since the test
                // never sets them.
                Assert.Equal(new[] { 6, 4, 15, 2 }, new[] { frame.Height, frame.Width, frame.PeptideLength, frame.NumReplicas });
                // The frame stores 0-based positions, so option 2's displayed row 11 becomes
                // StartRow 10.
                Assert.Equal(new[] { 10, 0 }, new[] { frame.StartRow, frame.StartColumn });
                Sequence seq = (Sequence)Assert.Single(frame.ListSequences);
                Assert.Equal(new string('A', 20) + new string('C', 25), seq.Text);
                Assert.Equal(new[] { 3, 6, 4 }, new[] { seq.NumShift, seq.NumRows, seq.NumColumns });
            }
            finally { wizard.Dispose(); }
        }

        [Fact]
        public void OverlappingWizard_PeptideLengthOverTheMaximumIsBroughtBack()
        {
            frmWizard wizard = NewWizard<frmWizard>();
            try
            {
                wizard.Show();
                Application.DoEvents();
                object page = Get(wizard, "ucSequence");
                SetText(page, "txtSequence", new string('G', 40));
                SetText(page, "numColumns", "5");
                SetText(page, "numPeptideLength", "99");
                // Leaving the box with 99 must show exactly one message and put the maximum back
                // into the box.
                Assert.Single(TestHelpers.WithModals(() => Leave(page, "numPeptideLength")));
                // The limit comes from a fresh utilities instance, so the test follows the
                // configured maximum instead of a fixed number.
                int max = new utilities().dynamic_length_max;
                Assert.Equal(max.ToString(), Get<TextBox>(page, "numPeptideLength").Text);
                Get<Button>(wizard, "butNext").PerformClick();
                Assert.Equal(max, wizard.frame.PeptideLength);
            }
            finally { wizard.Dispose(); }
        }

        [Fact]
        public void PermutationWizard_RefusesAnEmptySequence_FullSubstitutionFillsTheFrameWidth()
        {
            frmPermutationWizard wizard = NewWizard<frmPermutationWizard>();
            try
            {
                wizard.Show();
                Application.DoEvents();
                object page = Get(wizard, "ucPermu");
                SetText(page, "txtPermutationName", "Sub A");
                // A first, valid entry enables OK; the user then clears the sequence.
                SetText(page, "txtSequence", "ACDEFGHIKLMNPQR");
                Leave(page, "txtSequence");
                SetText(page, "txtSequence", "  ");
                Button ok = Get<Button>(wizard, "butNext");
                Assert.True(ok.Enabled);
                // A sequence of blanks still leaves OK enabled, but pressing it shows one message.
                // The wizard stays open and the frame is untouched: number 0 and no permutations.
                Assert.Single(TestHelpers.WithModals(() => ok.PerformClick()));
                Assert.True(wizard.Visible);
                Assert.Equal(0, wizard.frame.Number);
                Assert.Empty(wizard.frame.ListPermutations);

                SetText(page, "txtSequence", "ACDEFGHIKLMNPQR");
                // The assertions below expect replication index 0 to give one replica and order
                // index 1 to give a flexibleOrder of 2.
                Get<ComboBox>(page, "cboReplicationMode").SelectedIndex = 0;
                Get<ComboBox>(page, "cboOrder").SelectedIndex = 1;
                Get<CheckBox>(page, "chkFillEmptySpot").Checked = true;
                SetText(page, "numFlexibleWidth", "10");
                Leave(page, "numFlexibleWidth");

                // Every amino acid at each of the 15 positions: numAA x 15 spots over 10 columns.
                int numAA = new utilities().getNumberOfAminoAcids();
                // Integer ceiling division. For example, with 20 amino acids there are 300 spots,
                // and (300 + 9) / 10 gives 30 rows.
                int height = (numAA * 15 + 9) / 10;
                object pos = Get(wizard, "ucPosFrame");
                // Option 1 is selected by default. Scanning row 0 from the left, it lands at
                // column 30, which gives the start of row 0, column 30 asserted below.
                Assert.True(Get<RadioButton>(pos, "radCell1").Checked);
                ok.PerformClick();

                PFrame frame = wizard.frame;
                Assert.Equal(1, frame.Number);
                Assert.Equal("Sub A", frame.Name);
                Assert.Equal(new[] { height, 10, 15, 1 }, new[] { frame.Height, frame.Width, frame.PeptideLength, frame.NumReplicas });
                Assert.Equal(new[] { 0, 30 }, new[] { frame.StartRow, frame.StartColumn });
                Permuation p = (Permuation)Assert.Single(frame.ListPermutations);
                Assert.Equal("ACDEFGHIKLMNPQR", p.Sequence);
                Assert.False(p.isPartialPermutation);
                Assert.Equal(new[] { height, 10, 2, 1 }, new[] { p.Height, p.Width, p.flexibleOrder, p.FillEmptySpot });
            }
            finally { wizard.Dispose(); }
        }

        [Fact]
        public void ImportWizard_RefusesAForeignLetter_LaysOutTheProteinListAndTakesTheEditedHeight()
        {
            // The bad list holds the digit 1 inside its sequence. In the good list, P1's
            // description contains a comma, so its line has four fields, and the layout below
            // still counts 30 residues for P1.
            string bad = WriteProteinList("P1,bad,ACDE1FGH");
            string file = WriteProteinList("P1,kinase, human," + new string('K', 30), "P2,short,ACDEFGHIKL");
            frmImportWizard wizard = NewWizard<frmImportWizard>();
            try
            {
                wizard.Show();
                Application.DoEvents();
                ucImportProtein import = Get<ucImportProtein>(wizard, "ucImport");
                import.ProteinFile = bad;
                import.FrameName = "Imported";
                import.FrameWidth = 10;
                // The same Next button both leaves the first page and, on the last page, builds
                // the frame.
                Button next = Get<Button>(wizard, "butNext");
                // A list with a letter that is no amino acid stays on the first page.
                Assert.Single(TestHelpers.WithModals(() => next.PerformClick()));
                // After the refusal the wizard stays on the import page: the position page is
                // hidden, Back is disabled and nothing has been imported.
                Assert.True(import.Visible);
                Assert.False(Get<Control>(wizard, "ucPosFrame").Visible);
                Assert.False(Get<Button>(wizard, "butBack").Enabled);
                Assert.Empty(wizard.frame.ListImportSequences);

                import.ProteinFile = file;
                next.PerformClick();

                // P1 has 30 - 15 + 1 = 16 peptides of 2 replica rows: 10 in rows 0-1, 6 in rows
                // 2-3; P2 is shorter than a peptide and takes the next spot.
                object height = Get(wizard, "ucHeight");
                // The proposed height of 4 rows comes from the layout worked out above, and the
                // width of 10 is the FrameWidth that was set.
                Assert.Equal("4", Get<TextBox>(height, "numFrameHeight").Text);
                Assert.Equal("10", Get<TextBox>(height, "numFrameWidth").Text);
                SetText(height, "numFrameHeight", "6");
                // The frame keeps the edited height of 6 only because Leave has passed the new
                // value to the page.
                Leave(height, "numFrameHeight");
                object pos = Get(wizard, "ucPosFrame");
                Get<RadioButton>(pos, "radCell2").PerformClick();
                next.PerformClick();

                PFrame frame = wizard.frame;
                Assert.Equal(1, frame.Number);
                Assert.Equal("Imported", frame.Name);
                Assert.Equal(new[] { 6, 10 }, new[] { frame.Height, frame.Width });
                // Option 2 scans column 0 downward, and the first free row there is 10. A 6 x 10
                // block fits at rows 10-15, columns 0-9.
                Assert.Equal(new[] { 10, 0 }, new[] { frame.StartRow, frame.StartColumn });
                Assert.Equal(2, frame.ListImportSequences.Count);
                ImportSequence p1 = (ImportSequence)frame.ListImportSequences[0];
                ImportSequence p2 = (ImportSequence)frame.ListImportSequences[1];
                // Spots are counted relative to the frame. P1's sixteenth peptide is the sixth
                // spot of rows 2-3, at column 5, and its end row is the first row of that replica
                // pair.
                Assert.Equal(new[] { 0, 0, 2, 5 }, new[] { p1.StartSpot.Row, p1.StartSpot.Column, p1.EndSpot.Row, p1.EndSpot.Column });
                Assert.Equal("ACDEFGHIKL", p2.Sequence);
                // P2 starts at the spot right after P1's last one, at column 6 of the same row
                // pair.
                Assert.Equal(new[] { 2, 6 }, new[] { p2.StartSpot.Row, p2.StartSpot.Column });
            }
            finally { wizard.Dispose(); File.Delete(bad); File.Delete(file); }
        }

        #region helpers
        /// <summary>
        /// What MainForm sets before showing a wizard: a free 40 x 60 grid whose top-left
        /// 10 x 30 block is taken, no slides and no frames yet.
        /// </summary>
        static T NewWizard<T>() where T : Form, new()
        {
            char[,] grid = new char[ArrayHeight, ArrayWidth];
            for (int i = 0; i < ArrayHeight; i++)
                for (int j = 0; j < ArrayWidth; j++)
                    grid[i, j] = (i < 10 && j < 30) ? '1' : ' ';
            T wizard = new T();
            Type t = typeof(T);
            // GetField with only a name finds public fields alone. If a wizard type lacks one of
            // these public fields, the result is null and SetValue throws NullReferenceException.
            t.GetField("ConfigurationFile").SetValue(wizard, utilities.InstallConfigurationFile());
            t.GetField("NumberFrame").SetValue(wizard, 0);
            t.GetField("ListFrames").SetValue(wizard, new ArrayList());
            t.GetField("GridTable").SetValue(wizard, grid);
            t.GetField("ListSlides").SetValue(wizard, new ArrayList());
            t.GetField("ArrayWidth").SetValue(wizard, ArrayWidth);
            t.GetField("ArrayHeight").SetValue(wizard, ArrayHeight);
            return wizard;
        }

        static object Get(object owner, string field)
        {
            // Only the runtime type is searched, so a private field declared in a base class, or a
            // misspelt name, makes this throw NullReferenceException.
            return owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static T Get<T>(object owner, string field)
        {
            return (T)Get(owner, field);
        }

        static void SetText(object owner, string field, string text)
        {
            Get<Control>(owner, field).Text = text;
        }

        /// <summary>
        /// The user leaving a box: raises its Leave event.
        /// </summary>
        static void Leave(object owner, string field)
        {
            // OnLeave is protected on Control. Invoking it raises Leave without moving focus, and
            // any override on the box's own type still runs.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Get(owner, field), new object[] { EventArgs.Empty });
        }

        static string WriteProteinList(params string[] lines)
        {
            string file = Path.GetTempFileName();
            // The header line goes first and the data lines are appended after it. The caller owns
            // the temporary file and deletes it.
            File.WriteAllLines(file, new[] { "Sequence identifier,Sequence description,Sequence" });
            File.AppendAllLines(file, lines);
            return file;
        }

        #endregion
    }
}
