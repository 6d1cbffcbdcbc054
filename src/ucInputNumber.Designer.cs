namespace ValnoNo
{
    partial class ucInputNumber
    {
        private System.ComponentModel.IContainer components = null;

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
            this.numSequences = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFrameName = new System.Windows.Forms.TextBox();
            this.cboControlSequence1 = new System.Windows.Forms.ComboBox();
            this.cboControlSequence2 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboBorderPattern = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numPeptideLength = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Number of sequences";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // numSequences
            // 
            this.numSequences.Location = new System.Drawing.Point(173, 42);
            this.numSequences.Name = "numSequences";
            this.numSequences.Size = new System.Drawing.Size(335, 20);
            this.numSequences.TabIndex = 1;
            this.numSequences.TextChanged += new System.EventHandler(this.numSequences_TextChanged);
            this.numSequences.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numSequences_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Frame width (columns)";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(173, 72);
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(335, 20);
            this.numWidth.TabIndex = 2;
            this.numWidth.TextChanged += new System.EventHandler(this.numWidth_TextChanged);
            this.numWidth.Leave += new System.EventHandler(this.numWidth_Leave);
            this.numWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numPermutations_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Control sequence 1";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(27, 139);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Control sequence 2";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Name";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // txtFrameName
            // 
            this.txtFrameName.Location = new System.Drawing.Point(173, 12);
            this.txtFrameName.Name = "txtFrameName";
            this.txtFrameName.Size = new System.Drawing.Size(335, 20);
            this.txtFrameName.TabIndex = 0;
            this.txtFrameName.TextChanged += new System.EventHandler(this.txtFrameName_TextChanged);
            this.txtFrameName.Leave += new System.EventHandler(this.txtFrameName_Leave);
            // 
            // cboControlSequence1
            // 
            this.cboControlSequence1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboControlSequence1.FormattingEnabled = true;
            this.cboControlSequence1.Location = new System.Drawing.Point(173, 105);
            this.cboControlSequence1.Name = "cboControlSequence1";
            this.cboControlSequence1.Size = new System.Drawing.Size(273, 21);
            this.cboControlSequence1.TabIndex = 3;
            this.cboControlSequence1.SelectedIndexChanged += new System.EventHandler(this.cboControlSequence1_SelectedIndexChanged);
            // 
            // cboControlSequence2
            // 
            this.cboControlSequence2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboControlSequence2.FormattingEnabled = true;
            this.cboControlSequence2.Location = new System.Drawing.Point(173, 136);
            this.cboControlSequence2.Name = "cboControlSequence2";
            this.cboControlSequence2.Size = new System.Drawing.Size(273, 21);
            this.cboControlSequence2.TabIndex = 4;
            this.cboControlSequence2.SelectedIndexChanged += new System.EventHandler(this.cboControlSequence2_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 168);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Border pattern";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // cboBorderPattern
            // 
            this.cboBorderPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBorderPattern.FormattingEnabled = true;
            this.cboBorderPattern.Location = new System.Drawing.Point(173, 165);
            this.cboBorderPattern.Name = "cboBorderPattern";
            this.cboBorderPattern.Size = new System.Drawing.Size(273, 21);
            this.cboBorderPattern.TabIndex = 5;
            this.cboBorderPattern.SelectedIndexChanged += new System.EventHandler(this.cboBorderPattern_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Peptide length";
            this.label2.Click += new System.EventHandler(this.label4_Click);
            // 
            // numPeptideLength
            // 
            this.numPeptideLength.Location = new System.Drawing.Point(173, 192);
            this.numPeptideLength.Name = "numPeptideLength";
            this.numPeptideLength.Size = new System.Drawing.Size(273, 20);
            this.numPeptideLength.TabIndex = 6;
            this.numPeptideLength.Leave += new System.EventHandler(this.numPeptideLength_Leave);
            this.numPeptideLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numPermutations_KeyPress);
            // 
            // ucInputNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboBorderPattern);
            this.Controls.Add(this.cboControlSequence2);
            this.Controls.Add(this.cboControlSequence1);
            this.Controls.Add(this.txtFrameName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numPeptideLength);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numSequences);
            this.Controls.Add(this.label1);
            this.Name = "ucInputNumber";
            this.Size = new System.Drawing.Size(542, 224);
            this.Load += new System.EventHandler(this.ucInputNumber_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox numSequences;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox numWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtFrameName;
        private System.Windows.Forms.ComboBox cboControlSequence1;
        private System.Windows.Forms.ComboBox cboControlSequence2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboBorderPattern;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox numPeptideLength;
    }
}
