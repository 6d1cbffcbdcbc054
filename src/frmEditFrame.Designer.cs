namespace ValnoNo
{
	partial class frmEditFrame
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditFrame));
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtFrameColumn = new System.Windows.Forms.TextBox();
			this.txtFrameRow = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.numPeptideLength = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtFrameName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.numHeight = new System.Windows.Forms.TextBox();
			this.numWidth = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.numPermutations = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numSequences = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.butCancel = new System.Windows.Forms.Button();
			this.butOK = new System.Windows.Forms.Button();
			this.butApply = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.numPeptideLength);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.txtFrameName);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.numHeight);
			this.panel1.Controls.Add(this.numWidth);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.numPermutations);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numSequences);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(549, 225);
			this.panel1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtFrameColumn);
			this.groupBox1.Controls.Add(this.txtFrameRow);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Location = new System.Drawing.Point(28, 160);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(495, 50);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Start position";
			// 
			// txtFrameColumn
			// 
			this.txtFrameColumn.Location = new System.Drawing.Point(342, 19);
			this.txtFrameColumn.Name = "txtFrameColumn";
			this.txtFrameColumn.ReadOnly = true;
			this.txtFrameColumn.Size = new System.Drawing.Size(100, 20);
			this.txtFrameColumn.TabIndex = 2;
			// 
			// txtFrameRow
			// 
			this.txtFrameRow.Location = new System.Drawing.Point(94, 19);
			this.txtFrameRow.Name = "txtFrameRow";
			this.txtFrameRow.ReadOnly = true;
			this.txtFrameRow.Size = new System.Drawing.Size(100, 20);
			this.txtFrameRow.TabIndex = 1;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(282, 22);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(42, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Column";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(44, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "Row";
			// 
			// numPeptideLength
			// 
			this.numPeptideLength.Location = new System.Drawing.Point(180, 136);
			this.numPeptideLength.Name = "numPeptideLength";
			this.numPeptideLength.ReadOnly = true;
			this.numPeptideLength.Size = new System.Drawing.Size(273, 20);
			this.numPeptideLength.TabIndex = 8;
			this.numPeptideLength.Leave += new System.EventHandler(this.numPeptideLength_Leave);
			this.numPeptideLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numPeptideLength_KeyPress);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(34, 139);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(75, 13);
			this.label11.TabIndex = 19;
			this.label11.Text = "Peptide length";
			// 
			// txtFrameName
			// 
			this.txtFrameName.Location = new System.Drawing.Point(180, 16);
			this.txtFrameName.Name = "txtFrameName";
			this.txtFrameName.Size = new System.Drawing.Size(335, 20);
			this.txtFrameName.TabIndex = 0;
			this.txtFrameName.TextChanged += new System.EventHandler(this.txtFrameName_TextChanged);
			this.txtFrameName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFrameName_KeyPress);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(34, 19);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 13);
			this.label7.TabIndex = 19;
			this.label7.Text = "Name";
			// 
			// numHeight
			// 
			this.numHeight.BackColor = System.Drawing.SystemColors.Control;
			this.numHeight.Location = new System.Drawing.Point(180, 112);
			this.numHeight.Name = "numHeight";
			this.numHeight.ReadOnly = true;
			this.numHeight.Size = new System.Drawing.Size(335, 20);
			this.numHeight.TabIndex = 4;
			// 
			// numWidth
			// 
			this.numWidth.BackColor = System.Drawing.SystemColors.Control;
			this.numWidth.Location = new System.Drawing.Point(180, 88);
			this.numWidth.Name = "numWidth";
			this.numWidth.ReadOnly = true;
			this.numWidth.Size = new System.Drawing.Size(335, 20);
			this.numWidth.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(34, 115);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(81, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Number of rows";
			// 
			// numPermutations
			// 
			this.numPermutations.BackColor = System.Drawing.SystemColors.Control;
			this.numPermutations.Location = new System.Drawing.Point(180, 64);
			this.numPermutations.Name = "numPermutations";
			this.numPermutations.ReadOnly = true;
			this.numPermutations.Size = new System.Drawing.Size(335, 20);
			this.numPermutations.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(34, 91);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "Number of columns";
			// 
			// numSequences
			// 
			this.numSequences.BackColor = System.Drawing.SystemColors.Control;
			this.numSequences.Location = new System.Drawing.Point(180, 40);
			this.numSequences.Name = "numSequences";
			this.numSequences.ReadOnly = true;
			this.numSequences.Size = new System.Drawing.Size(335, 20);
			this.numSequences.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(34, 67);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(119, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "Number of permutations";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(34, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Number of spot families";
			// 
			// butCancel
			// 
			this.butCancel.Location = new System.Drawing.Point(370, 231);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(288, 231);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butApply
			// 
			this.butApply.Location = new System.Drawing.Point(451, 231);
			this.butApply.Name = "butApply";
			this.butApply.Size = new System.Drawing.Size(75, 23);
			this.butApply.TabIndex = 3;
			this.butApply.Text = "Apply";
			this.butApply.UseVisualStyleBackColor = true;
			this.butApply.Click += new System.EventHandler(this.butApply_Click);
			// 
			// frmEditFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(548, 258);
			this.Controls.Add(this.butApply);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditFrame";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmEditFrame";
			this.Load += new System.EventHandler(this.frmEditFrame_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
