/*
 * A WinForms user control that collects the settings for one permutation frame: its name, the
 * number of permutations, the frame width, two control sequences, a border pattern and a peptide
 * length. On Load it reads an XML configuration file to fill the three combo boxes and the allowed
 * peptide-length range. If that file does not exist, it writes a default one and fills the
 * controls with the same values. Public properties let a host read and set each field, and the
 * numeric getters parse their text boxes on every read. ConfigurationFile must be set before Load
 * fires, because the load handler reads that path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace ValnoNo
{
    public class ucPermutationInputNumber : UserControl
    {
        /// <summary>
        /// Backing delegate for MyEvent, invoked directly by the Leave handlers of txtFrameName and
        /// numWidth.
        /// </summary>
        private PermutationFrameInputEventHandler ah;
        /// <summary>
        /// Path of the XML file that the load handler reads and CreateConfigurationFile writes.
        /// </summary>
        public string ConfigurationFile;

        /// <summary>
        /// Bounds used to clamp the peptide length. They are read from the dynamic_length element,
        /// or taken from Parameters when no file exists, and otherwise keep the int default of 0.
        /// </summary>
        private int dynamic_length_min;
        private int dynamic_length_max;

        /// <summary>
        /// Custom accessors lock on the control so that concurrent subscribe and unsubscribe calls
        /// cannot lose a handler while the delegate is recombined.
        /// </summary>
        public event PermutationFrameInputEventHandler MyEvent
        {
            add
            {
                lock (this)
                {
                    ah += value;
                }
            }
            remove 
            {
                lock (this)
                {
                    ah -= value;
                }
            }
        }

        utilities util;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox numPermutations;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox numWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtFrameName;
        private System.Windows.Forms.ComboBox cboControlSequence1;
        private System.Windows.Forms.ComboBox cboControlSequence2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboBorderPattern;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox numPeptideLength;

        public ucPermutationInputNumber()
        {
            InitializeComponent();
            util = new utilities();
        }

        /// <summary>
        /// Fills the controls from the configuration file, or from built-in defaults, and then
        /// preselects the default choices.
        /// </summary>
        private void ucInputNumber_Load(object sender, EventArgs e)
        {
            label2.Text = "Number of permutations";
            numPeptideLength.Text = "15";
            
            if (File.Exists(ConfigurationFile))
            {
                // The reader is closed right after loading so the file is not held open when the
                // same path may be saved again further down.
                XmlReader reader = XmlReader.Create(ConfigurationFile);
                XmlDocument doc = new XmlDocument();
                doc.Load(reader);
                reader.Close();
                // Clearing first means a repeated Load does not duplicate the items.
                cboControlSequence1.Items.Clear();
                cboControlSequence2.Items.Clear();
                cboBorderPattern.Items.Clear();

                // The first child is taken to be the XML declaration, which XmlWriter emits by
                // default, and its sibling to be the configuration element.
                XmlNode root = doc.FirstChild.NextSibling;
                if (root != null)
                {
                    for (int i = 0; i < root.ChildNodes.Count; i++)
                    {

                        if (root.ChildNodes[i].Name.CompareTo("listControlSequence") == 0)
                        {
                            XmlNode element = root.ChildNodes[i];
                            for (int j = 0; j < element.ChildNodes.Count; j++)
                            {
                                if (element.ChildNodes[j].Name.CompareTo("controlSequence") == 0)
                                {
                                    XmlNode element1 = element.ChildNodes[j];
                                    // Every controlSequence goes into both combo boxes, so the two
                                    // boxes always offer the same list.
                                    cboControlSequence1.Items.Add(element1.InnerText);
                                    cboControlSequence2.Items.Add(element1.InnerText);
                                }
                            }
                        }
                        if (root.ChildNodes[i].Name.CompareTo("borderPattern") == 0)
                        {
                            XmlNode element = root.ChildNodes[i];
                            for (int j = 0; j < element.ChildNodes.Count; j++)
                            {
                                if (element.ChildNodes[j].Name.CompareTo("pattern") == 0)
                                {
                                    XmlNode element1 = element.ChildNodes[j];
                                    cboBorderPattern.Items.Add(element1.InnerText);
                                }
                            }
                        }
                        if (root.ChildNodes[i].Name.CompareTo("dynamic_length") == 0)
                        {
                            // If several dynamic_length elements exist, the last one wins because
                            // each match overwrites both fields.
                            dynamic_length_min = Convert.ToInt32(root.ChildNodes[i].Attributes["minimum"].Value);
                            dynamic_length_max = Convert.ToInt32(root.ChildNodes[i].Attributes["maximum"].Value);
                        }
                    }
                }
 
                // When the file has no pattern, a default "XY" is added to both the file and the
                // combo box, so the border pattern always has an item to select.
                if (cboBorderPattern.Items.Count == 0)
                {
                    if (root != null)
                    {
                        int i;
                        // Finds the first borderPattern element, appends the default pattern to it
                        // and breaks, which leaves i below the child count.
                        for (i = 0; i < root.ChildNodes.Count; i++)
                        {
                            if (root.ChildNodes[i].Name.CompareTo("borderPattern") == 0)
                            {
                                XmlNode element = root.ChildNodes[i];
                                if (element != null)
                                {
                                    XmlNode n = doc.CreateElement("pattern");
                                    n.InnerText = "XY";
                                    element.AppendChild(n);
                                }
                                break;
                            }
                        }

                        // i reaches the count only when the loop found no borderPattern. In that
                        // case one is created at the end of root, and root.LastChild is that new
                        // element.
                        if (i == root.ChildNodes.Count)
                        {
                            XmlNode m = doc.CreateElement("borderPattern");
                            root.AppendChild(m);
                            XmlNode n = doc.CreateElement("pattern");
                            n.InnerText = "XY";
                            root.LastChild.AppendChild(n);
                        }
                        // Writing the change back means the next load finds the pattern in the
                        // file.
                        doc.Save(ConfigurationFile);
                    }
                    cboBorderPattern.Items.Add("XY");
                }
            }
            else
            {
                // No file yet: the defaults written here match the items added below, so both
                // branches end with the same combo contents.
                CreateConfigurationFile();
                cboBorderPattern.Items.Add("XY");
                cboControlSequence1.Items.Add("0000GGGDYKDDDDK");
                cboControlSequence1.Items.Add("00000YPYDVPDYAG");
                cboControlSequence2.Items.Add("0000GGGDYKDDDDK");
                cboControlSequence2.Items.Add("00000YPYDVPDYAG");

                dynamic_length_min = Parameters.Dynamic_Length_Min;
                dynamic_length_max = Parameters.Dynamic_Length_Max;
            }
            
            // With DropDownList style, setting Text selects the item whose text matches, so these
            // lines rely on the items added above.
            cboControlSequence1.Text = "0000GGGDYKDDDDK";
            cboControlSequence2.Text = "00000YPYDVPDYAG";
            cboBorderPattern.Text = "XY";
        }

        /// <summary>
        /// Writes the layout that the load handler parses: a configuration root holding
        /// listControlSequence, borderPattern and dynamic_length.
        /// </summary>
        private void CreateConfigurationFile()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = ("    ");
            XmlWriter writer = XmlWriter.Create(ConfigurationFile, settings);

            writer.WriteStartElement("configuration");

            writer.WriteStartElement("listControlSequence");
            writer.WriteElementString("controlSequence", "0000GGGDYKDDDDK");
            writer.WriteElementString("controlSequence", "00000YPYDVPDYAG");
            writer.WriteEndElement();

            writer.WriteStartElement("borderPattern");
            writer.WriteElementString("pattern", "XY");
            writer.WriteEndElement();

            writer.WriteStartElement("dynamic_length");
            writer.WriteAttributeString("minimum", Parameters.Dynamic_Length_Min.ToString());
            writer.WriteAttributeString("maximum", Parameters.Dynamic_Length_Max.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();

            // Flushing and closing before returning makes the file complete on disk for any later
            // read or save of the same path.
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Lets digits and backspace (char 8) through and swallows every other key by setting
        /// Handled.
        /// </summary>
        private void numSequences_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar))
            {
                return;
            }
            else if (e.KeyChar == 8)       //backspace
            {
                return;
            }
            else
            {
                e.Handled = true;
                return;
            }
            
        }

        /// <summary>
        /// Digit filter attached in InitializeComponent to numPermutations, numWidth and
        /// numPeptideLength. Only digits and backspace reach those boxes from typing.
        /// </summary>
        private void numPermutations_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar))
            {
                return;
            }
            else if (e.KeyChar == 8)       //backspace
            {
                return;
            }
            else
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Returns the name with surrounding whitespace removed; the setter stores the text as
        /// given.
        /// </summary>
        public string FrameName
        {
            get
            {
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
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// An empty box is rewritten to "0" in the control itself, so reading the property can
        /// change what the user sees. Digit-only text longer than an int can hold makes int.Parse
        /// throw OverflowException.
        /// </summary>
        public int NumPermutations
        {
            get
            {
                if (numPermutations.Text == "")
                    numPermutations.Text = "0";
                return int.Parse(numPermutations.Text.Trim());

            }
            set
            {
                numPermutations.Text = value.ToString();
            }

        }

        /// <summary>
        /// Same parsing as NumPermutations: an empty box becomes "0" before parsing.
        /// </summary>
        public int FrameWidth
        {
            get
            {
                if (numWidth.Text == "")
                    numWidth.Text = "0";
                return int.Parse(numWidth.Text.Trim());

            }
            set
            {
                numWidth.Text = value.ToString();
            }
        }

        /// <summary>
        /// Returns the text of the selected item from the drop-down list.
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

        /// <summary>
        /// An empty box falls back to 15, the same default the load handler puts there.
        /// </summary>
        public int PeptideLength
        {
            get
            {
                if (numPeptideLength.Text == "")
                    numPeptideLength.Text = "15";
                return int.Parse(numPeptideLength.Text.Trim());
            }

            set
            {
                numPeptideLength.Text = value.ToString();
            }
        }

        /// <summary>
        /// Notifies subscribers with this control as the sender when focus leaves the width box.
        /// </summary>
        private void numWidth_Leave(object sender, EventArgs e)
        {
            ah(this, e);
        }

        /// <summary>
        /// Accepts letters that util.isAminoAcid approves and upper-cases lowercase ones; an
        /// uppercase accepted letter falls through unhandled and is kept. Backspace (8), space (32)
        /// and '0' (48) pass, and any key typed while Ctrl is held passes so shortcuts still work.
        /// All other keys are swallowed.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsLetter(e.KeyChar) && util.isAminoAcid(e.KeyChar))
            {
                if (char.IsLower(e.KeyChar))
                {
                    e.KeyChar = char.ToUpper(e.KeyChar);
                    return;
                }
            }
            else if (e.KeyChar == 8 || e.KeyChar == 32)
                return;
            else if (e.KeyChar == 48)
                return;
            else if ((ModifierKeys & Keys.Control) != 0)
                return;
            else
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Applies the same key rules as textBox1_KeyPress.
        /// </summary>
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsLetter(e.KeyChar) && util.isAminoAcid(e.KeyChar))
            {
                if (char.IsLower(e.KeyChar))
                {
                    e.KeyChar = char.ToUpper(e.KeyChar);
                    return;
                }
            }
            else if (e.KeyChar == 8 || e.KeyChar == 32)
                return;
            else if (e.KeyChar == 48)
                return;
            else if ((ModifierKeys & Keys.Control) != 0)
                return;
            else
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Notifies subscribers when focus leaves the name box.
        /// </summary>
        private void txtFrameName_Leave(object sender, EventArgs e)
        {
            ah(this, e);
        }

        /// <summary>
        /// Clamps the typed length into [dynamic_length_min, dynamic_length_max] and shows a
        /// message when it adjusts. For example, with a range of 9 to 20, typing 30 resets the box
        /// to 20 and typing 5 resets it to 9. An empty box becomes 0 and is then raised to the
        /// minimum. Any parse exception is swallowed, leaving the text as typed.
        /// </summary>
        private void numPeptideLength_Leave(object sender, EventArgs e)
        {
            try
            {
                if (numPeptideLength.Text == "")
                    numPeptideLength.Text = "0";

                int val = int.Parse(numPeptideLength.Text);
                if (val < dynamic_length_min)
                {
                    numPeptideLength.Text = dynamic_length_min.ToString();
                    MessageBox.Show("Currently supported peptide length is between " + dynamic_length_min.ToString() + " and " + dynamic_length_max.ToString() + "!");                    
                }
                // Both checks compare the original val, so when min is not above max at most one
                // of them changes the text.
                if (val > dynamic_length_max)
                {
                    numPeptideLength.Text = dynamic_length_max.ToString();
                    MessageBox.Show("Currently supported peptide length is between " + dynamic_length_min.ToString() + " and " + dynamic_length_max.ToString() + "!");
                }
            } 
            catch (Exception)
            {
            
            }
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places the labels and inputs, and wires the digit filter to
        /// three boxes, the Leave handlers that raise MyEvent or clamp the length, and the Load
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.numPermutations = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFrameName = new System.Windows.Forms.TextBox();
            this.cboControlSequence1 = new System.Windows.Forms.ComboBox();
            this.cboControlSequence2 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboBorderPattern = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numPeptideLength = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Number of permutations";
            // 
            // numPermutations
            // 
            this.numPermutations.Location = new System.Drawing.Point(174, 42);
            this.numPermutations.Name = "numPermutations";
            this.numPermutations.Size = new System.Drawing.Size(335, 20);
            this.numPermutations.TabIndex = 1;
            this.numPermutations.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numPermutations_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Frame width (columns)";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(174, 74);
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(335, 20);
            this.numWidth.TabIndex = 2;
            this.numWidth.Leave += new System.EventHandler(this.numWidth_Leave);
            this.numWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numPermutations_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Control sequence 1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 141);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Control sequence 2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Name";
            // 
            // txtFrameName
            // 
            this.txtFrameName.Location = new System.Drawing.Point(174, 10);
            this.txtFrameName.Name = "txtFrameName";
            this.txtFrameName.Size = new System.Drawing.Size(335, 20);
            this.txtFrameName.TabIndex = 0;
            this.txtFrameName.Leave += new System.EventHandler(this.txtFrameName_Leave);
            // 
            // cboControlSequence1
            // 
            this.cboControlSequence1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboControlSequence1.FormattingEnabled = true;
            this.cboControlSequence1.Location = new System.Drawing.Point(174, 107);
            this.cboControlSequence1.Name = "cboControlSequence1";
            this.cboControlSequence1.Size = new System.Drawing.Size(273, 21);
            this.cboControlSequence1.TabIndex = 3;
            // 
            // cboControlSequence2
            // 
            this.cboControlSequence2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboControlSequence2.FormattingEnabled = true;
            this.cboControlSequence2.Location = new System.Drawing.Point(174, 138);
            this.cboControlSequence2.Name = "cboControlSequence2";
            this.cboControlSequence2.Size = new System.Drawing.Size(273, 21);
            this.cboControlSequence2.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 170);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Border pattern";
            // 
            // cboBorderPattern
            // 
            this.cboBorderPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBorderPattern.FormattingEnabled = true;
            this.cboBorderPattern.Location = new System.Drawing.Point(174, 167);
            this.cboBorderPattern.Name = "cboBorderPattern";
            this.cboBorderPattern.Size = new System.Drawing.Size(273, 21);
            this.cboBorderPattern.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 194);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Peptide length";
            // 
            // numPeptideLength
            // 
            this.numPeptideLength.Location = new System.Drawing.Point(174, 194);
            this.numPeptideLength.Name = "numPeptideLength";
            this.numPeptideLength.Size = new System.Drawing.Size(273, 20);
            this.numPeptideLength.TabIndex = 6;
            this.numPeptideLength.Leave += new System.EventHandler(this.numPeptideLength_Leave);
            this.numPeptideLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numPermutations_KeyPress);
            // 
            // ucPermutationInputNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboBorderPattern);
            this.Controls.Add(this.cboControlSequence2);
            this.Controls.Add(this.cboControlSequence1);
            this.Controls.Add(this.txtFrameName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numPeptideLength);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numPermutations);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Name = "ucPermutationInputNumber";
            this.Size = new System.Drawing.Size(542, 224);
            this.Load += new System.EventHandler(this.ucInputNumber_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
