/*
 * Fills the choices for two control sequences and a border pattern from an XML configuration file
 * whose path is held in ConfigurationFile, and exposes the current field values as properties. On
 * Load, an existing file is parsed: each controlSequence element under listControlSequence goes
 * into both sequence boxes, and each pattern element under borderPattern goes into the pattern
 * box. When no pattern is found, an "XY" pattern is added and, if a root element was found, the
 * file is saved. A missing file is first written with default entries; in every case Load ends by
 * putting fixed default values in all five fields.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace ValnoNo
{
    public partial class ucApplyGrid : UserControl
    {
        public ucApplyGrid()
        {
            InitializeComponent();
        }

        public int GridWidth
        {
            get
            {
                // An empty box is written back as "0" so the parse succeeds. Whitespace-only text
                // passes this check but trims to "", so int.Parse throws; eleven typed digits such
                // as 99999999999 exceed int.MaxValue and throw OverflowException.
                if (numGridWidth.Text == "") numGridWidth.Text = "0";

                return int.Parse(numGridWidth.Text.Trim());
            }
            set
            {
                // A negative value is written with a leading minus, which the key filter would not
                // let a user type but the getter still parses.
                numGridWidth.Text = value.ToString();
            }
        }

        public int GridHeight
        {
            get
            {
                if (numGridHeight.Text == "") numGridHeight.Text = "0";
                return int.Parse(numGridHeight.Text.Trim());
            }
            set
            {
                numGridHeight.Text = value.ToString();
            }
        }

        public string ControlSequence1
        {
            get { return cboControlSequence1.Text; }
            set { cboControlSequence1.Text = value; }
        }

        public string ControlSequence2
        {
            get { return cboControlSequence2.Text; }
            set { cboControlSequence2.Text = value; }
        }

        public string BorderPattern
        {
            get { return cboBorderPattern.Text; }
            set { cboBorderPattern.Text = value; }
        }

        /// <summary>
        /// Must be set before the Load event, because Load both reads and creates the file at this
        /// path.
        /// </summary>
        public string ConfigurationFile;

        // show information on control
        private void ucApplyGrid_Load(object sender, EventArgs e)
        {

            // if configuration file exist then read it else create it
            if (File.Exists(this.ConfigurationFile))
            {
                // open configuration file
                XmlReader xmlReader = XmlReader.Create(this.ConfigurationFile);

                // create a document with content from configuration file and read it
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlReader);
                xmlReader.Close();

                // Clearing first means the file's entries replace whatever items the boxes held
                // before.
                cboControlSequence1.Items.Clear();
                cboControlSequence2.Items.Clear();
                cboBorderPattern.Items.Clear();

                // get the root node (after the xml declaration)
                XmlNode root = xmlDoc.FirstChild.NextSibling;

                // The root is taken as the node after the first one; if the document has only one
                // top-level node, NextSibling is null and no items are read here.
                if (root != null)
                {
                    for (int i = 0; i < root.ChildNodes.Count; i++)
                    {
                        // CompareTo returns zero only for equal strings, so element names must
                        // match exactly, including case.
                        if (root.ChildNodes[i].Name.CompareTo("listControlSequence") == 0)
                        {
                            XmlNode listControlSequenceNode = root.ChildNodes[i];

                            for (int j = 0; j < listControlSequenceNode.ChildNodes.Count; j++)
                            {
                                if (listControlSequenceNode.ChildNodes[j].Name.CompareTo("controlSequence") == 0)
                                {
                                    XmlNode xmlSequenceNode = listControlSequenceNode.ChildNodes[j];
                                    // Every sequence goes into both boxes, so the two boxes always
                                    // offer the same choices.
                                    cboControlSequence1.Items.Add(xmlSequenceNode.InnerText);
                                    cboControlSequence2.Items.Add(xmlSequenceNode.InnerText);
                                }
                            }
                        }

                        if (root.ChildNodes[i].Name.CompareTo("borderPattern") == 0)
                        {
                            XmlNode borderPatternNode = root.ChildNodes[i];

                            for (int j = 0; j < borderPatternNode.ChildNodes.Count; j++)
                            {
                                if (borderPatternNode.ChildNodes[j].Name.CompareTo("pattern") == 0)
                                {
                                    XmlNode patternNode = borderPatternNode.ChildNodes[j];

                                    cboBorderPattern.Items.Add(patternNode.InnerText);
                                }
                            }
                        }
                    }
                }
                // if no border pattern exist, create it
                if (cboBorderPattern.Items.Count == 0)
                {
                    // With no root, nothing is written to the file and "XY" is only added to the
                    // box below.
                    if (root != null)
                    {
                        int iBorderPattern;
                        // Reaching this loop means either no borderPattern element exists or the
                        // first one holds no pattern children; the break leaves iBorderPattern
                        // below the count once one is found.
                        for (iBorderPattern = 0; iBorderPattern < root.ChildNodes.Count; iBorderPattern++)
                        {
                            if (root.ChildNodes[iBorderPattern].Name.CompareTo("borderPattern") == 0)
                            {

                                XmlNode xmlBorderPatternNode = root.ChildNodes[iBorderPattern];
                                if (xmlBorderPatternNode == null)
                                    break;

                                XmlNode xmlBorderPattern = xmlDoc.CreateElement("pattern");
                                xmlBorderPattern.InnerText = "XY";
                                xmlBorderPatternNode.AppendChild(xmlBorderPattern);
                                break;
                            }
                        }
                        // The loop ran to the end without a break, so no borderPattern element
                        // exists; the new one is appended last, which is why root.LastChild
                        // receives the pattern.
                        if (iBorderPattern == root.ChildNodes.Count)
                        {
                            XmlNode xmlBorderPatternNode = xmlDoc.CreateElement("borderPattern");
                            root.AppendChild(xmlBorderPatternNode);

                            XmlNode xmlBorderPattern = xmlDoc.CreateElement("pattern");
                            xmlBorderPattern.InnerText = "XY";
                            root.LastChild.AppendChild(xmlBorderPattern);
                        }

                        // Saving lets the next Load find the added pattern instead of adding it
                        // again.
                        xmlDoc.Save(this.ConfigurationFile);
                    }

                    cboBorderPattern.Items.Add("XY");
                }
            }
            else
            {
                // The new file holds exactly the entries added to the boxes just below.
                this.CreateConfigurationFile();
                cboBorderPattern.Items.Add("XY");
                cboControlSequence1.Items.Add("0000GGGDYKDDDDK");
                cboControlSequence1.Items.Add("00000YPYDVPDYAG");

                cboControlSequence2.Items.Add("0000GGGDYKDDDDK");
                cboControlSequence2.Items.Add("00000YPYDVPDYAG");
            }
            // These defaults are applied whether or not the file was read, replacing any values
            // set through the properties before Load.
            cboControlSequence1.Text = "0000GGGDYKDDDDK";
            cboControlSequence2.Text = "00000YPYDVPDYAG";
            cboBorderPattern.Text = "XY";
            numGridHeight.Text = "20";
            numGridWidth.Text = "20";
        }

        private void CreateConfigurationFile()
        {
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;
            setting.IndentChars = ("    ");

            // create a stock file
            XmlWriter xmlWriter = XmlWriter.Create(this.ConfigurationFile, setting);

            // All later elements nest inside this root until the final WriteEndElement closes it.
            xmlWriter.WriteStartElement("configuration");

            // control sequence
            xmlWriter.WriteStartElement("listControlSequence");
            xmlWriter.WriteElementString("controlSequence", "0000GGGDYKDDDDK");
            xmlWriter.WriteElementString("controlSequence", "00000YPYDVPDYAG");
            xmlWriter.WriteEndElement();

            // border pattern 
            xmlWriter.WriteStartElement("borderPattern");
            xmlWriter.WriteElementString("pattern", "XY");
            xmlWriter.WriteEndElement();


            xmlWriter.WriteEndElement();

            xmlWriter.Flush();
            // Closing releases the file so it can be read or rewritten by a later Load.
            xmlWriter.Close();
        }

        private void  numGridHeight_Leave(object sender, EventArgs e)
        {
        }

        private void numGridWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar))
                {
                    return;
                }
            // Character 8 is backspace, so deletion still works; any other key that is not a digit
            // is marked handled and never reaches the box.
            if (e.KeyChar == 8) return;

            e.Handled = true;

        }

        private void numGridHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the width box: digits and backspace pass, every other typed character
            // is dropped.
            if (Char.IsDigit(e.KeyChar))
            {
                return;
            }
            if (e.KeyChar == 8) return;

            e.Handled = true;

        }



    }
}
