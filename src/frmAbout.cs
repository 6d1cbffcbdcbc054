/*
 * Shows the About box: InitializeComponent builds the labels and the OK button, the constructor
 * then fills the version label from Parameters.VERSION, and OK, Enter and Escape all close the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// The Help menu's About box: product name, what it does and the version written into saved
	/// designs.
	/// </summary>
	public class frmAbout : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblProduct;
		private Label lblDescription;
		private Label lblVersion;
		private Button butOK;

		public frmAbout()
		{
			InitializeComponent();
			lblVersion.Text = "Version " + Parameters.VERSION;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.lblProduct = new Label();
			this.lblDescription = new Label();
			this.lblVersion = new Label();
			this.butOK = new Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.AutoSize = true;
			this.lblProduct.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
			this.lblProduct.Location = new Point(12, 12);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new Size(72, 20);
			this.lblProduct.TabIndex = 1;
			this.lblProduct.Text = Parameters.ProductName;
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new Point(13, 40);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(170, 13);
			this.lblDescription.TabIndex = 2;
			this.lblDescription.Text = "Designer for peptide microarrays";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new Point(13, 60);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new Size(42, 13);
			this.lblVersion.TabIndex = 3;
			// 
			// butOK
			// 
			this.butOK.Location = new Point(197, 90);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(75, 23);
			this.butOK.TabIndex = 4;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// frmAbout
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butOK;
			this.ClientSize = new Size(284, 125);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblProduct);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About " + Parameters.ProductName;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
