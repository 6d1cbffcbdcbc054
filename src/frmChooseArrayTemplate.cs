/*
 * Reads the templates from the configuration XML into ListArrayTemplate and listBox1, always
 * adding to both together, so a list box index is also an index into ListArrayTemplate.
 * ConfigurationFile must be set before the form loads. Load clears both lists, reads the file if
 * it exists and selects a default template. Choosing an entry shows its computed spot count. OK,
 * or a double-click on the list, copies the chosen template and its size into the public fields
 * and closes the form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
	/// <summary>
	/// Lets the user pick one of the array templates stored in ConfigurationFile (the array
	/// elements of its template element, read as frmArrayTemplateConfiguration reads them). After
	/// OK, Template is the chosen template and ArrayWidth and ArrayHeight its number of spot
	/// columns and rows; after Cancel, Template is null and both sizes are 0.
	/// </summary>
	public class frmChooseArrayTemplate : Form
	{
		public string ConfigurationFile;
		public int ArrayWidth;
		public int ArrayHeight;
		public ArrayTemplate Template;

		/// <summary>
		/// Parallel to listBox1.Items: entry i of one belongs to entry i of the other.
		/// </summary>
		private ArrayList ListArrayTemplate;

		private System.ComponentModel.IContainer components;
		private Label label1;
		private ListBox listBox1;
		private Label lblSize;
		private Button butOK;
		private Button butCancel;

		public frmChooseArrayTemplate()
		{
			InitializeComponent();
			ListArrayTemplate = new ArrayList();
			ArrayWidth = 0;
			ArrayHeight = 0;
		}

		private void frmChooseArrayTemplate_Load(object sender, EventArgs e)
		{
			ListArrayTemplate.Clear();
			listBox1.Items.Clear();
			// With no file both lists stay empty, nothing is selected, and OK only shows the
			// reminder message.
			if (File.Exists(ConfigurationFile))
			{
				ReadTemplates();
			}
			// The default template is offered first.
			for (int i = 0; i < ListArrayTemplate.Count; i++)
			{
				// The loop does not stop at the first match, so with several defaults the last one
				// is selected; the selection change also fills lblSize.
				if (((ArrayTemplate)ListArrayTemplate[i]).Default == 1)
				{
					listBox1.SelectedIndex = i;
				}
			}
		}

		private void ReadTemplates()
		{
			XmlReader reader = XmlReader.Create(ConfigurationFile);
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			reader.Close();
			// As in the other readers, the node after the XML declaration is the data root.
			XmlNode root = doc.FirstChild.NextSibling;
			if (root == null)
			{
				return;
			}
			foreach (XmlNode noTemplate in root.ChildNodes)
			{
				if (noTemplate.Name != "template")
				{
					continue;
				}
				foreach (XmlNode noArray in noTemplate.ChildNodes)
				{
					if (noArray.Name != "array")
					{
						continue;
					}
					ArrayTemplate at = new ArrayTemplate();
					// A missing type counts as 0, a layout of spot positions and pitches; any
					// other type describes pixels and printing units.
					at.Type = noArray.Attributes["type"] == null ? 0 : Convert.ToInt32(noArray.Attributes["type"].Value);
					// A missing or zero unit means millimetres, held in memory as micrometres.
					float scale = 1;
					if (noArray.Attributes["unit"] == null || Convert.ToInt32(noArray.Attributes["unit"].Value) == 0)
					{
						scale = 1000;
					}
					at.Name = noArray.Attributes["name"].Value;
					at.Default = Convert.ToInt32(noArray.Attributes["default"].Value);
					// With scale 1000 a width of 75.6 is stored as 75600; with a non-zero unit the
					// numbers are stored as written.
					at.SlideWidth = Length(noArray, "width", scale);
					at.SlideHeight = Length(noArray, "height", scale);
					at.WorkingAreaX = Length(noArray, "work_x", scale);
					at.WorkingAreaY = Length(noArray, "work_y", scale);
					at.WorkingAreaWidth = Length(noArray, "work_width", scale);
					at.WorkingAreaHeight = Length(noArray, "work_height", scale);
					if (at.Type == 0)
					{
						at.X0 = Length(noArray, "spot_x", scale);
						at.Y0 = Length(noArray, "spot_y", scale);
						at.DistantX = Length(noArray, "distant_x", scale);
						at.DistantY = Length(noArray, "distant_y", scale);
						at.SpotDiameter = Length(noArray, "spot_diameter", scale);
					}
					else
					{
						at.WorkingAreaWidthP = Number(noArray, "work_width_pixel");
						at.WorkingAreaHeightP = Number(noArray, "work_height_pixel");
						at.PixelWidth = Length(noArray, "pixel_width", scale);
						at.PixelHeight = Length(noArray, "pixel_height", scale);
						at.SpotShape = Number(noArray, "spot_shape");
						at.SpotWidth = Number(noArray, "spot_width");
						at.SpotHeight = Number(noArray, "spot_height");
						at.SpotHorizontalStart = Number(noArray, "spot_horizontal_start");
						at.SpotHorizontalPixels = Number(noArray, "spot_horizontal_pixels");
						at.SpotVerticalStart = Number(noArray, "spot_vertical_start");
						at.SpotVerticalPixels = Number(noArray, "spot_vertical_pixels");
						// Every child of the array element is read as a printing unit, without the
						// name check the outer loops make.
						foreach (XmlNode noUnit in noArray.ChildNodes)
						{
							PrintingUnit pu = new PrintingUnit();
							pu.Name = noUnit.Attributes["name"].Value;
							pu.SpotHorizontalStart = Number(noUnit, "spot_horizontal_start");
							pu.SpotHorizontalPixels = Number(noUnit, "spot_horizontal_pixels");
							pu.SpotVerticalStart = Number(noUnit, "spot_vertical_start");
							pu.SpotVerticalPixels = Number(noUnit, "spot_vertical_pixels");
							at.ListPrintingUnits.Add(pu);
						}
					}
					ListArrayTemplate.Add(at);
					// The " - Default" suffix changes only the shown text, not the template's
					// name.
					listBox1.Items.Add(at.Default == 1 ? at.Name + " - Default" : at.Name);
				}
			}
		}

		private static float Length(XmlNode node, string name, float scale)
		{
			return Convert.ToSingle(node.Attributes[name].Value) * scale;
		}

		private static int Number(XmlNode node, string name)
		{
			return Convert.ToInt32(node.Attributes[name].Value);
		}

		/// <summary>
		/// The spot columns and rows of a template, counted as the designer counts them when it
		/// loads the default template: working area over spot pitch, or pixels over spot pixels.
		/// </summary>
		private static Size ArraySize(ArrayTemplate at)
		{
			if (at.Type == 0)
			{
				// Convert.ToInt32 rounds to the nearest whole number: a working area of 72000 over
				// a pitch of 900 gives 80 columns, and 72500 over 900 (80.56) gives 81.
				return new Size(Convert.ToInt32(at.WorkingAreaWidth / at.DistantX), Convert.ToInt32(at.WorkingAreaHeight / at.DistantY));
			}
			// Integer division truncates here: 1000 pixels over spots 12 pixels wide gives 83
			// columns.
			return new Size(at.WorkingAreaWidthP / at.SpotWidth, at.WorkingAreaHeightP / at.SpotHeight);
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			lblSize.Text = "";
			// SelectedIndex is -1 when nothing is selected, for example after Load has cleared the
			// list.
			if (listBox1.SelectedIndex != -1)
			{
				Size size = ArraySize((ArrayTemplate)ListArrayTemplate[listBox1.SelectedIndex]);
				lblSize.Text = "Array size: " + size.Width + " x " + size.Height + " spots";
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// A double-click on the list reaches this check too, even when it selects nothing.
			if (listBox1.SelectedIndex == -1)
			{
				MessageBox.Show("Please choose an array template!", "Array template");
				return;
			}
			Template = (ArrayTemplate)ListArrayTemplate[listBox1.SelectedIndex];
			Size size = ArraySize(Template);
			ArrayWidth = size.Width;
			ArrayHeight = size.Height;
			// DialogResult is not set on either button, so ShowDialog returns Cancel in both
			// cases; only Template and the two sizes show that OK was pressed.
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseArrayTemplate));
			this.label1 = new Label();
			this.listBox1 = new ListBox();
			this.lblSize = new Label();
			this.butOK = new Button();
			this.butCancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(110, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "List of Array templates";
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new Point(12, 30);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new Size(300, 134);
			this.listBox1.TabIndex = 1;
			this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
			this.listBox1.DoubleClick += new EventHandler(this.butOK_Click);
			// 
			// lblSize
			// 
			this.lblSize.AutoSize = true;
			this.lblSize.Location = new Point(12, 172);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new Size(0, 13);
			this.lblSize.TabIndex = 2;
			// 
			// butOK
			// 
			this.butOK.Location = new Point(156, 195);
			this.butOK.Name = "butOK";
			this.butOK.Size = new Size(75, 23);
			this.butOK.TabIndex = 3;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.Location = new Point(237, 195);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(75, 23);
			this.butCancel.TabIndex = 4;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new EventHandler(this.butCancel_Click);
			// 
			// frmChooseArrayTemplate
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new Size(324, 230);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.lblSize);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChooseArrayTemplate";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Array template";
			this.Load += new EventHandler(this.frmChooseArrayTemplate_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
