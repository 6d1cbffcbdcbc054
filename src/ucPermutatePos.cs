/*
 * Edits one peptide position through a label with its order, a read-only box with its residue, a
 * check box marking it permutable, and a "..." button opening a dialog for the permuted amino
 * acids. Setting AminoAcid also stores the original residue, so that unchecking restores it after
 * checking replaced it with "X". The dialog is created once at Load and reused on every button
 * click, exchanging its value through listPermutatedAminoAcids.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValnoNo;

namespace ValnoNo
{
    public class ucPermutatePos : UserControl
    {
        public string AminoAcid
        {
            get
            {
                // An empty box reports "0", and while the box is checked the getter reports "X".
                if (txtPermutation1.Text == "")
                {
                    return "0";
                }
                return txtPermutation1.Text;
            }
            set
            {
                txtPermutation1.Text = value;
                // Kept apart from the text box so checkBox1_CheckedChanged can restore the residue
                // after "X" replaced it.
                aminoAcid = value;
            }
        }
        public int Order
        {
            set { label4.Text = value.ToString(); }
        }
        public bool CheckBoxChecked
        {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }
        public bool permutable;

        frmPermutatedAminoAcid permutatedDlg;
        public utilities util;

        private string aminoAcid = "";
        public string listPermutatedAminoAcids;

        private System.ComponentModel.IContainer components = null;
        private Button butPermutated1;
        private Label label4;
        private CheckBox checkBox1;
        private TextBox txtPermutation1;

        public ucPermutatePos()
        {
            InitializeComponent();
            util = new utilities();

        }

        /// <summary>
        /// Each load starts unchecked with the button off; the dialog made here is the one every
        /// later button click reuses.
        /// </summary>
        private void ucPermutatePos_Load(object sender, EventArgs e)
        {
            butPermutated1.Enabled = false;
            permutable = false;
            checkBox1.Checked = false;

            permutatedDlg = new frmPermutatedAminoAcid();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                txtPermutation1.Text = "X";
                SetPermutable(true);
                butPermutated1.Enabled = true;
            }
            else
            {
                if (aminoAcid != "")
                {
                    txtPermutation1.Text = aminoAcid;
                }
                else
                {
                    txtPermutation1.Text = "";
                }
                SetPermutable(false);
                butPermutated1.Enabled = false;
            }
        }

        private void butPermutated1_Click(object sender, EventArgs e)
        {
            // aminoAcid must be non-empty here, so AminoAcid has to be set before the button is
            // used.
            permutatedDlg.ExceptAminoAcid = aminoAcid[0];
            permutatedDlg.PermutatedAminoAcid = listPermutatedAminoAcids;
            permutatedDlg.ShowDialog();
            // ShowDialog blocks, so the value read back is whatever the dialog holds when it
            // closes.
            listPermutatedAminoAcids = permutatedDlg.PermutatedAminoAcid;
        }

        private void SetPermutable(bool value)
        {
            permutable = value;
        }

        /// <summary>
        /// Accepts a letter that util.isAminoAcid allows, uppercased, only while the box is empty.
        /// Backspace always passes, other keys pass only with Shift held, and everything else is
        /// swallowed.
        /// </summary>
        private void txtPermutation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetter(e.KeyChar) && util.isAminoAcid(e.KeyChar))
            {
                TextBox txt = (TextBox)sender;
                if (txt.Text.Length > 0)
                {
                    e.Handled = true;
                }
                else
                {
                    if (Char.IsLower(e.KeyChar))
                    {
                        e.KeyChar = Char.ToUpper(e.KeyChar);
                    }
                }
            }
            else
            {
                if ((int)e.KeyChar == 8)        //backspace
                {
                }
                else
                {
                    if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0)
                    {
                    }
                    else
                    {
                        e.Handled = true;

                    }

                }
            }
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
            this.butPermutated1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.txtPermutation1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // butPermutated1
            // 
            this.butPermutated1.Location = new System.Drawing.Point(0, 73);
            this.butPermutated1.Name = "butPermutated1";
            this.butPermutated1.Size = new System.Drawing.Size(24, 19);
            this.butPermutated1.TabIndex = 34;
            this.butPermutated1.Text = "...";
            this.butPermutated1.UseVisualStyleBackColor = true;
            this.butPermutated1.Click += new System.EventHandler(this.butPermutated1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "1";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(4, 53);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 31;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // txtPermutation1
            // 
            this.txtPermutation1.BackColor = System.Drawing.SystemColors.Window;
            this.txtPermutation1.Location = new System.Drawing.Point(0, 24);
            this.txtPermutation1.Name = "txtPermutation1";
            this.txtPermutation1.ReadOnly = true;
            this.txtPermutation1.Size = new System.Drawing.Size(20, 20);
            this.txtPermutation1.TabIndex = 33;
            this.txtPermutation1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPermutation1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPermutation_KeyPress);
            // 
            // ucPermutatePos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butPermutated1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.txtPermutation1);
            this.Name = "ucPermutatePos";
            this.Size = new System.Drawing.Size(23, 96);
            this.Load += new System.EventHandler(this.ucPermutatePos_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
