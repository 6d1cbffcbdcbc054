/*
 * Holds a frame's height and width only as text in two boxes, and the int properties parse that
 * text on every read, writing a fallback back into the box when it is empty or unusable. Typing
 * into the height box is limited to digits and backspace, and MyEvent is raised each time focus
 * leaves that box, whether or not the value changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// Wizard page showing the size the wizard computed for a frame. The width is shown only; the
    /// height may be changed, and leaving its box raises MyEvent so the wizard searches start
    /// positions again for the new size.
    /// </summary>
    public class ucFrameHeight : UserControl
    {
        public event FrameHeightEventHandler MyEvent;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox numFrameHeight;
        private Label label2;
        private TextBox numFrameWidth;

        public ucFrameHeight()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A frame has at least one row, so an empty box or 0 reads as 1.
        /// </summary>
        public int FrameHeight
        {
            get
            {
                int value;
                // Text that fails to parse, such as letters or a number too big for an int, falls
                // back to 1 as well.
                if (!int.TryParse(numFrameHeight.Text.Trim(), out value) || value < 1)
                {
                    value = 1;
                    // The getter writes 1 back, so the box then shows the value actually used.
                    numFrameHeight.Text = "1";
                }
                return value;
            }
            set { numFrameHeight.Text = value.ToString(); }
        }

        public int FrameWidth
        {
            get
            {
                // An empty box reads as 0 and is written back as "0".
                if (numFrameWidth.Text == "")
                    numFrameWidth.Text = "0";
                return int.Parse(numFrameWidth.Text.Trim());
            }
            set { numFrameWidth.Text = value.ToString(); }
        }

        private void numFrameHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace; setting Handled drops every other typed key, so typing can
            // only add digits.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
                return;
            e.Handled = true;
        }

        private void numFrameHeight_Leave(object sender, EventArgs e)
        {
            // Passes the Leave arguments through; with no subscriber, leaving the box does
            // nothing.
            if (MyEvent != null)
                MyEvent(this, e);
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
            this.numFrameHeight = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numFrameWidth = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Frame height";
            // 
            // numFrameHeight
            // 
            this.numFrameHeight.Location = new System.Drawing.Point(165, 40);
            this.numFrameHeight.Name = "numFrameHeight";
            this.numFrameHeight.Size = new System.Drawing.Size(105, 20);
            this.numFrameHeight.TabIndex = 1;
            this.numFrameHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numFrameHeight_KeyPress);
            this.numFrameHeight.Leave += new System.EventHandler(this.numFrameHeight_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Frame width";
            // 
            // numFrameWidth
            // 
            this.numFrameWidth.Location = new System.Drawing.Point(165, 66);
            this.numFrameWidth.Name = "numFrameWidth";
            this.numFrameWidth.ReadOnly = true;
            this.numFrameWidth.Size = new System.Drawing.Size(105, 20);
            this.numFrameWidth.TabIndex = 3;
            // 
            // ucFrameHeight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numFrameHeight);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numFrameWidth);
            this.Name = "ucFrameHeight";
            this.Size = new System.Drawing.Size(542, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
