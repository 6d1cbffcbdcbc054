/*
 * Models one rectangular frame on a grid of rows and columns, holding sequences, permutations,
 * import sequences, stochastic sequences and spots at absolute cells. ReadXML fills it from a
 * frame element, turning child positions stored relative to the frame into absolute ones, and
 * Clone copies it with cloned children. Drawing, selection, moving outlines and sheet updates are
 * all passed to the inherited cBuffer, so that buffer must be assigned before those calls, and
 * SetCellBuffer hands the same buffer to the children. Hit tests work in pixels for two zoom
 * modes, and the context menu raises events carrying Number - 1 as the frame index.
 */
using System;
using System.Collections;
using System.Xml;
using Microsoft.VisualBasic;

namespace ValnoNo
{
    public class PFrame : DrawingObject
    {
        public string Name;

        public int Number;

        /// <summary>
        /// FirstRow and FirstColumn are written only by SetFramePosition and Clone here. StartRow
        /// and StartColumn are the corner that every test and move uses.
        /// </summary>
        public int FirstRow;
        public int FirstColumn;
        public int StartRow;
        public int StartColumn;
        public int Width;
        public int Height;

        /// <summary>
        /// These stay at -1 unless ReadXML finds x_pos or pic_pos_x. pixel_unit becomes 1 only when
        /// the pic_pos_ attributes supplied them.
        /// </summary>
        public int x_pos;
        public int y_pos;
        public int pixel_unit;

        public int original_type;
        public string parent_sequence;

        public ArrayList ListSequences;
        public ArrayList ListPermutations;
        public ArrayList ListImportSequences;
        public ArrayList ListStochastics;

        /// <summary>
        /// Holds the integer IDs parsed from the comma-separated associate_background attribute.
        /// </summary>
        public ArrayList ListAssociateBackgroundControls;

        public ArrayList ListSpots;

        public string ControlSequence1;
        public string ControlSequence2;
        public string BorderPattern;

        /// <summary>
        /// Not changed in this class. Select passes it to cBuffer as the wanted selection state.
        /// </summary>
        public bool isSelect;

        public bool isApplyGrid;
        public int GridWidth;
        public int GridHeight;
        public string GridControlSequence1;
        public string GridControlSequence2;
        public string GridBorderPattern;
        public int PeptideLength;
        public int NumReplicas;

        public event DeleteFrameEventHandler DeleteEvent;
        public event ExportFrameCSVEventHandler ExportCSVEvent;

        /// <summary>
        /// ReadXML may replace the defaults of 15 for peptide length and 2 replicas. InitPopupMenu
        /// is virtual, so in a subclass this call runs the override.
        /// </summary>
        public PFrame()
        {
            ListSequences = new ArrayList();
            ListPermutations = new ArrayList();
            ListImportSequences = new ArrayList();
            ListStochastics = new ArrayList();
            ListSpots = new ArrayList();
            ListAssociateBackgroundControls = new ArrayList();

            isSelect = false;
            isApplyGrid = false;

            PeptideLength = 15;
            NumReplicas = 2;

            original_type = -1; // invalid type
            parent_sequence = "";

            x_pos = -1;
            y_pos = -1;

            InitPopupMenu();
        }

        /// <summary>
        /// Returns a plain PFrame even when called on a subclass. The four sequence lists are
        /// rebuilt from each element's own Clone. ListSpots, ListAssociateBackgroundControls,
        /// isSelect, original_type, parent_sequence and the event subscribers stay at the new
        /// frame's defaults. cBuffer is assigned as is, with no Clone call.
        /// </summary>
        public PFrame Clone()
        {
            PFrame fr = new PFrame();
            fr.Name = this.Name;
            fr.Number = this.Number;

            fr.FirstRow = this.FirstRow;
            fr.FirstColumn = this.FirstColumn;
            fr.StartRow = this.StartRow;
            fr.StartColumn = this.StartColumn;
            fr.Width = this.Width;
            fr.Height = this.Height;

            for (int i = 0; i < this.ListSequences.Count; i++)
            {
                Sequence s1 = (Sequence)this.ListSequences[i];
                fr.ListSequences.Add(s1.Clone());
            }

            for (int i = 0; i < this.ListPermutations.Count; i++)
            {
                Permuation p1 = (Permuation)this.ListPermutations[i];
                fr.ListPermutations.Add(p1.Clone());
            }

            for (int i = 0; i < this.ListImportSequences.Count; i++)
            {
                ImportSequence is1 = (ImportSequence)this.ListImportSequences[i];
                fr.ListImportSequences.Add(is1.Clone());
            }

            for (int i = 0; i < this.ListStochastics.Count; i++)
            {
                StochasticSequence st1 = (StochasticSequence)this.ListStochastics[i];
                fr.ListStochastics.Add(st1.Clone());
            }

            fr.ControlSequence1 = this.ControlSequence1;
            fr.ControlSequence2 = this.ControlSequence2;
            fr.BorderPattern = this.BorderPattern;
            fr.cBuffer = this.cBuffer;
            fr.X = this.X;
            fr.Y = this.Y;
            fr.X2 = this.X2;
            fr.Y2 = this.Y2;
            fr.isApplyGrid = this.isApplyGrid;
            fr.GridWidth = this.GridWidth;
            fr.GridHeight = this.GridHeight;
            fr.GridControlSequence1 = this.GridControlSequence1;
            fr.GridControlSequence2 = this.GridControlSequence2;
            fr.GridBorderPattern = this.GridBorderPattern;
            fr.PeptideLength = this.PeptideLength;
            fr.NumReplicas = this.NumReplicas;
            fr.x_pos = this.x_pos;
            fr.y_pos = this.y_pos;
            fr.pixel_unit = this.pixel_unit;

            return fr;
        }

        /// <summary>
        /// Moves the corner to (row, column). Sequences and permutations keep their offset from the
        /// old corner, so going from (5, 3) to (10, 10) moves a sequence at (7, 4) to (12, 11).
        /// Import sequences and stochastics are placed exactly on the new corner, and any offset
        /// they had is not kept. FirstRow and FirstColumn follow the new corner too.
        /// </summary>
        public void SetFramePosition(int row, int column)
        {
            int OldStartRow = this.StartRow;
            int OldStartColumn = this.StartColumn;
            int i;
            for (i = 0; i < this.ListSequences.Count; i++)
            {
                Sequence se1 = (Sequence)this.ListSequences[i];
                int dv_r = se1.StartRow - OldStartRow;
                int dv_c = se1.StartColumn - OldStartColumn;
                se1.StartRow = row + dv_r;
                se1.StartColumn = column + dv_c;
            }
            for (i = 0; i < this.ListPermutations.Count; i++)
            {
                Permuation pe1 = (Permuation)this.ListPermutations[i];
                int dv_r = pe1.StartRow - OldStartRow;
                int dv_c = pe1.StartColumn - OldStartColumn;
                pe1.StartRow = row + dv_r;
                pe1.StartColumn = column + dv_c;
            }

            for (i = 0; i < this.ListImportSequences.Count; i++)
            {
                ImportSequence is1 = (ImportSequence)this.ListImportSequences[i];
                is1.StartRow = row;
                is1.StartColumn = column;
            }

            for (i = 0; i < this.ListStochastics.Count; i++)
            {
                StochasticSequence st1 = (StochasticSequence)this.ListStochastics[i];
                st1.StartRow = row;
                st1.StartColumn = column;
            }

            this.FirstRow = row;
            this.FirstColumn = column;
            this.StartRow = row;
            this.StartColumn = column;
        }

        public void UpdateData()
        {
            this.cBuffer.UpdateData(this);
        }

        /// <summary>
        /// Tests a pixel point against the frame outline, with both ends inclusive. At Zoom0 the
        /// box runs from the centre of the first cell to the centre of the last, a centre being
        /// column * 2d + d with d the buffer's xDistant0. With d 5, StartColumn 2 and Width 3, x
        /// runs from 25 to 45. Any other zoom uses the slide-view spacing and widens the box by
        /// SlideView_RX and SlideView_RY on each side.
        /// </summary>
        public override bool IsInsideObject(float x, float y, int z)
        {
            bool flag = false;

            if (z == Parameters.Zoom0)
            {
                float xx1 = this.StartColumn * (this.cBuffer.xDistant0 * 2.0f) + this.cBuffer.xDistant0;
                float yy1 = this.StartRow * (this.cBuffer.yDistant0 * 2.0f) + this.cBuffer.yDistant0;
                float xx2 = (this.StartColumn + this.Width - 1) * (this.cBuffer.xDistant0 * 2.0f) + this.cBuffer.xDistant0;
                float yy2 = (this.StartRow + this.Height - 1) * (this.cBuffer.yDistant0 * 2.0f) + this.cBuffer.yDistant0;
                if ((x >= xx1) && (x <= xx2) && (y >= yy1) && (y <= yy2))
                {
                    flag = true;
                }

            }
            else
            {
                float xx1 = this.StartColumn *
                            (Parameters.SlideView_XDistant * 2) +
                            Parameters.SlideView_XDistant - Parameters.SlideView_RX;
                float yy1 = this.StartRow * (Parameters.SlideView_YDistant * 2) +
                    Parameters.SlideView_YDistant - Parameters.SlideView_RY;
                float xx2 = (this.StartColumn + this.Width - 1) * (Parameters.SlideView_XDistant * 2) +
                                Parameters.SlideView_XDistant + Parameters.SlideView_RX;
                float yy2 = (this.StartRow + this.Height - 1) * (Parameters.SlideView_YDistant * 2) +
                               Parameters.SlideView_YDistant + Parameters.SlideView_RY;
                if ((x >= xx1) && (x <= xx2) && (y >= yy1) && (y <= yy2))
                {
                    flag = true;
                }
            }

            return flag;
        }

        /// <summary>
        /// Computes the outline the same two ways as IsInsideObject, but keeps X and Y as the
        /// top-left corner and X2 and Y2 as width and height, not as the far corner. In the example
        /// above X is 25 and X2 is 20. The result then goes to cBuffer.Select with isSelect, which
        /// this method does not change.
        /// </summary>
        public void Select(int z)
        {
            if (z == Parameters.Zoom0)
            {
                this.X = this.StartColumn * (this.cBuffer.xDistant0 * 2.0f) + this.cBuffer.xDistant0;
                this.Y = this.StartRow * (this.cBuffer.yDistant0 * 2.0f) + this.cBuffer.yDistant0;
                float xx2 = (this.StartColumn + this.Width - 1) * (this.cBuffer.xDistant0 * 2.0f) + this.cBuffer.xDistant0;
                float yy2 = (this.StartRow + this.Height - 1) * (this.cBuffer.yDistant0 * 2.0f) + this.cBuffer.yDistant0;
                this.X2 = xx2 - this.X;
                this.Y2 = yy2 - this.Y;
            }
            else
            {
                this.X = this.StartColumn * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant - Parameters.SlideView_RX;
                this.Y = this.StartRow * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
                float xx2 = (this.StartColumn + this.Width - 1) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant + Parameters.SlideView_RX;
                float yy2 = (this.StartRow + this.Height - 1) * (Parameters.SlideView_YDistant * 2.0f) + Parameters.SlideView_YDistant + Parameters.SlideView_RY;
                this.X2 = xx2 - this.X;
                this.Y2 = yy2 - this.Y;
            }

            this.cBuffer.Select(this, this.isSelect);
        }

        /// <summary>
        /// Follows a drag. The pointer becomes a candidate corner cell by dividing by the cell
        /// pitch and rounding half to even, using slide-view spacing unless zoom is Zoom0. The move
        /// is taken only if the whole frame stays inside arrayWidth by arrayHeight; with arrayWidth
        /// 20 and Width 5 the corner column can reach 15. Otherwise the old corner stays, but X, Y
        /// and the buffer call still run.
        /// </summary>
        public void DrawMovingBoundary(float x, float y, int zoom, int arrayWidth, int arrayHeight)
        {
            // The old corner is clamped at zero only in these locals that go to
            // cBuffer.DrawMovingBoundary; StartRow and StartColumn are not clamped.
            int OldStartRow = this.StartRow;
            int OldStartColumn = this.StartColumn;

            if (OldStartRow < 0)
                OldStartRow = 0;
            if (OldStartColumn < 0)
                OldStartColumn = 0;

            int Column1 = Convert.ToInt32(x / (2 * Parameters.SlideView_XDistant));
            int Row1 = Convert.ToInt32(y / (2 * Parameters.SlideView_YDistant));
            if (zoom == Parameters.Zoom0)
            {
                Column1 = Convert.ToInt32(x / (2 * this.cBuffer.xDistant0));
                Row1 = Convert.ToInt32(y / (2 * this.cBuffer.yDistant0));
            }

            if (Column1 >= 0 && Column1 + this.Width <= arrayWidth && Row1 + this.Height <= arrayHeight && Row1 >= 0)
            {
                this.StartColumn = Column1;
                this.StartRow = Row1;
            }

            // Only the corner changes here: X2, Y2 and the child lists keep their values. At
            // Zoom0, X and Y land on the cell centre, while other zooms subtract the spot radius.
            if (zoom == Parameters.Zoom0)
            {
                this.X = this.StartColumn * (this.cBuffer.xDistant0 * 2) + this.cBuffer.xDistant0;
                this.Y = this.StartRow * (this.cBuffer.yDistant0 * 2) + this.cBuffer.yDistant0;
            }
            else
            {
                this.X = this.StartColumn * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant - Parameters.SlideView_RX;
                this.Y = this.StartRow * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
            }

            this.cBuffer.DrawMovingBoundary(this, OldStartRow, OldStartColumn, zoom);
        }

        public void ClearMovingBoundary(int zoom)
        {
            this.cBuffer.ClearMovingBoundary(this, zoom);
        }

        /// <summary>
        /// Turns the selection off in the buffer before clearing the frame there. isSelect itself
        /// is left as it is.
        /// </summary>
        public void Clear()
        {
            this.cBuffer.Select(this, false);
            this.cBuffer.ClearFrame(this);
        }

        /// <summary>
        /// Half-open test: rows StartRow to StartRow + Height - 1 and columns StartColumn to
        /// StartColumn + Width - 1 are inside. A Width or Height of zero contains no cell.
        /// </summary>
        public bool isInside(int row, int column)
        {
            bool f = false;
            if ((row >= this.StartRow) && (row < (this.StartRow + this.Height)) &&
                 (column >= this.StartColumn) && (column < (this.StartColumn + this.Width)))
            {
                f = true;
            }

            return f;
        }

        /// <summary>
        /// True for any cell on the outer ring of the rectangle. With StartRow 2, StartColumn 3,
        /// Width 4 and Height 3, rows 2 and 4 and columns 3 and 6 form the ring, so (3, 4) is false
        /// and (3, 6) is true. Checks only ever set the flag, so their order does not matter. With
        /// Width or Height of 1, every cell is on the border.
        /// </summary>
        public bool isBelongToBorder(int row, int column)
        {
            bool f = false;
            if (row == this.StartRow)
            {
                if (column >= this.StartColumn && column < (this.StartColumn + this.Width))
                {
                    f = true;
                }
            }

            if (row == (this.StartRow + this.Height - 1))
            {
                if (column >= this.StartColumn && column < (this.StartColumn + this.Width))
                {
                    f = true;
                }
            }

            if (row >= this.StartRow && row < (this.StartRow + this.Height))
            {
                if (column == this.StartColumn)
                {
                    f = true;
                }
            }

            if (row >= this.StartRow && row < (this.StartRow + this.Height))
            {
                if (column == (this.StartColumn + this.Width - 1))
                {
                    f = true;
                }
            }

            return f;
        }

        /// <summary>
        /// Compares last cells inclusively, which equals sl.StartColumn + sl.Width &lt;=
        /// StartColumn + Width. A slide with the frame's exact place and size counts as contained;
        /// one sticking out by a single cell does not.
        /// </summary>
        public bool Contain(Slide sl)
        {
            bool f = false;
            if ((sl.StartColumn >= this.StartColumn) &&
                (sl.StartColumn + sl.Width - 1 <= this.StartColumn + this.Width - 1) &&
                (sl.StartRow >= this.StartRow) &&
                (sl.StartRow + sl.Height - 1 <= this.StartRow + this.Height - 1))
            {
                f = true;
            }

            return f;
        }

        public void UpdateDataToSheets()
        {
            this.cBuffer.UpdateDataToSheets(this);
        }

        public void ClearDataOnSheets()
        {
            this.cBuffer.ClearDataOnSheets(this);
        }

        /// <summary>
        /// Copies the current cBuffer into every item of the four sequence lists, leaving ListSpots
        /// untouched. Children keep what is set here, so run it again after cBuffer changes or
        /// after ReadXML or Clone add children.
        /// </summary>
        public void SetCellBuffer()
        {
            int i;
            for (i = 0; i < this.ListSequences.Count; i++)
            {
                Sequence s1 = (Sequence)this.ListSequences[i];
                s1.cBuffer = this.cBuffer;
            }

            for (i = 0; i < this.ListPermutations.Count; i++)
            {
                Permuation p1 = (Permuation)this.ListPermutations[i];
                p1.cBuffer = this.cBuffer;
            }

            for (i = 0; i < this.ListImportSequences.Count; i++)
            {
                ImportSequence is1 = (ImportSequence)this.ListImportSequences[i];
                is1.cBuffer = this.cBuffer;
            }

            for (i = 0; i < this.ListStochastics.Count; i++)
            {
                StochasticSequence st1 = (StochasticSequence)this.ListStochastics[i];
                st1.cBuffer = this.cBuffer;
            }
        }

        /// <summary>
        /// Appends without clearing, so each call adds another full set of eight entries, three of
        /// them separators.
        /// </summary>
        public override void InitPopupMenu()
        {
            this.Menu.MenuItems.Add("Associate with Background controls", new EventHandler(this.PopUp_Clicked));
            this.Menu.MenuItems.Add("-");
            this.Menu.MenuItems.Add("View Details", new EventHandler(this.PopUp_Clicked));
            this.Menu.MenuItems.Add("-");
            this.Menu.MenuItems.Add("Delete", new EventHandler(this.PopUp_Clicked));
            this.Menu.MenuItems.Add("Export to CSV file", new EventHandler(this.PopUp_Clicked));
            this.Menu.MenuItems.Add("-");
            this.Menu.MenuItems.Add("Properties", new EventHandler(this.PopUp_Clicked));
        }

        /// <summary>
        /// Dispatches on the item text, so these strings must match those in InitPopupMenu.
        /// FrameIndex is Number - 1, so Number 1 gives index 0. FunctionType is 2 for Associate, 0
        /// for View Details, 1 for Properties and 3 for both Delete and Export; those two are told
        /// apart by the event raised.
        /// </summary>
        private void PopUp_Clicked(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MenuItem mi = (System.Windows.Forms.MenuItem)sender;

            string s = mi.Text;
            if (s == "Associate with Background controls")
            {
                MyEventArgs arg = new MyEventArgs();
                arg.FrameIndex = this.Number - 1;
                arg.FunctionType = 2;
                arg.SelectType = EnumType.FRAME;
                this.OnAssociateBackgroundControls(arg);
            }
            if (s == "View Details")
            {
                MyEventArgs arg = new MyEventArgs();
                arg.FrameIndex = this.Number - 1;
                arg.FunctionType = 0;
                arg.SelectType = EnumType.FRAME;
                this.OnViewDetailsClickEvent(arg);
            }
            if (s == "Properties")
            {
                MyEventArgs arg = new MyEventArgs();
                arg.FrameIndex = this.Number - 1;
                arg.FunctionType = 1;
                arg.SelectType = EnumType.FRAME;
                this.OnPropertiesClickEvent(arg);
            }

            if (s == "Delete")
            {
                MyEventArgs arg = new MyEventArgs();
                arg.FrameIndex = this.Number - 1;
                arg.FunctionType = 3;
                arg.SelectType = EnumType.FRAME;
                this.OnDeleteFrameEvent(arg);
            }

            if (s == "Export to CSV file")
            {
                MyEventArgs arg = new MyEventArgs();
                arg.FrameIndex = this.Number - 1;
                arg.FunctionType = 3;
                arg.SelectType = EnumType.FRAME;
                this.OnFrameExportCSVEvent(arg);
            }
        }

        /// <summary>
        /// Raises DeleteEvent with this frame as sender. With no subscriber the null check makes it
        /// do nothing.
        /// </summary>
        protected void OnDeleteFrameEvent(MyEventArgs e)
        {
            if (this.DeleteEvent != null)
            {
                this.DeleteEvent(this, e);
            }
        }

        protected void OnFrameExportCSVEvent(MyEventArgs e)
        {
            if (this.ExportCSVEvent != null)
            {
                this.ExportCSVEvent(this, e);
            }
        }

        /// <summary>
        /// Fills the frame from a frame element. The sequence, permutation, import, stochastic and
        /// spot lists are not cleared, so a second call appends to them. The name, start_row,
        /// start_col, width and height attributes are required: if one is missing the indexer
        /// returns null and .Value throws NullReferenceException, and a non-numeric value makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        public void ReadXML(XmlNode frameNode)
        {
            // Reset so that only this element's attributes decide pixel_unit and the association
            // list.
            this.pixel_unit = 0;
            this.ListAssociateBackgroundControls.Clear();

            this.Name = frameNode.Attributes["name"].Value;

            this.StartRow = Convert.ToInt32(frameNode.Attributes["start_row"].Value);
            this.StartColumn = Convert.ToInt32(frameNode.Attributes["start_col"].Value);
            this.Width = Convert.ToInt32(frameNode.Attributes["width"].Value);
            this.Height = Convert.ToInt32(frameNode.Attributes["height"].Value);

            if (frameNode.Attributes["associate_background"] != null)
            {
                // "3,7" adds 3 and 7. An empty value splits into one empty string and throws
                // FormatException.
                string buff2 = frameNode.Attributes["associate_background"].Value;
                string[] DItems = buff2.Split(',');
                for (int i = 0; i < DItems.Length; i++)
                {
                    int cont_id = Convert.ToInt32(DItems[i]);
                    this.ListAssociateBackgroundControls.Add(cont_id);
                }
            }

            // x_pos and y_pos must appear together. pic_pos_x is checked afterwards, so when both
            // pairs exist the pic_pos values win and pixel_unit becomes 1.
            if (frameNode.Attributes["x_pos"] != null)
            {
                this.x_pos = Convert.ToInt32(frameNode.Attributes["x_pos"].Value);
                this.y_pos = Convert.ToInt32(frameNode.Attributes["y_pos"].Value);
            }

            if (frameNode.Attributes["pic_pos_x"] != null)
            {
                this.x_pos = Convert.ToInt32(frameNode.Attributes["pic_pos_x"].Value);
                this.y_pos = Convert.ToInt32(frameNode.Attributes["pic_pos_y"].Value);
                this.pixel_unit = 1;
            }

            if (frameNode.Attributes["original_type"] != null)
            {
                this.original_type = Convert.ToInt32(frameNode.Attributes["original_type"].Value);
            }

            if (frameNode.Attributes["parent_sequence"] != null)
            {
                this.parent_sequence = frameNode.Attributes["parent_sequence"].Value;
            }

            // grid_width alone turns the grid on, and all four other grid attributes are then
            // required.
            if (frameNode.Attributes["grid_width"] != null)
            {
                this.GridWidth = Convert.ToInt32(frameNode.Attributes["grid_width"].Value);
                this.GridHeight = Convert.ToInt32(frameNode.Attributes["grid_height"].Value);
                this.GridControlSequence1 = frameNode.Attributes["grid_control_seq_1"].Value;
                this.GridControlSequence2 = frameNode.Attributes["grid_control_seq_2"].Value;
                this.GridBorderPattern = frameNode.Attributes["grid_border_pattern"].Value;
                this.isApplyGrid = true;
            }

            // Read before the child loop, because each Permuation.ReadXML below is given
            // PeptideLength.
            if (frameNode.Attributes["peptide_length"] != null)
            {
                this.PeptideLength = Convert.ToInt32(frameNode.Attributes["peptide_length"].Value);
            }

            if (frameNode.Attributes["replicas"] != null)
            {
                this.NumReplicas = Convert.ToInt32(frameNode.Attributes["replicas"].Value);
            }

            // Child positions are stored relative to the frame and made absolute by adding its
            // corner, so with start_row 10 a sequence at row 2 is kept at row 12. Children with
            // other names, including non-element nodes, are skipped.
            for (int i = 0; i < frameNode.ChildNodes.Count; i++)
            {
                XmlNode fnode = frameNode.ChildNodes[i];
                if (fnode.Name == "sequence")
                {
                    // Type "1" makes a Sequence and any other value a Permuation. A sequence
                    // element without a type attribute throws.
                    if (fnode.Attributes["type"].Value == "1")
                    {
                        Sequence s1 = new Sequence();
                        s1.ReadXML(fnode);
                        s1.StartColumn = s1.StartColumn + this.StartColumn;
                        s1.StartRow = s1.StartRow + this.StartRow;
                        // Without a replicas attribute, NumReplicas is taken from each type 1
                        // sequence in turn, so the last one read wins.
                        if (frameNode.Attributes["replicas"] == null)
                        {
                            this.NumReplicas = s1.DuplicatedSpot;
                        }
                        this.ListSequences.Add(s1);
                    }
                    else
                    {
                        Permuation p1 = new Permuation();
                        p1.ReadXML(fnode, this.PeptideLength);
                        p1.StartColumn = p1.StartColumn + this.StartColumn;
                        p1.StartRow = p1.StartRow + this.StartRow;
                        this.ListPermutations.Add(p1);

                    }

                    // Spots nested under a sequence and spots directly under the frame both go
                    // into ListSpots, and neither gets the frame's corner added.
                    for (int j = 0; j < fnode.ChildNodes.Count; j++)
                    {
                        XmlNode spotnode = fnode.ChildNodes[j];
                        if (spotnode.Name == "spot")
                        {
                            PsDataSpot ps1 = new PsDataSpot();
                            ps1.row = Convert.ToInt32(spotnode.Attributes["row"].Value);
                            ps1.column = Convert.ToInt32(spotnode.Attributes["column"].Value);
                            ps1.x_pos = Convert.ToInt32(spotnode.Attributes["x_pos"].Value);
                            ps1.y_pos = Convert.ToInt32(spotnode.Attributes["y_pos"].Value);
                            this.ListSpots.Add(ps1);
                        }
                    }

                }
                if (fnode.Name == "persistent_sequence")
                {
                    // Type "4" makes an ImportSequence; anything else makes a StochasticSequence.
                    if (fnode.Attributes["type"].Value == "4")
                    {
                        ImportSequence is1 = new ImportSequence();
                        is1.ReadXML(fnode);
                        is1.StartColumn = is1.StartColumn + this.StartColumn;
                        is1.StartRow = is1.StartRow + this.StartRow;
                        this.ListImportSequences.Add(is1);
                    }
                    else
                    {
                        StochasticSequence st1 = new StochasticSequence();
                        st1.ReadXML(fnode);
                        st1.StartColumn = st1.StartColumn + this.StartColumn;
                        st1.StartRow = st1.StartRow + this.StartRow;
                        this.ListStochastics.Add(st1);
                    }
                }

                if (fnode.Name == "spot")
                {
                    PsDataSpot ps2 = new PsDataSpot();
                    ps2.row = Convert.ToInt32(fnode.Attributes["row"].Value);
                    ps2.column = Convert.ToInt32(fnode.Attributes["column"].Value);
                    ps2.x_pos = Convert.ToInt32(fnode.Attributes["x_pos"].Value);
                    ps2.y_pos = Convert.ToInt32(fnode.Attributes["y_pos"].Value);
                    this.ListSpots.Add(ps2);
                }
            }
        }

        public void UpdateID()
        {
            cBuffer.UpdateID(this);
        }
    }

}
