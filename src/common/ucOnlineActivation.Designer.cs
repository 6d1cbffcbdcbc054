using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
namespace ValnoNo.common
{
	public partial class ucOnlineActivation : UserControl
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
		private Label lblOnlineActivationInformation;
		private LinkLabel lblProxySetting;
		private void InitializeComponent()
		{
			this.lblOnlineActivationInformation = new Label();
			this.lblProxySetting = new LinkLabel();
			this.SuspendLayout();
			// 
			//lblOnlineActivationInformation
			// 
			this.lblOnlineActivationInformation.Location = new System.Drawing.Point(13, 10);
			this.lblOnlineActivationInformation.Name = "lblOnlineActivationInformation";
			this.lblOnlineActivationInformation.Size = new System.Drawing.Size(426, 36);
			this.lblOnlineActivationInformation.TabIndex = 0;
			this.lblOnlineActivationInformation.Text = "label1";
			// 
			//lblProxySetting
			// 
			this.lblProxySetting.AutoSize = true;
			this.lblProxySetting.Location = new System.Drawing.Point(13, 48);
			this.lblProxySetting.Name = "lblProxySetting";
			this.lblProxySetting.Size = new System.Drawing.Size(41, 15);
			this.lblProxySetting.TabIndex = 1;
			this.lblProxySetting.TabStop = true;
			this.lblProxySetting.Text = "label1";
			this.lblProxySetting.LinkClicked += new LinkLabelLinkClickedEventHandler(lblProxySetting_LinkClicked);
			// 
			//ucOnlineActivation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lblProxySetting);
			this.Controls.Add(this.lblOnlineActivationInformation);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucOnlineActivation";
			this.Size = new System.Drawing.Size(446, 186);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
