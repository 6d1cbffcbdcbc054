using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
namespace ValnoNo.common
{
	public partial class ucSuccessfulActivation : UserControl
	{
		// 'UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 'Required by the Windows Form Designer
		private IContainer components;

		// 'NOTE: The following procedure is required by the Windows Form Designer
		// 'It can be modified using the Windows Form Designer.  
		// 'Do not modify it using the code editor.
		private Label lblSuccessfullActivation;
		private void InitializeComponent()
		{
			this.lblSuccessfullActivation = new Label();
			this.SuspendLayout();
			// 
			//lblSuccessfullActivation
			// 
			this.lblSuccessfullActivation.AutoSize = true;
			this.lblSuccessfullActivation.Location = new System.Drawing.Point(13, 10);
			this.lblSuccessfullActivation.Name = "lblSuccessfullActivation";
			this.lblSuccessfullActivation.Size = new System.Drawing.Size(41, 15);
			this.lblSuccessfullActivation.TabIndex = 0;
			this.lblSuccessfullActivation.Text = "label1";
			// 
			//ucSuccessfulActivation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lblSuccessfullActivation);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucSuccessfulActivation";
			this.Size = new System.Drawing.Size(446, 186);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
