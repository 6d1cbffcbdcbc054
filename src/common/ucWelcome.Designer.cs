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
	public partial class ucWelcome : UserControl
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
		private RadioButton rdActivatePSD_;
		private RadioButton rdEvaluationPSD_;
		private Label lblActivateInformation;
		private Label lblEvaluationInformation;
		private LinkLabel lblPerchaseSerialNumber;
		private void InitializeComponent()
		{
			this.rdActivatePSD_ = new RadioButton();
			this.rdEvaluationPSD_ = new RadioButton();
			this.lblActivateInformation = new Label();
			this.lblEvaluationInformation = new Label();
			this.lblPerchaseSerialNumber = new LinkLabel();
			this.SuspendLayout();
			// 
			//rdActivatePSD_
			// 
			this.rdActivatePSD_.AutoSize = true;
			this.rdActivatePSD_.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.rdActivatePSD_.Location = new System.Drawing.Point(13, 10);
			this.rdActivatePSD_.Name = "rdActivatePSD_";
			this.rdActivatePSD_.Size = new System.Drawing.Size(70, 21);
			this.rdActivatePSD_.TabIndex = 0;
			this.rdActivatePSD_.TabStop = true;
			this.rdActivatePSD_.Text = "label1";
			this.rdActivatePSD_.UseVisualStyleBackColor = true;
			this.rdActivatePSD_.CheckedChanged += new
				 EventHandler(rdActivatePSD__CheckedChanged);
			// 
			//rdEvaluationPSD_
			// 
			this.rdEvaluationPSD_.AutoSize = true;
			this.rdEvaluationPSD_.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.rdEvaluationPSD_.Location = new System.Drawing.Point(13, 70);
			this.rdEvaluationPSD_.Name = "rdEvaluationPSD_";
			this.rdEvaluationPSD_.Size = new System.Drawing.Size(70, 21);
			this.rdEvaluationPSD_.TabIndex = 2;
			this.rdEvaluationPSD_.TabStop = true;
			this.rdEvaluationPSD_.Text = "label1";
			this.rdEvaluationPSD_.UseVisualStyleBackColor = true;
			this.rdEvaluationPSD_.CheckedChanged += new
				 EventHandler(rdEvaluationPSD__CheckedChanged);
			// 
			//lblActivateInformation
			// 
			this.lblActivateInformation.AutoSize = true;
			this.lblActivateInformation.Location = new System.Drawing.Point(30, 40);
			this.lblActivateInformation.Name = "lblActivateInformation";
			this.lblActivateInformation.Size = new System.Drawing.Size(41, 15);
			this.lblActivateInformation.TabIndex = 1;
			this.lblActivateInformation.Text = "label1";
			// 
			//lblEvaluationInformation
			// 
			this.lblEvaluationInformation.AutoSize = true;
			this.lblEvaluationInformation.Location = new System.Drawing.Point(30, 100);
			this.lblEvaluationInformation.Name = "lblEvaluationInformation";
			this.lblEvaluationInformation.Size = new System.Drawing.Size(41, 15);
			this.lblEvaluationInformation.TabIndex = 3;
			this.lblEvaluationInformation.Text = "label1";
			// 
			//lblPerchaseSerialNumber
			// 
			this.lblPerchaseSerialNumber.AutoSize = true;
			this.lblPerchaseSerialNumber.LinkArea = new LinkArea(6, 4);
			this.lblPerchaseSerialNumber.Location = new System.Drawing.Point(13, 130);
			this.lblPerchaseSerialNumber.Name = "lblPerchaseSerialNumber";
			this.lblPerchaseSerialNumber.Size = new System.Drawing.Size(38, 19);
			this.lblPerchaseSerialNumber.TabIndex = 4;
			this.lblPerchaseSerialNumber.Text = "label1";
			this.lblPerchaseSerialNumber.UseCompatibleTextRendering = true;
			this.lblPerchaseSerialNumber.LinkClicked += new
				 LinkLabelLinkClickedEventHandler(lblPerchaseSerialNumber_LinkClicked);
			// 
			//ucWelcome
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lblPerchaseSerialNumber);
			this.Controls.Add(this.lblEvaluationInformation);
			this.Controls.Add(this.lblActivateInformation);
			this.Controls.Add(this.rdEvaluationPSD_);
			this.Controls.Add(this.rdActivatePSD_);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucWelcome";
			this.Size = new System.Drawing.Size(446, 186);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
