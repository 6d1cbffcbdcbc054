/*
 * A Windows Forms user control that collects the settings for one frame: its name, number of
 * sequences, width, two control sequences, a border pattern and a peptide length. On Load it fills
 * the three combo boxes and the peptide length bounds from the XML file at ConfigurationFile, or
 * writes that file with defaults when it does not exist. The public properties read and write the
 * controls directly, and the integer ones put a default into an empty box before parsing it.
 * Key-press filters keep the numeric boxes to digits and backspace. Leaving the name or width box
 * raises MyEvent, and leaving the peptide length box clamps its value to the configured bounds.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace ValnoNo
{
    public partial class ucInputNumber : UserControl
    {
        /// <summary>
        /// Raised with this control as sender and the Leave event's own EventArgs whenever the name
        /// or width box loses focus, so the owner can re-read the properties.
        /// </summary>
        public event FrameInputEventHandler MyEvent;
        /// <summary>
        /// Must be assigned before the Load event fires, because Load reads this path and may
        /// create or rewrite the file there.
        /// </summary>
        public string ConfigurationFile;
        /// <summary>
        /// Bounds used by numPeptideLength_Leave; if the file exists but has no dynamic_length
        /// element, both stay 0.
        /// </summary>
        private int dynamic_length_min;
        private int dynamic_length_max;

        public string FrameName
        {
            get
            {
                // The getter trims but the setter stores the value as given, so setting "  A "
                // reads back as "A".
                return txtFrameName.Text.Trim();
            }
            set
            {
                txtFrameName.Text = value;
            }
        }

        public int NumSequences
        {
            get
            {
                // The getter writes "0" back into an empty box, so reading it changes the UI; text
                // of spaces only is not caught, and after trimming Int32.Parse throws
                // FormatException.
                if (numSequences.Text == "")
                {
                    numSequences.Text = "0";
                }
                return Int32.Parse(numSequences.Text.Trim());
            }
            set
            {
                numSequences.Text = value.ToString();
            }
        }

        public int NumPermutations
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public int FrameWidth
        {
            get
            {
                // Same rule as NumSequences: an empty box becomes "0" before parsing.
                if (numWidth.Text == "")
                {
                    numWidth.Text = "0";
                }
                return Int32.Parse(numWidth.Text.Trim());
            }
            set
            {
                numWidth.Text = value.ToString();
            }
        }

        /// <summary>
        /// Returns the displayed combo text; the combo is a DropDownList, so its choices come from
        /// the list Load builds.
        /// </summary>
        public string ControlSequence1
        {
            get
            {
                return cboControlSequence1.Text;
            }
            set
            {
                cboControlSequence1.Text = value;
            }
        }

        public string ControlSequence2
        {
            get
            {
                return cboControlSequence2.Text;
            }
            set
            {
                cboControlSequence2.Text = value;
            }
        }

        public string BorderPattern
        {
            get
            {
                return cboBorderPattern.Text;
            }
            set
            {
                cboBorderPattern.Text = value;
            }
        }

        public int PeptideLength
        {
            get
            {
                // An empty box defaults to "15", the same value Load puts in, unlike the other
                // integer properties, which default to 0.
                if (numPeptideLength.Text == "")
                {
                    numPeptideLength.Text = "15";
                }
                return Int32.Parse(numPeptideLength.Text.Trim());
            }
            set
            {
                numPeptideLength.Text = value.ToString();
            }
        }

        utilities util;
        /// <summary>
        /// Only builds the controls; util, the combo lists and the length bounds are set up later
        /// in ucInputNumber_Load.
        /// </summary>
        public ucInputNumber()
        {
            InitializeComponent();
        }

        private void ucInputNumber_Load(object sender, EventArgs e)
        {
            // util is used by the amino-acid key filters.
            util = new utilities();
            label1.Text = "Number of sequences";
            // Starting value set before the bounds are known; it is not checked until the box
            // loses focus.
            numPeptideLength.Text = "15";

            if (File.Exists(ConfigurationFile))
            {
                //Reading configuration file
                XmlReader config = XmlReader.Create(ConfigurationFile);
                // The whole document is loaded and the reader closed before any edits, so
                // document.Save can later rewrite the same file.
                XmlDocument document = new XmlDocument();
                document.Load(config);
                config.Close();

                // Cleared first so the file's lists replace the items rather than add to them.
                cboControlSequence1.Items.Clear();
                cboControlSequence2.Items.Clear();
                cboBorderPattern.Items.Clear();

                // Expects the file to start with an XML declaration, as the one
                // CreateConfigurationFile writes does, so the root element is the second node;
                // without one, this finds whatever follows the root, often null, and the lists
                // stay empty.
                XmlNode configuration = document.FirstChild.NextSibling;
                if (configuration != null)
                {

                    // Scans every root child, so several listControlSequence or borderPattern
                    // elements all add their items.
                    for (int childIndex1 = 0; childIndex1 < configuration.ChildNodes.Count; ++childIndex1)
                    {
                        if (configuration.ChildNodes[childIndex1].Name.CompareTo("listControlSequence") == 0)
                        {
                            XmlNode listControls = configuration.ChildNodes[childIndex1];
                            for (int childIndex2 = 0; childIndex2 < listControls.ChildNodes.Count; ++childIndex2)
                            {
                                if (listControls.ChildNodes[childIndex2].Name.CompareTo("controlSequence") == 0)
                                {
                                    XmlNode item = listControls.ChildNodes[childIndex2];
                                    // Each control sequence goes into both combos, so the two
                                    // always offer the same list.
                                    cboControlSequence1.Items.Add(item.InnerText);
                                    cboControlSequence2.Items.Add(item.InnerText);
                                }
                            }
                        }
                        if (configuration.ChildNodes[childIndex1].Name.CompareTo("borderPattern") == 0)
                        {
                            XmlNode borders = configuration.ChildNodes[childIndex1];
                            for (int childIndex2 = 0; childIndex2 < borders.ChildNodes.Count; ++childIndex2)
                            {
                                if (borders.ChildNodes[childIndex2].Name.CompareTo("pattern") == 0)
                                {
                                    XmlNode item = borders.ChildNodes[childIndex2];
                                    cboBorderPattern.Items.Add(item.InnerText);
                                }
                            }
                        }

                        if (configuration.ChildNodes[childIndex1].Name.CompareTo("dynamic_length") == 0)
                        {
                            // Both attributes must be present and numeric; otherwise the lookup or
                            // Convert.ToInt32 throws and the rest of Load does not run.
                            dynamic_length_min = Convert.ToInt32(configuration.ChildNodes[childIndex1].Attributes["minimum"].Value);
                            dynamic_length_max = Convert.ToInt32(configuration.ChildNodes[childIndex1].Attributes["maximum"].Value);
                        }
                    }
                }

                //We ensure there is at least one border pattern.
                if (cboBorderPattern.Items.Count == 0)
                {
                    // With no pattern found, "XY" is written into the file so the next load finds
                    // one: inside the first existing borderPattern element, or in a new one when
                    // none exists.
                    if (configuration != null)
                    {
                        int childIndex1;
                        // childIndex1 is declared outside the loop so that afterwards it equals
                        // ChildNodes.Count only when no borderPattern element matched.
                        for (childIndex1 = 0; childIndex1 < configuration.ChildNodes.Count; ++childIndex1)
                        {
                            if (configuration.ChildNodes[childIndex1].Name.CompareTo("borderPattern") == 0)
                            {
                                XmlNode item = configuration.ChildNodes[childIndex1];
                                if (item != null)
                                {
                                    XmlNode pattern = document.CreateElement("pattern");
                                    pattern.InnerText = "XY";
                                    item.AppendChild(pattern);
                                }
                                break;
                            }
                        }
                        if (childIndex1 == configuration.ChildNodes.Count)
                        {
                            XmlNode borderTag = document.CreateElement("borderPattern");
                            configuration.AppendChild(borderTag);

                            XmlNode pattern = document.CreateElement("pattern");
                            pattern.InnerText = "XY";
                            // LastChild is the borderTag appended just above.
                            configuration.LastChild.AppendChild(pattern);
                        }
                        document.Save(ConfigurationFile);
                    }
                    // The combo always gets "XY" here, even when there was no root element and the
                    // file was left unchanged.
                    cboBorderPattern.Items.Add("XY");
                }
            }
            else
            {
                // With no file, the defaults are written to disk and the same values loaded into
                // the controls, so the file and the UI agree.
                CreateConfigurationFile();
                cboBorderPattern.Items.Add("XY");
                cboControlSequence1.Items.Add("0000GGGDYKDDDDK");
                cboControlSequence1.Items.Add("00000YPYDVPDYAG");
                cboControlSequence2.Items.Add("0000GGGDYKDDDDK");
                cboControlSequence2.Items.Add("00000YPYDVPDYAG");
                // Same bounds CreateConfigurationFile just wrote into the file.
                dynamic_length_min = Parameters.Dynamic_Length_Min;
                dynamic_length_max = Parameters.Dynamic_Length_Max;
            }

            //Let's set the first choices
            cboControlSequence1.Text = "0000GGGDYKDDDDK";
            // The defaults are selected after the lists are filled, in both branches, so the text
            // can match an existing item.
            cboControlSequence2.Text = "00000YPYDVPDYAG";
            cboBorderPattern.Text = "XY";
        }

        /// <summary>
        /// Writes a root configuration element holding two control sequences, one "XY" border
        /// pattern and the Parameters length bounds as attributes. Load calls it only when the file
        /// is absent, and XmlWriter.Create overwrites any existing file.
        /// </summary>
        void CreateConfigurationFile()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = ("    ");

            //Creating a configuration file
            XmlWriter configuration = XmlWriter.Create(ConfigurationFile, settings);
            // XmlWriter writes the XML declaration before this root element by default, which the
            // FirstChild.NextSibling lookup in Load relies on.
            configuration.WriteStartElement("configuration");

            configuration.WriteStartElement("listControlSequence");
            configuration.WriteElementString("controlSequence", "0000GGGDYKDDDDK");
            configuration.WriteElementString("controlSequence", "00000YPYDVPDYAG");
            configuration.WriteEndElement();

            configuration.WriteStartElement("borderPattern");
            configuration.WriteElementString("pattern", "XY");
            configuration.WriteEndElement();

            configuration.WriteStartElement("dynamic_length");
            configuration.WriteAttributeString("minimum", Parameters.Dynamic_Length_Min.ToString());
            configuration.WriteAttributeString("maximum", Parameters.Dynamic_Length_Max.ToString());
            configuration.WriteEndElement();

            configuration.WriteEndElement();

            // Flushing and closing release the file and put its contents on disk before Load goes
            // on.
            configuration.Flush();
            configuration.Close();
        }

        /// <summary>
        /// Digits and backspace (char 8) pass through; any other character is dropped by setting
        /// Handled.
        /// </summary>
        private void numSequences_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar))
                return;
            if (e.KeyChar == 8)
                return;
            e.Handled = true;
        }

        /// <summary>
        /// Same digit-and-backspace filter, used by both the width box and the peptide length box.
        /// </summary>
        private void numPermutations_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar))
                return;
            if (e.KeyChar == 8)
                return;
            e.Handled = true;
        }

        /// <summary>
        /// Lets the owner react after the width has been edited.
        /// </summary>
        private void numWidth_Leave(object sender, EventArgs e)
        {
            MyEvent(this, e);
        }

        /// <summary>
        /// Letters that util.isAminoAcid accepts are kept, and lowercase ones are replaced by their
        /// uppercase form. Other letters and symbols are rejected unless they are backspace, space
        /// or '0', or Control is held, which lets copy and paste shortcuts through.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetter(e.KeyChar) && util.isAminoAcid(e.KeyChar))
            {
                if (Char.IsLower(e.KeyChar))
                {
                    e.KeyChar = Char.ToUpper(e.KeyChar);
                    return;
                }
            }
            else
            {
                //This code let you copy paste into the control
                if (e.KeyChar == 8 || e.KeyChar == ' ') //8 backspace ; space
                    return;
                if (e.KeyChar == '0')
                    return;
                
                if ((ModifierKeys & Keys.Control) != 0)
                {
                    return;
                }

                e.Handled = true;
            }
        }
        /// <summary>
        /// Same rules as textBox1_KeyPress.
        /// </summary>
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetter(e.KeyChar) && util.isAminoAcid(e.KeyChar))
            {
                if (Char.IsLower(e.KeyChar))
                {
                    e.KeyChar = Char.ToUpper(e.KeyChar);
                    return;
                }
            }
            else
            {
                //This code let you copy paste into the control
                if (e.KeyChar == 8 || e.KeyChar == ' ') //8 backspace ; space
                    return;
                if (e.KeyChar == '0')
                    return;

                if ((ModifierKeys & Keys.Control) != 0)
                {
                    return;
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Raised on leaving the name box, as for the width box.
        /// </summary>
        private void txtFrameName_Leave(object sender, EventArgs e)
        {
            MyEvent(this, e);
        }

        private void cboBorderPattern_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cboControlSequence2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cboControlSequence1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtFrameName_TextChanged(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void numWidth_TextChanged(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void numSequences_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clamps the entered length to the configured bounds. With bounds 8 and 15, entering 20
        /// sets the text to 15 and shows the message, and an empty box becomes "0" and then 8. Text
        /// that Int32.Parse rejects, such as a number too large for an int, is caught and left as
        /// typed.
        /// </summary>
        private void numPeptideLength_Leave(object sender, EventArgs e)
        {
            try
            {
                if (numPeptideLength.Text == "")
                {
                    numPeptideLength.Text = "0";
                }
                int length = Int32.Parse(numPeptideLength.Text);

                // Both checks test the parsed length, not the rewritten text, so when minimum ≤
                // maximum at most one of them fires.
                if (length < dynamic_length_min)
                {
                    numPeptideLength.Text = dynamic_length_min.ToString();
                    MessageBox.Show("Currently supported peptide length is between " + dynamic_length_min.ToString() + " and " + dynamic_length_max.ToString() + "!");
                }

                if (length > dynamic_length_max)
                {
                    numPeptideLength.Text = dynamic_length_max.ToString();
                    MessageBox.Show("Currently supported peptide length is between " + dynamic_length_min.ToString() + " and " + dynamic_length_max.ToString() + "!");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
