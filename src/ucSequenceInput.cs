/*
 * A page that collects the parameters of one peptide block: name, sequence, peptide length, shift,
 * columns and replication mode. The number getters repair empty or zero text in place before
 * parsing, so reading a value can rewrite its box. Leaving a box or choosing a replication mode
 * raises an event to the owner, which recomputes the block and writes the result back through
 * NumRows. The allowed peptide-length range is fixed once in the constructor and enforced when
 * focus leaves the length box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// Wizard page for an overlapping-peptide sequence: its name and text, the peptide length,
    /// the shift between peptides, the columns and replicas of its block. The wizard computes the
    /// rows and writes them back into NumRows. Leaving the sequence, length or column box, or
    /// choosing another replication mode, raises MyEvent; leaving the shift box raises
    /// ShiftInputLeave.
    /// </summary>
    public class ucSequenceInput : UserControl
    {
        /// <summary>
        /// Raised on leaving the sequence, length or column box, or on a user choice of replication
        /// mode. The shift box raises ShiftInputLeave instead.
        /// </summary>
        public event SequenceInputEventHandler MyEvent;
        public event ShiftInputLeaveEventHandler ShiftInputLeave;

        private utilities util;
        /// <summary>
        /// An inclusive range, checked in numPeptideLength_Leave.
        /// </summary>
        private int dynamic_length_min;
        private int dynamic_length_max;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtSequenceName;
        private Label label2;
        private TextBox txtSequence;
        private Label label3;
        private TextBox numPeptideLength;
        private Label label4;
        private TextBox numShift;
        private Label label5;
        private TextBox numColumns;
        private Label label6;
        private TextBox numRows;
        private Label label7;
        private ComboBox cboReplicationMode;

        public ucSequenceInput()
        {
            InitializeComponent();
            util = new utilities();
            // The peptide length limits come from the configuration file that utilities reads;
            // without a dynamic_length element the built-in limits apply.
            dynamic_length_min = util.dynamic_length_min;
            dynamic_length_max = util.dynamic_length_max;
            // Only the maximum is tested. A maximum of 0 counts as "not configured", and then both
            // limits are replaced, even a minimum that was read. Example: min 5 and max 0 from
            // utilities lead to both limits coming from Parameters.
            if (dynamic_length_max == 0)
            {
                dynamic_length_min = Parameters.Dynamic_Length_Min;
                dynamic_length_max = Parameters.Dynamic_Length_Max;
            }
            numPeptideLength.Text = "15";
            numShift.Text = "1";
            // Index 1 means two replicas. Setting SelectedIndex in code does not raise
            // SelectionChangeCommitted, so construction raises no MyEvent.
            cboReplicationMode.SelectedIndex = 1;
        }

        public string SequenceName
        {
            get { return txtSequenceName.Text.Trim(); }
            set { txtSequenceName.Text = value; }
        }

        public string Sequence
        {
            // Returned as typed, without the trimming that SequenceName applies, so spaces let
            // through by the key filter stay in the text.
            get { return txtSequence.Text; }
            set { txtSequence.Text = value; }
        }

        public int PeptideLength
        {
            get
            {
                // An empty box falls back to 15, the default set at start.
                if (numPeptideLength.Text == "")
                    numPeptideLength.Text = "15";
                return int.Parse(numPeptideLength.Text.Trim());
            }
        }

        /// <summary>
        /// The wizard divides by the shift, so an empty box or 0 reads as 1.
        /// </summary>
        public int NumShift
        {
            get
            {
                // Example: "0" or "00" parses to 0, so the box becomes "1" and 1 is returned. "5"
                // returns 5 with the box unchanged.
                if (numShift.Text.Trim() == "" || int.Parse(numShift.Text.Trim()) == 0)
                    numShift.Text = "1";
                return int.Parse(numShift.Text.Trim());
            }
            set { numShift.Text = value.ToString(); }
        }

        public int NumColumns
        {
            get
            {
                // Unlike the shift, a column count of 0 is kept. Only empty text is rewritten, as
                // "0".
                if (numColumns.Text == "")
                    numColumns.Text = "0";
                return int.Parse(numColumns.Text.Trim());
            }
            set { numColumns.Text = value.ToString(); }
        }

        public int NumRows
        {
            get
            {
                // The box is read-only and out of the tab order, so its text changes only through
                // this setter or the empty-to-"0" repair here.
                if (numRows.Text == "")
                    numRows.Text = "0";
                return int.Parse(numRows.Text.Trim());
            }
            set { numRows.Text = value.ToString(); }
        }

        public int NumReplicas
        {
            get
            {
                // Items 0 to 2 are one to three replicas; nothing selected counts as two.
                if (cboReplicationMode.SelectedIndex < 0)
                    return 2;
                // Example: "Triple spot" is index 2 and returns 3.
                return cboReplicationMode.SelectedIndex + 1;
            }
        }

        private void OnMyEvent(EventArgs e)
        {
            // The sender is this control, not the box or list that fired.
            if (MyEvent != null)
                MyEvent(this, e);
        }

        private void txtSequence_Leave(object sender, EventArgs e)
        {
            OnMyEvent(e);
        }

        private void numColumns_Leave(object sender, EventArgs e)
        {
            OnMyEvent(e);
        }

        private void cboReplicationMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnMyEvent(e);
        }

        /// <summary>
        /// Keeps the length inside the configured range, telling the user when it had to be
        /// changed, and then lets the wizard recompute the block.
        /// </summary>
        private void numPeptideLength_Leave(object sender, EventArgs e)
        {
            // Empty text becomes "0", so it is clamped as a too-small value whenever the minimum
            // is above 0. Example with range 8 to 30: an empty box becomes "8" and the message is
            // shown.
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
            // Raised after any clamping, so the owner sees the corrected length.
            OnMyEvent(e);
        }

        private void numShift_Leave(object sender, EventArgs e)
        {
            // No check is made here. The repair of 0 to 1 happens only when NumShift is read.
            if (ShiftInputLeave != null)
                ShiftInputLeave(this, e);
        }

        /// <summary>
        /// Digits and backspace only; shared by the number boxes.
        /// </summary>
        private void numBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace. Every other non-digit key is dropped.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
                return;
            e.Handled = true;
        }

        /// <summary>
        /// Amino-acid letters (upper-cased), backspace, space and keys with Ctrl held pass.
        /// </summary>
        private void txtSequence_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The letter is upper-cased before both the amino-acid test and insertion, so a
            // lowercase amino-acid letter is accepted and shown in capitals.
            if (char.IsLetter(e.KeyChar) && util.isAminoAcid(char.ToUpper(e.KeyChar)))
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
                return;
            }
            // Characters 8 and 32 are backspace and space.
            if (e.KeyChar == 8 || e.KeyChar == 32)
                return;
            // Keys pressed with Ctrl held arrive as control characters, not letters. Passing them
            // keeps clipboard shortcuts working in the sequence box.
            if ((ModifierKeys & Keys.Control) != 0)
                return;
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtSequenceName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSequence = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numPeptideLength = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numShift = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numColumns = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numRows = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboReplicationMode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Name";
            // 
            // txtSequenceName
            // 
            this.txtSequenceName.Location = new System.Drawing.Point(165, 16);
            this.txtSequenceName.Name = "txtSequenceName";
            this.txtSequenceName.Size = new System.Drawing.Size(273, 20);
            this.txtSequenceName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Sequence";
            // 
            // txtSequence
            // 
            this.txtSequence.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSequence.Location = new System.Drawing.Point(165, 42);
            this.txtSequence.Multiline = true;
            this.txtSequence.Name = "txtSequence";
            this.txtSequence.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSequence.Size = new System.Drawing.Size(273, 60);
            this.txtSequence.TabIndex = 1;
            this.txtSequence.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSequence_KeyPress);
            this.txtSequence.Leave += new System.EventHandler(this.txtSequence_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Peptide length";
            // 
            // numPeptideLength
            // 
            this.numPeptideLength.Location = new System.Drawing.Point(165, 110);
            this.numPeptideLength.Name = "numPeptideLength";
            this.numPeptideLength.Size = new System.Drawing.Size(105, 20);
            this.numPeptideLength.TabIndex = 2;
            this.numPeptideLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numBox_KeyPress);
            this.numPeptideLength.Leave += new System.EventHandler(this.numPeptideLength_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(36, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Shift";
            // 
            // numShift
            // 
            this.numShift.Location = new System.Drawing.Point(165, 136);
            this.numShift.Name = "numShift";
            this.numShift.Size = new System.Drawing.Size(105, 20);
            this.numShift.TabIndex = 3;
            this.numShift.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numBox_KeyPress);
            this.numShift.Leave += new System.EventHandler(this.numShift_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(36, 165);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "Number of columns";
            // 
            // numColumns
            // 
            this.numColumns.Location = new System.Drawing.Point(165, 162);
            this.numColumns.Name = "numColumns";
            this.numColumns.Size = new System.Drawing.Size(105, 20);
            this.numColumns.TabIndex = 4;
            this.numColumns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numBox_KeyPress);
            this.numColumns.Leave += new System.EventHandler(this.numColumns_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(285, 165);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Rows";
            // 
            // numRows
            // 
            this.numRows.Location = new System.Drawing.Point(333, 162);
            this.numRows.Name = "numRows";
            this.numRows.ReadOnly = true;
            this.numRows.Size = new System.Drawing.Size(105, 20);
            this.numRows.TabIndex = 6;
            this.numRows.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(36, 191);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Replication mode";
            // 
            // cboReplicationMode
            // 
            this.cboReplicationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReplicationMode.FormattingEnabled = true;
            this.cboReplicationMode.Items.AddRange(new object[] {
            "Single spot",
            "Double spot",
            "Triple spot"});
            this.cboReplicationMode.Location = new System.Drawing.Point(165, 188);
            this.cboReplicationMode.Name = "cboReplicationMode";
            this.cboReplicationMode.Size = new System.Drawing.Size(105, 21);
            this.cboReplicationMode.TabIndex = 5;
            this.cboReplicationMode.SelectionChangeCommitted += new System.EventHandler(this.cboReplicationMode_SelectionChangeCommitted);
            // 
            // ucSequenceInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSequenceName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSequence);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numPeptideLength);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numShift);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numColumns);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numRows);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cboReplicationMode);
            this.Name = "ucSequenceInput";
            this.Size = new System.Drawing.Size(453, 233);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
