/*
 * A page that lets the user choose between two candidate positions. The page shows one caption and
 * two radio buttons. The owner sets each button's caption, checked state, enabled state and
 * visibility through setters. It reads back only the checked and enabled state, so the page stores
 * no position of its own. ResetControl puts the page back to a blank, disabled state, ready to be
 * filled again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// Wizard page offering two positions inside the frame for the sequence or permutation being
    /// entered. The wizard writes each candidate as text ("Row r, Column c") and reads back which
    /// option is both enabled and checked.
    /// </summary>
    public class ucPositionControlWindow : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblText;
        private RadioButton radCell1;
        private RadioButton radCell2;

        public ucPositionControlWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. The caption text is the only trace of the candidate that this control keeps.
        /// </summary>
        public string Cell1
        {
            set { radCell1.Text = value; }
        }

        public string Cell2
        {
            set { radCell2.Text = value; }
        }

        public bool CheckCell1
        {
            get { return radCell1.Checked; }
            // Both buttons share one container and keep the default AutoCheck, so setting one to
            // true clears the other. Setting one to false leaves the other as it was.
            set { radCell1.Checked = value; }
        }

        public bool CheckCell2
        {
            get { return radCell2.Checked; }
            set { radCell2.Checked = value; }
        }

        public bool EnableCell1
        {
            get { return radCell1.Enabled; }
            set { radCell1.Enabled = value; }
        }

        public bool EnableCell2
        {
            get { return radCell2.Enabled; }
            set { radCell2.Enabled = value; }
        }

        public bool VisibleCell1
        {
            set { radCell1.Visible = value; }
        }

        public bool VisibleCell2
        {
            set { radCell2.Visible = value; }
        }

        public string LabelText
        {
            set { lblText.Text = value; }
        }

        public void EnableRadioButton(bool value)
        {
            // Switches both options together. EnableCell1 and EnableCell2 switch one option at a
            // time.
            radCell1.Enabled = value;
            radCell2.Enabled = value;
        }

        /// <summary>
        /// Clears both options and shows them again, unchecked and disabled, under the default
        /// caption.
        /// </summary>
        public void ResetControl()
        {
            lblText.Text = "Position in frame";
            radCell1.Checked = false;
            radCell2.Checked = false;
            // Empty captions stay in place until the owner sets Cell1 and Cell2 again.
            radCell1.Text = "";
            radCell2.Text = "";
            radCell1.Visible = true;
            radCell2.Visible = true;
            // Disabling is the last step, so the page ends blank and inert whatever state it had
            // before.
            EnableRadioButton(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes the label and buttons held in Controls.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.radCell1 = new System.Windows.Forms.RadioButton();
            this.radCell2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(33, 8);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(400, 30);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Position in frame";
            // 
            // radCell1
            // 
            this.radCell1.Location = new System.Drawing.Point(36, 44);
            this.radCell1.Name = "radCell1";
            this.radCell1.Size = new System.Drawing.Size(250, 20);
            this.radCell1.TabIndex = 1;
            this.radCell1.UseVisualStyleBackColor = true;
            // 
            // radCell2
            // 
            this.radCell2.Location = new System.Drawing.Point(36, 72);
            this.radCell2.Name = "radCell2";
            this.radCell2.Size = new System.Drawing.Size(250, 20);
            this.radCell2.TabIndex = 2;
            this.radCell2.UseVisualStyleBackColor = true;
            // 
            // ucPositionControlWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.radCell1);
            this.Controls.Add(this.radCell2);
            this.Name = "ucPositionControlWindow";
            this.Size = new System.Drawing.Size(542, 118);
            this.ResumeLayout(false);
        }
    }
}
