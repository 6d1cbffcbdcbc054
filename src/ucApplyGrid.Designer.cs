namespace ValnoNo
{
    partial class ucApplyGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboBorderPattern = new System.Windows.Forms.ComboBox();
            this.cboControlSequence2 = new System.Windows.Forms.ComboBox();
            this.cboControlSequence1 = new System.Windows.Forms.ComboBox();
            this.numGridHeight = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numGridWidth = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cboBorderPattern
            // 
            this.cboBorderPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBorderPattern.FormattingEnabled = true;
            this.cboBorderPattern.Location = new System.Drawing.Point(208, 177);
            this.cboBorderPattern.Name = "cboBorderPattern";
            this.cboBorderPattern.Size = new System.Drawing.Size(273, 21);
            this.cboBorderPattern.TabIndex = 33;
            // 
            // cboControlSequence2
            // 
            this.cboControlSequence2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboControlSequence2.FormattingEnabled = true;
            this.cboControlSequence2.Location = new System.Drawing.Point(208, 148);
            this.cboControlSequence2.Name = "cboControlSequence2";
            this.cboControlSequence2.Size = new System.Drawing.Size(273, 21);
            this.cboControlSequence2.TabIndex = 32;
            // 
            // cboControlSequence1
            // 
            this.cboControlSequence1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboControlSequence1.FormattingEnabled = true;
            this.cboControlSequence1.Location = new System.Drawing.Point(208, 117);
            this.cboControlSequence1.Name = "cboControlSequence1";
            this.cboControlSequence1.Size = new System.Drawing.Size(273, 21);
            this.cboControlSequence1.TabIndex = 31;
            // 
            // numGridHeight
            // 
            this.numGridHeight.Location = new System.Drawing.Point(208, 84);
            this.numGridHeight.Name = "numGridHeight";
            this.numGridHeight.Size = new System.Drawing.Size(273, 20);
            this.numGridHeight.TabIndex = 30;
            this.numGridHeight.Leave += new System.EventHandler(this.numGridHeight_Leave);
            this.numGridHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numGridHeight_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(62, 180);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 13);
            this.label4.TabIndex = 37;
            this.label4.Text = "Combination pattern";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(62, 151);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Control sequence 2";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(62, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 13);
            this.label5.TabIndex = 35;
            this.label5.Text = "Control sequence 1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(62, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 13);
            this.label3.TabIndex = 36;
            this.label3.Text = "Vertical distance (rows)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(62, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Horizontal distance (columns)";
            // 
            // numGridWidth
            // 
            this.numGridWidth.Location = new System.Drawing.Point(208, 49);
            this.numGridWidth.Name = "numGridWidth";
            this.numGridWidth.Size = new System.Drawing.Size(273, 20);
            this.numGridWidth.TabIndex = 30;
            this.numGridWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numGridWidth_KeyPress);
            // 
            // ucApplyGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboBorderPattern);
            this.Controls.Add(this.cboControlSequence2);
            this.Controls.Add(this.cboControlSequence1);
            this.Controls.Add(this.numGridWidth);
            this.Controls.Add(this.numGridHeight);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Name = "ucApplyGrid";
            this.Size = new System.Drawing.Size(542, 282);
            this.Load += new System.EventHandler(this.ucApplyGrid_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboBorderPattern;
        private System.Windows.Forms.ComboBox cboControlSequence2;
        private System.Windows.Forms.ComboBox cboControlSequence1;
        private System.Windows.Forms.TextBox numGridHeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox numGridWidth;
    }
}
