/*
 * A page that shows two candidate start cells, each as a radio button with editable row and column
 * boxes. The owner fills the options with zero-based cells through SetCellValue and reads them
 * back through GetCellValue. Both methods convert to and from the one-based numbers shown on
 * screen. A user click on an option, or leaving any of the four boxes, raises MyEvent so the owner
 * can validate again. ResetControl clears everything and disables the inputs, so the owner must
 * call EnableRadioButton(true) before the user can choose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
    /// <summary>
    /// Wizard page offering two start positions for a frame on the slide grid: option 1 is the
    /// cell found scanning left to right, option 2 the cell found scanning top to bottom. Each
    /// option shows its row and column one-based, and the user may type another row or column.
    /// MyEvent is raised when the user picks an option or leaves a row or column box, so the
    /// wizard can check the chosen cell again.
    /// </summary>
    public class ucPositionFrame : UserControl
    {
        /// <summary>
        /// Raised with this control as the sender, not the child control that fired, and with that
        /// child's EventArgs passed on unchanged.
        /// </summary>
        public event CheckSuitablePositionEventHandler MyEvent;

        private System.ComponentModel.IContainer components = null;
        private Label lblText;
        private RadioButton radCell1;
        private RadioButton radCell2;
        private Label lblRow1;
        private TextBox txtRow1;
        private Label lblColumn1;
        private TextBox txtColumn1;
        private Label lblRow2;
        private TextBox txtRow2;
        private Label lblColumn2;
        private TextBox txtColumn2;

        public ucPositionFrame()
        {
            InitializeComponent();
        }

        public bool CheckCell1
        {
            get { return radCell1.Checked; }
        }

        public bool CheckCell2
        {
            get { return radCell2.Checked; }
        }

        public string LabelText
        {
            set { lblText.Text = value; }
        }

        /// <summary>
        /// Hiding an option also unchecks it, so a hidden option is never the one read back.
        /// </summary>
        public bool VisibleCell1
        {
            set
            {
                // The chained assignment gives the button, both labels and both boxes of option 1
                // the same visibility.
                radCell1.Visible = lblRow1.Visible = txtRow1.Visible = lblColumn1.Visible = txtColumn1.Visible = value;
                if (!value)
                    radCell1.Checked = false;
            }
        }

        public bool VisibleCell2
        {
            set
            {
                radCell2.Visible = lblRow2.Visible = txtRow2.Visible = lblColumn2.Visible = txtColumn2.Visible = value;
                if (!value)
                    radCell2.Checked = false;
            }
        }

        /// <summary>
        /// Shows a zero-based cell one-based in option 1 or 2. The first option filled after
        /// ResetControl becomes the checked one.
        /// </summary>
        public void SetCellValue(Cell cell, int option)
        {
            // Any value other than 1, including 0 or 3, fills option 2.
            if (option == 1)
            {
                txtRow1.Text = (cell.numRow + 1).ToString();
                txtColumn1.Text = (cell.numCol + 1).ToString();
                // Example after ResetControl: SetCellValue with row 0 and column 4 for option 1
                // writes "1" and "5" and checks option 1. A later call for option 2 fills its
                // boxes but leaves option 1 checked.
                if (!radCell2.Checked)
                    radCell1.Checked = true;
            }
            else
            {
                txtRow2.Text = (cell.numRow + 1).ToString();
                txtColumn2.Text = (cell.numCol + 1).ToString();
                if (!radCell1.Checked)
                    radCell2.Checked = true;
            }
        }

        /// <summary>
        /// Reads option 1 or 2 back as a zero-based cell.
        /// </summary>
        public Cell GetCellValue(int option)
        {
            // Example: the row box is empty and the column box holds "12". ReadNumber turns the
            // row into 1 and writes "1" into the box, so the result is row 0, column 11. Reading
            // can therefore change what the user sees.
            Cell cell = new Cell();
            if (option == 1)
            {
                cell.numRow = ReadNumber(txtRow1) - 1;
                cell.numCol = ReadNumber(txtColumn1) - 1;
            }
            else
            {
                cell.numRow = ReadNumber(txtRow2) - 1;
                cell.numCol = ReadNumber(txtColumn2) - 1;
            }
            return cell;
        }

        public void EnableRadioButton(bool value)
        {
            radCell1.Enabled = value;
            radCell2.Enabled = value;
            // The boxes follow their buttons, so a disabled option cannot be edited either.
            txtRow1.Enabled = txtColumn1.Enabled = value;
            txtRow2.Enabled = txtColumn2.Enabled = value;
        }

        /// <summary>
        /// Back to the state before any search: both options shown, empty, unchecked and disabled.
        /// </summary>
        public void ResetControl()
        {
            // Re-enables the whole control in case the owner disabled it. The children are still
            // disabled again at the end of this method.
            this.Enabled = true;
            lblText.Text = "Start position";
            radCell1.Checked = false;
            radCell2.Checked = false;
            txtRow1.Text = txtColumn1.Text = "";
            txtRow2.Text = txtColumn2.Text = "";
            // Going through the setters restores the visibility of the labels and boxes as well as
            // the buttons.
            VisibleCell1 = true;
            VisibleCell2 = true;
            EnableRadioButton(false);
        }

        /// <summary>
        /// Rows and columns are one-based on screen, so an empty box or 0 reads as 1.
        /// </summary>
        private int ReadNumber(TextBox box)
        {
            int value;
            // TryParse fails on empty text and on digits beyond the int range. Those cases and 0
            // all become 1, and the box is rewritten to show "1".
            if (!int.TryParse(box.Text.Trim(), out value) || value < 1)
            {
                value = 1;
                box.Text = "1";
            }
            return value;
        }

        private void OnMyEvent(EventArgs e)
        {
            if (MyEvent != null)
                MyEvent(this, e);
        }

        /// <summary>
        /// Shared by both buttons. Click comes only from the user, not from setting Checked in
        /// code, so SetCellValue raises no MyEvent.
        /// </summary>
        private void radCell_Click(object sender, EventArgs e)
        {
            OnMyEvent(e);
        }

        /// <summary>
        /// Shared by all four boxes. The owner rechecks once focus leaves a box, not after each
        /// key.
        /// </summary>
        private void txtCell_Leave(object sender, EventArgs e)
        {
            OnMyEvent(e);
        }

        private void txtCell_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace. Every other non-digit key, a minus sign included, is
            // dropped, so typed values cannot be negative.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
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
            this.lblText = new System.Windows.Forms.Label();
            this.radCell1 = new System.Windows.Forms.RadioButton();
            this.radCell2 = new System.Windows.Forms.RadioButton();
            this.lblRow1 = new System.Windows.Forms.Label();
            this.txtRow1 = new System.Windows.Forms.TextBox();
            this.lblColumn1 = new System.Windows.Forms.Label();
            this.txtColumn1 = new System.Windows.Forms.TextBox();
            this.lblRow2 = new System.Windows.Forms.Label();
            this.txtRow2 = new System.Windows.Forms.TextBox();
            this.lblColumn2 = new System.Windows.Forms.Label();
            this.txtColumn2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(33, 8);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(400, 30);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Start position";
            // 
            // radCell1
            // 
            this.radCell1.AutoSize = true;
            this.radCell1.Location = new System.Drawing.Point(36, 44);
            this.radCell1.Name = "radCell1";
            this.radCell1.Size = new System.Drawing.Size(68, 17);
            this.radCell1.TabIndex = 1;
            this.radCell1.Text = "Option 1";
            this.radCell1.UseVisualStyleBackColor = true;
            this.radCell1.Click += new System.EventHandler(this.radCell_Click);
            // 
            // lblRow1
            // 
            this.lblRow1.AutoSize = true;
            this.lblRow1.Location = new System.Drawing.Point(130, 46);
            this.lblRow1.Name = "lblRow1";
            this.lblRow1.Size = new System.Drawing.Size(29, 13);
            this.lblRow1.TabIndex = 2;
            this.lblRow1.Text = "Row";
            // 
            // txtRow1
            // 
            this.txtRow1.Location = new System.Drawing.Point(165, 43);
            this.txtRow1.Name = "txtRow1";
            this.txtRow1.Size = new System.Drawing.Size(60, 20);
            this.txtRow1.TabIndex = 3;
            this.txtRow1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCell_KeyPress);
            this.txtRow1.Leave += new System.EventHandler(this.txtCell_Leave);
            // 
            // lblColumn1
            // 
            this.lblColumn1.AutoSize = true;
            this.lblColumn1.Location = new System.Drawing.Point(240, 46);
            this.lblColumn1.Name = "lblColumn1";
            this.lblColumn1.Size = new System.Drawing.Size(42, 13);
            this.lblColumn1.TabIndex = 4;
            this.lblColumn1.Text = "Column";
            // 
            // txtColumn1
            // 
            this.txtColumn1.Location = new System.Drawing.Point(290, 43);
            this.txtColumn1.Name = "txtColumn1";
            this.txtColumn1.Size = new System.Drawing.Size(60, 20);
            this.txtColumn1.TabIndex = 5;
            this.txtColumn1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCell_KeyPress);
            this.txtColumn1.Leave += new System.EventHandler(this.txtCell_Leave);
            // 
            // radCell2
            // 
            this.radCell2.AutoSize = true;
            this.radCell2.Location = new System.Drawing.Point(36, 76);
            this.radCell2.Name = "radCell2";
            this.radCell2.Size = new System.Drawing.Size(68, 17);
            this.radCell2.TabIndex = 6;
            this.radCell2.Text = "Option 2";
            this.radCell2.UseVisualStyleBackColor = true;
            this.radCell2.Click += new System.EventHandler(this.radCell_Click);
            // 
            // lblRow2
            // 
            this.lblRow2.AutoSize = true;
            this.lblRow2.Location = new System.Drawing.Point(130, 78);
            this.lblRow2.Name = "lblRow2";
            this.lblRow2.Size = new System.Drawing.Size(29, 13);
            this.lblRow2.TabIndex = 7;
            this.lblRow2.Text = "Row";
            // 
            // txtRow2
            // 
            this.txtRow2.Location = new System.Drawing.Point(165, 75);
            this.txtRow2.Name = "txtRow2";
            this.txtRow2.Size = new System.Drawing.Size(60, 20);
            this.txtRow2.TabIndex = 8;
            this.txtRow2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCell_KeyPress);
            this.txtRow2.Leave += new System.EventHandler(this.txtCell_Leave);
            // 
            // lblColumn2
            // 
            this.lblColumn2.AutoSize = true;
            this.lblColumn2.Location = new System.Drawing.Point(240, 78);
            this.lblColumn2.Name = "lblColumn2";
            this.lblColumn2.Size = new System.Drawing.Size(42, 13);
            this.lblColumn2.TabIndex = 9;
            this.lblColumn2.Text = "Column";
            // 
            // txtColumn2
            // 
            this.txtColumn2.Location = new System.Drawing.Point(290, 75);
            this.txtColumn2.Name = "txtColumn2";
            this.txtColumn2.Size = new System.Drawing.Size(60, 20);
            this.txtColumn2.TabIndex = 10;
            this.txtColumn2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCell_KeyPress);
            this.txtColumn2.Leave += new System.EventHandler(this.txtCell_Leave);
            // 
            // ucPositionFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.radCell1);
            this.Controls.Add(this.lblRow1);
            this.Controls.Add(this.txtRow1);
            this.Controls.Add(this.lblColumn1);
            this.Controls.Add(this.txtColumn1);
            this.Controls.Add(this.radCell2);
            this.Controls.Add(this.lblRow2);
            this.Controls.Add(this.txtRow2);
            this.Controls.Add(this.lblColumn2);
            this.Controls.Add(this.txtColumn2);
            this.Name = "ucPositionFrame";
            this.Size = new System.Drawing.Size(437, 118);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
