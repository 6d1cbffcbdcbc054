/*
 * Shows and edits the properties of one Slide on behalf of the MainForm held in frmParent;
 * SlideObject, frmParent and ConfigurationFile must be set before the form loads. Load reads
 * control sequences and border patterns from the XML configuration file. If the file is missing,
 * Load writes a default file, and if the file has no pattern, Load adds a default pattern and
 * saves the file. It then removes those combo boxes and their labels from the panel and shrinks
 * the layout. Apply and OK pass the trimmed name to frmParent.UpdateSlideProperties, while Cancel
 * calls frmParent.DeleteSlide with the slide's ID.
 */
namespace ValnoNo
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    public partial class frmSlideProperties : Form
    {
        public Slide SlideObject;
        public MainForm frmParent;
        /// <summary>
        /// Set by Apply and never cleared in this class, so once Apply has run, OK closes without
        /// sending the name again.
        /// </summary>
        private bool applyFlag;
        public string ConfigurationFile;

        public frmSlideProperties()
        {
            this.applyFlag = false;
            this.InitializeComponent();
        }

        private void butApply_Click(object sender, EventArgs e)
        {
            this.applyFlag = true;
            this.SlideObject.Name = this.txtName.Text.Trim();
            this.frmParent.UpdateSlideProperties(this.SlideObject);
            this.butApply.Enabled = false;
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // Cancel does more than close the dialog: it passes the slide's ID to the parent's
            // DeleteSlide first.
            this.frmParent.DeleteSlide(this.SlideObject.ID);
            base.Close();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Sends the name only when Apply has not already done so.
            if (!this.applyFlag)
            {
                this.SlideObject.Name = this.txtName.Text.Trim();
                this.frmParent.UpdateSlideProperties(this.SlideObject);
            }
            base.Close();
        }

        private void CreateConfigurationFile()
        {
            XmlWriterSettings settings = new XmlWriterSettings {
                Indent = true,
                IndentChars = "    "
            };
            // XmlWriter.Create overwrites any existing file, and by default it writes an XML
            // declaration first, so the root element becomes the document's second node, which
            // Load depends on.
            XmlWriter writer = XmlWriter.Create(this.ConfigurationFile, settings);
            writer.WriteStartElement("configuration");
            writer.WriteStartElement("listControlSequence");
            writer.WriteElementString("controlSequence", "0000GGGDYKDDDDK");
            writer.WriteElementString("controlSequence", "00000YPYDVPDYAG");
            writer.WriteEndElement();
            writer.WriteStartElement("borderPattern");
            writer.WriteElementString("pattern", "XY");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();
        }

        private void frmSlideProperties_Load(object sender, EventArgs e)
        {
            if (File.Exists(this.ConfigurationFile))
            {
                XmlReader reader = XmlReader.Create(this.ConfigurationFile);
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                reader.Close();
                this.cboControlSequence1.Items.Clear();
                this.cboControlSequence2.Items.Clear();
                this.cboBorderPattern.Items.Clear();
                // Takes the root as the sibling after the first node, on the assumption that the
                // first node is the declaration.
                XmlNode firstChild = document.FirstChild.NextSibling;
                if (firstChild != null)
                {
                    // Every matching child is read, so the file may hold several sequences or
                    // patterns; both control sequence combo boxes receive the same list.
                    for (int i = 0; i < firstChild.ChildNodes.Count; i++)
                    {
                        if (firstChild.ChildNodes[i].Name.CompareTo("listControlSequence") == 0)
                        {
                            XmlNode node3 = firstChild.ChildNodes[i];
                            for (int j = 0; j < node3.ChildNodes.Count; j++)
                            {
                                if (node3.ChildNodes[j].Name.CompareTo("controlSequence") == 0)
                                {
                                    XmlNode node2 = node3.ChildNodes[j];
                                    this.cboControlSequence1.Items.Add(node2.InnerText);
                                    this.cboControlSequence2.Items.Add(node2.InnerText);
                                }
                            }
                        }
                        if (firstChild.ChildNodes[i].Name.CompareTo("borderPattern") == 0)
                        {
                            XmlNode node5 = firstChild.ChildNodes[i];
                            for (int k = 0; k < node5.ChildNodes.Count; k++)
                            {
                                if (node5.ChildNodes[k].Name.CompareTo("pattern") == 0)
                                {
                                    XmlNode node4 = node5.ChildNodes[k];
                                    this.cboBorderPattern.Items.Add(node4.InnerText);
                                }
                            }
                        }
                    }
                }
                // A file without any pattern is repaired on disk: "XY" goes into the first
                // borderPattern if one exists, otherwise a new borderPattern holding it is
                // appended to the root.
                if (this.cboBorderPattern.Items.Count == 0)
                {
                    if (firstChild != null)
                    {
                        int num3;
                        for (num3 = 0; num3 < firstChild.ChildNodes.Count; num3++)
                        {
                            if (firstChild.ChildNodes[num3].Name.CompareTo("borderPattern") == 0)
                            {
                                // Breaking here leaves num3 below the child count, which skips the
                                // append block below.
                                XmlNode newChild = firstChild.ChildNodes[num3];
                                if (newChild != null)
                                {
                                    XmlElement element = document.CreateElement("pattern");
                                    element.InnerText = "XY";
                                    newChild.AppendChild(element);
                                }
                                break;
                            }
                        }
                        // num3 equals the count only when the scan finished without finding a
                        // borderPattern.
                        if (num3 == firstChild.ChildNodes.Count)
                        {
                            XmlElement element2 = document.CreateElement("borderPattern");
                            firstChild.AppendChild(element2);
                            XmlElement element3 = document.CreateElement("pattern");
                            element3.InnerText = "XY";
                            // LastChild is the borderPattern element appended two lines above.
                            firstChild.LastChild.AppendChild(element3);
                        }
                        document.Save(this.ConfigurationFile);
                    }
                    // Added even when the root was missing, so the pattern combo box never ends up
                    // empty.
                    this.cboBorderPattern.Items.Add("XY");
                }
            }
            else
            {
                // With no file, the defaults are written to disk and the combo boxes are filled
                // with the same literals directly, without reading the new file back.
                this.CreateConfigurationFile();
                this.cboBorderPattern.Items.Add("XY");
                this.cboControlSequence1.Items.Add("0000GGGDYKDDDDK");
                this.cboControlSequence1.Items.Add("00000YPYDVPDYAG");
                this.cboControlSequence2.Items.Add("0000GGGDYKDDDDK");
                this.cboControlSequence2.Items.Add("00000YPYDVPDYAG");
            }
            // These default selections are applied whatever the file contained.
            this.cboControlSequence1.Text = "0000GGGDYKDDDDK";
            this.cboControlSequence2.Text = "00000YPYDVPDYAG";
            this.cboBorderPattern.Text = "XY";
            // The combo boxes and labels keep their items and text but are taken off the panel,
            // and the controls below are moved up and the form shrunk to fill the space.
            this.panel1.Controls.Remove(this.cboBorderPattern);
            this.panel1.Controls.Remove(this.cboControlSequence1);
            this.panel1.Controls.Remove(this.cboControlSequence2);
            this.panel1.Controls.Remove(this.label5);
            this.panel1.Controls.Remove(this.label6);
            this.panel1.Controls.Remove(this.label8);
            this.groupBox1.Location = new Point(0x1c, 0x71);
            this.panel1.Size = new Size(0x225, 170);
            this.butOK.Location = new Point(0x116, 180);
            this.butCancel.Location = new Point(360, 180);
            this.butApply.Location = new Point(0x1b9, 180);
            base.Size = new Size(0x22b, 240);
            this.butApply.Enabled = false;
            // The name box always starts from the slide's ID (ID 3 gives "Slide 3"), not from
            // SlideObject.Name.
            this.txtName.Text = "Slide " + this.SlideObject.ID.ToString();
            // Position is shown 1-based: StartColumn 0 appears as "1".
            this.txtFrameColumn.Text = (this.SlideObject.StartColumn + 1).ToString();
            this.txtFrameRow.Text = (this.SlideObject.StartRow + 1).ToString();
            this.numWidth.Text = this.SlideObject.Width.ToString();
            this.numHeight.Text = this.SlideObject.Height.ToString();
        }
    }
}
