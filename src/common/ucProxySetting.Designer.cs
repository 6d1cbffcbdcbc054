using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
namespace ValnoNo.common
{
	public partial class ucProxySetting : UserControl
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
		private RadioButton rdSystemSetting;
		private RadioButton rdNoProxy;
		private RadioButton rdUseProxyServer;
		private Label lblAddress;
		private TextBox txtAddress;
		private Label lblPort;
		private TextBox txtPort;
		private void InitializeComponent()
		{
			this.rdSystemSetting = new RadioButton();
			this.rdNoProxy = new RadioButton();
			this.rdUseProxyServer = new RadioButton();
			this.lblAddress = new Label();
			this.txtAddress = new TextBox();
			this.lblPort = new Label();
			this.txtPort = new TextBox();
			this.SuspendLayout();
			// 
			//rdSystemSetting
			// 
			this.rdSystemSetting.AutoSize = true;
			this.rdSystemSetting.Location = new System.Drawing.Point(13, 10);
			this.rdSystemSetting.Name = "rdSystemSetting";
			this.rdSystemSetting.Size = new System.Drawing.Size(59, 19);
			this.rdSystemSetting.TabIndex = 0;
			this.rdSystemSetting.TabStop = true;
			this.rdSystemSetting.Text = "label1";
			this.rdSystemSetting.UseVisualStyleBackColor = true;
			this.rdSystemSetting.CheckedChanged += new EventHandler(rdSystemSetting_CheckedChanged);
			// 
			//rdNoProxy
			// 
			this.rdNoProxy.AutoSize = true;
			this.rdNoProxy.Location = new System.Drawing.Point(13, 40);
			this.rdNoProxy.Name = "rdNoProxy";
			this.rdNoProxy.Size = new System.Drawing.Size(59, 19);
			this.rdNoProxy.TabIndex = 1;
			this.rdNoProxy.TabStop = true;
			this.rdNoProxy.Text = "label1";
			this.rdNoProxy.UseVisualStyleBackColor = true;
			this.rdNoProxy.CheckedChanged += new EventHandler(rdNoProxy_CheckedChanged);
			// 
			//rdUseProxyServer
			// 
			this.rdUseProxyServer.AutoSize = true;
			this.rdUseProxyServer.Location = new System.Drawing.Point(13, 70);
			this.rdUseProxyServer.Name = "rdUseProxyServer";
			this.rdUseProxyServer.Size = new System.Drawing.Size(59, 19);
			this.rdUseProxyServer.TabIndex = 2;
			this.rdUseProxyServer.TabStop = true;
			this.rdUseProxyServer.Text = "label1";
			this.rdUseProxyServer.UseVisualStyleBackColor = true;
			this.rdUseProxyServer.CheckedChanged += new
				 EventHandler(rdUseProxyServer_CheckedChanged);
			// 
			//lblAddress
			// 
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(29, 100);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(41, 15);
			this.lblAddress.TabIndex = 3;
			this.lblAddress.Text = "label1";
			// 
			//txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(94, 97);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(136, 21);
			this.txtAddress.TabIndex = 4;
			// 
			//lblPort
			// 
			this.lblPort.AutoSize = true;
			this.lblPort.Location = new System.Drawing.Point(236, 100);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(41, 15);
			this.lblPort.TabIndex = 5;
			this.lblPort.Text = "label1";
			// 
			//txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(280, 97);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(27, 21);
			this.txtPort.TabIndex = 6;
			// 
			//ucProxySetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.rdUseProxyServer);
			this.Controls.Add(this.rdNoProxy);
			this.Controls.Add(this.rdSystemSetting);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucProxySetting";
			this.Size = new System.Drawing.Size(446, 186);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
