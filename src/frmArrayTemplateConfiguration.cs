/*
 * A Windows Forms dialog that keeps a list of array templates in an XML configuration file and
 * lets the user add, edit, copy, remove and pick a default template. On load, every "array"
 * element under the file's "template" element becomes an entry in ListArrayTemplate and a label in
 * listBox1 at the same index; every handler indexes one list by the other's position, so the two
 * must stay aligned. Two editor controls share panel1, one for spot-based and one for pixel-based
 * templates, and the combo box index picks between them and equals the template's Type. Each
 * change rewrites the whole "template" element from ListArrayTemplate through SaveToFile. The
 * isEdit, saved and oldSelectedIndex fields let checkChanged decide whether to offer saving the
 * editor before it is cleared, switched or closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.IO;

namespace ValnoNo
{
	/// <summary>
	/// Holds the template list in memory and on disk; the public slide and spot fields below are
	/// not read or written by any code in this class.
	/// </summary>
	public class frmArrayTemplateConfiguration : Form
	{
		private IContainer components;
		private Label label2;
		private Button butAdd;
		private Button butClose;
		private Button butRemove;
		private Button butNew;
		private Button butDefault;
		private ListBox listBox1;
		private Label label1;
		private ComboBox cboSynthesizerType;

		public int ArrayWidth;
		public int ArrayHeight;
		public float SlideWidth;
		public float SlideHeight;
		public float X0;
		public float Y0;
		public float DistantX;
		public float DistantY;
		public float SpotDiameter;
		public float WorkingAreaX;
		public float WorkingAreaY;
		public float WorkingAreaWidth;
		public float WorkingAreaHeight;

		/// <summary>
		/// Read from the "default_type" attribute of the template element and written back on every
		/// save; on load it becomes the combo box index, so 0 opens the spot editor and 1 opens the
		/// pixel editor.
		/// </summary>
		private int default_type = 0;
		/// <summary>
		/// Must be set before the form is shown. Load skips reading when the file is missing, but
		/// SaveToFile opens it with no such check, so the file has to exist before any save.
		/// </summary>
		public string ConfigurationFile;
		/// <summary>
		/// True while the editor shows a template picked from the list, so Add/Save replaces that
		/// entry instead of appending a new one; ClearAll resets it.
		/// </summary>
		private bool isEdit;
		/// <summary>
		/// While not editing, checkChanged reports a change only when this is false; Save As and
		/// the printing-units dialog set it false after their own save.
		/// </summary>
		private bool saved;
		private Panel panel1;
		private System.Collections.ArrayList nodeCollection;
        /// <summary>
        /// Index of the template last loaded into the editor. SaveCurrentConfiguration and
        /// checkChanged use it rather than listBox1.SelectedIndex because, inside
        /// SelectedIndexChanged, the selection already points at the newly clicked entry.
        /// </summary>
        private int oldSelectedIndex;
		/// <summary>
		/// Parallel to listBox1.Items: entry i here is the template whose label is item i there.
		/// </summary>
		public ArrayList ListArrayTemplate;
		private Button butPrintingUnits;

		/// <summary>
		/// Both editors are created in Load at the same spot in panel1; only the one matching the
		/// combo box index is visible.
		/// </summary>
		private ucArrayTemplateSpot ucSpotTemplate;
		private ucArrayTemplatePixel ucPixelTemplate;
        private Button butSaveAs;

		public frmArrayTemplateConfiguration()
		{
			nodeCollection = new System.Collections.ArrayList();
			InitializeComponent();
		}

		/// <summary>
		/// The order matters: the list must exist before the file is parsed into it, and both
		/// editors must exist before the combo index is set, because that fires the handler that
		/// shows one of them.
		/// </summary>
		private void frmArrayTemplateConfiguration_Load(object sender, EventArgs e)
		{
			// Reset on every load, so showing the same form again re-reads the file rather than
			// keeping stale entries.
			ListArrayTemplate = new ArrayList();
			isEdit = false;
			saved = true;
            oldSelectedIndex = -1;
			if (File.Exists(ConfigurationFile))
			{
				
				// When the file is missing, the list stays empty and no default_type is read, so
				// the spot editor opens.
				GetListArrayTemplate(ConfigurationFile);
			}
			// The editor sizes pass through Scaled because these controls are added in code after
			// the designer's font scaling has already sized the form.
			ucSpotTemplate = new ucArrayTemplateSpot();
			ucSpotTemplate.Location = new Point(2, 2);
			ucSpotTemplate.Size = Scaled(420, 281);
			panel1.Controls.Add(ucSpotTemplate);

			ucPixelTemplate = new ucArrayTemplatePixel();
			ucPixelTemplate.Location = new Point(2, 2);
			ucPixelTemplate.Size = Scaled(420, 388);
			panel1.Controls.Add(ucPixelTemplate);
			// The pixel editor and its printing-units button start hidden; the combo handler fired
			// below decides which view stays.
			ucPixelTemplate.Visible = false;
			butPrintingUnits.Visible = false;
			label2.Location = new Point(15, 304);
			listBox1.Location = new Point(12, 320);
			// The combo box starts with no selection, so this assignment always fires
			// cboSynthesizerType_SelectedIndexChanged and lays the form out; a default_type other
			// than 0 or 1 makes it throw.
			cboSynthesizerType.SelectedIndex = default_type;
		}

		/// <summary>
		/// Parses the configuration file into ListArrayTemplate and adds a matching label to
		/// listBox1 for each template, in file order. Both lists are only appended to, so they are
		/// expected to be empty on entry, as Load makes them.
		/// </summary>
		private void GetListArrayTemplate(string filename)
		{
			XmlReader reader = XmlReader.Create(filename);
			XmlDocument xmlRoot = new XmlDocument();
			xmlRoot.Load(reader);
			reader.Close();
			// The data root is taken as the document's second top-level node, which relies on the
			// first one being the XML declaration; if there is no second node, nothing is loaded.
			XmlNode xmlDataRoot = xmlRoot.FirstChild.NextSibling;
			
			if (xmlDataRoot != null)
			{
				int i = 0;
				for (i = 0; i < xmlDataRoot.ChildNodes.Count; i++)
				{
					// Every child named "template" is scanned, so with several of them their
					// arrays are all loaded and the last default_type seen wins.
					if (xmlDataRoot.ChildNodes[i].Name.CompareTo("template") == 0)
					{
						XmlNode noTemplate = xmlDataRoot.ChildNodes[i];
						if (noTemplate.Attributes["default_type"] != null) 
						{
							default_type = Convert.ToInt32(noTemplate.Attributes["default_type"].Value);
						}
						for (int j = 0; j < noTemplate.ChildNodes.Count; j++)
						{
							if (noTemplate.ChildNodes[j].Name.CompareTo("array") == 0) 
							{
								XmlNode noArray = noTemplate.ChildNodes[j];
								ArrayTemplate at = new ArrayTemplate();
								
                                // A missing "type" attribute means a spot-based template (0); any
                                // nonzero value takes the pixel-based branch below.
                                int type = 0;
                                if (noArray.Attributes["type"] != null)
                                {
                                    type = Convert.ToInt32(noArray.Attributes["type"].Value);
                                }
                                
                                // A missing "unit" attribute counts as unit 0, whose values are
                                // multiplied by 1000; SaveToFile always writes unit="1", so values
                                // are not scaled again on the next load.
                                int unit = 0;
                                if (noArray.Attributes["unit"] != null)
                                {
                                    unit = Convert.ToInt32(noArray.Attributes["unit"].Value);
                                }
                                // Example: with unit 0, width="25" becomes SlideWidth 25000; with
                                // unit 1 it stays 25.
                                float change_to_micrometer = (float)1.0;
                                if (unit == 0)
                                    change_to_micrometer *= (float)1000.0;

                                // Every attribute read in these branches is required: a missing
                                // one makes Attributes[...] return null and the read throws.
                                // Numbers are parsed with the current culture, the same culture
                                // float.ToString uses when SaveToFile writes them.
                                if (type == 0)
                                {
                                    at.Type = type;
                                    at.Name = noArray.Attributes["name"].Value;
                                    at.SlideWidth = Convert.ToSingle(noArray.Attributes["width"].Value) * change_to_micrometer;
                                    at.SlideHeight = Convert.ToSingle(noArray.Attributes["height"].Value) * change_to_micrometer;
                                    at.WorkingAreaX = Convert.ToSingle(noArray.Attributes["work_x"].Value) * change_to_micrometer;
                                    at.WorkingAreaY = Convert.ToSingle(noArray.Attributes["work_y"].Value) * change_to_micrometer;
                                    at.WorkingAreaWidth = Convert.ToSingle(noArray.Attributes["work_width"].Value) * change_to_micrometer;
                                    at.WorkingAreaHeight = Convert.ToSingle(noArray.Attributes["work_height"].Value) * change_to_micrometer;
                                    at.X0 = Convert.ToSingle(noArray.Attributes["spot_x"].Value) * change_to_micrometer;
                                    at.Y0 = Convert.ToSingle(noArray.Attributes["spot_y"].Value) * change_to_micrometer;
                                    at.DistantX = Convert.ToSingle(noArray.Attributes["distant_x"].Value) * change_to_micrometer;
                                    at.DistantY = Convert.ToSingle(noArray.Attributes["distant_y"].Value) * change_to_micrometer;
                                    at.SpotDiameter = Convert.ToSingle(noArray.Attributes["spot_diameter"].Value) * change_to_micrometer;
                                }
                                else
                                {
                                    // Pixel-based templates keep pixel counts as integers and
                                    // scale only the physical sizes (slide, working area, pixel
                                    // width and height) by the unit factor.
                                    at.Type = type;
                                    at.Name = noArray.Attributes["name"].Value;
                                    at.SlideWidth = Convert.ToSingle(noArray.Attributes["width"].Value) * change_to_micrometer;
                                    at.SlideHeight = Convert.ToSingle(noArray.Attributes["height"].Value) * change_to_micrometer;
                                    at.WorkingAreaX = Convert.ToSingle(noArray.Attributes["work_x"].Value) * change_to_micrometer;
                                    at.WorkingAreaY = Convert.ToSingle(noArray.Attributes["work_y"].Value) * change_to_micrometer;
                                    at.WorkingAreaWidth = Convert.ToSingle(noArray.Attributes["work_width"].Value) * change_to_micrometer;
                                    at.WorkingAreaHeight = Convert.ToSingle(noArray.Attributes["work_height"].Value) * change_to_micrometer;
                                    // Pixel counts are never multiplied by the unit factor, since
                                    // they are counts and not lengths.
                                    at.WorkingAreaWidthP = Convert.ToInt32(noArray.Attributes["work_width_pixel"].Value);
                                    at.WorkingAreaHeightP = Convert.ToInt32(noArray.Attributes["work_height_pixel"].Value);
                                    at.PixelWidth = Convert.ToSingle(noArray.Attributes["pixel_width"].Value) * change_to_micrometer;
                                    at.PixelHeight = Convert.ToSingle(noArray.Attributes["pixel_height"].Value) * change_to_micrometer;
                                    at.SpotShape = Convert.ToInt32(noArray.Attributes["spot_shape"].Value);
                                    at.SpotWidth = Convert.ToInt32(noArray.Attributes["spot_width"].Value);
                                    at.SpotHeight = Convert.ToInt32(noArray.Attributes["spot_height"].Value);
                                    at.SpotHorizontalStart = Convert.ToInt32(noArray.Attributes["spot_horizontal_start"].Value);
                                    at.SpotHorizontalPixels = Convert.ToInt32(noArray.Attributes["spot_horizontal_pixels"].Value);
                                    at.SpotVerticalStart = Convert.ToInt32(noArray.Attributes["spot_vertical_start"].Value);
                                    at.SpotVerticalPixels = Convert.ToInt32(noArray.Attributes["spot_vertical_pixels"].Value);

                                    // Each child node of the array element is read as a printing
                                    // unit, whatever its element name, and each must carry all
                                    // five attributes.
                                    at.ListPrintingUnits.Clear();
                                    for (int k = 0; k < noArray.ChildNodes.Count; k++)
                                    {
                                        XmlNode noPrintingUnit = noArray.ChildNodes[k];
                                        PrintingUnit printingUnit = new PrintingUnit();
                                        printingUnit.Name = noPrintingUnit.Attributes["name"].Value;
                                         
                                        printingUnit.SpotHorizontalStart = Convert.ToInt32(noPrintingUnit.Attributes["spot_horizontal_start"].Value);
                                        printingUnit.SpotHorizontalPixels = Convert.ToInt32(noPrintingUnit.Attributes["spot_horizontal_pixels"].Value);
                                        printingUnit.SpotVerticalStart = Convert.ToInt32(noPrintingUnit.Attributes["spot_vertical_start"].Value);
                                        printingUnit.SpotVerticalPixels = Convert.ToInt32(noPrintingUnit.Attributes["spot_vertical_pixels"].Value);
                                        at.ListPrintingUnits.Add(printingUnit);
                                    }
                                    // The spot geometry of a pixel template is not stored in the
                                    // file; it is derived here on each load. Example:
                                    // SpotHorizontalStart 3 and PixelWidth 10 give X0 30;
                                    // SpotWidth 4 gives DistantX and SpotDiameter 40.
                                    at.X0 = at.SpotHorizontalStart * at.PixelWidth;
                                    at.Y0 = at.SpotVerticalStart *at.PixelHeight;
                                    at.DistantX = at.SpotWidth * at.PixelWidth;
                                    at.DistantY = at.SpotHeight * at.PixelHeight;
                                    at.SpotDiameter = at.SpotWidth * at.PixelWidth;
                                }
                                // The "default" attribute is required for both types; 1 marks the
                                // default template.
                                at.Default = Convert.ToInt32(noArray.Attributes["default"].Value);
                                ListArrayTemplate.Add(at);

                                // The label is the name, plus " - Default" for the default
                                // template; butDefault_Click builds labels the same way.
                                string itemName = "";
                                itemName += at.Name;
                                if (at.Default == 1)
                                    itemName += " - Default";
                                listBox1.Items.Add(itemName);
                            }
						}
					}
				}
			}
		}

		private bool isAldreadyInList(ArrayTemplate at, ArrayList listTemplate)
		{
			bool found = false;
			for (int i = 0; i < listTemplate.Count; i++)
			{
				ArrayTemplate at2 = (ArrayTemplate) listTemplate[i];
				if (at2.isEqual(at))
				{
					found = true;
					return found;
				}
			}
			return found;
		}

		private void butClose_Click(object sender, EventArgs e)
		{
			// Closing raises FormClosing, where unsaved editor changes are offered for saving.
			Close();
		}

		/// <summary>
		/// Adds the editor's contents as a new template or, in edit mode, replaces the selected
		/// one. In both cases the file is rewritten and the editor is cleared.
		/// </summary>
		private void butAdd_Click(object sender, EventArgs e)
		{
            // Only the visible editor, chosen by the combo index, is checked and read.
            if (cboSynthesizerType.SelectedIndex == 0)
            {
                if (!ucSpotTemplate.isFullFill())
                {
                    MessageBox.Show("Please fill all the value to create an array template!", "Warning");
                    return;
                }
            }
            else
            {
                if (!ucPixelTemplate.isFullFill())
                {
                    MessageBox.Show("Please fill all the value to create an array template!", "Warning");
                    return;
                }
            }
            // New templates always start with Default 0; in edit mode the flag is carried over
            // from the replaced template further down.
            ArrayTemplate at = new ArrayTemplate();
            if (cboSynthesizerType.SelectedIndex == 0)
            {
                at.Type = 0;
                at.Name = ucSpotTemplate.ArrayName;
                at.SlideWidth = ucSpotTemplate.ArrayWidth;
                at.SlideHeight = ucSpotTemplate.ArrayHeight;
                at.WorkingAreaX = ucSpotTemplate.WorkingAreaX;
                at.WorkingAreaY = ucSpotTemplate.WorkingAreaY;
                at.WorkingAreaWidth = ucSpotTemplate.WorkingAreaWidth;
                at.WorkingAreaHeight = ucSpotTemplate.WorkingAreaHeight;
                at.X0 = ucSpotTemplate.X0;
                at.Y0 = ucSpotTemplate.Y0;
                at.DistantX = ucSpotTemplate.DistantX;
                at.DistantY = ucSpotTemplate.DistantY;
                at.SpotDiameter = ucSpotTemplate.SpotDiameter;
                at.Default = 0;
            }
            else
            {
                at.Type = 1;
                at.Name = ucPixelTemplate.ArrayName;
                at.SlideWidth = ucPixelTemplate.ArrayWidth;
                at.SlideHeight = ucPixelTemplate.ArrayHeight;
                at.WorkingAreaX = ucPixelTemplate.WorkingAreaX;
                at.WorkingAreaY = ucPixelTemplate.WorkingAreaY;
                // The pixel editor's physical working-area size is derived from its pixel counts.
                // Example: 100 pixels of width 10 give WorkingAreaWidth 1000.
                at.WorkingAreaWidth = ucPixelTemplate.WorkingAreaWidthP * ucPixelTemplate.PixelWidth;
                at.WorkingAreaHeight = ucPixelTemplate.WorkingAreaHeightP * ucPixelTemplate.PixelHeight;
                at.WorkingAreaWidthP = ucPixelTemplate.WorkingAreaWidthP;
                at.WorkingAreaHeightP = ucPixelTemplate.WorkingAreaHeightP;
                at.PixelWidth = ucPixelTemplate.PixelWidth;
                at.PixelHeight = ucPixelTemplate.PixelHeight;
                at.SpotShape = ucPixelTemplate.SpotShape;
                at.SpotWidth = ucPixelTemplate.SpotWidth;
                at.SpotHeight = ucPixelTemplate.SpotHeight;
                at.SpotHorizontalStart = ucPixelTemplate.SpotHorizontalStart;
                at.SpotHorizontalPixels = ucPixelTemplate.SpotHorizontalPixels;
                at.SpotVerticalStart = ucPixelTemplate.SpotVerticalStart;
                at.SpotVerticalPixels = ucPixelTemplate.SpotVerticalPixels;
                at.Default = 0;
            }

            // Both checks apply to new and edited templates alike; failing either returns before
            // any list or file change.
            if (at.WorkingAreaX < 0 || at.WorkingAreaY < 0)
            {
                MessageBox.Show("Start X and Start Y of Working area must be positive number!");
                return;
            }
			// Example: SlideWidth 25000, WorkingAreaX 2000 and WorkingAreaWidth 24000 reach 26000,
			// which is over 25000, so the template is rejected.
			if ((at.WorkingAreaX + at.WorkingAreaWidth) > at.SlideWidth ||
				(at.WorkingAreaY + at.WorkingAreaHeight) > at.SlideHeight )
			{
				MessageBox.Show("Working area must be smaller than Array!", "Error");
				return;
			}
            string itemName = "";
            itemName += at.Name;
						
			// New-template path: each stored template is compared with CompareTo, and a zero
			// result counts as a duplicate. The loop is bounded by the list box count, which
			// relies on the two lists having the same length.
			if (isEdit == false)
			{
				int i = 0;
				for (i = 0; i < listBox1.Items.Count; i++)
				{
					ArrayTemplate at2 = (ArrayTemplate) ListArrayTemplate[i];
					if (at2.CompareTo(at) == 0)
					{
						break;
					}
				}
				// After the loop, i is below the count only when break ran on a match; otherwise
				// it equals the count and the template is appended.
				if (i < listBox1.Items.Count)
				{
					MessageBox.Show("Array templates' name must be unique!", "Warning");
                    ucPixelTemplate.FocusArrayName();
                    ucSpotTemplate.FocusArrayName();
					return;
				}
				else if (i == listBox1.Items.Count)
				{
                    // The label and the template are appended at the same position, which keeps
                    // the parallel lists aligned.
                    listBox1.Items.Add(itemName);

					ListArrayTemplate.Add(at);
					SaveToFile();
				}
			}
			else
			{
                // Edit path: with nothing selected, nothing is replaced, but the editor is still
                // cleared below.
                if (listBox1.SelectedItem != null)
                {
                    ArrayTemplate old = (ArrayTemplate)ListArrayTemplate[listBox1.SelectedIndex];
                    // The editors do not hold printing units, so the replaced template's list is
                    // carried over to keep them.
                    at.ListPrintingUnits = old.ListPrintingUnits;
                    // An empty name keeps the current label text, default suffix included.
                    if (itemName == "")
                    {
                        itemName = listBox1.SelectedItem.ToString();
                    }
                    else
                    {
                        // A default template stays the default after editing and keeps its " -
                        // Default" label.
                        if (old.Default == 1)
                        {
                            itemName += " - Default";
                            at.Default = old.Default;
                        }
                    }
                    // Inserting and then removing the following entry replaces the template in
                    // place. This runs first, while SelectedIndex still names the edited entry.
                    ListArrayTemplate.Insert(listBox1.SelectedIndex, at);
                    ListArrayTemplate.RemoveAt(listBox1.SelectedIndex + 1);
                    // The list box gets the same replace-in-place, so the label stays at the
                    // template's index.
                    listBox1.Items.Insert(listBox1.SelectedIndex, itemName.Trim());
                    listBox1.Items.RemoveAt(listBox1.SelectedIndex);
                    SaveToFile();
                }
			}
			// ClearAll also ends edit mode, so the next Add creates a new template unless an entry
			// is selected again.
			saved = true;
			ClearAll();
		}

		/// <summary>
		/// Rewrites the configuration file from ListArrayTemplate. The file is reloaded so nodes
		/// outside the template element are kept; only the template element's contents are
		/// replaced, one "array" element per template in list order.
		/// </summary>
		private void SaveToFile()
		{
			// The file is opened directly, so it must exist and hold at least two top-level nodes
			// for the template list to be written.
			XmlReader reader = XmlReader.Create(ConfigurationFile);
			XmlDocument xmlRoot = new XmlDocument();
			xmlRoot.Load(reader);
			reader.Close();
			// The same second-top-level-node rule as GetListArrayTemplate; if it is missing, the
			// document is saved back unchanged.
			XmlNode xmlDataRoot = xmlRoot.FirstChild.NextSibling;
			
			if (xmlDataRoot != null)
			{
				int i = 0;
				// Starts as the data root only so the variable is assigned; after the search it is
				// either the found template element or the newly appended one.
				XmlNode noTemplate = xmlDataRoot;
				for (i = 0; i < xmlDataRoot.ChildNodes.Count; i++)
				{
					noTemplate = xmlDataRoot.ChildNodes[i];
					if (noTemplate.Name.CompareTo("template") == 0)
					{
						// RemoveAll drops the element's child arrays and also its attributes,
						// which is why default_type is appended again in both branches below.
						noTemplate.RemoveAll();
						break;
					}
				}

				// i reaches the child count only when no "template" element was found, so one is
				// created.
				if (i == xmlDataRoot.ChildNodes.Count)
				{
					XmlNode noTemplate2 = xmlRoot.CreateElement("template");
					XmlAttribute attDefaultType = xmlRoot.CreateAttribute("default_type");
					attDefaultType.Value = default_type.ToString();
					noTemplate2.Attributes.Append(attDefaultType);
					xmlDataRoot.AppendChild(noTemplate2);
					// LastChild is the element appended just above.
					noTemplate = xmlDataRoot.LastChild;
				}
                else
                {
                    XmlAttribute attDefaultType = xmlRoot.CreateAttribute("default_type");
                    attDefaultType.Value = default_type.ToString();
                    noTemplate.Attributes.Append(attDefaultType);
                }
				
				int q = 0;
				// Writes templates in list order, so the file order matches the list box order on
				// the next load.
				for (q = 0; q < ListArrayTemplate.Count; q++)
				{
					ArrayTemplate at = (ArrayTemplate)ListArrayTemplate[q];
					XmlNode noArray = xmlRoot.CreateElement("array");
					XmlAttribute attType = xmlRoot.CreateAttribute("type");
					attType.Value = at.Type.ToString();
					
					// Spot templates store their geometry directly. Pixel templates store pixel
					// data instead, and their spot geometry is recomputed on load.
					if (at.Type == 0)
					{
						XmlAttribute attName = xmlRoot.CreateAttribute("name");
						attName.Value = at.Name;
						XmlAttribute attWidth = xmlRoot.CreateAttribute("width");
						attWidth.Value = at.SlideWidth.ToString();
						XmlAttribute attHeight = xmlRoot.CreateAttribute("height");
						attHeight.Value = at.SlideHeight.ToString();
                        XmlAttribute attDefault = xmlRoot.CreateAttribute("default");
                        attDefault.Value = at.Default.ToString();
						XmlAttribute attWorkX = xmlRoot.CreateAttribute("work_x");
						attWorkX.Value = at.WorkingAreaX.ToString();
						XmlAttribute attWorkY = xmlRoot.CreateAttribute("work_y");
						attWorkY.Value = at.WorkingAreaY.ToString();
						XmlAttribute attWorkWidth = xmlRoot.CreateAttribute("work_width");
						attWorkWidth.Value = at.WorkingAreaWidth.ToString();
						XmlAttribute attWorkHeight = xmlRoot.CreateAttribute("work_height");
						attWorkHeight.Value = at.WorkingAreaHeight.ToString();
						XmlAttribute attSpotX = xmlRoot.CreateAttribute("spot_x");
						attSpotX.Value = at.X0.ToString();
						XmlAttribute attSpotY = xmlRoot.CreateAttribute("spot_y");
						attSpotY.Value = at.Y0.ToString();
						XmlAttribute attDistantX = xmlRoot.CreateAttribute("distant_x");
						attDistantX.Value = at.DistantX.ToString();
						XmlAttribute attDistantY = xmlRoot.CreateAttribute("distant_y");
						attDistantY.Value = at.DistantY.ToString();
						XmlAttribute attSpotDiameter = xmlRoot.CreateAttribute("spot_diameter");
						attSpotDiameter.Value = at.SpotDiameter.ToString();
						
						noArray.Attributes.Append(attName);
						noArray.Attributes.Append(attWidth);
						noArray.Attributes.Append(attHeight);
                        noArray.Attributes.Append(attDefault);
						noArray.Attributes.Append(attType);
						noArray.Attributes.Append(attWorkX);
						noArray.Attributes.Append(attWorkY);
						noArray.Attributes.Append(attWorkWidth);
						noArray.Attributes.Append(attWorkHeight);
						noArray.Attributes.Append(attSpotX);
						noArray.Attributes.Append(attSpotY);
						noArray.Attributes.Append(attDistantX);
						noArray.Attributes.Append(attDistantY);
						noArray.Attributes.Append(attSpotDiameter);
					}
					
					// Beyond the shared attributes, pixel templates store pixel counts and sizes,
					// the spot region and one "printing_unit" child per printing unit.
					if (at.Type == 1)
					{
						XmlAttribute attName = xmlRoot.CreateAttribute("name");
						attName.Value = at.Name;
						XmlAttribute attWidth = xmlRoot.CreateAttribute("width");
						attWidth.Value = at.SlideWidth.ToString();
						XmlAttribute attHeight = xmlRoot.CreateAttribute("height");
						attHeight.Value = at.SlideHeight.ToString();
                        XmlAttribute attDefault = xmlRoot.CreateAttribute("default");
                        attDefault.Value = at.Default.ToString();
                        XmlAttribute attWorkX = xmlRoot.CreateAttribute("work_x");
						attWorkX.Value = at.WorkingAreaX.ToString();
						XmlAttribute attWorkY = xmlRoot.CreateAttribute("work_y");
						attWorkY.Value = at.WorkingAreaY.ToString();
						XmlAttribute attWorkWidth = xmlRoot.CreateAttribute("work_width");
						attWorkWidth.Value = at.WorkingAreaWidth.ToString();
						XmlAttribute attWorkHeight = xmlRoot.CreateAttribute("work_height");
						attWorkHeight.Value = at.WorkingAreaHeight.ToString();
                        XmlAttribute attWPWidth = xmlRoot.CreateAttribute("work_width_pixel");
                        attWPWidth.Value = at.WorkingAreaWidthP.ToString();
                        XmlAttribute attWPHeight = xmlRoot.CreateAttribute("work_height_pixel");
                        attWPHeight.Value = at.WorkingAreaHeightP.ToString();
                        XmlAttribute attWPixel = xmlRoot.CreateAttribute("pixel_width");
                        attWPixel.Value = at.PixelWidth.ToString();
                        XmlAttribute attHPixel = xmlRoot.CreateAttribute("pixel_height");
                        attHPixel.Value = at.PixelHeight.ToString();
                        XmlAttribute attSpotShape = xmlRoot.CreateAttribute("spot_shape");
                        attSpotShape.Value = at.SpotShape.ToString();
                        XmlAttribute attSpotWidth = xmlRoot.CreateAttribute("spot_width");
                        attSpotWidth.Value = at.SpotWidth.ToString();
                        XmlAttribute attSpotHeight = xmlRoot.CreateAttribute("spot_height");
                        attSpotHeight.Value = at.SpotHeight.ToString();
                        XmlAttribute attSpotHorizontalStart = xmlRoot.CreateAttribute("spot_horizontal_start");
                        attSpotHorizontalStart.Value = at.SpotHorizontalStart.ToString();
                        XmlAttribute attSpotHorizontalPixels = xmlRoot.CreateAttribute("spot_horizontal_pixels");
                        attSpotHorizontalPixels.Value = at.SpotHorizontalPixels.ToString();
                        XmlAttribute attSpotVerticalStart = xmlRoot.CreateAttribute("spot_vertical_start");
                        attSpotVerticalStart.Value = at.SpotVerticalStart.ToString();
                        XmlAttribute attSpotVerticalPixels = xmlRoot.CreateAttribute("spot_vertical_pixels");
                        attSpotVerticalPixels.Value = at.SpotVerticalPixels.ToString();

						noArray.Attributes.Append(attName);
						noArray.Attributes.Append(attWidth);
						noArray.Attributes.Append(attHeight);
                        noArray.Attributes.Append(attDefault);
						noArray.Attributes.Append(attType);
						noArray.Attributes.Append(attWorkX);
						noArray.Attributes.Append(attWorkY);
						noArray.Attributes.Append(attWorkWidth);
						noArray.Attributes.Append(attWorkHeight);
                        noArray.Attributes.Append(attWPWidth);
                        noArray.Attributes.Append(attWPHeight);
                        noArray.Attributes.Append(attWPixel);
                        noArray.Attributes.Append(attHPixel);
                        noArray.Attributes.Append(attSpotShape);
                        noArray.Attributes.Append(attSpotWidth);
                        noArray.Attributes.Append(attSpotHeight);
                        noArray.Attributes.Append(attSpotHorizontalStart);
                        noArray.Attributes.Append(attSpotHorizontalPixels);
                        noArray.Attributes.Append(attSpotVerticalStart);
                        noArray.Attributes.Append(attSpotVerticalPixels);

                        // Printing units are written as children of the array element, which is
                        // where GetListArrayTemplate reads them back.
                        for (int i2 = 0; i2 < at.ListPrintingUnits.Count; i2++)
                        {
                            PrintingUnit pru = (PrintingUnit)at.ListPrintingUnits[i2];
                            XmlNode noPrintingUnit = xmlRoot.CreateElement("printing_unit");
                            XmlAttribute attPrintingUnitName = xmlRoot.CreateAttribute("name");
                            attPrintingUnitName.Value = pru.Name;
                            XmlAttribute attSpotHorizontalStart_pru = xmlRoot.CreateAttribute("spot_horizontal_start");
                            attSpotHorizontalStart_pru.Value = pru.SpotHorizontalStart.ToString();
                            XmlAttribute attSpotHorizontalPixels_pru = xmlRoot.CreateAttribute("spot_horizontal_pixels");
                            attSpotHorizontalPixels_pru.Value = pru.SpotHorizontalPixels.ToString();
                            XmlAttribute attSpotVerticalStart_pru = xmlRoot.CreateAttribute("spot_vertical_start");
                            attSpotVerticalStart_pru.Value = pru.SpotVerticalStart.ToString();
                            XmlAttribute attSpotVerticalPixels_pru = xmlRoot.CreateAttribute("spot_vertical_pixels");
                            attSpotVerticalPixels_pru.Value = pru.SpotVerticalPixels.ToString();
                            
                            noPrintingUnit.Attributes.Append(attPrintingUnitName);
                            noPrintingUnit.Attributes.Append(attSpotHorizontalStart_pru);
                            noPrintingUnit.Attributes.Append(attSpotHorizontalPixels_pru);
                            noPrintingUnit.Attributes.Append(attSpotVerticalStart_pru);
                            noPrintingUnit.Attributes.Append(attSpotVerticalPixels_pru);

                            noArray.AppendChild(noPrintingUnit);
                        }
					}

                    // Values in memory are already scaled, so unit="1" stops the loader from
                    // multiplying them by 1000 again.
                    XmlAttribute attUnit = xmlRoot.CreateAttribute("unit");
                    attUnit.Value = "1";
                    noArray.Attributes.Append(attUnit);

					noTemplate.AppendChild(noArray);
				}
			}
			// Saves to the same path it was read from, replacing the whole file.
			xmlRoot.Save(ConfigurationFile);
		}

		/// <summary>
		/// Offers to save pending editor changes, then empties the editor and leaves edit mode so
		/// the next Add creates a new template; the list selection itself is left as it was.
		/// </summary>
		private void butNew_Click(object sender, EventArgs e)
		{
			// Answering No discards the editor's changes, because ClearAll runs either way.
			if (checkChanged())
			{
				DialogResult result = MessageBox.Show("Would you like to keep changes made to the configuraiton?", "Warning", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{	
                    SaveCurrentConfiguration();
				}
			}
			ClearAll();
			butAdd.Text = "Add";
			isEdit = false;
		}

		/// <summary>
		/// Removes the selected template from memory and disk; with no selection, it does nothing.
		/// </summary>
		private void butRemove_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex != -1)
			{
				// The template list is shortened and saved while SelectedIndex still names the
				// entry, before the list box removal changes the selection.
				ListArrayTemplate.RemoveAt(listBox1.SelectedIndex);
				SaveToFile();
				
				// The editor is cleared before the label is removed, so the removed template is
				// not left on screen.
				ClearAll();
				listBox1.Items.RemoveAt(listBox1.SelectedIndex);
				saved = true;
				isEdit = false;
			}
		}

		private void numControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar))
			{
				if (e.KeyChar == '.') return;
				if (e.KeyChar == (char)8) return;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Runs whenever the selection changes, including when code sets it. It first offers to
		/// save the editor against the previous entry (oldSelectedIndex), then loads the newly
		/// selected template into the editor for its type.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// checkChanged still compares against the old entry here, so answering Yes writes the
			// edits into the slot that was being edited, not the newly clicked one.
			if (checkChanged())
			{
				DialogResult result = MessageBox.Show("Would you like to keep changes made to the configuraiton?", "Warning", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
                    SaveCurrentConfiguration();
				}
			}
			// A selection of -1 (for example after the list is cleared) leaves the editor and edit
			// mode as they were.
			int selectedIndex = listBox1.SelectedIndex;
			if (selectedIndex != -1)
			{
                oldSelectedIndex = selectedIndex;
                ArrayTemplate at = (ArrayTemplate)ListArrayTemplate[selectedIndex];
                
				if (at.Type == 0)
				{
					ucSpotTemplate.ArrayName = at.Name;
					ucSpotTemplate.ArrayWidth = at.SlideWidth;
					ucSpotTemplate.ArrayHeight = at.SlideHeight;
					ucSpotTemplate.WorkingAreaX = at.WorkingAreaX;
					ucSpotTemplate.WorkingAreaY = at.WorkingAreaY;
					ucSpotTemplate.WorkingAreaWidth = at.WorkingAreaWidth;
					ucSpotTemplate.WorkingAreaHeight = at.WorkingAreaHeight;
					ucSpotTemplate.X0 = at.X0;
					ucSpotTemplate.Y0 = at.Y0;
					ucSpotTemplate.DistantX = at.DistantX;
					ucSpotTemplate.DistantY = at.DistantY;
					ucSpotTemplate.SpotDiameter = at.SpotDiameter;
					// Rows and columns are derived from the spacing. Example: WorkingAreaHeight
					// 9000 and DistantY 1500 give 6 rows; a spacing of 0 makes the conversion
					// throw.
					ucSpotTemplate.WorkingAreaRows = Convert.ToInt32(at.WorkingAreaHeight / at.DistantY);
					ucSpotTemplate.WorkingAreaColumns = Convert.ToInt32(at.WorkingAreaWidth / at.DistantX);
				}
				
				if (at.Type == 1)
				{
					ucPixelTemplate.ArrayName = at.Name;
					ucPixelTemplate.ArrayWidth = at.SlideWidth;
					ucPixelTemplate.ArrayHeight = at.SlideHeight;
					ucPixelTemplate.WorkingAreaX = at.WorkingAreaX;
					ucPixelTemplate.WorkingAreaY = at.WorkingAreaY;
					ucPixelTemplate.WorkingAreaWidthP = at.WorkingAreaWidthP;
					ucPixelTemplate.WorkingAreaHeightP = at.WorkingAreaHeightP;
					ucPixelTemplate.WorkingAreaWidth = at.WorkingAreaWidth;
					ucPixelTemplate.WorkingAreaHeight = at.WorkingAreaHeight;
					ucPixelTemplate.PixelWidth = at.PixelWidth;
					ucPixelTemplate.PixelHeight = at.PixelHeight;
					ucPixelTemplate.SpotShape = at.SpotShape;
					ucPixelTemplate.SpotWidth = at.SpotWidth;
					ucPixelTemplate.SpotHeight = at.SpotHeight;
					ucPixelTemplate.SpotHorizontalStart = at.SpotHorizontalStart;
					ucPixelTemplate.SpotHorizontalPixels = at.SpotHorizontalPixels;
					ucPixelTemplate.SpotVerticalStart = at.SpotVerticalStart;
					ucPixelTemplate.SpotVerticalPixels = at.SpotVerticalPixels;

					// For pixel templates the counts come from pixel sizes. Example: 600 pixels
					// high with SpotHeight 40 give 15 rows; a spot size of 0 makes this throw.
					ucPixelTemplate.WorkingAreaRows = Convert.ToInt32(at.WorkingAreaHeightP / at.SpotHeight);
					ucPixelTemplate.WorkingAreaColumns = Convert.ToInt32(at.WorkingAreaWidthP / at.SpotWidth);
					
				}
				// Switching the combo index swaps the visible editor; the handler fires only when
				// the type differs from the current one.
				cboSynthesizerType.SelectedIndex = at.Type;

				butAdd.Text = "Save";
				isEdit = true;
				saved = true;
			}
		}

		/// <summary>
		/// Makes the selected template the only default, saves, and rebuilds every label so exactly
		/// one carries the suffix; with no selection, every template loses its default flag.
		/// </summary>
		private void butDefault_Click(object sender, EventArgs e)
		{
			// Each template is visited, so any previous default is cleared in the same pass.
			for (int i = 0; i < ListArrayTemplate.Count; i++)
			{
				ArrayTemplate at = (ArrayTemplate) ListArrayTemplate[i];
				if (i == listBox1.SelectedIndex)
				{
					at.Default = 1;
				}
				else
				{
					at.Default = 0;
				}
			}
			SaveToFile();
			// Rebuilding the list box from ListArrayTemplate keeps both lists aligned but drops
			// the current selection.
			listBox1.Items.Clear();
			for (int i = 0; i < ListArrayTemplate.Count; i++)
			{
				ArrayTemplate at = (ArrayTemplate) ListArrayTemplate[i];
				string itemName = "";
				itemName += at.Name;
				if (at.Default == 1)
					itemName += " - Default";
				listBox1.Items.Add(itemName);
			}
			saved = true;
		}

		/// <summary>
		/// Clears only the visible editor, chosen by the combo index, and leaves edit mode.
		/// </summary>
		private void ClearAll()
		{
			if (cboSynthesizerType.SelectedIndex == 0)
			{
				ucSpotTemplate.ClearAll();
			}
			else
			{
				ucPixelTemplate.ClearAll();
			}
			isEdit = false;
		}

		/// <summary>
		/// Index 0 shows the spot editor and index 1 the pixel editor, matching the template Type
		/// values 0 and 1.
		/// </summary>
		private void cboSynthesizerType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboSynthesizerType.SelectedIndex == 0)
			{
				ShowSpotBasedTemplate();
			}
			if (cboSynthesizerType.SelectedIndex == 1)
			{
				ShowPixelBasedTemplate();
			}
		}

		/// <summary>
		/// The spot editor is shorter, so the panel, list and form shrink. Only the pixel view
		/// shows the printing-units button.
		/// </summary>
		private void ShowSpotBasedTemplate()
		{
			ucPixelTemplate.Visible = false;
			butPrintingUnits.Visible = false;
			ucSpotTemplate.Visible = true;
			panel1.Size = Scaled(424, 295);
			label2.Location = (Point)Scaled(15, 334);
			listBox1.Location = (Point)Scaled(12, 350);
			this.Size = Scaled(531, 521);
		}

		/// <summary>
		/// The pixel editor is about 100 units taller than the spot editor, so the panel, list
		/// label, list and form all move or grow by that amount.
		/// </summary>
		private void ShowPixelBasedTemplate()
		{
			ucPixelTemplate.Visible = true;
			butPrintingUnits.Visible = true;
			ucSpotTemplate.Visible = false;
			panel1.Size = Scaled(424, 400);
			label2.Location = (Point)Scaled(15, 435);
			listBox1.Location = (Point)Scaled(12, 451);
			this.Size = Scaled(531, 622);
		}

		/// <summary>
		/// The sizes above are given for the designer's font (AutoScaleDimensions 6x13); they grow
		/// as the font scaling already grew the controls.
		/// </summary>
		private Size Scaled(int width, int height)
		{
			// Example: with a current font scale of 8x16, Scaled(420, 281) gives 420*8/6 = 560 and
			// 281*16/13 ≈ 345.85, rounded to 346.
			return Size.Round(new SizeF(width * CurrentAutoScaleDimensions.Width / 6F, height * CurrentAutoScaleDimensions.Height / 13F));
		}

        /// <summary>
        /// Opens the printing-units dialog for the selected template. If the user presses OK, it
        /// stores the result, syncs the spot region with the pixel editor, drops printing units
        /// equal to the template's own region, and saves.
        /// </summary>
        private void butPrintingUnits_Click(object sender, EventArgs e)
        {
            int selectedIndex = listBox1.SelectedIndex;
            // It needs a selection inside the template list; otherwise it does nothing.
            if (selectedIndex < 0 || selectedIndex >= ListArrayTemplate.Count)
            {
                return;
            }
			
			ArrayTemplate arrayTemplate = (ArrayTemplate)ListArrayTemplate[selectedIndex];
            frmPrintingUnitsConfiguration f = new frmPrintingUnitsConfiguration();
            f.Template = arrayTemplate;

            // The spot values come from the pixel editor, not the stored template, so unsaved
            // editor values are what the dialog sees.
            f.SpotShape = ucPixelTemplate.SpotShape;
            f.SpotWidth = ucPixelTemplate.SpotWidth;
            f.SpotHeight = ucPixelTemplate.SpotHeight;
            f.SpotHorizontalStart = ucPixelTemplate.SpotHorizontalStart;
            f.SpotHorizontalPixels = ucPixelTemplate.SpotHorizontalPixels;
            f.SpotVerticalStart = ucPixelTemplate.SpotVerticalStart;
            f.SpotVerticalPixels = ucPixelTemplate.SpotVerticalPixels;
			
			if (f.ShowDialog() == DialogResult.OK)
			{
                // Replace-in-place, as in butAdd_Click, so the list box label and index stay
                // valid.
                ListArrayTemplate.Insert(selectedIndex, f.Template);
                ListArrayTemplate.RemoveAt(selectedIndex + 1);
                ArrayTemplate arrayTemplate2 = f.Template;
                // The dialog's spot size is pushed into the editor first;
                // SetConstraintPrintedRegion then runs, and the editor's region values are copied
                // back into the template.
                ucPixelTemplate.SpotWidth = arrayTemplate2.SpotWidth;
                ucPixelTemplate.SpotHeight = arrayTemplate2.SpotHeight;
                ucPixelTemplate.SetConstraintPrintedRegion();
                arrayTemplate2.SpotHorizontalStart = ucPixelTemplate.SpotHorizontalStart;
                arrayTemplate2.SpotHorizontalPixels = ucPixelTemplate.SpotHorizontalPixels;
                arrayTemplate2.SpotVerticalStart = ucPixelTemplate.SpotVerticalStart;
                arrayTemplate2.SpotVerticalPixels = ucPixelTemplate.SpotVerticalPixels;
                
                // Walks backwards so that removing an entry does not shift the indexes still to be
                // visited. A printing unit with exactly the template's own region is removed.
                for(int i = arrayTemplate2.ListPrintingUnits.Count -1; i >= 0; i--)
                {
                    PrintingUnit printingUnit = (PrintingUnit) arrayTemplate2.ListPrintingUnits[i];
                    if (printingUnit.SpotHorizontalStart == arrayTemplate2.SpotHorizontalStart 
                        && printingUnit.SpotHorizontalPixels == arrayTemplate2.SpotHorizontalPixels
                        && printingUnit.SpotVerticalStart == arrayTemplate2.SpotVerticalStart 
                        && printingUnit.SpotVerticalPixels == arrayTemplate2.SpotVerticalPixels)
                    {
                        arrayTemplate2.ListPrintingUnits.Remove(printingUnit);
                    }
                }
                SaveToFile();
				// Set after the save so that, while not editing, checkChanged still reports a
				// change.
				saved = false;
			}
        }

        /// <summary>
        /// Called when the user clicks "Save As...".
        /// </summary>
        private void butSaveAs_Click(object sender, EventArgs e)
        {
            // Copies the selected template under a placeholder name and appends it to both lists;
            // it needs a selection.
            int selectedIndex = listBox1.SelectedIndex;
            if (selectedIndex < 0 || selectedIndex >= ListArrayTemplate.Count)
            {
                return;
            }
            ArrayTemplate selectedTemplate = (ArrayTemplate) ListArrayTemplate[selectedIndex];
            // Clone is used so edits to the copy do not reach the original template still in the
            // list.
            ArrayTemplate newTemplate = selectedTemplate.Clone();
            newTemplate.Name = "New array template name";
						// the new template can not be the default one
            newTemplate.Default = 0;

            ListArrayTemplate.Add(newTemplate);
            listBox1.Items.Add(newTemplate.Name);
            // Selecting the copy fires listBox1_SelectedIndexChanged, which may first offer to
            // save editor changes to the previous entry and then loads the copy into the editor in
            // edit mode.
            listBox1.SelectedIndex = listBox1.Items.Count - 1;

						// The copy reaches the file only here, after the selection handler has
						// run.
						SaveToFile();
            saved = false;
        }

		/// <summary>
		/// Offers to save pending editor changes; the close is never cancelled, whichever answer is
		/// given.
		/// </summary>
		private void frmArrayTemplateConfiguration_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Answering No, or a failed validation inside SaveCurrentConfiguration, lets the form
			// close without those edits.
			if (checkChanged())
			{
				DialogResult result = MessageBox.Show("Would you like to keep changes made to the configuraiton?", "Warning", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{	
                    SaveCurrentConfiguration();
				}
			}
		}

        /// <summary>
        /// Stores the editor's contents without the fill check that butAdd_Click makes. In edit
        /// mode it writes to oldSelectedIndex, because its callers run after the selection may
        /// already have moved. A failed check only shows a message, and the calling action goes on
        /// regardless.
        /// </summary>
        private void SaveCurrentConfiguration()
        {
            ArrayTemplate at = new ArrayTemplate();
            if (cboSynthesizerType.SelectedIndex == 0)
            {
                at.Type = 0;
                at.Name = ucSpotTemplate.ArrayName;
                at.SlideWidth = ucSpotTemplate.ArrayWidth;
                at.SlideHeight = ucSpotTemplate.ArrayHeight;
                at.WorkingAreaX = ucSpotTemplate.WorkingAreaX;
                at.WorkingAreaY = ucSpotTemplate.WorkingAreaY;
                at.WorkingAreaWidth = ucSpotTemplate.WorkingAreaWidth;
                at.WorkingAreaHeight = ucSpotTemplate.WorkingAreaHeight;
                at.X0 = ucSpotTemplate.X0;
                at.Y0 = ucSpotTemplate.Y0;
                at.DistantX = ucSpotTemplate.DistantX;
                at.DistantY = ucSpotTemplate.DistantY;
                at.SpotDiameter = ucSpotTemplate.SpotDiameter;
                at.Default = 0;
            }
            else
            {
                at.Type = 1;
                at.Name = ucPixelTemplate.ArrayName;
                at.SlideWidth = ucPixelTemplate.ArrayWidth;
                at.SlideHeight = ucPixelTemplate.ArrayHeight;
                at.WorkingAreaX = ucPixelTemplate.WorkingAreaX;
                at.WorkingAreaY = ucPixelTemplate.WorkingAreaY;
                at.WorkingAreaWidth = ucPixelTemplate.WorkingAreaWidthP * ucPixelTemplate.PixelWidth;
                at.WorkingAreaHeight = ucPixelTemplate.WorkingAreaHeightP * ucPixelTemplate.PixelHeight;
                at.WorkingAreaWidthP = ucPixelTemplate.WorkingAreaWidthP;
                at.WorkingAreaHeightP = ucPixelTemplate.WorkingAreaHeightP;
                at.PixelWidth = ucPixelTemplate.PixelWidth;
                at.PixelHeight = ucPixelTemplate.PixelHeight;
                at.SpotShape = ucPixelTemplate.SpotShape;
                at.SpotWidth = ucPixelTemplate.SpotWidth;
                at.SpotHeight = ucPixelTemplate.SpotHeight;
                at.SpotHorizontalStart = ucPixelTemplate.SpotHorizontalStart;
                at.SpotHorizontalPixels = ucPixelTemplate.SpotHorizontalPixels;
                at.SpotVerticalStart = ucPixelTemplate.SpotVerticalStart;
                at.SpotVerticalPixels = ucPixelTemplate.SpotVerticalPixels;

                at.Default = 0;
            }

            // The same range checks as butAdd_Click; failing them discards the pending edits,
            // because callers do not stop.
            if (at.WorkingAreaX < 0 || at.WorkingAreaY < 0)
            {
                MessageBox.Show("Start X and Start Y of Working area must be positive number!");
                return;
            }
            if ((at.WorkingAreaX + at.WorkingAreaWidth) > at.SlideWidth ||
                (at.WorkingAreaY + at.WorkingAreaHeight) > at.SlideHeight)
            {
                MessageBox.Show("Working area must be smaller than Array!", "Error");
                return;
            }
            string itemName = "";
            itemName += at.Name;

            // The new-template path matches butAdd_Click: a match from CompareTo blocks the add;
            // otherwise the template is appended to both lists and saved.
            if (isEdit == false)
            {
                int i = 0;
                for (i = 0; i < listBox1.Items.Count; i++)
                {
                    ArrayTemplate at2 = (ArrayTemplate)ListArrayTemplate[i];
                    if (at2.CompareTo(at) == 0)
                    {
                        break;
                    }
                }
                if (i < listBox1.Items.Count)
                {
                    MessageBox.Show("Array templates' name must be unique!", "Warning");
                    ucPixelTemplate.FocusArrayName();
                    ucSpotTemplate.FocusArrayName();
                    return;
                }
                else if (i == listBox1.Items.Count)
                {
                    listBox1.Items.Add(itemName);

                    ListArrayTemplate.Add(at);
                    SaveToFile();
                    return;
                }
            }
            else
            {
                // Nothing is written if the previous index no longer points into the list, for
                // example after removals.
                if (oldSelectedIndex >= 0 && oldSelectedIndex < ListArrayTemplate.Count)
                {
                    ArrayTemplate old = (ArrayTemplate)ListArrayTemplate[oldSelectedIndex];
                    at.ListPrintingUnits = old.ListPrintingUnits;
                    // An empty name keeps the old name, and the label is rebuilt from the stored
                    // template, because the list box may already show another selection.
                    if (itemName == "")
                    {
                        itemName = old.Name;
                        if (old.Default == 1)
                            itemName += " - Default";
                    }
                    else
                    {
                        if (old.Default == 1)
                        {
                            itemName += " - Default";
                            at.Default = old.Default;
                        }
                    }
                    // Replace-in-place at the previous index, first in the template list and then
                    // in the list box, so the two stay aligned.
                    ListArrayTemplate.Insert(oldSelectedIndex, at);
                    ListArrayTemplate.RemoveAt(oldSelectedIndex + 1);
                    listBox1.Items.Insert(oldSelectedIndex, itemName.Trim());
                    listBox1.Items.RemoveAt(oldSelectedIndex);
                    SaveToFile();
                }
            }
        }

		/// <summary>
		/// Decides whether to offer saving. Outside edit mode it reports a change only when saved
		/// is false. In edit mode the visible editor compares itself with the template at
		/// oldSelectedIndex.
		/// </summary>
		private bool checkChanged()
		{
			if (isEdit == false)
			{
				if (saved == false) return true;
				return false;
			}
			else
			{
				// An index outside the list means there is nothing to compare, so no change is
				// reported.
				if (oldSelectedIndex < 0 || oldSelectedIndex >= ListArrayTemplate.Count)
				{
					return false;
				}

				ArrayTemplate currentTemplate = (ArrayTemplate)ListArrayTemplate[oldSelectedIndex];
                // The combo index picks which editor does the comparison, matching the editor that
                // is shown.
                if (cboSynthesizerType.SelectedIndex == 0)
                {
                    return ucSpotTemplate.checkChanged(currentTemplate);
                }

				return ucPixelTemplate.checkChanged(currentTemplate);
			}
		}

		
		/// <summary>
		/// Disposes the designer container's components before the base form releases its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout at the 6x13 font base. Load and the Show methods later move label2 and
		/// listBox1, resize panel1 and resize the form to suit the chosen editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArrayTemplateConfiguration));
			this.label2 = new System.Windows.Forms.Label();
			this.butAdd = new System.Windows.Forms.Button();
			this.butClose = new System.Windows.Forms.Button();
			this.butRemove = new System.Windows.Forms.Button();
			this.butNew = new System.Windows.Forms.Button();
			this.butDefault = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboSynthesizerType = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.butPrintingUnits = new System.Windows.Forms.Button();
			this.butSaveAs = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 334);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "List of Array templates";
			// 
			// butAdd
			// 
			this.butAdd.Location = new System.Drawing.Point(428, 13);
			this.butAdd.Name = "butAdd";
			this.butAdd.Size = new System.Drawing.Size(94, 23);
			this.butAdd.TabIndex = 3;
			this.butAdd.Text = "Add";
			this.butAdd.UseVisualStyleBackColor = true;
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			// 
			// butClose
			// 
			this.butClose.Location = new System.Drawing.Point(428, 145);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(94, 23);
			this.butClose.TabIndex = 8;
			this.butClose.Text = "Close";
			this.butClose.UseVisualStyleBackColor = true;
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			// 
			// butRemove
			// 
			this.butRemove.Location = new System.Drawing.Point(428, 92);
			this.butRemove.Name = "butRemove";
			this.butRemove.Size = new System.Drawing.Size(94, 23);
			this.butRemove.TabIndex = 6;
			this.butRemove.Text = "Remove";
			this.butRemove.UseVisualStyleBackColor = true;
			this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
			// 
			// butNew
			// 
			this.butNew.Location = new System.Drawing.Point(428, 66);
			this.butNew.Name = "butNew";
			this.butNew.Size = new System.Drawing.Size(94, 23);
			this.butNew.TabIndex = 5;
			this.butNew.Text = "New";
			this.butNew.UseVisualStyleBackColor = true;
			this.butNew.Click += new System.EventHandler(this.butNew_Click);
			// 
			// butDefault
			// 
			this.butDefault.Location = new System.Drawing.Point(428, 119);
			this.butDefault.Name = "butDefault";
			this.butDefault.Size = new System.Drawing.Size(94, 23);
			this.butDefault.TabIndex = 7;
			this.butDefault.Text = "Set default";
			this.butDefault.UseVisualStyleBackColor = true;
			this.butDefault.Click += new System.EventHandler(this.butDefault_Click);
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(12, 350);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(402, 134);
			this.listBox1.TabIndex = 2;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Synthesizer\'s type";
			// 
			// cboSynthesizerType
			// 
			this.cboSynthesizerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSynthesizerType.FormattingEnabled = true;
			this.cboSynthesizerType.Items.AddRange(new object[] {
            "Spot-based",
            "Pixel-based"});
			this.cboSynthesizerType.Location = new System.Drawing.Point(127, 15);
			this.cboSynthesizerType.Name = "cboSynthesizerType";
			this.cboSynthesizerType.Size = new System.Drawing.Size(90, 21);
			this.cboSynthesizerType.TabIndex = 0;
			this.cboSynthesizerType.SelectedIndexChanged += new System.EventHandler(this.cboSynthesizerType_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(1, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(424, 295);
			this.panel1.TabIndex = 1;
			// 
			// butPrintingUnits
			// 
			this.butPrintingUnits.Location = new System.Drawing.Point(428, 172);
			this.butPrintingUnits.Name = "butPrintingUnits";
			this.butPrintingUnits.Size = new System.Drawing.Size(94, 23);
			this.butPrintingUnits.TabIndex = 9;
			this.butPrintingUnits.Text = "Printing units...";
			this.butPrintingUnits.UseVisualStyleBackColor = true;
			this.butPrintingUnits.Click += new System.EventHandler(this.butPrintingUnits_Click);
			// 
			// butSaveAs
			// 
			this.butSaveAs.Location = new System.Drawing.Point(428, 40);
			this.butSaveAs.Name = "butSaveAs";
			this.butSaveAs.Size = new System.Drawing.Size(94, 23);
			this.butSaveAs.TabIndex = 4;
			this.butSaveAs.Text = "Save As...";
			this.butSaveAs.UseVisualStyleBackColor = true;
			this.butSaveAs.Click += new System.EventHandler(this.butSaveAs_Click);
			// 
			// frmArrayTemplateConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(524, 485);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.cboSynthesizerType);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.butSaveAs);
			this.Controls.Add(this.butAdd);
			this.Controls.Add(this.butPrintingUnits);
			this.Controls.Add(this.butDefault);
			this.Controls.Add(this.butClose);
			this.Controls.Add(this.butRemove);
			this.Controls.Add(this.butNew);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmArrayTemplateConfiguration";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Array template configuration";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmArrayTemplateConfiguration_FormClosing);
			this.Load += new System.EventHandler(this.frmArrayTemplateConfiguration_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
