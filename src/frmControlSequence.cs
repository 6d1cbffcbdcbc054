/*
 * Collects the settings for a new marker or background control: its shape, name, size, control
 * sequences, border pattern and a start cell on a grid. The caller fills the public fields before
 * the form loads. Load then reads the sequence and pattern lists from the XML configuration file.
 * When the user leaves the size box, the utility helper offers two candidate free cells, and a
 * typed position is checked again on leaving its box. OK or Apply builds the result into
 * conSequence from the current control values, converting the 1-based position shown on screen to
 * 0-based.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
	public class frmControlSequence : Form
	{
		/// <summary>
		/// Grid occupancy passed unchanged to the utility helper for both the candidate search and
		/// the manual position check.
		/// </summary>
		public char[,] GridTable;

		/// <summary>
		/// Passed only to the candidate searches, never to isReadyCell.
		/// </summary>
		public ArrayList ListSlides;

		/// <summary>
		/// The form's result, built by OK or Apply; it stays null if neither did so, and an earlier
		/// Apply keeps it set even when the form is closed with Cancel.
		/// </summary>
		public ControlSequence conSequence;

		/// <summary>
		/// Grid column count, passed with ArrayHeight as the bounds for every cell search and
		/// check.
		/// </summary>
		public int ArrayWidth;

		public int ArrayHeight;

		/// <summary>
		/// 0 gives the full marker layout, 1 gives the reduced background layout; it is also copied
		/// into ControlType of the result.
		/// </summary>
		public int Type;

		/// <summary>
		/// Path of the XML file read on Load; Load can write it back when it has no border pattern.
		/// </summary>
		public string ConfigurationFile;

		private utilities util;

		/// <summary>
		/// Set by Apply so that OK closes without rebuilding conSequence.
		/// </summary>
		private bool isApply;

		private IContainer components;

		private Button butOK;

		private TextBox txtColumn1;

		private TextBox txtRow1;

		private Label label10;

		private ComboBox cboBorderPattern;

		private TextBox numHeight;

		private Button butCancel;

		private Panel panel1;

		private GroupBox groupBox1;

		private Label label9;

		private Label label8;

		private ComboBox cboType;

		private ComboBox cboControlSequence1;

		private TextBox txtName;

		private Label label7;

		private TextBox numWidth;

		private Label label6;

		private Label label5;

		private Label label4;

		private Label label3;

		private Button butApply;

		private TextBox txtColumn2;

		private TextBox txtRow2;

		private Label label2;

		private Label label1;

		private RadioButton rdCell2;

		private RadioButton rdCell1;

		private Label lblInform;

		private ComboBox cboControlSequence2;

		private Label label11;

		private ComboBox cboControlSequence3;

		private Label label12;

		private ComboBox cboControlSequence4;

		private Label label13;

		private ComboBox cboControlSequence6;

		private Label label15;

		private ComboBox cboControlSequence5;

		private Label label14;

		/// <summary>
		/// Type defaults to 0, so the marker layout is used unless the caller sets Type before the
		/// form is shown.
		/// </summary>
		public frmControlSequence()
		{
			InitializeComponent();
			util = new utilities();
			isApply = false;
			Type = 0;
		}

		/// <summary>
		/// Runs once when the form is shown, so Type and ConfigurationFile must already be set; a
		/// missing file leaves every list empty.
		/// </summary>
		private void frmControlSequence_Load(object sender, EventArgs e)
		{
			if (File.Exists(ConfigurationFile))
			{
				XmlReader reader = XmlReader.Create(ConfigurationFile);
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.Load(reader);
				reader.Close();
				cboControlSequence1.Items.Clear();
				cboControlSequence2.Items.Clear();
				cboBorderPattern.Items.Clear();
				// Uses the node after the document's first node as the settings root. If the first
				// node is already the root element, this is null, nothing is read and nothing is
				// saved.
				XmlNode firstChild = xmlDocument.FirstChild.NextSibling;
				if (firstChild != null)
				{
					// Each controlSequence text is added to all six sequence lists, so the six
					// lists always hold the same items in file order.
					for (int i = 0; i < firstChild.ChildNodes.Count; i++)
					{
						if (firstChild.ChildNodes[i].Name.CompareTo("listControlSequence") == 0)
						{
							XmlNode child = firstChild.ChildNodes[i];
							for (int j = 0; j < child.ChildNodes.Count; j++)
							{
								if (child.ChildNodes[j].Name.CompareTo("controlSequence") == 0)
								{
									XmlNode node = child.ChildNodes[j];
									cboControlSequence1.Items.Add(node.InnerText);
									cboControlSequence2.Items.Add(node.InnerText);
									cboControlSequence3.Items.Add(node.InnerText);
									cboControlSequence4.Items.Add(node.InnerText);
									cboControlSequence5.Items.Add(node.InnerText);
									cboControlSequence6.Items.Add(node.InnerText);
								}
							}
						}
						if (firstChild.ChildNodes[i].Name.CompareTo("borderPattern") == 0)
						{
							XmlNode child2 = firstChild.ChildNodes[i];
							for (int j = 0; j < child2.ChildNodes.Count; j++)
							{
								if (child2.ChildNodes[j].Name.CompareTo("pattern") == 0)
								{
									XmlNode node2 = child2.ChildNodes[j];
									cboBorderPattern.Items.Add(node2.InnerText);
								}
							}
						}
					}
				}
				// With no pattern in the file, an "XY" pattern is written into the existing
				// borderPattern element, or into a new one appended as the root's last child, and
				// the file is saved. Then "XY" is also offered in the list.
				if (cboBorderPattern.Items.Count == 0)
				{
					if (firstChild != null)
					{
						int k;
						for (k = 0; k < firstChild.ChildNodes.Count && firstChild.ChildNodes[k].Name.CompareTo("borderPattern") != 0; k++)
						{
						}
						if (k == firstChild.ChildNodes.Count)
						{
							XmlNode newChild = xmlDocument.CreateElement("borderPattern");
							firstChild.AppendChild(newChild);
							XmlNode xmlNode = xmlDocument.CreateElement("pattern");
							xmlNode.InnerText = "XY";
							// LastChild is the borderPattern element appended just above.
							firstChild.LastChild.AppendChild(xmlNode);
						}
						else
						{
							XmlNode xmlNode2 = firstChild.ChildNodes[k];
							if (xmlNode2 != null)
							{
								XmlNode xmlNode3 = xmlDocument.CreateElement("pattern");
								xmlNode3.InnerText = "XY";
								xmlNode2.AppendChild(xmlNode3);
							}
						}
						xmlDocument.Save(ConfigurationFile);
					}
					cboBorderPattern.Items.Add("XY");
				}
			}
			// Index 0 is set only when there is at least one controlSequence entry. A missing file
			// or an empty list leaves no item selected.
			cboControlSequence1.SelectedIndex = cboControlSequence1.Items.Count > 0 ? 0 : -1;
			// List n starts on entry n-1 when it exists, otherwise on entry 0. With three entries,
			// lists 1 to 3 get indexes 0, 1 and 2, and lists 4 to 6 fall back to 0.
			if (cboControlSequence2.Items.Count > 1)
			{
				cboControlSequence2.SelectedIndex = 1;
			}
			else
			{
				cboControlSequence2.SelectedIndex = cboControlSequence2.Items.Count > 0 ? 0 : -1;
			}
			if (cboControlSequence3.Items.Count > 2)
			{
				cboControlSequence3.SelectedIndex = 2;
			}
			else
			{
				cboControlSequence3.SelectedIndex = cboControlSequence3.Items.Count > 0 ? 0 : -1;
			}
			if (cboControlSequence4.Items.Count > 3)
			{
				cboControlSequence4.SelectedIndex = 3;
			}
			else
			{
				cboControlSequence4.SelectedIndex = cboControlSequence4.Items.Count > 0 ? 0 : -1;
			}
			if (cboControlSequence5.Items.Count > 4)
			{
				cboControlSequence5.SelectedIndex = 4;
			}
			else
			{
				cboControlSequence5.SelectedIndex = cboControlSequence5.Items.Count > 0 ? 0 : -1;
			}
			if (cboControlSequence6.Items.Count > 5)
			{
				cboControlSequence6.SelectedIndex = 5;
			}
			else
			{
				cboControlSequence6.SelectedIndex = cboControlSequence6.Items.Count > 0 ? 0 : -1;
			}
			cboBorderPattern.Text = "XYZOUW";
			if (Type == 0)
			{
				base.Text = "Marker Control - Creating";
				cboControlSequence1.Visible = true;
				cboControlSequence2.Visible = true;
				cboControlSequence3.Visible = true;
				cboControlSequence4.Visible = true;
				cboControlSequence5.Visible = true;
				cboControlSequence6.Visible = true;
				cboBorderPattern.Visible = true;
				label5.Visible = true;
				label11.Visible = true;
				label8.Visible = true;
				lblInform.Location = new Point(10, 310);
				groupBox1.Location = new Point(13, 325);
				panel1.Size = new Size(395, 400);
				butOK.Location = new Point(140, 410);
				butCancel.Location = new Point(224, 410);
				butApply.Location = new Point(305, 410);
				base.Size = new Size(402, 490);
			}
			// The background layout hides every sequence and pattern control and moves the
			// position group and buttons up into a shorter form. A Type other than 0 or 1 keeps
			// the designer layout.
			if (Type == 1)
			{
				base.Text = "Background Control - Creating";
				cboControlSequence1.Visible = false;
				cboControlSequence2.Visible = false;
				cboControlSequence3.Visible = false;
				cboControlSequence4.Visible = false;
				cboControlSequence5.Visible = false;
				cboControlSequence6.Visible = false;
				cboBorderPattern.Visible = false;
				label5.Visible = false;
				label11.Visible = false;
				label8.Visible = false;
				label12.Visible = label13.Visible = label14.Visible = label15.Visible = false;
				lblInform.Location = new Point(13, 121);
				groupBox1.Location = new Point(13, 133);
				panel1.Size = new Size(396, 210);
				butOK.Location = new Point(146, 216);
				butCancel.Location = new Point(228, 216);
				butApply.Location = new Point(309, 216);
				base.Size = new Size(402, 275);
			}
			// Starts on the horizontal shape, so height is fixed at "1" and only width can be
			// edited.
			cboType.SelectedIndex = 0;
			numHeight.ReadOnly = true;
			numHeight.Enabled = false;
			rdCell1.Checked = true;
			// The position controls and OK/Apply stay hidden or disabled until a size box is left
			// and free space is found.
			VisiblePosition(false);
			butApply.Enabled = false;
			butOK.Enabled = false;
		}

		/// <summary>
		/// Exactly one dimension is editable, and the fixed one is reset to "1". Index 0 fixes
		/// height, index 1 fixes width. The designer gives the list only two items.
		/// </summary>
		private void cboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboType.SelectedIndex == 0)
			{
				numHeight.ReadOnly = true;
				numHeight.Enabled = false;
				numHeight.Text = "1";
				numWidth.ReadOnly = false;
				numWidth.Enabled = true;
			}
			if (cboType.SelectedIndex == 1)
			{
				numWidth.ReadOnly = true;
				numWidth.Enabled = false;
				numWidth.Text = "1";
				numHeight.ReadOnly = false;
				numHeight.Enabled = true;
			}
			if (cboType.SelectedIndex == 2)
			{
				numHeight.ReadOnly = false;
				numHeight.Enabled = true;
				numWidth.ReadOnly = false;
				numWidth.Enabled = true;
			}
		}

		/// <summary>
		/// Runs whenever the width box loses focus. An empty width or height becomes "1" before
		/// both are parsed; the KeyPress filter lets only digits and backspace be typed.
		/// </summary>
		private void numWidth_Leave(object sender, EventArgs e)
		{
			if (numWidth.Text == "")
			{
				numWidth.Text = "1";
			}
			if (numHeight.Text == "")
			{
				numHeight.Text = "1";
			}
			int num = Convert.ToInt32(numWidth.Text.Trim());
			int num2 = Convert.ToInt32(numHeight.Text.Trim());
			// The helpers take height before width. Each returns a free 0-based cell or null: one
			// scans left to right, the other top to bottom, both starting at cell (0, 0).
			Cell cell = util.FindReadyCell_FromLtoR(num2, num, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
			Cell cell2 = util.FindReadyCell_FromTtoB(num2, num, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
			// Both position rows are shown first, then any row whose search found nothing is
			// hidden again.
			VisiblePosition(true);
			if (cell != null)
			{
				butOK.Enabled = true;
				butApply.Enabled = true;
				// Shown 1-based: a found cell at numRow 0, numCol 4 appears as row 1, column 5.
				txtRow1.Text = (cell.numRow + 1).ToString();
				txtColumn1.Text = (cell.numCol + 1).ToString();
			}
			else
			{
				rdCell1.Visible = false;
				txtColumn1.Visible = false;
				txtRow1.Visible = false;
			}
			if (cell2 != null)
			{
				butOK.Enabled = true;
				butApply.Enabled = true;
				txtRow2.Text = (cell2.numRow + 1).ToString();
				txtColumn2.Text = (cell2.numCol + 1).ToString();
			}
			else
			{
				rdCell2.Visible = false;
				txtColumn2.Visible = false;
				txtRow2.Visible = false;
			}
			if (cell == null && cell2 == null)
			{
				butOK.Enabled = false;
				butApply.Enabled = false;
				VisiblePosition(false);
				lblInform.Text = "There is no space available for the selected width!";
			}
		}

		/// <summary>
		/// Same search and display as numWidth_Leave; only the failure message differs.
		/// </summary>
		private void numHeight_Leave(object sender, EventArgs e)
		{
			if (numWidth.Text == "")
			{
				numWidth.Text = "1";
			}
			if (numHeight.Text == "")
			{
				numHeight.Text = "1";
			}
			int num = Convert.ToInt32(numWidth.Text.Trim());
			int num2 = Convert.ToInt32(numHeight.Text.Trim());
			Cell cell = util.FindReadyCell_FromLtoR(num2, num, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
			Cell cell2 = util.FindReadyCell_FromTtoB(num2, num, GridTable, 0, 0, ArrayHeight, ArrayWidth, ListSlides);
			VisiblePosition(true);
			if (cell != null)
			{
				butOK.Enabled = true;
				butApply.Enabled = true;
				txtRow1.Text = (cell.numRow + 1).ToString();
				txtColumn1.Text = (cell.numCol + 1).ToString();
			}
			else
			{
				rdCell1.Visible = false;
				txtColumn1.Visible = false;
				txtRow1.Visible = false;
			}
			if (cell2 != null)
			{
				butOK.Enabled = true;
				butApply.Enabled = true;
				txtRow2.Text = (cell2.numRow + 1).ToString();
				txtColumn2.Text = (cell2.numCol + 1).ToString();
			}
			else
			{
				rdCell2.Visible = false;
				txtColumn2.Visible = false;
				txtRow2.Visible = false;
			}
			if (cell == null && cell2 == null)
			{
				butOK.Enabled = false;
				butApply.Enabled = false;
				VisiblePosition(false);
				lblInform.Text = "There is no space available for the selected height!";
			}
		}

		/// <summary>
		/// Shared Leave handler for all four position boxes. It re-checks whichever of the two
		/// position rows is selected against the current width and height, and enables OK/Apply
		/// only if the cell is free.
		/// </summary>
		private void txtRow1_Leave(object sender, EventArgs e)
		{
			int num = Convert.ToInt32(numWidth.Text.Trim());
			int num2 = Convert.ToInt32(numHeight.Text.Trim());
			Cell cell = new Cell();
			if (rdCell1.Checked)
			{
				cell = GetCellValue(1);
			}
			if (rdCell2.Checked)
			{
				cell = GetCellValue(2);
			}
			bool flag = util.isReadyCell(cell.numRow, cell.numCol, num2, num, GridTable, ArrayHeight, ArrayWidth);
			if (flag)
			{
				butOK.Enabled = true;
				butApply.Enabled = true;
				lblInform.Text = "Start Position";
			}
			else
			{
				butOK.Enabled = false;
				butApply.Enabled = false;
				// The message names width for the horizontal shape and height for any other shape.
				if (cboType.SelectedIndex == 0)
				{
					lblInform.Text = "There is no space available for the selected width!";
				}
				else
				{
					lblInform.Text = "There is no space available for the selected height!";
				}
			}
		}

		/// <summary>
		/// Reads position row 1 when type is 1 and row 2 otherwise, turning the 1-based text into a
		/// 0-based Cell. An empty box is written back as "0". Entries of 0 and 1 both give 0, and
		/// "3" gives 2.
		/// </summary>
		private Cell GetCellValue(int type)
		{
			Cell cell = new Cell();
			if (type == 1)
			{
				if (txtRow1.Text == "")
				{
					txtRow1.Text = "0";
				}
				if (txtColumn1.Text == "")
				{
					txtColumn1.Text = "0";
				}
				int num = int.Parse(txtRow1.Text.Trim());
				if (num > 0)
				{
					num--;
				}
				cell.numRow = num;
				int num2 = int.Parse(txtColumn1.Text.Trim());
				if (num2 > 0)
				{
					num2--;
				}
				cell.numCol = num2;
			}
			else
			{
				if (txtRow2.Text == "")
				{
					txtRow2.Text = "0";
				}
				if (txtColumn2.Text == "")
				{
					txtColumn2.Text = "0";
				}
				int num3 = int.Parse(txtRow2.Text.Trim());
				if (num3 > 0)
				{
					num3--;
				}
				cell.numRow = num3;
				int num4 = int.Parse(txtColumn2.Text.Trim());
				if (num4 > 0)
				{
					num4--;
				}
				cell.numCol = num4;
			}
			return cell;
		}

		/// <summary>
		/// Without an earlier Apply, the result is rebuilt from the controls. After Apply, the
		/// object built then is kept and later edits are ignored.
		/// </summary>
		private void butOK_Click(object sender, EventArgs e)
		{
			if (!isApply)
			{
				conSequence = new ControlSequence();
				conSequence.ControlType = Type;
				conSequence.Type = cboType.SelectedIndex;
				conSequence.Width = Convert.ToInt32(numWidth.Text.Trim());
				conSequence.Height = Convert.ToInt32(numHeight.Text.Trim());
				conSequence.Name = txtName.Text.Trim();
				conSequence.Sequence1 = cboControlSequence1.Text;
				conSequence.Sequence2 = cboControlSequence2.Text;
				conSequence.Sequence3 = cboControlSequence3.Text;
				conSequence.Sequence4 = cboControlSequence4.Text;
				conSequence.Sequence5 = cboControlSequence5.Text;
				conSequence.Sequence6 = cboControlSequence6.Text;
				conSequence.BorderPattern = cboBorderPattern.Text;
				Cell cellValue = new Cell();
				if (rdCell1.Checked)
				{
					cellValue = GetCellValue(1);
				}
				if (rdCell2.Checked)
				{
					cellValue = GetCellValue(2);
				}
				conSequence.StartRow = cellValue.numRow;
				conSequence.StartColumn = cellValue.numCol;
			}
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Builds the same result as OK but leaves the form open and disables Apply. A later
		/// successful size or position check enables Apply again.
		/// </summary>
		private void butApply_Click(object sender, EventArgs e)
		{
			conSequence = new ControlSequence();
			conSequence.ControlType = Type;
			conSequence.Type = cboType.SelectedIndex;
			conSequence.Width = Convert.ToInt32(numWidth.Text.Trim());
			conSequence.Height = Convert.ToInt32(numHeight.Text.Trim());
			conSequence.Name = txtName.Text.Trim();
			conSequence.Sequence1 = cboControlSequence1.Text;
			conSequence.Sequence2 = cboControlSequence2.Text;
			conSequence.Sequence3 = cboControlSequence3.Text;
			conSequence.Sequence4 = cboControlSequence4.Text;
			conSequence.Sequence5 = cboControlSequence5.Text;
			conSequence.Sequence6 = cboControlSequence6.Text;
			conSequence.BorderPattern = cboBorderPattern.Text;
			Cell cellValue = new Cell();
			if (rdCell1.Checked)
			{
				cellValue = GetCellValue(1);
			}
			if (rdCell2.Checked)
			{
				cellValue = GetCellValue(2);
			}
			conSequence.StartRow = cellValue.numRow;
			conSequence.StartColumn = cellValue.numCol;
			isApply = true;
			butApply.Enabled = false;
		}

		/// <summary>
		/// Attached to the width, height and all four position boxes; any typed character other
		/// than a digit or backspace is discarded.
		/// </summary>
		private void txtRow1_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar))
			{
				if (e.KeyChar != '\b')
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Shows or hides both candidate position rows together, radio buttons included.
		/// </summary>
		private void VisiblePosition(bool value)
		{
			rdCell1.Visible = value;
			rdCell2.Visible = value;
			txtColumn1.Visible = value;
			txtColumn2.Visible = value;
			txtRow1.Visible = value;
			txtRow2.Visible = value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It wires the four position boxes to one shared Leave handler and all
		/// six numeric boxes to one KeyPress filter. It gives the shape list two items, and its
		/// sizes and positions are overridden by the layout Load picks from Type.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmControlSequence));
			this.butOK = new System.Windows.Forms.Button();
			this.txtColumn1 = new System.Windows.Forms.TextBox();
			this.txtRow1 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cboBorderPattern = new System.Windows.Forms.ComboBox();
			this.numHeight = new System.Windows.Forms.TextBox();
			this.butCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cboControlSequence6 = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.cboControlSequence5 = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cboControlSequence4 = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cboControlSequence3 = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdCell2 = new System.Windows.Forms.RadioButton();
			this.rdCell1 = new System.Windows.Forms.RadioButton();
			this.txtColumn2 = new System.Windows.Forms.TextBox();
			this.txtRow2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblInform = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.cboControlSequence2 = new System.Windows.Forms.ComboBox();
			this.cboControlSequence1 = new System.Windows.Forms.ComboBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.butApply = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.butOK.Location = new System.Drawing.Point(144, 405);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.txtColumn1.Location = new System.Drawing.Point(269, 12);
			this.txtColumn1.Name = "txtColumn1";
			this.txtColumn1.Size = new System.Drawing.Size(67, 20);
			this.txtColumn1.TabIndex = 2;
			this.txtColumn1.Leave += new System.EventHandler(this.txtRow1_Leave);
			this.txtColumn1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRow1_KeyPress);
			this.txtRow1.BackColor = System.Drawing.SystemColors.Window;
			this.txtRow1.Location = new System.Drawing.Point(112, 12);
			this.txtRow1.Name = "txtRow1";
			this.txtRow1.Size = new System.Drawing.Size(67, 20);
			this.txtRow1.TabIndex = 1;
			this.txtRow1.Leave += new System.EventHandler(this.txtRow1_Leave);
			this.txtRow1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRow1_KeyPress);
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(209, 15);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(42, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Column";
			this.cboBorderPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBorderPattern.FormattingEnabled = true;
			this.cboBorderPattern.Location = new System.Drawing.Point(118, 270);
			this.cboBorderPattern.Name = "cboBorderPattern";
			this.cboBorderPattern.Size = new System.Drawing.Size(264, 21);
			this.cboBorderPattern.TabIndex = 6;
			this.numHeight.BackColor = System.Drawing.SystemColors.Window;
			this.numHeight.Location = new System.Drawing.Point(118, 88);
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(264, 20);
			this.numHeight.TabIndex = 3;
			this.numHeight.Leave += new System.EventHandler(this.numHeight_Leave);
			this.numHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRow1_KeyPress);
			this.butCancel.Location = new System.Drawing.Point(226, 405);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			this.panel1.Controls.Add(this.cboControlSequence6);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Controls.Add(this.cboControlSequence5);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.cboControlSequence4);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.cboControlSequence3);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.cboBorderPattern);
			this.panel1.Controls.Add(this.lblInform);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.cboType);
			this.panel1.Controls.Add(this.cboControlSequence2);
			this.panel1.Controls.Add(this.cboControlSequence1);
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.numHeight);
			this.panel1.Controls.Add(this.numWidth);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(395, 400);
			this.panel1.TabIndex = 0;
			this.cboControlSequence4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboControlSequence4.FormattingEnabled = true;
			this.cboControlSequence4.Location = new System.Drawing.Point(118, 195);
			this.cboControlSequence4.Name = "cboControlSequence4";
			this.cboControlSequence4.Size = new System.Drawing.Size(264, 21);
			this.cboControlSequence4.TabIndex = 25;
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(14, 198);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(87, 13);
			this.label13.TabIndex = 26;
			this.label13.Text = "                        O";
			this.cboControlSequence3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboControlSequence3.FormattingEnabled = true;
			this.cboControlSequence3.Location = new System.Drawing.Point(118, 170);
			this.cboControlSequence3.Name = "cboControlSequence3";
			this.cboControlSequence3.Size = new System.Drawing.Size(264, 21);
			this.cboControlSequence3.TabIndex = 23;
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(14, 173);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(86, 13);
			this.label12.TabIndex = 24;
			this.label12.Text = "                        Z";
			this.groupBox1.Controls.Add(this.rdCell2);
			this.groupBox1.Controls.Add(this.rdCell1);
			this.groupBox1.Controls.Add(this.txtColumn2);
			this.groupBox1.Controls.Add(this.txtColumn1);
			this.groupBox1.Controls.Add(this.txtRow2);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtRow1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Location = new System.Drawing.Point(13, 325);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(369, 70);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.rdCell2.AutoSize = true;
			this.rdCell2.Location = new System.Drawing.Point(21, 40);
			this.rdCell2.Name = "rdCell2";
			this.rdCell2.Size = new System.Drawing.Size(14, 13);
			this.rdCell2.TabIndex = 3;
			this.rdCell2.TabStop = true;
			this.rdCell2.UseVisualStyleBackColor = true;
			this.rdCell1.AutoSize = true;
			this.rdCell1.Location = new System.Drawing.Point(21, 15);
			this.rdCell1.Name = "rdCell1";
			this.rdCell1.Size = new System.Drawing.Size(14, 13);
			this.rdCell1.TabIndex = 0;
			this.rdCell1.TabStop = true;
			this.rdCell1.UseVisualStyleBackColor = true;
			this.txtColumn2.Location = new System.Drawing.Point(269, 37);
			this.txtColumn2.Name = "txtColumn2";
			this.txtColumn2.Size = new System.Drawing.Size(67, 20);
			this.txtColumn2.TabIndex = 5;
			this.txtColumn2.Leave += new System.EventHandler(this.txtRow1_Leave);
			this.txtColumn2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRow1_KeyPress);
			this.txtRow2.Location = new System.Drawing.Point(112, 37);
			this.txtRow2.Name = "txtRow2";
			this.txtRow2.Size = new System.Drawing.Size(67, 20);
			this.txtRow2.TabIndex = 4;
			this.txtRow2.Leave += new System.EventHandler(this.txtRow1_Leave);
			this.txtRow2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRow1_KeyPress);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(209, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Column";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(62, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Row";
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(62, 15);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "Row";
			this.lblInform.AutoSize = true;
			this.lblInform.Location = new System.Drawing.Point(10, 310);
			this.lblInform.Name = "lblInform";
			this.lblInform.Size = new System.Drawing.Size(68, 13);
			this.lblInform.TabIndex = 7;
			this.lblInform.Text = "Start position";
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(10, 273);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(101, 13);
			this.label8.TabIndex = 22;
			this.label8.Text = "Combination pattern";
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			this.cboType.Items.AddRange(new object[]
			{
				"Horizontal Bar",
				"Vertical Bar"
			});
			this.cboType.Location = new System.Drawing.Point(118, 15);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(264, 21);
			this.cboType.TabIndex = 0;
			this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
			this.cboControlSequence2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboControlSequence2.FormattingEnabled = true;
			this.cboControlSequence2.Location = new System.Drawing.Point(118, 145);
			this.cboControlSequence2.Name = "cboControlSequence2";
			this.cboControlSequence2.Size = new System.Drawing.Size(264, 21);
			this.cboControlSequence2.TabIndex = 5;
			this.cboControlSequence1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboControlSequence1.FormattingEnabled = true;
			this.cboControlSequence1.Location = new System.Drawing.Point(118, 120);
			this.cboControlSequence1.Name = "cboControlSequence1";
			this.cboControlSequence1.Size = new System.Drawing.Size(264, 21);
			this.cboControlSequence1.TabIndex = 4;
			this.txtName.Location = new System.Drawing.Point(118, 40);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(264, 20);
			this.txtName.TabIndex = 1;
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(13, 43);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 13);
			this.label7.TabIndex = 19;
			this.label7.Text = "Name";
			this.numWidth.BackColor = System.Drawing.SystemColors.Window;
			this.numWidth.Location = new System.Drawing.Point(118, 64);
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(264, 20);
			this.numWidth.TabIndex = 2;
			this.numWidth.Leave += new System.EventHandler(this.numWidth_Leave);
			this.numWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRow1_KeyPress);
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(13, 148);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(89, 13);
			this.label11.TabIndex = 10;
			this.label11.Text = "                         Y";
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(13, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 13);
			this.label6.TabIndex = 14;
			this.label6.Text = "Shape";
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(13, 123);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Control peptide X";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(13, 91);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(81, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Number of rows";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "Number of columns";
			this.butApply.Location = new System.Drawing.Point(307, 405);
			this.butApply.Name = "butApply";
			this.butApply.Size = new System.Drawing.Size(75, 23);
			this.butApply.TabIndex = 3;
			this.butApply.Text = "Apply";
			this.butApply.UseVisualStyleBackColor = true;
			this.butApply.Click += new System.EventHandler(this.butApply_Click);
			this.cboControlSequence5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboControlSequence5.FormattingEnabled = true;
			this.cboControlSequence5.Location = new System.Drawing.Point(118, 220);
			this.cboControlSequence5.Name = "cboControlSequence5";
			this.cboControlSequence5.Size = new System.Drawing.Size(264, 21);
			this.cboControlSequence5.TabIndex = 27;
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(14, 223);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(87, 13);
			this.label14.TabIndex = 28;
			this.label14.Text = "                        U";
			this.cboControlSequence6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboControlSequence6.FormattingEnabled = true;
			this.cboControlSequence6.Location = new System.Drawing.Point(118, 245);
			this.cboControlSequence6.Name = "cboControlSequence6";
			this.cboControlSequence6.Size = new System.Drawing.Size(264, 21);
			this.cboControlSequence6.TabIndex = 29;
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(14, 248);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(90, 13);
			this.label15.TabIndex = 30;
			this.label15.Text = "                        W";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(396, 462);
			base.Controls.Add(this.butOK);
			base.Controls.Add(this.butCancel);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.butApply);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmControlSequence";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Marker Control - Creating";
			base.Load += new System.EventHandler(this.frmControlSequence_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
