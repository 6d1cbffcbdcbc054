using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ValnoNo.common
{
	public partial class ucProductActivation : UserControl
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
		private Label lblSerialNumber;
		private TextBox txtSerialNumber;
		private Label lblFirstName;
		private TextBox txtFirstName;
		private Label lblLastName;
		private TextBox txtLastName;
		private Label lblOrganization;
		private TextBox txtOrganization;
		private Label lblEmailAddress;
		private TextBox txtEmailAddress;
		private LinkLabel lblPerchaseSerialNumber;
		private void InitializeComponent()
		{
			this.lblSerialNumber = new Label();
			this.txtSerialNumber = new TextBox();
			this.lblFirstName = new Label();
			this.txtFirstName = new TextBox();
			this.lblLastName = new Label();
			this.txtLastName = new TextBox();
			this.lblOrganization = new Label();
			this.txtOrganization = new TextBox();
			this.lblEmailAddress = new Label();
			this.txtEmailAddress = new TextBox();
			this.lblPerchaseSerialNumber = new LinkLabel();
			this.SuspendLayout();
			// 
			//lblSerialNumber
			// 
			this.lblSerialNumber.AutoSize = true;
			this.lblSerialNumber.Location = new System.Drawing.Point(13, 10);
			this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(41, 15);
			this.lblSerialNumber.TabIndex = 0;
			this.lblSerialNumber.Text = "label1";
			// 
			//txtSerialNumber
			// 
			this.txtSerialNumber.Location = new System.Drawing.Point(134, 7);
			this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new System.Drawing.Size(296, 21);
			this.txtSerialNumber.TabIndex = 0;
			// 
			//lblFirstName
			// 
			this.lblFirstName.AutoSize = true;
			this.lblFirstName.Location = new System.Drawing.Point(12, 40);
			this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(41, 15);
			this.lblFirstName.TabIndex = 0;
			this.lblFirstName.Text = "label1";
			// 
			//txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(134, 37);
			this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(296, 21);
			this.txtFirstName.TabIndex = 1;
			// 
			//lblLastName
			// 
			this.lblLastName.AutoSize = true;
			this.lblLastName.Location = new System.Drawing.Point(13, 70);
			this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(41, 15);
			this.lblLastName.TabIndex = 0;
			this.lblLastName.Text = "label1";
			// 
			//txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(134, 67);
			this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(296, 21);
			this.txtLastName.TabIndex = 2;
			// 
			//lblOrganization
			// 
			this.lblOrganization.AutoSize = true;
			this.lblOrganization.Location = new System.Drawing.Point(13, 100);
			this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(41, 15);
			this.lblOrganization.TabIndex = 0;
			this.lblOrganization.Text = "label1";
			// 
			//txtOrganization
			// 
			this.txtOrganization.Location = new System.Drawing.Point(134, 97);
			this.txtOrganization.Name = "txtOrganization";
            this.txtOrganization.Size = new System.Drawing.Size(296, 21);
			this.txtOrganization.TabIndex = 3;
			// 
			//lblEmailAddress
			// 
			this.lblEmailAddress.AutoSize = true;
			this.lblEmailAddress.Location = new System.Drawing.Point(13, 130);
			this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(41, 15);
			this.lblEmailAddress.TabIndex = 0;
			this.lblEmailAddress.Text = "label1";
			// 
			//txtEmailAddress
			// 
			this.txtEmailAddress.Location = new System.Drawing.Point(134, 127);
			this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(296, 21);
			this.txtEmailAddress.TabIndex = 4;
			// 
			//lblPerchaseSerialNumber
			// 
			this.lblPerchaseSerialNumber.AutoSize = true;
			this.lblPerchaseSerialNumber.LinkArea = new LinkArea(6, 4);
			this.lblPerchaseSerialNumber.Location = new System.Drawing.Point(15, 160);
			this.lblPerchaseSerialNumber.Name = "lblPerchaseSerialNumber";
            this.lblPerchaseSerialNumber.Size = new System.Drawing.Size(38, 19);
			this.lblPerchaseSerialNumber.TabIndex = 5;
			this.lblPerchaseSerialNumber.Text = "label1";
			this.lblPerchaseSerialNumber.UseCompatibleTextRendering = true;
			this.lblPerchaseSerialNumber.LinkClicked += new
				 LinkLabelLinkClickedEventHandler(lblPerchaseSerialNumber_LinkClicked);
			// 
			//ucProductActivation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lblPerchaseSerialNumber);
			this.Controls.Add(this.txtEmailAddress);
			this.Controls.Add(this.lblEmailAddress);
			this.Controls.Add(this.txtOrganization);
			this.Controls.Add(this.lblOrganization);
			this.Controls.Add(this.txtLastName);
			this.Controls.Add(this.lblLastName);
			this.Controls.Add(this.txtFirstName);
			this.Controls.Add(this.lblFirstName);
			this.Controls.Add(this.txtSerialNumber);
			this.Controls.Add(this.lblSerialNumber);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucProductActivation";
            this.Size = new System.Drawing.Size(446, 186);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
