/*
 * Collects one substitution block's settings, keeping all but the flags and amino-acid lists as
 * control text that the properties parse on every read, some writing a fallback back into their
 * box. The permutable flags live in two places, the page's flags array and the grid's own array;
 * CurrentFlags prefers the grid's, and RefreshPartial merges them to the current peptide length
 * and pushes length, sequence, lists and flags into the grid. Radio changes made by code run under
 * settingRadio, so only user clicks reach the handlers and events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// Wizard page for a substitution (permutation) block: its name, the peptide sequence and
    /// length, replicas, the maximal and the frame width, the fill order, and whether every
    /// position is substituted (full) or only chosen ones (partial). For a partial substitution
    /// the page shows a ucPartialPermutationGrid where the user ticks the permutable positions
    /// and picks their amino acids.
    /// Leaving a box raises MyLeaveEvent, choosing the partial option raises PartialCheckedEvent,
    /// leaving the partial grid raises PartialLeaveEvent, and the other choices raise MyEvent.
    /// </summary>
    public class ucPermutationInput : UserControl
    {
        public event PermutationInputEventHandler MyEvent;
        public event PermutationLeaveEventHandler MyLeaveEvent;
        public event PartialPermutationLeaveEventHandler PartialLeaveEvent;
        public event PartialCheckedChangeEventHandler PartialCheckedEvent;

        /// <summary>
        /// Supplies the peptide length bounds, the amino-acid count used as default width, and the
        /// amino-acid test for typed letters.
        /// </summary>
        private utilities util;
        /// <summary>
        /// Inclusive bounds that numPeptideLength_Leave clamps the length to.
        /// </summary>
        private int dynamic_length_min;
        private int dynamic_length_max;

        /// <summary>
        /// The permutable flags as last given to the grid; the grid's own array holds the user's
        /// later ticks.
        /// </summary>
        private bool[] flags = new bool[0];
        /// <summary>
        /// The grid holds this same instance, not a copy, so its edits land here.
        /// </summary>
        private ArrayList listAminoAcids = new ArrayList();
        /// <summary>
        /// The sequence and flag setters rebuild the grid only while it is shown; a hidden grid is
        /// rebuilt when visiblePartialPermutation(true) next runs.
        /// </summary>
        private bool partialVisible = false;
        /// <summary>
        /// Set while the radio buttons are changed by code, so only the user's choice raises
        /// events.
        /// </summary>
        private bool settingRadio = false;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtPermutationName;
        private Label label2;
        private TextBox txtSequence;
        private Label label3;
        private TextBox numPeptideLength;
        private Label label4;
        private ComboBox cboReplicationMode;
        private Label label5;
        private TextBox numPermuWidth;
        private Label label6;
        private TextBox numFlexibleWidth;
        private Label label7;
        private ComboBox cboOrder;
        private CheckBox chkFillEmptySpot;
        private RadioButton radFullPermutation;
        private RadioButton radPartialPermutation;
        private ucPartialPermutationGrid ucPartial;

        public ucPermutationInput()
        {
            InitializeComponent();
            util = new utilities();
            dynamic_length_min = util.dynamic_length_min;
            dynamic_length_max = util.dynamic_length_max;
            // A maximum of 0 from utilities is replaced, together with the minimum, by the
            // Parameters values.
            if (dynamic_length_max == 0)
            {
                dynamic_length_min = Parameters.Dynamic_Length_Min;
                dynamic_length_max = Parameters.Dynamic_Length_Max;
            }
            numPeptideLength.Text = "15";
            // Index 1 is "Double spot", so NumReplicas starts at 2.
            cboReplicationMode.SelectedIndex = 1;
            numPermuWidth.Text = util.getNumberOfAminoAcids().ToString();
            numFlexibleWidth.Text = util.getNumberOfAminoAcids().ToString();
            cboOrder.SelectedIndex = 0;
            ucPartial.PermutationConstant = "";
            ucPartial.listPermutatedAminoAcids = listAminoAcids;
            // Runs under settingRadio, so no handler fires during construction and the grid stays
            // hidden.
            setRadioFullPermutation(true);
        }

        #region Properties
        public string PermutationName
        {
            get { return txtPermutationName.Text.Trim(); }
            set { txtPermutationName.Text = value; }
        }

        public string PermutationConstant
        {
            get { return txtSequence.Text; }
            set
            {
                txtSequence.Text = value;
                if (partialVisible)
                    RefreshPartial();
            }
        }

        public int peptideLength
        {
            get
            {
                // An empty box falls back to 15, the default set at start.
                if (numPeptideLength.Text == "")
                    numPeptideLength.Text = "15";
                return int.Parse(numPeptideLength.Text.Trim());
            }
        }

        public int NumReplicas
        {
            get
            {
                // No selection reads as 2, the same as the default "Double spot"; otherwise index
                // 0, 1 or 2 gives 1, 2 or 3 replicas.
                if (cboReplicationMode.SelectedIndex < 0)
                    return 2;
                return cboReplicationMode.SelectedIndex + 1;
            }
        }

        /// <summary>
        /// The widest block the substitutions may take; the wizard refuses one narrower than the
        /// number of amino acids.
        /// </summary>
        public int PermuWidth
        {
            get
            {
                // An empty box is written back as "0" and read as 0.
                if (numPermuWidth.Text == "")
                    numPermuWidth.Text = "0";
                return int.Parse(numPermuWidth.Text.Trim());
            }
        }

        /// <summary>
        /// Width of the frame the substitutions are laid into. The wizard divides by it, so an
        /// empty box or 0 reads as the number of amino acids.
        /// </summary>
        public int FlexibleWidth
        {
            get
            {
                // The fallback is written into the box, so the page then shows the width actually
                // used.
                if (numFlexibleWidth.Text.Trim() == "" || int.Parse(numFlexibleWidth.Text.Trim()) == 0)
                    numFlexibleWidth.Text = util.getNumberOfAminoAcids().ToString();
                return int.Parse(numFlexibleWidth.Text.Trim());
            }
        }

        /// <summary>
        /// 1 lays the substituted peptides out from the first position on, 2 from the last.
        /// </summary>
        public int Order
        {
            // Index 1 maps to 2; index 0 or no selection maps to 1.
            get { return cboOrder.SelectedIndex == 1 ? 2 : 1; }
        }

        /// <summary>
        /// 1 fills the spots left over with the unchanged sequence, 0 leaves them empty.
        /// </summary>
        public int FillEmptySpot
        {
            get { return chkFillEmptySpot.Checked ? 1 : 0; }
        }

        public bool isPartialPermutation
        {
            get { return radPartialPermutation.Checked; }
            set
            {
                // Setting true checks the partial radio, which clears the full one as radio
                // buttons in one container do; setting false clears partial and then checks full
                // by hand, since clearing a radio checks no other. Neither raises events or shows
                // or hides the grid.
                setRadioPartialPermutation(value);
                if (!value)
                    setRadioFullPermutation(true);
            }
        }

        public bool PartialPermutationVisible
        {
            get { return partialVisible; }
        }

        /// <summary>
        /// One boxed bool per peptide position, true where the position is substituted.
        /// </summary>
        public ArrayList Permutable
        {
            get
            {
                // Pads with false up to the peptide length: with length 15 and 10 flags, positions
                // 10 to 14 read false; flags beyond the length are dropped.
                bool[] current = CurrentFlags();
                ArrayList list = new ArrayList();
                for (int i = 0; i < peptideLength; i++)
                {
                    list.Add(i < current.Length && current[i]);
                }
                return list;
            }
            set
            {
                // Sized to the current peptide length; a null value or a shorter list leaves the
                // rest false, and each item must be a boxed bool for the cast.
                flags = new bool[peptideLength];
                for (int i = 0; value != null && i < flags.Length && i < value.Count; i++)
                {
                    flags[i] = (bool)value[i];
                }
                // The grid gets a clone, so its ticks don't change flags until RefreshPartial
                // reads them back.
                ucPartial.Permutable = (bool[])flags.Clone();
                if (partialVisible)
                    RefreshPartial();
            }
        }

        /// <summary>
        /// One string of allowed amino acids per peptide position. The page keeps its own copy,
        /// which the grid edits, and hands out copies, so a list the caller holds or extends is
        /// never the one on screen.
        /// </summary>
        public ArrayList listPermutatedAminoAcids
        {
            get { return new ArrayList(listAminoAcids); }
            set
            {
                listAminoAcids = (value != null) ? new ArrayList(value) : new ArrayList();
                ucPartial.listPermutatedAminoAcids = listAminoAcids;
            }
        }
        #endregion

        #region Methods
        public void setRadioFullPermutation(bool value)
        {
            // CheckedChanged fires inside the Checked setter, so the flag covers both this radio
            // and the sibling the change unchecks.
            settingRadio = true;
            radFullPermutation.Checked = value;
            settingRadio = false;
        }

        public void setRadioPartialPermutation(bool value)
        {
            settingRadio = true;
            radPartialPermutation.Checked = value;
            settingRadio = false;
        }

        /// <summary>
        /// Shows the partial grid filled from the current sequence, length, flags and amino-acid
        /// lists, or hides it.
        /// </summary>
        public void visiblePartialPermutation(bool value)
        {
            partialVisible = value;
            // Refreshed before being shown, so the grid appears already filled.
            if (value)
                RefreshPartial();
            ucPartial.Visible = value;
        }

        /// <summary>
        /// Clears the entry for a new one: no name or sequence, full substitution, no flags or
        /// lists. The length, replicas, widths and order stay.
        /// </summary>
        public void ResetControls()
        {
            txtPermutationName.Text = "";
            txtSequence.Text = "";
            // Partial is cleared before full is checked, both silenced, so the reset raises no
            // events.
            setRadioPartialPermutation(false);
            setRadioFullPermutation(true);
            // Both flag arrays are emptied, since CurrentFlags would otherwise return the grid's
            // old ticks.
            flags = new bool[0];
            ucPartial.Permutable = new bool[0];
            listPermutatedAminoAcids = new ArrayList();
            // Hiding does not refresh, so the grid keeps its old rows until shown again.
            visiblePartialPermutation(false);
        }

        private bool[] CurrentFlags()
        {
            // The grid's array carries the user's ticks, so it wins; the page's flags serve only
            // when the grid has none.
            if (ucPartial.Permutable != null)
                return ucPartial.Permutable;
            return flags;
        }

        /// <summary>
        /// Rebuilds the grid rows for the current sequence and length, keeping the flags ticked so
        /// far.
        /// </summary>
        private void RefreshPartial()
        {
            // Flags are copied out before the grid is reset and given back only after, so ticks
            // survive ResetControls; a length change from 12 to 15 keeps the 12 ticks and adds 3
            // false ones, and one from 15 to 12 drops the last 3.
            bool[] current = CurrentFlags();
            flags = new bool[peptideLength];
            for (int i = 0; i < flags.Length && i < current.Length; i++)
            {
                flags[i] = current[i];
            }
            ucPartial.peptideLength = flags.Length;
            // Spaces typed into the sequence are removed before the grid sees it.
            ucPartial.PermutationConstant = txtSequence.Text.Replace(" ", "");
            ucPartial.listPermutatedAminoAcids = listAminoAcids;
            ucPartial.ResetControls();
            ucPartial.Permutable = (bool[])flags.Clone();
            ucPartial.setPermutableCheckBox();
        }
        #endregion

        #region Events
        /// <summary>
        /// The grid clears its rows when it first loads; the page puts its own state back.
        /// </summary>
        private void ucPartial_Load(object sender, EventArgs e)
        {
            // Seeding the grid first makes RefreshPartial's CurrentFlags read the page's flags
            // instead of whatever the grid loaded with.
            ucPartial.Permutable = (bool[])flags.Clone();
            RefreshPartial();
        }

        private void ucPartial_Leave(object sender, EventArgs e)
        {
            if (PartialLeaveEvent != null)
                PartialLeaveEvent(this, e);
        }

        /// <summary>
        /// Leaving a box lets the wizard size the block again; a partial grid follows a sequence
        /// that now matches the peptide length.
        /// </summary>
        private void txtBox_Leave(object sender, EventArgs e)
        {
            // Compares the sequence text, spaces included, with the peptide length: length 15 and
            // a 15-letter sequence show and rebuild the grid, any other length leaves the grid as
            // it is.
            if (radPartialPermutation.Checked && peptideLength == PermutationConstant.Length)
                visiblePartialPermutation(true);
            // Raised after any grid rebuild, whether or not the grid changed.
            if (MyLeaveEvent != null)
                MyLeaveEvent(this, e);
        }

        private void numPeptideLength_Leave(object sender, EventArgs e)
        {
            // An empty box becomes 0, below the minimum, so it is clamped to the minimum with a
            // message.
            if (numPeptideLength.Text == "")
                numPeptideLength.Text = "0";
            int val;
            if (!int.TryParse(numPeptideLength.Text, out val))
                val = int.MaxValue;
            if (val < dynamic_length_min || val > dynamic_length_max)
            {
                numPeptideLength.Text = (val < dynamic_length_min ? dynamic_length_min : dynamic_length_max).ToString();
                MessageBox.Show("Currently supported peptide length is between " + dynamic_length_min.ToString() + " and " + dynamic_length_max.ToString() + "!");
            }
            // Passing on to txtBox_Leave lets the clamped length reach the grid and MyLeaveEvent.
            txtBox_Leave(sender, e);
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted and Click, which fire only on user action, so code
        /// that changes these choices raises nothing.
        /// </summary>
        private void choice_Changed(object sender, EventArgs e)
        {
            if (MyEvent != null)
                MyEvent(this, e);
        }

        private void radFullPermutation_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the radio being cleared too, so only a user's check of this
            // radio goes on.
            if (settingRadio || !radFullPermutation.Checked)
                return;
            visiblePartialPermutation(false);
            if (MyEvent != null)
                MyEvent(this, e);
        }

        private void radPartialPermutation_CheckedChanged(object sender, EventArgs e)
        {
            if (settingRadio || !radPartialPermutation.Checked)
                return;
            // The grid is shown only when the sequence length matches; PartialCheckedEvent is
            // raised either way.
            if (peptideLength == PermutationConstant.Length)
                visiblePartialPermutation(true);
            if (PartialCheckedEvent != null)
                PartialCheckedEvent(this, e);
        }

        private void numBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (8) pass; setting Handled drops any other typed key.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
                return;
            e.Handled = true;
        }

        /// <summary>
        /// Amino-acid letters (upper-cased), backspace, space and keys with Ctrl held pass.
        /// </summary>
        private void txtSequence_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A letter is kept only if its upper-case form is an amino acid, and it is stored
            // upper-case.
            if (char.IsLetter(e.KeyChar) && util.isAminoAcid(char.ToUpper(e.KeyChar)))
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
                return;
            }
            // 8 is backspace and 32 a space; spaces are removed again before the grid sees the
            // sequence.
            if (e.KeyChar == 8 || e.KeyChar == 32)
                return;
            // Ctrl combinations pass so clipboard shortcuts such as Ctrl+V keep working.
            if ((ModifierKeys & Keys.Control) != 0)
                return;
            e.Handled = true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name, sequence and both width boxes share txtBox_Leave, while numPeptideLength has
        /// its own handler that ends in it; all number boxes share numBox_KeyPress, both combo
        /// boxes and the check box share choice_Changed, and the grid starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtPermutationName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSequence = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numPeptideLength = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboReplicationMode = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numPermuWidth = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numFlexibleWidth = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboOrder = new System.Windows.Forms.ComboBox();
            this.chkFillEmptySpot = new System.Windows.Forms.CheckBox();
            this.radFullPermutation = new System.Windows.Forms.RadioButton();
            this.radPartialPermutation = new System.Windows.Forms.RadioButton();
            this.ucPartial = new ValnoNo.ucPartialPermutationGrid();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Name";
            // 
            // txtPermutationName
            // 
            this.txtPermutationName.Location = new System.Drawing.Point(120, 8);
            this.txtPermutationName.Name = "txtPermutationName";
            this.txtPermutationName.Size = new System.Drawing.Size(310, 20);
            this.txtPermutationName.TabIndex = 0;
            this.txtPermutationName.Leave += new System.EventHandler(this.txtBox_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Peptide sequence";
            // 
            // txtSequence
            // 
            this.txtSequence.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSequence.Location = new System.Drawing.Point(120, 34);
            this.txtSequence.Name = "txtSequence";
            this.txtSequence.Size = new System.Drawing.Size(310, 20);
            this.txtSequence.TabIndex = 1;
            this.txtSequence.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSequence_KeyPress);
            this.txtSequence.Leave += new System.EventHandler(this.txtBox_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Peptide length";
            // 
            // numPeptideLength
            // 
            this.numPeptideLength.Location = new System.Drawing.Point(120, 60);
            this.numPeptideLength.Name = "numPeptideLength";
            this.numPeptideLength.Size = new System.Drawing.Size(100, 20);
            this.numPeptideLength.TabIndex = 2;
            this.numPeptideLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numBox_KeyPress);
            this.numPeptideLength.Leave += new System.EventHandler(this.numPeptideLength_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(232, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Replication mode";
            // 
            // cboReplicationMode
            // 
            this.cboReplicationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReplicationMode.FormattingEnabled = true;
            this.cboReplicationMode.Items.AddRange(new object[] {
            "Single spot",
            "Double spot",
            "Triple spot"});
            this.cboReplicationMode.Location = new System.Drawing.Point(330, 60);
            this.cboReplicationMode.Name = "cboReplicationMode";
            this.cboReplicationMode.Size = new System.Drawing.Size(100, 21);
            this.cboReplicationMode.TabIndex = 3;
            this.cboReplicationMode.SelectionChangeCommitted += new System.EventHandler(this.choice_Changed);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "Maximal width";
            // 
            // numPermuWidth
            // 
            this.numPermuWidth.Location = new System.Drawing.Point(120, 86);
            this.numPermuWidth.Name = "numPermuWidth";
            this.numPermuWidth.Size = new System.Drawing.Size(100, 20);
            this.numPermuWidth.TabIndex = 4;
            this.numPermuWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numBox_KeyPress);
            this.numPermuWidth.Leave += new System.EventHandler(this.txtBox_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(232, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Frame width";
            // 
            // numFlexibleWidth
            // 
            this.numFlexibleWidth.Location = new System.Drawing.Point(330, 86);
            this.numFlexibleWidth.Name = "numFlexibleWidth";
            this.numFlexibleWidth.Size = new System.Drawing.Size(100, 20);
            this.numFlexibleWidth.TabIndex = 5;
            this.numFlexibleWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numBox_KeyPress);
            this.numFlexibleWidth.Leave += new System.EventHandler(this.txtBox_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 115);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Order";
            // 
            // cboOrder
            // 
            this.cboOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrder.FormattingEnabled = true;
            this.cboOrder.Items.AddRange(new object[] {
            "From first position",
            "From last position"});
            this.cboOrder.Location = new System.Drawing.Point(120, 112);
            this.cboOrder.Name = "cboOrder";
            this.cboOrder.Size = new System.Drawing.Size(130, 21);
            this.cboOrder.TabIndex = 6;
            this.cboOrder.SelectionChangeCommitted += new System.EventHandler(this.choice_Changed);
            // 
            // chkFillEmptySpot
            // 
            this.chkFillEmptySpot.AutoSize = true;
            this.chkFillEmptySpot.Location = new System.Drawing.Point(265, 114);
            this.chkFillEmptySpot.Name = "chkFillEmptySpot";
            this.chkFillEmptySpot.Size = new System.Drawing.Size(100, 17);
            this.chkFillEmptySpot.TabIndex = 7;
            this.chkFillEmptySpot.Text = "Fill empty spots";
            this.chkFillEmptySpot.UseVisualStyleBackColor = true;
            this.chkFillEmptySpot.Click += new System.EventHandler(this.choice_Changed);
            // 
            // radFullPermutation
            // 
            this.radFullPermutation.AutoSize = true;
            this.radFullPermutation.Location = new System.Drawing.Point(13, 141);
            this.radFullPermutation.Name = "radFullPermutation";
            this.radFullPermutation.Size = new System.Drawing.Size(105, 17);
            this.radFullPermutation.TabIndex = 8;
            this.radFullPermutation.Text = "Full substitution";
            this.radFullPermutation.UseVisualStyleBackColor = true;
            this.radFullPermutation.CheckedChanged += new System.EventHandler(this.radFullPermutation_CheckedChanged);
            // 
            // radPartialPermutation
            // 
            this.radPartialPermutation.AutoSize = true;
            this.radPartialPermutation.Location = new System.Drawing.Point(165, 141);
            this.radPartialPermutation.Name = "radPartialPermutation";
            this.radPartialPermutation.Size = new System.Drawing.Size(118, 17);
            this.radPartialPermutation.TabIndex = 9;
            this.radPartialPermutation.Text = "Partial substitution";
            this.radPartialPermutation.UseVisualStyleBackColor = true;
            this.radPartialPermutation.CheckedChanged += new System.EventHandler(this.radPartialPermutation_CheckedChanged);
            // 
            // ucPartial
            // 
            this.ucPartial.Location = new System.Drawing.Point(20, 165);
            this.ucPartial.Name = "ucPartial";
            this.ucPartial.Size = new System.Drawing.Size(408, 203);
            this.ucPartial.TabIndex = 10;
            this.ucPartial.Visible = false;
            this.ucPartial.Load += new System.EventHandler(this.ucPartial_Load);
            this.ucPartial.Leave += new System.EventHandler(this.ucPartial_Leave);
            // 
            // ucPermutationInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPermutationName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSequence);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numPeptideLength);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboReplicationMode);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numPermuWidth);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numFlexibleWidth);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cboOrder);
            this.Controls.Add(this.chkFillEmptySpot);
            this.Controls.Add(this.radFullPermutation);
            this.Controls.Add(this.radPartialPermutation);
            this.Controls.Add(this.ucPartial);
            this.Name = "ucPermutationInput";
            this.Size = new System.Drawing.Size(448, 374);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
