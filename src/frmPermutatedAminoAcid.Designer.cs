namespace ValnoNo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmPermutatedAminoAcid : Form
    {
        private IContainer components;
        private Button button1;
        private Button butOK;
        private DataGridView dgGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmPermutatedAminoAcid));
            this.button1 = new Button();
            this.butOK = new Button();
            this.dgGrid = new DataGridView();
            ((ISupportInitialize) this.dgGrid).BeginInit();
            base.SuspendLayout();
            this.button1.Location = new System.Drawing.Point(0xad, 0x29);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0x4b, 0x17);
            this.button1.TabIndex = 60;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.butOK.Location = new System.Drawing.Point(0xad, 12);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(0x4b, 0x17);
            this.butOK.TabIndex = 0x3d;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.dgGrid.AllowUserToAddRows = false;
            this.dgGrid.AllowUserToDeleteRows = false;
            this.dgGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGrid.Location = new System.Drawing.Point(8, 11);
            this.dgGrid.Name = "dgGrid";
            this.dgGrid.Size = new System.Drawing.Size(0x9c, 0x1a6);
            this.dgGrid.TabIndex = 0x3e;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0xfe, 0x1b9);
            base.Controls.Add(this.dgGrid);
            base.Controls.Add(this.butOK);
            base.Controls.Add(this.button1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmPermutatedAminoAcid";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Permissible amino acids";
            base.Load += new EventHandler(this.frmPermutatedAminoAcid_Load);
            ((ISupportInitialize) this.dgGrid).EndInit();
            base.ResumeLayout(false);
        }
    }
}
