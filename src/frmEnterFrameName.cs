using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Asks for the name of a frame or slide that was just copied with CTRL and drag. The caller
	/// reads ObjectName after the dialog closes: an empty string means the copy was cancelled and
	/// the caller removes it again.
	/// </summary>
	public class frmEnterFrameName : Form
	{
		/// <summary>
		/// Frames whose names a new frame name must not repeat (Type 0).
		/// </summary>
		public ArrayList ListFrames;

		/// <summary>
		/// Slides whose names a new slide name must not repeat (Type 1).
		/// </summary>
		public ArrayList ListSlides;

		/// <summary>
		/// 0 names a frame, 1 names a slide.
		/// </summary>
		public int Type;

		/// <summary>
		/// The accepted name, trimmed. It stays "" when the dialog is closed by Cancel or the
		/// window box.
		/// </summary>
		public string ObjectName;

		private IContainer components;
		private Panel panel1;
		private Label label1;
		private TextBox txtName;
		private Button butOK;
		private Button butCancel;

		public frmEnterFrameName()
		{
			InitializeComponent();
			Type = 0;
			ObjectName = "";
		}

		private void frmEnterFrameName_Load(object sender, EventArgs e)
		{
			if (Type == 1)
			{
				base.Text = "Copying slide";
				label1.Text = "Name of the new slide";
			}
			else
			{
				base.Text = "Copying frame";
				label1.Text = "Name of the new frame";
			}
			txtName.Text = "";
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			if (name == "")
			{
				MessageBox.Show("Please enter a name!", "Warning");
				return;
			}
			// The copy is already in the list under the name of its original, so every entry,
			// the copy included, must differ from the new name.
			if (!isUniqueName(name))
			{
				if (Type == 1)
				{
					MessageBox.Show("Please enter a unique slide name!", "Warning");
				}
				else
				{
					MessageBox.Show("Please enter a unique frame name!", "Warning");
				}
				return;
			}
			ObjectName = name;
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			ObjectName = "";
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		private bool isUniqueName(string name)
		{
			if (Type == 1)
			{
				for (int i = 0; i < ListSlides.Count; i++)
				{
					if (name.CompareTo(((Slide)ListSlides[i]).Name) == 0)
					{
						return false;
					}
				}
			}
			else
			{
				for (int i = 0; i < ListFrames.Count; i++)
				{
					if (name.CompareTo(((PFrame)ListFrames[i]).Name) == 0)
					{
						return false;
					}
				}
			}
			return true;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEnterFrameName));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(380, 60);
			this.panel1.TabIndex = 0;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name of the new frame";
			this.txtName.Location = new System.Drawing.Point(150, 19);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(215, 20);
			this.txtName.TabIndex = 0;
			this.butOK.Location = new System.Drawing.Point(209, 66);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.butCancel.Location = new System.Drawing.Point(290, 66);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			base.AcceptButton = this.butOK;
			base.CancelButton = this.butCancel;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(378, 98);
			base.Controls.Add(this.butOK);
			base.Controls.Add(this.butCancel);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmEnterFrameName";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Copying frame";
			base.Load += new System.EventHandler(this.frmEnterFrameName_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
