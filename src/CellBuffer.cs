/*
 * Keeps a row-by-column grid of cell state (drawing colour, frame, slide and control-sequence ids,
 * barcode names) and paints it onto two surfaces: Image, where each cell is a spot square, and
 * Image0, an overview that shows frames, slides and controls only as outlines, lines or hatched
 * fills at a smaller pitch. Updates such as UpdateData, DrawControlSequence and ClearFrame write
 * colours or ids into celldata first and then redraw from it, so later erase and unselect calls
 * restore cells from the same data. Overview outlines are wiped by copying bitmap0 back onto
 * Image0. Frame and control content is also passed to the grid controls held in Sheets.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Image and Image0 are not assigned by either constructor, so both must be set before any
	/// method that draws. The data-only methods (UpdateID, the barcode methods and the get*Idx
	/// lookups) work without them.
	/// </summary>
	public class CellBuffer
	{
        /// <summary>
        /// Indexed [row, column]. Methods that take a frame, slide or control index celldata at its
        /// positions directly, so those positions must lie inside the array or
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        public BufferGeneralGrid[,] celldata;
        /// <summary>
        /// Main-view surface. Spots are drawn here as squares of 2*RX by 2*RY whose centres are
        /// 2*XDistant and 2*YDistant apart.
        /// </summary>
        public Graphics Image;
        /// <summary>
        /// Overview surface. It holds only frame, slide and control-sequence outlines, lines and
        /// hatched fills, placed from cell centre to cell centre with xDistant0 and yDistant0 and
        /// without the spot half-size.
        /// </summary>
        public Graphics Image0;
        public int zoom;
		public TreeView mainTree;
        /// <summary>
        /// Grid controls fed by the sheet methods: index 0 is cast to ucGeneralGrid and every later
        /// index to ucGridView, so a list in another order throws InvalidCastException.
        /// </summary>
        public IList Sheets;
        /// <summary>
        /// Scratch centre of the last cell drawn by DrawCell, DrawSpecialCell or FillCell. Several
        /// methods declare locals with the same names, and those locals hide these fields inside
        /// them.
        /// </summary>
        float X1;
        float Y1;
        /// <summary>
        /// Half the width and height of a spot square. DrawCell outlines a 2*RX by 2*RY rectangle
        /// around the cell centre, and the slide outlines on Image extend by these amounts so that
        /// they enclose the outer spots.
        /// </summary>
        float RX;
        float RY;
        /// <summary>
        /// Half the spacing between cell centres on Image. Column c has its centre at c*2*XDistant
        /// + XDistant, so column 0 sits half a pitch in from the edge.
        /// </summary>
        float XDistant;
        float YDistant;
        /// <summary>
        /// Cell last marked red by DrawSpot. A value of -1 means nothing is marked, and DrawSpot
        /// restores the previous cell only when neither value is -1.
        /// </summary>
        int oldRow = -1;
        int oldColumn = -1;
        public float RX0;
        public float RY0;
        /// <summary>
        /// Half-spacing of the overview. setArraySize can change it from the Parameters default so
        /// that the overview fits within 600 units on each axis.
        /// </summary>
        public float xDistant0;
        public float yDistant0;

        /// <summary>
        /// Column and row counts set by setArraySize. The bounds checks and the full-grid loops in
        /// Clear and PrintImage read these fields, not the length of celldata.
        /// </summary>
        public int ArrayWidth;
        public int ArrayHeight;

        /// <summary>
        /// Palette helper used for every colour lookup. Colours are stored in celldata as byte
        /// indexes and turned into a Color by util.getColor only when drawn.
        /// </summary>
        utilities util;

        /// <summary>
        /// Snapshot that the moving and clearing code copies onto Image0 at the origin to wipe
        /// earlier overview outlines. When it is null that restore is skipped and the old outlines
        /// stay on Image0.
        /// </summary>
        public Bitmap bitmap0;

        /// <summary>
        /// Sizes the grid from Parameters.NUM_ROWS and NUM_COLUMNS but leaves ArrayWidth and
        /// ArrayHeight at 0. The bounds checks in the get*Idx lookups and ClearSpot, and the loops
        /// in Clear and PrintImage, use those two fields rather than the array length.
        /// </summary>
        public CellBuffer()
		{
            util = new utilities();
            celldata = new BufferGeneralGrid[Parameters.NUM_ROWS, Parameters.NUM_COLUMNS];
            oldColumn = -1;
            oldRow = -1;

            // Pitches and spot sizes come from Parameters. Here the overview pitch is taken as it
            // is, without the 600-unit limit that setArraySize applies.
            RX = Parameters.SlideView_RX;
            RY = Parameters.SlideView_RY;
            XDistant = Parameters.SlideView_XDistant;
            YDistant = Parameters.SlideView_YDistant;

            RX0 = Parameters.SlideView_RX0;
            RY0 = Parameters.SlideView_RY0;
            xDistant0 = Parameters.SlideView_XDistant0;
            yDistant0 = Parameters.SlideView_YDistant0;

            // Every slot gets its own BufferGeneralGrid because later code writes fields on
            // celldata[i, j] directly.
            for (int i = 0; i < Parameters.NUM_ROWS; i++)
            {
                for (int j = 0; j < Parameters.NUM_COLUMNS; j++)
                {
                    celldata[i, j] = new BufferGeneralGrid();
                }
            }
		}
        /// <summary>
        /// The lines before setArraySize set the defaults. setArraySize runs last, so it allocates
        /// and fills the grid and its overview pitch is the one kept.
        /// </summary>
        public CellBuffer(int width, int height)
        {
            util = new utilities();
            celldata = new BufferGeneralGrid[ArrayHeight, ArrayWidth];
            oldColumn = -1;
            oldRow = -1;

            RX = Parameters.SlideView_RX;
            RY = Parameters.SlideView_RY;
            XDistant = Parameters.SlideView_XDistant;
            YDistant = Parameters.SlideView_YDistant;

            RX0 = Parameters.SlideView_RX0;
            RY0 = Parameters.SlideView_RY0;
            xDistant0 = Parameters.SlideView_XDistant0;
            yDistant0 = Parameters.SlideView_YDistant0;

            for (int i = 0; i < ArrayHeight; i++)
            {
                for (int j = 0; j < ArrayWidth; j++)
                {
                    celldata[i, j] = new BufferGeneralGrid();
                }
            }
            setArraySize(width, height);
        }

        /// <summary>
        /// Replaces celldata with a new height-by-width array, so every colour, id and barcode
        /// stored before is lost. It also forgets the DrawSpot marker and resets both pitches to
        /// the Parameters defaults before applying the size limit.
        /// </summary>
        public void setArraySize(int width, int height)
        {
            ArrayWidth = width;
            ArrayHeight = height;

            celldata = new BufferGeneralGrid[ArrayHeight, ArrayWidth];
            oldColumn = -1;
            oldRow = -1;

            RX = Parameters.SlideView_RX;
            RY = Parameters.SlideView_RY;
            XDistant = Parameters.SlideView_XDistant;
            YDistant = Parameters.SlideView_YDistant;

            xDistant0 = Parameters.SlideView_XDistant0;
            yDistant0 = Parameters.SlideView_YDistant0;

            // If either axis of the overview at the default pitch would exceed 600 units, both
            // pitches are recomputed so that each axis fills exactly 600. With 200 columns, 50
            // rows and a default xDistant0 of 2, 200*2*2 = 800 > 600, so xDistant0 becomes 600/400
            // = 1.5 and yDistant0 becomes 600/100 = 6. The second pitch can therefore end up
            // larger than its default.
            if ((ArrayWidth * 2 * xDistant0 > 600f) ||
                (ArrayHeight * 2 * yDistant0 > 600f))
            {
                xDistant0 = (600f / (ArrayWidth * 2));
                yDistant0 = (600f / (ArrayHeight * 2));
            }

            for (int i = 0; i < ArrayHeight; i++)
            {
                for (int j = 0; j < ArrayWidth; j++)
                {
                    celldata[i, j] = new BufferGeneralGrid();
                }
            }
        }
        /// <summary>
        /// Computes the cell centre from row and column, then outlines a 2*RX by 2*RY square around
        /// it. With XDistant and YDistant 5, RX and RY 3, row 2 and column 3, the centre is (35,
        /// 25) and the square runs from (32, 22), 6 by 6. Only the outline is drawn, so drawing the
        /// same cell again in another colour covers the earlier outline.
        /// </summary>
        public void DrawCell(int row, int column, Color drawingColor)
		{
			X1 = ((float)column)*((float)(2 * XDistant)) + ((float)XDistant);
			Y1 = ((float)row)*((float)(2 * YDistant)) + ((float)YDistant);
			float rWidth = ((float)RX*2);
			float rHeight = ((float)RY*2);
			// A colour with zero red, green and blue, whatever its alpha, is drawn as the
			// three-stroke mark from DrawSpecialCell instead of a square. A square drawn earlier
			// at this cell is not erased by that path.
			if(drawingColor.R == 0 && drawingColor.G == 0 && drawingColor.B ==0 ) 
            {
                DrawSpecialCell(row, column, drawingColor);
                return;
			}

            Image.DrawRectangle(new Pen(drawingColor), (X1 - RX), (Y1 - RY), rWidth, rHeight);
		}
        /// <summary>
        /// Draws three horizontal strokes centred on the cell: 1 unit wide at Y+2, 3 wide at Y and
        /// 5 wide at Y-2. Because y grows downward on a Graphics surface, the widest stroke is on
        /// top, giving a small downward-pointing wedge. It is used for control sequences with a
        /// non-zero ControlType and for black colours passed to DrawCell.
        /// </summary>
        public void DrawSpecialCell(int row, int column, Color drawingColor)
        {
            X1 = ((float)column) * ((float)(2 * XDistant)) + ((float)XDistant);
            Y1 = ((float)row) * ((float)(2 * YDistant)) + ((float)YDistant);

            Image.DrawLine(new Pen(drawingColor), ((float)X1 - 0.5f), (Y1 + 2), ((float)X1 + 0.5f), (Y1 + 2));
            Image.DrawLine(new Pen(drawingColor), ((float)X1 - 1.5f), (Y1 + 0), (float)((float)X1 + 1.5f), (float)(Y1 + 0));
            Image.DrawLine(new Pen(drawingColor), ((float)X1 - 2.5f), (float)(Y1 - 2), (float)((float)X1 + 2.5f), (float)(Y1 - 2));
        }

        /// <summary>
        /// Draws the same outline as DrawCell, but with no special case for black and without
        /// touching the X1 and Y1 fields. Select uses it to outline cells in a highlight colour
        /// without changing celldata.
        /// </summary>
        public void DrawCellImage(int row, int column, Color drawingColor)
        {
            float X0 = ((float)column) * ((float)(2 * XDistant)) + ((float)XDistant);
            float Y0 = ((float)row) * ((float)(2 * YDistant)) + ((float)YDistant);

            float rWidth = ((float)RX * 2);
            float rHeight = ((float)RY * 2);

            Image.DrawRectangle(new Pen(drawingColor), (X0 - RX), (Y0 - RY), rWidth, rHeight);
        }

        public void DrawCellImage0(int row, int column, Color drawingColor)
        {
        }
        /// <summary>
        /// Solid version of DrawCell: fills the spot square instead of outlining it, with no
        /// special case for black.
        /// </summary>
        public void FillCell(int row, int column, Color drawingColor)
		{
			X1 = ((float)column)*((float)(2 * XDistant)) + ((float)XDistant);
			Y1 = ((float)row)*((float)(2 * YDistant)) + ((float)YDistant);
			float rWidth = ((float)RX*2);
			float rHeight = ((float)RY*2);
			Image.FillRectangle(new SolidBrush(drawingColor), (X1 - RX), (Y1 - RY), rWidth, rHeight);
		}
        /// <summary>
        /// Repaints every cell of the frame from its stored colour, then paints the frame's hatch
        /// on the overview. Callers write celldata first, so this shows whatever UpdateData or
        /// ClearFrame stored.
        /// </summary>
        public void DrawFrame(PFrame fr)
        {
            //Vẽ	
            for (int i = fr.StartColumn; i < fr.StartColumn + fr.Width; i++)
            {
                for (int j = fr.StartRow; j < fr.StartRow + fr.Height; j++)
                {
                    DrawCell(j, i, util.getColor(celldata[j, i].CellDrawingColour));
                }
            }
            DrawRectangleOnImage0(fr);
        }
        /// <summary>
        /// Draws the overview mark for a frame or a control sequence. Corners are cell centres: a
        /// frame of Width 4 at StartColumn 2 with xDistant0 2 spans from X1 = 2*4+2 = 10 to X2 =
        /// 5*4+2 = 22, a width of 12, which is (Width-1)*2*xDistant0. An object one cell wide gives
        /// zero width.
        /// </summary>
        private void DrawRectangleOnImage0 (DrawingObject obj)
        {
            if (obj is PFrame)
            {
                PFrame fr = (PFrame)obj;
                float X1 = (((float)fr.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)fr.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)fr.StartColumn + fr.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)fr.StartRow + fr.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

                Pen pn = new Pen(Color.Blue, 1);
                pn = new Pen(Color.Blue, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // The fill colour is chosen by content type, and each later non-empty list
                // overrides the earlier ones, so a frame holding both sequences and stochastic
                // entries is hatched in the stochastic colour. A frame with no content stays
                // white, and a white-on-white hatch leaves the area blank.
                Color drawingColor = Color.White;
                if (fr.ListSequences.Count > 0) drawingColor = util.getColor(util.getByteColor("overlapping", 0));
                if (fr.ListPermutations.Count > 0) drawingColor = util.getColor(util.getByteColor("permutation", 0));
                if (fr.ListImportSequences.Count > 0) drawingColor = util.getColor(util.getByteColor("imported", 1));
                if (fr.ListStochastics.Count > 0) drawingColor = util.getColor(util.getByteColor("stochastic", 1));
                System.Drawing.Drawing2D.HatchBrush fillBrush = 
                    new System.Drawing.Drawing2D.HatchBrush
                        (System.Drawing.Drawing2D.HatchStyle.Percent60,
                        drawingColor,
                        Color.White);
                Image0.FillRectangle(fillBrush, X1, Y1, X2 - X1, Y2 - Y1);
            }
            // A control sequence of Type 2 gets a dash-dot rectangle. Any other Type gets a single
            // line from the first to the last cell centre of its box, which is horizontal for a
            // one-row control and vertical for a one-column control.
            if (obj is ControlSequence)
            {
                ControlSequence con = (ControlSequence)obj;

                float X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

                Pen pn = new Pen(Color.Blue, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;

                if (con.Type == 2)
                {
                    Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                }
                else
                    Image0.DrawLine(pn, X1, Y1, X2, Y2);
            }
        }
        /// <summary>
        /// Rebuilds the frame's stored colours in a fixed order: content lists first (overlapping
        /// sequences, permutations, imported, stochastic), then the grid-line cells, then frameIdx
        /// on every cell, and finally DrawFrame to show the result. The grid colours overwrite any
        /// content colour they cross. Cells that no list reaches keep whatever colour they held
        /// before, because the frame area is not reset first.
        /// </summary>
        public void UpdateData(PFrame fr)
        {
            // b3 and b4 are the two grid-border colours, used for pattern values 0 and 1. Each
            // later non-empty list replaces the pair, so stochastic content takes precedence over
            // imported, imported over permutation, and so on; an empty frame keeps the slide
            // colours.
            byte b3, b4;
            b3 = util.getByteColor("slide", 0);
            b4 = util.getByteColor("slide", 1);

            if (fr.ListSequences.Count > 0)
            {
                b3 = util.getByteColor("overlapping", 0);
                b4 = util.getByteColor("overlapping", 1);
            }
            if (fr.ListPermutations.Count > 0)
            {
                b3 = util.getByteColor("permutation", 0);
                b4 = util.getByteColor("permutation", 1);
            }
            if (fr.ListImportSequences.Count > 0)
            {
                b3 = util.getByteColor("imported", 0);
                b4 = util.getByteColor("imported", 1);
            }
            if (fr.ListStochastics.Count > 0)
            {
                b3 = util.getByteColor("stochastic", 0);
                b4 = util.getByteColor("stochastic", 1);
            }
            int hgh = 0;
            for (int i = 0; i < fr.ListSequences.Count; i++)
            {  
                Sequence seq = (Sequence)fr.ListSequences[i];
                int numShift = seq.NumShift;
                // Counts the windows of PeptideLength along the text, stepping NumShift each time,
                // and adds one when a shift greater than 1 leaves a remainder, so the tail is
                // still covered. For text of 20, PeptideLength 15 and NumShift 2: 5/2 = 2, plus 1
                // gives 3, and the remainder of 1 adds one more, giving 4. A NumShift of 0 throws
                // DivideByZeroException here.
                int numSpots = (seq.Text.Length - fr.PeptideLength) / (numShift) + 1;
                if (numShift != 1 && (seq.Text.Length - fr.PeptideLength) % numShift != 0) numSpots++;
                int index = 0;
                
                // Spots are laid out row-major inside the sequence's box. Each step down moves
                // NumReplicas rows, and each spot paints the same column on all its replica rows.
                // With NumReplicas 2 and NumColumns 3, spot 0 covers rows r and r+1 of the first
                // column and spot 3 starts the next row pair. Once numSpots is reached, the
                // remaining cells are left alone.
                for (int row = seq.StartRow; row < seq.StartRow + seq.NumRows; row += fr.NumReplicas)
                {
                    for (int i2 = seq.StartColumn; i2 < seq.StartColumn + seq.NumColumns; i2++)
                    {
                        if (index < numSpots)
                        {
                            for (int j2 = 0; j2 < fr.NumReplicas; j2++)
                                celldata[row + j2, i2].CellDrawingColour = util.getByteColor("overlapping", 2);
                            index++;
                        }
                    }
                }
            }
            for (int i = 0; i < fr.ListPermutations.Count; i++)
            {
                Permuation per = (Permuation)fr.ListPermutations[i];
                // A permutation no longer than one peptide fits in a single block laid out in its
                // box. Longer ones are handled below as one block per peptide window.
                if (per.Sequence.Length <= fr.PeptideLength)
                {
                    #region Permutation tồn tại trên một hàng
                    int currentRow = per.StartRow;
                    int numSpot = 0;
                    // Only partial permutations are limited to numSpot cells. With FillEmptySpot 0
                    // the limit is the total length of the amino-acid strings at permutable
                    // positions, so strings "AC" and "DEF" at two permutable positions give 5
                    // spots. Any other FillEmptySpot value allows the whole Width*Height area.
                    // Non-partial permutations paint every cell in the box.
                    if (per.isPartialPermutation)
                    {
                        if (per.FillEmptySpot == 0)
                        {
                            for (int posList = per.Permutable.Count - 1; posList >= 0; posList--)
                            {
                                if ((bool)per.Permutable[posList])
                                {
                                    numSpot += per.listPermutatedAminoAcids[posList].ToString().Length; //số ô cần tô là độ dài acid amin cần tô
                                }
                            }
                        }
                        else
                            numSpot = per.Width * per.Height;
                    }
                    int index = 0;
                    // index counts spot positions across the box in row-major order, one per
                    // column per row step. It keeps rising past numSpot, so the later cells stay
                    // unpainted.
                    for (int row = per.StartRow; row < per.StartRow + per.Height; row += fr.NumReplicas)
                    {
                        for (int j = per.StartColumn; j < per.StartColumn + per.Width; j++)
                        {
                            if (per.isPartialPermutation)
                            {
                                if (index < numSpot)
                                {
                                    for (int k = 0; k < fr.NumReplicas; k++)
                                        celldata[row + k, j].CellDrawingColour = util.getByteColor("permutation", 2);
                                }
                                index++;
                            }
                            else
                                for (int k = 0; k < fr.NumReplicas; k++)
                                    celldata[row + k, j].CellDrawingColour = util.getByteColor("permutation", 2);
                        }
                        currentRow++;
                    }
                    #endregion
                }
                else
                {
                    #region Permutation tồn tại trên nhiều hàng
                    int currentRow = per.StartRow;
                    int currentColumn = per.StartColumn;
                    int numSpotRow = 0;
                    int numSpotColumn = 0;
                    // Sets the block size for one window. A partial permutation gets one column
                    // per character of its longest permutable string and one row group per
                    // permutable position; if no position is permutable, both sizes are 0 and fall
                    // back to 1 by 1. A non-partial permutation uses the full amino-acid count as
                    // columns and one row group per peptide position. For example, three
                    // permutable positions, a longest string of 4 and NumReplicas 2 give 4 columns
                    // by 6 rows.
                    if (per.isPartialPermutation)
                    {
                        int numValidAminoAcid = 0;
                        int maxAminoAcidLength = 0;
                        for (int k2 = 0; k2 < per.Permutable.Count; k2++)
                        {
                            if ((bool)per.Permutable[k2])
                            {
                                numValidAminoAcid++;
                                if (maxAminoAcidLength < per.listPermutatedAminoAcids[k2].ToString().Length)
                                    maxAminoAcidLength = per.listPermutatedAminoAcids[k2].ToString().Length;
                            }
                        }
                        numSpotColumn = maxAminoAcidLength;
                        numSpotRow = numValidAminoAcid * fr.NumReplicas;
                        if (numSpotRow == 0 && numSpotColumn == 0)
                        {
                            numSpotRow = 1;
                            numSpotColumn = 1;
                        }
                    }
                    else
                    {
                        numSpotColumn = util.getNumberOfAminoAcids();
                        numSpotRow = fr.PeptideLength * fr.NumReplicas;
                    }

                    // Draws one block per window of PeptideLength in the sequence, so a sequence
                    // of 17 with PeptideLength 15 gets 3 blocks.
                    for (int k3 = 0; k3 < per.Sequence.Length - fr.PeptideLength + 1; k3++)
                    {
                        // index starts equal to currentRow and rises by one per row group, so
                        // index - currentRow is the 0-based row group inside the block, not a row
                        // number.
                        int index = currentRow;
                        for (int row = currentRow; row < currentRow + numSpotRow; row += fr.NumReplicas)
                        {
                            for (int j = currentColumn; j < currentColumn + numSpotColumn; j++)
                            {
                                if (per.isPartialPermutation)
                                {
                                    // Finds the position for this row group by counting permutable
                                    // entries from the end of Permutable: with Permutable [true,
                                    // false, true], group 0 maps to entry 2 and group 1 to entry
                                    // 0. When the count runs out, the loop leaves k at -1 and the
                                    // row group is skipped. Only as many columns as that entry's
                                    // string length are painted, so shorter strings leave the
                                    // right end of the row blank.
                                    int k = 0;
                                    int cnt = 0;
                                    for (k = per.Permutable.Count - 1; k >= 0; k--)
                                    {
                                        if ((bool)per.Permutable[k])
                                        {
                                            cnt++;
                                            if (cnt == index - currentRow + 1)
                                                break;
                                        }
                                    }
                                    int validIdx = k;
                                    if (validIdx != -1 && j - currentColumn < per.listPermutatedAminoAcids[validIdx].ToString().Length)
                                    {
                                        for (int k2 = 0; k2 < fr.NumReplicas; k2++)
                                            celldata[row + k2, j].CellDrawingColour = util.getByteColor("permutation", 2);
                                    }
                                }
                                else
                                {
                                    for (int k2 = 0; k2 < fr.NumReplicas; k2++)
                                        celldata[row + k2, j].CellDrawingColour = util.getByteColor("permutation", 2);
                                }
                            }
                            index++;
                        }
                        // Blocks are placed left to right and wrap to the permutation's start
                        // column, one block height lower, when a further block would pass the
                        // frame's right edge. With the frame at column 0, Width 50 and 20-column
                        // blocks: block 1 is at column 0 and 0+40 ≤ 50, so block 2 goes at 20;
                        // there 20+40 = 60 > 50, so block 3 starts back at per.StartColumn.
                        if (currentColumn + numSpotColumn + numSpotColumn > fr.StartColumn + fr.Width)
                        {
                            currentRow += numSpotRow;
                            currentColumn = per.StartColumn;
                        }
                        else
                            currentColumn += numSpotColumn;
                    }
                    #endregion
                }
            }
            for (int idx = 0; idx < fr.ListImportSequences.Count; idx++)
            {
                ImportSequence impSeq = (ImportSequence)fr.ListImportSequences[idx];
                int j = 0, hn = 0;
                // The first spot is the sequence's start offset by StartSpot, so an imported
                // sequence can begin partway into its box. R and C0 then walk forward spot by
                // spot.
                int C0 = impSeq.StartColumn + impSeq.StartSpot.Column;
                int R = impSeq.StartRow + impSeq.StartSpot.Row;
                bool Hn = false;
                int k;
                // Hn records whether any of the NumReplicas rows of the current spot falls on a
                // grid row, that is, a row whose offset from the box start plus 1 is a multiple of
                // GridHeight+1. With GridHeight 4 those are offsets 4, 9 and 14; an R at offset 3
                // with NumReplicas 2 touches offset 4, so Hn becomes true. The R != 0 test stops a
                // spot starting at array row 0 from setting it.
                for (k = 0; k < fr.NumReplicas; k++)
                {
                    if ((R + k - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0 && R != 0)
                    {
                        Hn = true;
                    }
                }
                char[] seq = new char[fr.PeptideLength];
                // Copies a sequence shorter than a peptide into an array of PeptideLength, so the
                // loop below gives exactly one window; only that array's length is used
                // afterwards, not its characters. Longer sequences are copied as they are and give
                // Length - PeptideLength + 1 windows, one spot each.
                if (impSeq.Sequence.Length < fr.PeptideLength)
                {
                    seq = new char[fr.PeptideLength];
                    hn = impSeq.Sequence.Length - 1;
                    for (int m = impSeq.Sequence.Length - 1; m >= 0; m--)
                    {
                        seq[hn] = impSeq.Sequence[m];
                        hn--;
                    }
                    for (k = hn; hn >=0 ; )
                    {
                        seq[k] = '0';
                        hn--;
                        k = hn;
                    }
                }
                else
                {
                    seq = new char[impSeq.Sequence.Length];
                    for (int m = 0; m < impSeq.Sequence.Length; m++)
                    {
                        seq[m] = impSeq.Sequence[m];
                    }
                }

                //Update the enclosed sequences //bien the trong o la vi tri tiep bat dau R va 0
                for (j = 0; j < seq.Length - (fr.PeptideLength - 1); j++)
                {
                    // Without a grid, spots fill the box row-major. Each spot paints NumReplicas
                    // rows in one column, and passing the box's last column returns to StartColumn
                    // and moves NumReplicas rows down. With StartColumn 10, Width 3, NumReplicas 2
                    // and StartSpot at column 1, spots go to columns 11 and 12, then to 10 two
                    // rows lower.
                    if (!fr.isApplyGrid)
                    {
                        for (hn = 0; hn < fr.NumReplicas; hn++)
                            celldata[R + hn, C0].CellDrawingColour = util.getByteColor("imported", 2);
                        C0++;
                        if (C0 > impSeq.StartColumn + impSeq.Width - 1)
                        {
                            C0 = impSeq.StartColumn;
                            R += fr.NumReplicas;
                        }
                    }
                    else
                    {
                        // With a grid, a column whose offset from the box start plus 1 is a
                        // multiple of GridWidth+1 is a grid column and is stepped over before
                        // painting; GridWidth 4 makes offsets 4, 9 and 14 grid columns. A wrap
                        // then adds NumReplicas rows, one more if Hn is set, and one more if the
                        // new row is itself a grid row.
                        if ((C0 - impSeq.StartColumn + 1) % (fr.GridWidth + 1) == 0 && C0 != 0)
                            C0++;
                        if (C0 > impSeq.StartColumn + impSeq.Width - 1)
                        {
                            C0 = impSeq.StartColumn;
                            R += fr.NumReplicas;

                            if (Hn) R++;
                            if ((R - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0)
                                R++;
                        }
                        // Hn is re-tested for the new position but never cleared inside this loop.
                        // Once one spot has touched a grid row, every later spot of this sequence
                        // is painted over NumReplicas+1 rows with the grid rows left out.
                        for (k = 0; k < fr.NumReplicas; k++)
                        {
                            if ((R + k - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0 && R != 0)
                            {
                                Hn = true;
                            }
                        }
                        if (!Hn)
                        {
                            for (hn = 0; hn < fr.NumReplicas; hn++)
                                celldata[R + hn, C0].CellDrawingColour = util.getByteColor("imported", 2);
                        }
                        else
                        {
                            // Covering NumReplicas+1 rows and skipping the one on a grid row still
                            // leaves NumReplicas painted rows for the spot. For example, R at
                            // offset 3 with NumReplicas 2 and GridHeight 4 paints offsets 3 and 5
                            // and leaves 4 for the grid.
                            for (hn = 0; hn < fr.NumReplicas + 1; hn++)
                            {
                                if ((R + hn - impSeq.StartRow + 1) % (fr.GridHeight + 1) != 0)
                                    celldata[R + hn, C0].CellDrawingColour = util.getByteColor("imported", 2);
                            }
                        }
                        C0 = C0 + 1;
                    }
                }
            }
            for (int idx = 0; idx < fr.ListStochastics.Count; idx++)
            {
                // Stochastic sequences follow the imported layout, but use the raw sequence length
                // for the window count and test grid rows without the R != 0 condition.
                StochasticSequence impSeq = (StochasticSequence)fr.ListStochastics[idx];
                int j = 0, hn = 0;
                int C0 = impSeq.StartColumn + impSeq.StartSpot.Column;
                int R = impSeq.StartRow + impSeq.StartSpot.Row;
                bool Hn = false;
                for (int k = 0; k < fr.NumReplicas; k++)
                {
                    if ((R + k - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0)
                    {
                        Hn = true;
                    }
                }
                //Update the enclosed sequences
                for (j = 0; j < impSeq.Sequence.Length - (fr.PeptideLength - 1); j++)
                {
                    if (!fr.isApplyGrid)
                    {
                        for (hn = 0; hn < fr.NumReplicas; hn++)
                            celldata[R + hn, C0].CellDrawingColour = util.getByteColor("stochastic", 2);
                        C0 = C0 + 1;
                        if (C0 > impSeq.StartColumn + impSeq.Width - 1)
                        {
                            C0 = impSeq.StartColumn;
                            R = R + fr.NumReplicas;
                        }
                    }
                    else
                    {
                        // In the grid branch this loop paints before it advances: it paints at C0,
                        // moves one column, and on passing the box's last column wraps with the
                        // same extra-row rules as imported sequences. Grid columns are not tested
                        // here, so C0 moves one column at a time.
                        if (!Hn)
                        {
                            for (hn = 0; hn < fr.NumReplicas; hn++)
                                celldata[R + hn, C0].CellDrawingColour = util.getByteColor("stochastic", 2);
                        }
                        else
                        {
                            for (hn = 0; hn < fr.NumReplicas + 1; hn++)
                            {
                                if ((R + hn - impSeq.StartRow + 1) % (fr.GridHeight + 1) != 0)
                                    celldata[R + hn, C0].CellDrawingColour = util.getByteColor("stochastic", 2);
                            }
                        }
                        C0 = C0 + 1;
                        if (C0 > impSeq.StartColumn + impSeq.Width - 1)
                        {
                            C0 = impSeq.StartColumn;
                            R += fr.NumReplicas;

                            if (Hn) R++;
                            if ((R - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0)
                                R++;
                        }
                        for (int k = 0; k < fr.NumReplicas; k++)
                        {
                            if ((R + k - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0)
                            {
                                Hn = true;
                            }
                        }
                    }
                }
            }
            if (fr.isApplyGrid)
            {
                #region Grid
                //Apply the GridBorder pattern
                byte[] borderSpaceArray = new byte[fr.GridBorderPattern.Length];
                // Turns GridBorderPattern into runs of 0 and 1. The first character gives 0 if it
                // is 'X' and 1 otherwise; after that, a character equal to its predecessor repeats
                // the value and a change flips it. "XXOOX" becomes 0,0,1,1,0 and "AAB" becomes
                // 1,1,0. An empty pattern throws IndexOutOfRangeException at the first read.
                if (fr.GridBorderPattern[0] == 'X') borderSpaceArray[0] = (byte)0;
                else borderSpaceArray[0] = (byte)1;

                for (int i = 1; i < fr.GridBorderPattern.Length; i++)
                {
                    if (fr.GridBorderPattern[i] == fr.GridBorderPattern[i - 1])
                        borderSpaceArray[i] = borderSpaceArray[i - 1];
                    else
                    {
                        if (borderSpaceArray[i - 1] == (byte)0)
                            borderSpaceArray[i] = (byte)1;
                        if (borderSpaceArray[i - 1] == (byte)1)
                            borderSpaceArray[i] = (byte)0;
                    }
                }
                // Horizontal grid lines lie every GridHeight+1 rows, starting GridHeight rows
                // below the frame top: StartRow 10 with GridHeight 4 gives rows 14, 19, 24 and so
                // on while below StartRow+Height. Each cell takes b3 or b4 from the pattern value
                // at its column offset modulo the pattern length, so the pattern repeats along the
                // line.
                for (int i = fr.StartRow + fr.GridHeight; i < fr.StartRow + fr.Height; i = i + (fr.GridHeight + 1))
                {
                    for (int j = fr.StartColumn; j < fr.StartColumn + fr.Width; j++)
                    {
                        int borderIdx = (j - fr.StartColumn) % borderSpaceArray.Length;
                        if (borderSpaceArray[borderIdx] == 0)
                        {
                            celldata[i, j].CellDrawingColour = b3;
                            hgh += 2;
                        }
                        if (borderSpaceArray[borderIdx] == 1)
                        {
                            celldata[i, j].CellDrawingColour = b4;
                            hgh += 2;
                        }
                    }
                }
                // Vertical grid lines use the same spacing in columns, with the pattern indexed by
                // row offset. Cells where a vertical and a horizontal line cross are written twice
                // and keep the vertical line's colour.
                for (int j = fr.StartColumn + fr.GridWidth; j < fr.StartColumn + fr.Width; j = j + (fr.GridWidth + 1))
                {
                    for (int i = fr.StartRow; i < fr.Height + fr.StartRow; i++)
                    {
                        int borderIdx = (i - fr.StartRow) % borderSpaceArray.Length;
                            if (borderSpaceArray[borderIdx] == 0)
                            {
                                celldata[i, j].CellDrawingColour = b3;
                                celldata[i, j].frameIdx = fr.Number;
                                hgh += 2;
                            }
                            if (borderSpaceArray[borderIdx] == 1)
                            {
                                celldata[i, j].CellDrawingColour = b4;
                                celldata[i, j].frameIdx = fr.Number;
                                hgh += 2;
                            }
                    }
                }
                #endregion
            }
            // Stamps frameIdx on every cell of the frame, so getFrameIdx answers for any cell
            // inside it. DrawFrame then shows the colours just stored.
            for (int i = fr.StartRow; i < fr.StartRow + fr.Height; i++)
            {
                for (int j = fr.StartColumn; j < fr.StartColumn + fr.Width; j++)
                {
                    celldata[i, j].frameIdx = fr.Number;
                }
            }
            DrawFrame(fr);

        }
        /// <summary>
        /// Marks the sequence's whole box in the overlapping fill colour and draws it at once,
        /// unlike the frame overload, which limits painting to the computed spot count.
        /// </summary>
        public void UpdateData(Sequence seq)
        {
            for (int i = seq.StartRow; i < seq.StartRow + seq.NumRows; i++)
            {
                for (int j = seq.StartColumn; j < seq.StartColumn + seq.NumColumns; j++)
                {
                    celldata[i, j].CellDrawingColour = util.getByteColor("overlapping", 2);
                    DrawCell(i, j, util.getColor(celldata[i, j].CellDrawingColour));
                }
            }
        }
        /// <summary>
        /// Does the same as the Sequence overload for a permutation's Width by Height box, using
        /// the permutation fill colour.
        /// </summary>
        public void UpdateData(Permuation per)
        {
            for (int i = per.StartRow; i < per.StartRow + per.Height; i++)
            {
                for (int j = per.StartColumn; j < per.StartColumn + per.Width; j++)
                {
                    celldata[i, j].CellDrawingColour = util.getByteColor("permutation", 2);
                    DrawCell(i, j, util.getColor(celldata[i, j].CellDrawingColour));
                }
            }
        }
        /// <summary>
        /// Selecting outlines each content spot and grid-line cell in one highlight colour with
        /// DrawCellImage, leaving celldata untouched, and puts a red outline on the overview.
        /// Unselecting rebuilds the frame's colours with UpdateData, which redraws every cell and
        /// its hatch, and then UnSelectZoom0 clears the red outline. The spot walks below repeat
        /// those in UpdateData, so a layout change there needs the same change here for the
        /// highlights to line up.
        /// </summary>
        public void Select(PFrame fr, bool isSelect)
        {
            if (isSelect)
            {
                // Chooses the highlight colour by content with the same precedence as UpdateData,
                // but with different palette slots: overlapping and permutation use slot 0,
                // imported and stochastic use slot 1.
                byte b4 = util.getByteColor("slide", 1);

                if (fr.ListSequences.Count > 0) b4 = util.getByteColor("overlapping", 0);
                if (fr.ListPermutations.Count > 0) b4 = util.getByteColor("permutation", 0);
                if (fr.ListImportSequences.Count > 0) b4 = util.getByteColor("imported", 1);
                if (fr.ListStochastics.Count > 0) b4 = util.getByteColor("stochastic", 1);

                for (int i = 0; i < fr.ListSequences.Count; i++)
                {
                    Sequence seq = (Sequence)fr.ListSequences[i];
                    int numShift = seq.NumShift;
                    int numSpots = (seq.Text.Length - fr.PeptideLength) / (numShift) + 1;
                    if (numShift != 1 && (seq.Text.Length - fr.PeptideLength) % numShift != 0) numSpots++;
                    int index = 0;

                    for (int row = seq.StartRow; row < seq.StartRow + seq.NumRows; row += fr.NumReplicas)
                    {
                        for (int i2 = seq.StartColumn; i2 < seq.StartColumn + seq.NumColumns; i2++)
                        {
                            if (index < numSpots)
                            {
                                for (int j2 = 0; j2 < fr.NumReplicas; j2++)
                                    DrawCellImage(row + j2, i2, util.getColor(b4));
                                index++;
                            }
                        }
                    }
                }
                for (int i = 0; i < fr.ListPermutations.Count; i++)
                {
                    Permuation per = (Permuation)fr.ListPermutations[i];
                    if (per.Sequence.Length <= fr.PeptideLength)
                    {
                        // numSpot is worked out whatever isPartialPermutation says, but it limits
                        // painting only for partial permutations, as in UpdateData.
                        int numSpot = 0;
                        if (per.FillEmptySpot == 0)
                        {
                            for (int posList = per.Permutable.Count - 1; posList >= 0; posList--)
                            {
                                if ((bool)per.Permutable[posList])
                                {
                                    numSpot += per.listPermutatedAminoAcids[posList].ToString().Length; //số ô cần tô là độ dài acid amin cần tô
                                }
                            }
                        }
                        else
                            numSpot = per.Width * per.Height;

                        int currentRow = per.StartRow;
                        int index = 0;
                        for (int row = per.StartRow; row < per.StartRow + per.Height; row += fr.NumReplicas)
                        {
                            for (int j = per.StartColumn; j < per.StartColumn + per.Width; j++)
                            {
                                if (per.isPartialPermutation)
                                {
                                    if (index < numSpot)
                                    {
                                        for (int k = 0; k < fr.NumReplicas; k++)
                                            DrawCellImage(row + k, j, util.getColor(b4));
                                    }
                                    index++;
                                }
                                else
                                    for (int k = 0; k < fr.NumReplicas; k++)
                                        DrawCellImage(row + k, j, util.getColor(b4));
                            }
                            currentRow++;
                        }
                    }
                    else
                    {
                        int currentRow = per.StartRow;
                        int currentColumn = per.StartColumn;
                        int numSpotRow = 0;
                        int numSpotColumn = 0;
                        if (per.isPartialPermutation)
                        {
                            int numValidAminoAcid = 0;
                            int maxAminoAcidLength = 0;
                            for (int k = 0; k < per.Permutable.Count; k++)
                            {
                                if ((bool)per.Permutable[k])
                                {
                                    numValidAminoAcid++;
                                    if (maxAminoAcidLength < per.listPermutatedAminoAcids[k].ToString().Length)
                                        maxAminoAcidLength = per.listPermutatedAminoAcids[k].ToString().Length;
                                }
                            }
                            numSpotColumn = maxAminoAcidLength;
                            numSpotRow = numValidAminoAcid * fr.NumReplicas;
                            if (numSpotRow == 0 && numSpotColumn == 0)
                            {
                                numSpotRow = 1;
                                numSpotColumn = 1;
                            }
                        }
                        else
                        {
                            numSpotColumn = util.getNumberOfAminoAcids();
                            numSpotRow = fr.PeptideLength * fr.NumReplicas;
                        }

                        for (int k = 0; k < per.Sequence.Length - fr.PeptideLength + 1; k++)
                        {
                            int index = currentRow;
                            for (int row = currentRow; row < currentRow + numSpotRow; row += fr.NumReplicas)
                            {
                                for (int j = currentColumn; j < currentColumn + numSpotColumn; j++)
                                {
                                    if (per.isPartialPermutation)
                                    {
                                        int k2 = 0;
                                        int cnt = 0;
                                        for (k2 = per.Permutable.Count - 1; k2 >= 0; k2--)
                                        {
                                            if ((bool)per.Permutable[k2])
                                            {
                                                cnt++;
                                                if (cnt == index - currentRow + 1)
                                                    break;
                                            }
                                        }
                                        int validIdx = k2;
                                        if (validIdx != -1 && j - currentColumn < per.listPermutatedAminoAcids[validIdx].ToString().Length)
                                        {
                                            for (int k3 = 0; k3 < fr.NumReplicas; k3++)
                                                DrawCellImage(row + k3, j, util.getColor(b4));
                                        }
                                    }
                                    else
                                    {
                                        for (int k3 = 0; k3 < fr.NumReplicas; k3++)
                                            DrawCellImage(row + k3, j, util.getColor(b4));
                                    }
                                }
                                index++;
                            }
                            if (currentColumn + numSpotColumn + numSpotColumn > fr.StartColumn + fr.Width)
                            {
                                currentRow += numSpotRow;
                                currentColumn = per.StartColumn;
                            }
                            else
                                currentColumn += numSpotColumn;
                        }
                    }
                }
                for (int idx = 0; idx < fr.ListImportSequences.Count; idx++)
                {
                    // Repeats the imported-sequence walk from UpdateData, including the
                    // short-sequence array, the StartSpot offset and the grid-row handling, but
                    // outlines the spots in the highlight colour.
                    ImportSequence impSeq = (ImportSequence)fr.ListImportSequences[idx];
                    int j = 0, hn = 0;
                    int C0 = impSeq.StartColumn + impSeq.StartSpot.Column;
                    int R = impSeq.StartRow + impSeq.StartSpot.Row;
                    bool Hn = false;
                    int k;
                    for (k = 0; k < fr.NumReplicas; k++)
                    {
                        if ((R + k - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0 && R != 0)
                        {
                            Hn = true;
                        }
                    }
                    char[] seq = new char[fr.PeptideLength];
                    if (impSeq.Sequence.Length < fr.PeptideLength)
                    {
                        seq = new char[fr.PeptideLength];
                        hn = impSeq.Sequence.Length - 1;
                        for (int m = impSeq.Sequence.Length - 1; m >= 0; m--)
                        {
                            seq[hn] = impSeq.Sequence[m];
                            hn--;
                        }
                        for (k = hn; hn >= 0; )
                        {
                            seq[k] = '0';
                            hn--;
                            k = hn;
                        }
                    }
                    else
                    {
                        seq = new char[impSeq.Sequence.Length];
                        for (int m = 0; m < impSeq.Sequence.Length; m++)
                        {
                            seq[m] = impSeq.Sequence[m];
                        }
                    }

                    //Update the enclosed sequences //bien the trong o la vi tri tiep bat dau R va 0
                    for (j = 0; j < seq.Length - (fr.PeptideLength - 1); j++)
                    {
                        if (!fr.isApplyGrid)
                        {
                            for (hn = 0; hn < fr.NumReplicas; hn++)
                                DrawCellImage(R + hn, C0, util.getColor(b4));
                            C0++;
                            if (C0 > impSeq.StartColumn + impSeq.Width - 1)
                            {
                                C0 = impSeq.StartColumn;
                                R += fr.NumReplicas;
                            }
                        }
                        else
                        {
                            if ((C0 - impSeq.StartColumn + 1) % (fr.GridWidth + 1) == 0 && C0 != 0)
                                C0++;
                            if (C0 > impSeq.StartColumn + impSeq.Width - 1)
                            {
                                C0 = impSeq.StartColumn;
                                R += fr.NumReplicas;

                                if (Hn) R++;
                                if ((R - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0)
                                    R++;
                            }
                            for (k = 0; k < fr.NumReplicas; k++)
                            {
                                if ((R + k - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0 && R != 0)
                                {
                                    Hn = true;
                                }
                            }
                            if (!Hn)
                            {
                                for (hn = 0; hn < fr.NumReplicas; hn++)
                                    DrawCellImage(R + hn, C0, util.getColor(b4));
                            }
                            else
                            {
                                for (hn = 0; hn < fr.NumReplicas + 1; hn++)
                                {
                                    if ((R + hn - impSeq.StartRow + 1) % (fr.GridHeight + 1) != 0)
                                        DrawCellImage(R + hn, C0, util.getColor(b4));
                                }
                            }
                            C0 = C0 + 1;
                        }
                    }
                }
                for (int idx = 0; idx < fr.ListStochastics.Count; idx++)
                {
                    StochasticSequence impSeq = (StochasticSequence)fr.ListStochastics[idx];
                    int j = 0, hn = 0;
                    int C0 = impSeq.StartColumn + impSeq.StartSpot.Column;
                    int R = impSeq.StartRow + impSeq.StartSpot.Row;
                    bool Hn = false;
                    for (int k = 0; k < fr.NumReplicas; k++)
                    {
                        if ((R + k - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0)
                        {
                            Hn = true;
                        }
                    }
                    //Update the enclosed sequences
                    for (j = 0; j < impSeq.Sequence.Length - (fr.PeptideLength - 1); j++)
                    {
                        if (!fr.isApplyGrid)
                        {
                            for (hn = 0; hn < fr.NumReplicas; hn++)
                                DrawCellImage(R + hn, C0, util.getColor(b4));
                            C0 = C0 + 1;
                            if (C0 > impSeq.StartColumn + impSeq.Width - 1)
                            {
                                C0 = impSeq.StartColumn;
                                R = R + fr.NumReplicas;
                            }
                        }
                        else
                        {
                            if (!Hn)
                            {
                                for (hn = 0; hn < fr.NumReplicas; hn++)
                                    DrawCellImage(R + hn, C0, util.getColor(b4));
                            }
                            else
                            {
                                for (hn = 0; hn < fr.NumReplicas + 1; hn++)
                                {
                                    if ((R + hn - impSeq.StartRow + 1) % (fr.GridHeight + 1) != 0)
                                        DrawCellImage(R + hn, C0, util.getColor(b4));
                                }
                            }
                            C0 = C0 + 1;
                            if (C0 > impSeq.StartColumn + impSeq.Width - 1)
                            {
                                C0 = impSeq.StartColumn;
                                R += fr.NumReplicas;
                                if (Hn)
                                    R++;
                                if ((R - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0)
                                    R++;
                            }
                            for (int k = 0; k < fr.NumReplicas; k++)
                            {
                                if ((R + k - impSeq.StartRow + 1) % (fr.GridHeight + 1) == 0)
                                {
                                    Hn = true;
                                }
                            }
                        }
                    }
                }
                // Grid-line cells get the single highlight colour here rather than the two-colour
                // border pattern.
                if (fr.isApplyGrid)
                {
                    #region Grid
                    for (int j = fr.StartRow + fr.GridHeight; j < fr.StartRow + fr.Height; j += (fr.GridHeight + 1))
                    {
                        for (int k = fr.StartColumn; k < fr.StartColumn + fr.Width; k++)
                        {
                            DrawCellImage(j, k, util.getColor(b4));
                        }
                    }
                    for (int k = fr.StartColumn + fr.GridWidth; k < fr.StartColumn + fr.Width; k += (fr.GridWidth + 1))
                    {
                        for (int j = fr.StartRow; j < fr.Height + fr.StartRow; j++)
                        {
                            DrawCellImage(j, k, util.getColor(b4));
                        }
                    }
                    #endregion
                }
                // The red overview outline is drawn last so that it sits above the hatch.
                SelectZoom0(fr);
            }
            else
            {
                UpdateData(fr);
                UnSelectZoom0(fr);
            }
        }
        /// <summary>
        /// Draws a red dashed outline around the frame on the overview, from the first to the last
        /// cell centre. It does not refill the hatch.
        /// </summary>
        private void SelectZoom0(PFrame fr)
        {
            byte b4 = util.getByteColor("slide", 1);
            float X1 = (((float)fr.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y1 = (((float)fr.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            float X2 = (((float)fr.StartColumn + fr.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y2 = (((float)fr.StartRow + fr.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

            Pen pn = new Pen(Color.Red, 1);
            pn = new Pen(Color.Red, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
        }
        /// <summary>
        /// Erases the selection outline with white, blanks the interior with a white-on-white
        /// hatch, then repaints the hatch in the content colour, chosen with the same precedence as
        /// in DrawRectangleOnImage0, so the frame looks as it did before selection.
        /// </summary>
        private void UnSelectZoom0(PFrame fr)
        {
            byte b4 = util.getByteColor("slide", 1);
            float X1 = (((float)fr.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y1 = (((float)fr.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            float X2 = (((float)fr.StartColumn + fr.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y2 = (((float)fr.StartRow + fr.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

            Pen pn = new Pen(Color.White, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Color drawingColor = Color.White;
            if (fr.ListSequences.Count > 0) drawingColor = util.getColor(util.getByteColor("overlapping", 0));
            if (fr.ListPermutations.Count > 0) drawingColor = util.getColor(util.getByteColor("permutation", 0));
            if (fr.ListImportSequences.Count > 0) drawingColor = util.getColor(util.getByteColor("imported", 1));
            if (fr.ListStochastics.Count > 0) drawingColor = util.getColor(util.getByteColor("stochastic", 1));
            Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
            System.Drawing.Drawing2D.HatchBrush f = 
                new System.Drawing.Drawing2D.HatchBrush
                    (System.Drawing.Drawing2D.HatchStyle.Percent60,
                    Color.White,
                    Color.White);
            Image0.FillRectangle(f, X1, Y1, X2 - X1, Y2 - Y1);
            f = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent60,
                    drawingColor,
                    Color.White);
            Image0.FillRectangle(f, X1, Y1, X2 - X1, Y2 - Y1);
        }
        /// <summary>
        /// Selecting outlines every cell of the box in the overlapping colour. Unselecting redraws
        /// each cell from celldata, so the stored colours come back only if they were written
        /// before the selection.
        /// </summary>
        public void Select(Sequence seq, bool isSelect)
        {
            if (isSelect)
            {
                for (int i = seq.StartRow; i < seq.StartRow + seq.NumRows; i++)
                {
                    for (int j = seq.StartColumn; j < seq.StartColumn + seq.NumColumns; j++)
                    {
                        byte b4 = util.getByteColor("overlapping", 0);
                        DrawCell(i, j, util.getColor(b4));
                    }
                }
            }
            else
            {
                for (int i = seq.StartRow; i < seq.StartRow + seq.NumRows; i++)
                {
                    for (int j = seq.StartColumn; j < seq.StartColumn + seq.NumColumns; j++)
                    {

                        DrawCell(i, j, util.getColor(celldata[i, j].CellDrawingColour));
                    }
                }
            }
        }
        /// <summary>
        /// Does the same as the Sequence overload, using the permutation colour.
        /// </summary>
        public void Select(Permuation per, bool isSelect)
        {
            if (isSelect)
            {
                for (int i = per.StartRow; i < per.StartRow + per.Height; i++)
                {
                    for (int j = per.StartColumn; j < per.StartColumn + per.Width; j++)
                    {
                        byte b4 = util.getByteColor("permutation", 0);
                        DrawCell(i, j, util.getColor(b4));
                    }
                }
            }
            else
            {
                for (int i = per.StartRow; i < per.StartRow + per.Height; i++)
                {
                    for (int j = per.StartColumn; j < per.StartColumn + per.Width; j++)
                    {
                        DrawCell(i, j, util.getColor(celldata[i, j].CellDrawingColour));
                    }
                }
            }
        }
        /// <summary>
        /// Replaces every cell object up to ArrayHeight by ArrayWidth, which drops colours, ids and
        /// barcodes together, then blanks both surfaces to white. bitmap0 is left as it is.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < ArrayHeight; i++)
            {
                for (int j = 0; j < ArrayWidth; j++)
                {
                    celldata[i, j] = new BufferGeneralGrid();
                }
            }
            Image.Clear(Color.White);
            Image0.Clear(Color.White);
        }

        /// <summary>
        /// Moves a drag outline from (oldRow, oldColumn) to the object's current StartRow and
        /// StartColumn. It first repaints the old border cells from celldata, then paints the new
        /// border cells gray; on the overview it restores bitmap0 before drawing the new outline.
        /// The oldRow and oldColumn parameters hide the fields of the same names, as zoom does, and
        /// the DrawSpot marker is not changed.
        /// </summary>
        public void DrawMovingBoundary(DrawingObject obj, int oldRow, int oldColumn, int zoom)
        {
            if (obj is PFrame)
            {
                PFrame fr = (PFrame)obj;
                //Bước 1: Xoá boundary cũ									
                float X1 = (((float)oldColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)oldRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)oldColumn + fr.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)oldRow + fr.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                Pen pn = new Pen(Color.White, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // Restoring bitmap0 first clears every overview outline drawn since the snapshot,
                // including the frame's previous position; only the new position is outlined
                // afterwards.
                if (bitmap0 != null)
                    Image0.DrawImage(bitmap0, 0, 0);
                // Repaints only the border: the top and bottom rows across the full width, then
                // the two side columns for the rows strictly between, so the side loop does not
                // repeat the corners. With Height 1 the top and bottom are the same row and the
                // side loop runs zero times.
                for (int i = oldColumn; i < oldColumn + fr.Width; i++)
                {
                    DrawCell(oldRow, i, util.getColor(celldata[oldRow, i].CellDrawingColour));
                    DrawCell(oldRow + fr.Height - 1, i, util.getColor(celldata[oldRow + fr.Height - 1, i].CellDrawingColour));
                }

                for (int i = oldRow + 1; i < fr.Height + oldRow - 1; i++)
                {
                    DrawCell(i, oldColumn, util.getColor(celldata[i, oldColumn].CellDrawingColour));
                    DrawCell(i, oldColumn + fr.Width - 1, util.getColor(celldata[i, oldColumn + fr.Width - 1].CellDrawingColour));
                }


                //Bước 2:	
                X1 = (((float)fr.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                Y1 = (((float)fr.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                X2 = (((float)fr.StartColumn + fr.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                Y2 = (((float)fr.StartRow + fr.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

                pn = new Pen(Color.Blue, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);


                // Paints the new border gray without writing celldata, so the next call can
                // restore these cells from their stored colours.
                for (int i = fr.StartColumn; i < fr.StartColumn + fr.Width; i++)
                {
                    DrawCell(fr.StartRow, i, Color.Gray);
                    DrawCell(fr.StartRow + fr.Height - 1, i, Color.Gray);
                }

                for (int i = fr.StartRow + 1; i < fr.Height + fr.StartRow - 1; i++)
                {
                    DrawCell(i, fr.StartColumn, Color.Gray);
                    DrawCell(i, fr.StartColumn + fr.Width - 1, Color.Gray);
                }
            }
            if (obj is ControlSequence)
            {
                ControlSequence con = (ControlSequence)obj;

                float X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

                Pen pn = new Pen(Color.White, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;

                // ControlType 0 controls are drawn as spot squares, and any other ControlType as
                // the wedge from DrawSpecialCell. For Type 2 the rectangle's perimeter is redrawn;
                // other Types redraw only the top row and the left column of the box.
                if (con.ControlType == 0)
                {
                    if (con.Type == 2)
                    {
                        for (int i = oldColumn; i < oldColumn + con.Width; i++)
                        {
                            DrawCell(oldRow, i, util.getColor(celldata[oldRow, i].CellDrawingColour));
                            DrawCell(oldRow + con.Height - 1, i, util.getColor(celldata[oldRow + con.Height - 1, i].CellDrawingColour));
                        }

                        for (int i = oldRow + 1; i < con.Height + oldRow - 1; i++)
                        {
                            DrawCell(i, oldColumn, util.getColor(celldata[i, oldColumn].CellDrawingColour));
                            DrawCell(i, oldColumn + con.Width - 1, util.getColor(celldata[i, oldColumn + con.Width - 1].CellDrawingColour));
                        }

                        if (bitmap0 != null)
                            Image0.DrawImage(bitmap0, 0, 0);

                        for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                        {
                            DrawCell(con.StartRow, i, Color.Gray);
                            DrawCell(con.StartRow + con.Height - 1, i, Color.Gray);
                            
                        }

                        for (int i = con.StartRow + 1; i < con.Height + con.StartRow - 1; i++)
                        {
                            DrawCell(i, con.StartColumn, Color.Gray);
                            DrawCell(i, con.StartColumn + con.Width - 1, Color.Gray);
                        }

                        X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

                        pn = new Pen(Color.Gray, 1);
                        pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                    }
                    else
                    {
                        // For a line-shaped control, only the old top row and left column are
                        // restored, matching the cells that were painted gray.
                        for (int i = oldColumn; i < oldColumn + con.Width; i++)
                        {
                            DrawCell(oldRow, i, util.getColor(celldata[oldRow, i].CellDrawingColour));
                        }

                        for (int i = oldRow; i < con.Height + oldRow; i++)
                        {
                            DrawCell(i, oldColumn, util.getColor(celldata[i, oldColumn].CellDrawingColour));
                        }

                        if (bitmap0 != null)
                            Image0.DrawImage(bitmap0, 0, 0);

                        for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                            DrawCell(con.StartRow, i, Color.Gray);

                        for (int i = con.StartRow; i < con.Height + con.StartRow; i++)
                            DrawCell(i, con.StartColumn, Color.Gray);

                        X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

                        pn = new Pen(Color.Gray, 1);
                        pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        Image0.DrawLine(pn, X1, Y1, X2, Y2);
                    }

                }
                else
                {
                    // Controls with a non-zero ControlType are restored and marked with
                    // DrawSpecialCell, so their cells keep the wedge look while they move.
                    if (con.Type == 2)
                    {
                        for (int i = oldColumn; i < oldColumn + con.Width; i++)
                        {
                            DrawSpecialCell(oldRow, i, util.getColor(celldata[oldRow, i].CellDrawingColour));
                            DrawSpecialCell(oldRow + con.Height - 1, i, util.getColor(celldata[oldRow + con.Height - 1, i].CellDrawingColour));
                        }

                        for (int i = oldRow + 1; i < con.Height + oldRow - 1; i++)
                        {
                            DrawSpecialCell(i, oldColumn, util.getColor(celldata[i, oldColumn].CellDrawingColour));
                            DrawSpecialCell(i, oldColumn + con.Width - 1, util.getColor(celldata[i, oldColumn + con.Width - 1].CellDrawingColour));
                        }

                        for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                        {
                            DrawSpecialCell(con.StartRow, i, Color.Gray);
                            DrawSpecialCell(con.StartRow + con.Height - 1, i, Color.Gray);
                        }

                        for (int i = con.StartRow + 1; i < con.Height + con.StartRow - 1; i++)
                        {
                            DrawSpecialCell(i, con.StartColumn, Color.Gray);
                            DrawSpecialCell(i, con.StartColumn + con.Width - 1, Color.Gray);
                        }

                        if (bitmap0 != null)
                            Image0.DrawImage(bitmap0, 0, 0);
                        X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

                        pn = new Pen(Color.Gray, 1);
                        pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                    }
                    else
                    {
                        for (int i = oldColumn; i < oldColumn + con.Width; i++)
                        {
                            DrawSpecialCell(oldRow, i, util.getColor(celldata[oldRow, i].CellDrawingColour));
                        }

                        for (int i = oldRow; i < con.Height + oldRow; i++)
                        {
                            DrawSpecialCell(i, oldColumn, util.getColor(celldata[i, oldColumn].CellDrawingColour));
                        }

                        for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                            DrawSpecialCell(con.StartRow, i, Color.Gray);

                        for (int i = con.StartRow; i < con.Height + con.StartRow; i++)
                            DrawSpecialCell(i, con.StartColumn, Color.Gray);

                        if (bitmap0 != null)
                            Image0.DrawImage(bitmap0, 0, 0);

                        X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

                        pn = new Pen(Color.Gray, 1);
                        pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        Image0.DrawLine(pn, X1, Y1, X2, Y2);
                    }
                }
            }
            // On the main view a slide's outline surrounds its spot squares, reaching RX and RY
            // beyond the outer centres; at Parameters.Zoom0 the coordinates switch to overview
            // centre-to-centre values. With XDistant 5, RX 3, StartColumn 2 and Width 4: X1 =
            // 20+5-3 = 22 and X2 = 50+5+3 = 58.
            if (obj is Slide)
            {
                Slide sl = (Slide)obj;

                float X1 = (((float)oldColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
                float Y1 = (((float)oldRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
                float X2 = (((float)oldColumn + sl.Width - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
                float Y2 = (((float)oldRow + sl.Height - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
                if (zoom == Parameters.Zoom0)
                {
                    X1 = (((float)oldColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                    Y1 = (((float)oldRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                    X2 = (((float)oldColumn + sl.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                    Y2 = (((float)oldRow + sl.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                }
                Pen pn = new Pen(Color.White, 1);
                // At the overview zoom the old outline is wiped by restoring bitmap0; at any other
                // zoom it is overdrawn with a white dashed rectangle on Image. The old border
                // cells are repainted after either step because the white line lies on the outer
                // edges of the edge spots.
                if (zoom == Parameters.Zoom0)
                {
                    if (bitmap0 != null)
                        Image0.DrawImage(bitmap0, 0, 0);
                }
                else
                {
                    pn = new Pen(Color.White, 1);
                    pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                }
                //Clear bien cac o bi lan voi 1 o khac neu co
                for (int i = oldColumn; i < oldColumn + sl.Width; i++)
                {
                    DrawCell(oldRow, i, util.getColor(celldata[oldRow, i].CellDrawingColour));
                    DrawCell(oldRow + sl.Height - 1, i, util.getColor(celldata[oldRow + sl.Height - 1, i].CellDrawingColour));
                }

                for (int i = oldRow + 1; i < sl.Height + oldRow - 1; i++)
                {
                    DrawCell(i, oldColumn, util.getColor(celldata[i, oldColumn].CellDrawingColour));
                    DrawCell(i, oldColumn + sl.Width - 1, util.getColor(celldata[i, oldColumn + sl.Width - 1].CellDrawingColour));
                }
                //ve khung moi
                X1 = (((float)sl.StartColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
                Y1 = (((float)sl.StartRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
                X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
                Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
                // Draws the new outline in dark blue on the surface that matches the zoom. As for
                // the old position, the main-view coordinates are computed first and replaced at
                // Zoom0.
                if (zoom == Parameters.Zoom0)
                {
                    X1 = (((float)sl.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                    Y1 = (((float)sl.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                    X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                    Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                }
                if (zoom == Parameters.Zoom0)
                {
                    pn = new Pen(Color.DarkBlue, 1);
                    pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                }
                else
                {
                    pn = new Pen(Color.DarkBlue, 1);
                    pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                }
            }
        }
        /// <summary>
        /// Removes a gray drag border by repainting the object's current border cells from celldata
        /// and restoring bitmap0 on the overview. No new outline is drawn.
        /// </summary>
        public void ClearMovingBoundary(DrawingObject obj, int zoom)
        {
            if (obj is PFrame)
            {
                PFrame fr = (PFrame)obj;
                for (int j = fr.StartColumn; j < fr.StartColumn + fr.Width; j++)
                {
                    DrawCell(fr.StartRow, j, util.getColor(celldata[fr.StartRow, j].CellDrawingColour));
                    // The >= 1 test keeps the bottom-row index StartRow+Height-1 from reaching -1
                    // when StartRow is 0 and Height is 0.
                    if (fr.StartRow + fr.Height >= 1)
                        DrawCell(fr.StartRow + fr.Height - 1, j, util.getColor(celldata[fr.StartRow + fr.Height - 1, j].CellDrawingColour));
                }

                for (int j = fr.StartRow + 1; j < fr.Height + fr.StartRow - 1; j++)
                {
                    DrawCell(j, fr.StartColumn, util.getColor(celldata[j, fr.StartColumn].CellDrawingColour));
                    if (fr.StartColumn + fr.Width >= 1)
                        DrawCell(j, fr.StartColumn + fr.Width - 1, util.getColor(celldata[j, fr.StartColumn + fr.Width - 1].CellDrawingColour));
                }
                if (bitmap0 != null)
                    Image0.DrawImage(bitmap0, 0, 0);
            }
            if (obj is ControlSequence)
            {
                ControlSequence con = (ControlSequence)obj;
                Pen pn = new Pen(Color.Blue, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;

                if (con.ControlType == 0)
                {
                    if (con.Type == 2)
                    {
                        for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
                        {
                            DrawCell(con.StartRow, j, util.getColor(celldata[con.StartRow, j].CellDrawingColour));
                            if (con.StartRow + con.Height >= 1)
                                DrawCell(con.StartRow + con.Height - 1, j, util.getColor(celldata[con.StartRow + con.Height - 1, j].CellDrawingColour));
                        }

                        for (int j = con.StartRow + 1; j < con.Height + con.StartRow - 1; j++)
                        {
                            DrawCell(j, con.StartColumn, util.getColor(celldata[j, con.StartColumn].CellDrawingColour));
                            if (con.StartColumn + con.Width >= 1)
                                DrawCell(j, con.StartColumn + con.Width - 1, util.getColor(celldata[j, con.StartColumn + con.Width - 1].CellDrawingColour));
                        }

                        if (bitmap0 != null)
                            Image0.DrawImage(bitmap0, 0, 0);
                    }
                    else
                    {
                        for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
                            DrawCell(con.StartRow, j, util.getColor(celldata[con.StartRow, j].CellDrawingColour));

                        for (int j = con.StartRow; j < con.Height + con.StartRow; j++)
                            DrawCell(j, con.StartColumn, util.getColor(celldata[j, con.StartColumn].CellDrawingColour));

                        if (bitmap0 != null)
                            Image0.DrawImage(bitmap0, 0, 0);
                    }
                }
                else
                {
                    if (con.Type == 2)
                    {
                        for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
                        {
                            DrawSpecialCell(con.StartRow, j, util.getColor(celldata[con.StartRow, j].CellDrawingColour));
                            if (con.StartRow + con.Height >= 1)
                                DrawSpecialCell(con.StartRow + con.Height - 1, j, util.getColor(celldata[con.StartRow + con.Height - 1, j].CellDrawingColour));

                        }

                        for (int j = con.StartRow + 1; j < con.Height + con.StartRow - 1; j++)
                        {
                            DrawSpecialCell(j, con.StartColumn, util.getColor(celldata[j, con.StartColumn].CellDrawingColour));
                            if (con.StartColumn + con.Width >= 1)
                                DrawSpecialCell(j, con.StartColumn + con.Width - 1, util.getColor(celldata[j, con.StartColumn + con.Width - 1].CellDrawingColour));

                        }

                        if (bitmap0 != null)
                            Image0.DrawImage(bitmap0, 0, 0);
                    }
                    else
                    {
                        for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
                            DrawSpecialCell(con.StartRow, j, util.getColor(celldata[con.StartRow, j].CellDrawingColour));

                        for (int j = con.StartRow; j < con.Height + con.StartRow; j++)
                            DrawSpecialCell(j, con.StartColumn, util.getColor(celldata[j, con.StartColumn].CellDrawingColour));

                        if (bitmap0 != null)
                            Image0.DrawImage(bitmap0, 0, 0);
                    }
                }
            }
            // Erases the slide's main-view outline with a white dashed rectangle on Image whatever
            // the zoom argument is, then repaints the border cells under it.
            if (obj is Slide)
            {
                Slide sl = (Slide)obj;
                float X1 = (((float)sl.StartColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
                float Y1 = (((float)sl.StartRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
                float X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
                float Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
                Pen pn = new Pen(Color.White, 1);
                if(bitmap0 != null)
                    Image0.DrawImage(bitmap0, 0, 0);
                pn = new Pen(Color.White, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                for (int j = sl.StartColumn; j < sl.StartColumn + sl.Width; j++)
                {
                    DrawCell(sl.StartRow, j, util.getColor(celldata[sl.StartRow, j].CellDrawingColour));
                    if (sl.StartRow + sl.Height >= 1)
                        DrawCell(sl.StartRow + sl.Height - 1, j, util.getColor(celldata[sl.StartRow + sl.Height - 1, j].CellDrawingColour));
                }

                for (int j = sl.StartRow + 1; j < sl.Height + sl.StartRow - 1; j++)
                {
                    DrawCell(j, sl.StartColumn, util.getColor(celldata[j, sl.StartColumn].CellDrawingColour));
                    if (sl.StartColumn + sl.Width >= 1)
                        DrawCell(j, sl.StartColumn + sl.Width - 1, util.getColor(celldata[j, sl.StartColumn + sl.Width - 1].CellDrawingColour));
                }
            }
        }
        /// <summary>
        /// For a frame, every cell gets the "clear" colour and frameIdx -1 and is redrawn, then the
        /// overview hatch is blanked. For a control, the colour is reset and sequenceIdx set to -1
        /// over the perimeter (Type 2) or the whole box (other Types), and a white outline or line
        /// is drawn over the overview mark. For a slide, only the outlines are erased and slideIdx
        /// is reset; cell colours stay.
        /// </summary>
        public void ClearFrame(DrawingObject obj)
        {
            if (obj is PFrame)
            {
                PFrame fr = (PFrame)obj;

                for (int j = fr.StartColumn; j < fr.StartColumn + fr.Width; j++)
                {
                    for (int k = fr.StartRow; k < fr.StartRow + fr.Height; k++)
                    {
                        celldata[k, j].CellDrawingColour = util.getByteColor("clear", 1);
                        // After this, getFrameIdx returns -2 for these cells, because it subtracts
                        // 1 from the stored -1; a result of -1 from it means the position is out
                        // of range.
                        celldata[k, j].frameIdx = -1;
                        DrawCell(k, j, util.getColor(celldata[k, j].CellDrawingColour));
                    }

                }
                float X1 = (((float)fr.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)fr.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)fr.StartColumn + fr.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)fr.StartRow + fr.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                System.Drawing.Drawing2D.HatchBrush fillBrush =
                    new System.Drawing.Drawing2D.HatchBrush
                        (System.Drawing.Drawing2D.HatchStyle.Percent60,
                        Color.White,
                        Color.White);
                Image0.FillRectangle(fillBrush, X1, Y1, X2 - X1, Y2 - Y1);
            }
            if (obj is ControlSequence)
            {
                ControlSequence con = (ControlSequence)obj;
                float X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                Pen pn = new Pen(Color.White, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;

                if (con.ControlType == 0)
                {
                    if (con.Type == 2)
                    {
                        for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                        {
                            celldata[con.StartRow, i].CellDrawingColour = util.getByteColor("clear", 1);
                            celldata[con.StartRow, i].sequenceIdx = -1;
                            DrawCell(con.StartRow, i, util.getColor(celldata[con.StartRow, i].CellDrawingColour));
                            celldata[con.StartRow + con.Height - 1, i].CellDrawingColour = util.getByteColor("clear", 1);
                            celldata[con.StartRow + con.Height - 1, i].sequenceIdx = -1;
                            DrawCell(con.StartRow + con.Height - 1, i, util.getColor(celldata[con.StartRow + con.Height - 1, i].CellDrawingColour));
                        }
                        // Side cells run only for the rows strictly between top and bottom, so
                        // each perimeter cell is cleared once.
                        for (int i = con.StartRow + 1; i < con.StartRow + con.Height - 1; i++)
                        {
                            celldata[i, con.StartColumn].CellDrawingColour = util.getByteColor("clear", 1);
                            celldata[i, con.StartColumn].sequenceIdx = -1;
                            DrawCell(i, con.StartColumn, util.getColor(celldata[i, con.StartColumn].CellDrawingColour));
                            celldata[i, con.StartColumn + con.Width - 1].CellDrawingColour = util.getByteColor("clear", 1);
                            celldata[i, con.StartColumn + con.Width - 1].sequenceIdx = -1;
                            DrawCell(i, con.StartColumn + con.Width - 1, util.getColor(celldata[i, con.StartColumn + con.Width - 1].CellDrawingColour));
                        }
                        X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        pn = new Pen(Color.White, 1);
                        pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                    }
                    else
                    {
                        // For non-rectangle Types the whole box is cleared, which covers the top
                        // row and left column it coloured plus any interior cells of the box.
                        for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                        {
                            for (int j = con.StartRow; j < con.StartRow + con.Height; j++)
                            {
                                celldata[j, i].CellDrawingColour = util.getByteColor("clear", 1);
                                celldata[j, i].sequenceIdx = -1;
                                DrawCell(j, i, util.getColor(celldata[j, i].CellDrawingColour));
                            }
                        }

                        X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        pn = new Pen(Color.White, 1);
                        pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        Image0.DrawLine(pn, X1, Y1, X2, Y2);
                    }
                }
                else
                {
                    if (con.Type == 2)
                    {
                        for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                        {
                            celldata[con.StartRow, i].CellDrawingColour = util.getByteColor("clear", 1);
                            celldata[con.StartRow, i].sequenceIdx = -1;
                            DrawSpecialCell(con.StartRow, i, util.getColor(celldata[con.StartRow, i].CellDrawingColour));
                            celldata[con.StartRow + con.Height - 1, i].CellDrawingColour = util.getByteColor("clear", 1);
                            celldata[con.StartRow + con.Height - 1, i].sequenceIdx = -1;
                            DrawSpecialCell(con.StartRow + con.Height - 1, i, util.getColor(celldata[con.StartRow + con.Height - 1, i].CellDrawingColour));

                        }
                        for (int i = con.StartRow + 1; i < con.StartRow + con.Height - 1; i++)
                        {
                            celldata[i, con.StartColumn].CellDrawingColour = util.getByteColor("clear", 1);
                            celldata[i, con.StartColumn].sequenceIdx = -1;
                            DrawSpecialCell(i, con.StartColumn, util.getColor(celldata[i, con.StartColumn].CellDrawingColour));
                            celldata[i, con.StartColumn + con.Width - 1].CellDrawingColour = util.getByteColor("clear", 1);
                            celldata[i, con.StartColumn + con.Width - 1].sequenceIdx = -1;
                            DrawSpecialCell(i, con.StartColumn + con.Width - 1, util.getColor(celldata[i, con.StartColumn + con.Width - 1].CellDrawingColour));
                        }
                        X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        pn = new Pen(Color.White, 1);
                        pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                    }
                    else
                    {
                        for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                        {
                            for (int j = con.StartRow; j < con.StartRow + con.Height; j++)
                            {
                                celldata[j, i].CellDrawingColour = util.getByteColor("clear", 1);
                                celldata[j, i].sequenceIdx = -1;
                                DrawSpecialCell(j, i, util.getColor(celldata[j, i].CellDrawingColour));
                            }
                        }
                        X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                        Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                        pn = new Pen(Color.White, 1);
                        pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        Image0.DrawLine(pn, X1, Y1, X2, Y2);
                    }
                }
            }
            if (obj is Slide)
            {
                Slide sl = (Slide)obj;
                // Erases the outlines and repaints the cells before slideIdx is reset; this path
                // changes no stored colours.
                ClearSpecialSlide(sl);
                for (int i = sl.StartColumn; i < sl.StartColumn + sl.Width; i++)
                {
                    for (int j = sl.StartRow; j < sl.StartRow + sl.Height; j++)
                    {
                        celldata[j, i].slideIdx = -1;
                    }
                }
            }

        }
        /// <summary>
        /// Writes the object's number or ID into the matching id field of every cell in its box,
        /// without drawing. The get*Idx lookups return that value minus 1, so an ID of 1 reads back
        /// as 0.
        /// </summary>
        public void UpdateID(DrawingObject obj)
        {
            if (obj is PFrame)
            {
                PFrame fr = (PFrame)obj;
                for (int i = fr.StartColumn; i < fr.StartColumn + fr.Width; i++)
                {
                    for (int j = fr.StartRow; j < fr.StartRow + fr.Height; j++)
                    {
                        celldata[j, i].frameIdx = fr.Number;
                    }
                }
            }
            if (obj is Slide)
            {
                Slide sl = (Slide)obj;
                for (int i = sl.StartColumn; i < sl.StartColumn + sl.Width; i++)
                {
                    for (int j = sl.StartRow; j < sl.StartRow + sl.Height; j++)
                    {
                        celldata[j, i].slideIdx = sl.ID;
                    }
                }
            }
            if (obj is ControlSequence)
            {
                ControlSequence con = (ControlSequence)obj;
                for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                {
                    for (int j = con.StartRow; j < con.StartRow + con.Height; j++)
                    {
                        celldata[j, i].sequenceIdx = con.ID;
                    }
                }
            }
        }
        /// <summary>
        /// Redraws a slide after a resize. It erases the outline at the old width and height on
        /// both surfaces, repaints the old border cells from celldata, then draws the blue outline
        /// at the current Width and Height. Erasing first matters when the slide has shrunk, since
        /// the new outline would not cover the old one. Old and new outlines share sl.StartRow and
        /// sl.StartColumn, so only a change of size is handled.
        /// </summary>
        public void DrawingSlide(Slide sl, int oldWidth, int oldHeight)
        {
            float X1 = (((float)sl.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y1 = (((float)sl.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            float X2 = (((float)sl.StartColumn + oldWidth - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y2 = (((float)sl.StartRow + oldHeight - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            Pen pn = new Pen(Color.White, 1);
            pn = new Pen(Color.White, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // bitmap0 is restored before the white rectangle, so the white line still paints over
            // anything the snapshot holds at the old outline.
            if (bitmap0 != null)
                Image0.DrawImage(bitmap0, 0, 0);
            Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

            X1 = (((float)sl.StartColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
            Y1 = (((float)sl.StartRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
            X2 = (((float)sl.StartColumn + oldWidth - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
            Y2 = (((float)sl.StartRow + oldHeight - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
            pn = new Pen(Color.White, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

            //ve lai nhung o
            for (int j = sl.StartColumn; j < sl.StartColumn + oldWidth; j++)
            {
                DrawCell(sl.StartRow, j, util.getColor(celldata[sl.StartRow, j].CellDrawingColour));
                if (sl.StartRow + oldHeight >= 1)
                    DrawCell(sl.StartRow + oldHeight - 1, j, util.getColor(celldata[sl.StartRow + oldHeight - 1, j].CellDrawingColour));
            }

            for (int j = sl.StartRow + 1; j < oldHeight + sl.StartRow - 1; j++)
            {
                DrawCell(j, sl.StartColumn, util.getColor(celldata[j, sl.StartColumn].CellDrawingColour));
                if (sl.StartColumn + oldWidth >= 1)
                    DrawCell(j, sl.StartColumn + oldWidth - 1, util.getColor(celldata[j, sl.StartColumn + oldWidth - 1].CellDrawingColour));
            }
            //ve lai khung moi
            X1 = (((float)sl.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            Y1 = (((float)sl.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            pn = new Pen(Color.Blue, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

            X1 = (((float)sl.StartColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
            Y1 = (((float)sl.StartRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
            X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
            Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
            pn = new Pen(Color.Blue, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
        }
        /// <summary>
        /// Draws a blue dashed slide outline on both surfaces: centre to centre on the overview,
        /// and enclosing the spot squares on the main view.
        /// </summary>
        public void DrawSlide(Slide sl)
        {
            float X1 = (((float)sl.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y1 = (((float)sl.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            float X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            Pen pn = new Pen(Color.Blue, 1);
            pn = new Pen(Color.Blue, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

            X1 = (((float)sl.StartColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
            Y1 = (((float)sl.StartRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
            X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
            Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
            pn = new Pen(Color.Blue, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
        }
        /// <summary>
        /// Erases both slide outlines with white and repaints every cell in the slide from
        /// celldata, which restores the spots the white line crossed.
        /// </summary>
        private void ClearSpecialSlide(Slide sl)
        {
            Pen pn = new Pen(Color.White, 1);
            float X1 = (((float)sl.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y1 = (((float)sl.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
            float X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
            float Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));

            pn = new Pen(Color.White, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

            X1 = (((float)sl.StartColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
            Y1 = (((float)sl.StartRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
            X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
            Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
            pn = new Pen(Color.White, 1);
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

            for (int i = sl.StartColumn; i < sl.StartColumn + sl.Width; i++)
            {
                for (int j = sl.StartRow; j < sl.Height + sl.StartRow; j++)
                {
                    DrawCell(j, i, util.getColor(celldata[j, i].CellDrawingColour));
                }
            }
        }
        /// <summary>
        /// Stamps slideIdx over the slide's box, then outlines it; unlike UpdateID, it also draws.
        /// </summary>
        public void UpdateSlide(Slide sl)
        {
            for (int i = sl.StartRow; i < sl.StartRow + sl.Height; i++)
            {
                for (int j = sl.StartColumn; j < sl.StartColumn + sl.Width; j++)
                {
                    celldata[i, j].slideIdx = sl.ID;
                }
            }
            DrawSlide(sl);
        }
        /// <summary>
        /// Red outlines mark a selected slide and blue outlines an unselected one. Both go on both
        /// surfaces at the same places, so each call overdraws the other's lines.
        /// </summary>
        public void DrawSlideBoundary(Slide sl, bool isSelect)
        {
            if (isSelect)
            {
                float X1 = (((float)sl.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)sl.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                Pen pn = new Pen(Color.Red, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

                X1 = (((float)sl.StartColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
                Y1 = (((float)sl.StartRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
                X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
                Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
                pn = new Pen(Color.Red, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

            }
            if (!isSelect)
            {
                float X1 = (((float)sl.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)sl.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                Pen pn = new Pen(Color.Blue, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);

                X1 = (((float)sl.StartColumn) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) - Parameters.SlideView_RX);
                Y1 = (((float)sl.StartRow) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) - Parameters.SlideView_RY);
                X2 = (((float)sl.StartColumn + sl.Width - 1) * ((float)(2 * Parameters.SlideView_XDistant)) + ((float)Parameters.SlideView_XDistant) + Parameters.SlideView_RX);
                Y2 = (((float)sl.StartRow + sl.Height - 1) * ((float)(2 * Parameters.SlideView_YDistant)) + ((float)Parameters.SlideView_YDistant) + Parameters.SlideView_RY);
                pn = new Pen(Color.Blue, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Image.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
            }

        }
        /// <summary>
        /// Outlines the slide's border spots in red on the main view without storing the colour, so
        /// redrawing those cells from celldata removes the mark.
        /// </summary>
        public void DrawSelectedSlideBoundary(Slide sl)
        {
            for (int i = sl.StartColumn; i < sl.StartColumn + sl.Width; i++)
            {
                DrawCell(sl.StartRow, i, Color.Red);
                DrawCell(sl.StartRow + sl.Height - 1, i, Color.Red);
            }

            for (int i = sl.StartRow + 1; i < sl.Height + sl.StartRow - 1; i++)
            {
                DrawCell(i, sl.StartColumn, Color.Red);
                DrawCell(i, sl.StartColumn + sl.Width - 1, Color.Red);
            }
        }

        public void UpdateDataToNewSheet(int sheetIdx, ArrayList frList)
        {
        }
        /// <summary>
        /// Pushes the frame's content into the grid control at Sheets[0], one list at a time in the
        /// order sequences, permutations, imported, stochastic, then the frame grid and the unknown
        /// area.
        /// </summary>
        public void UpdateDataToSheets(PFrame fr)
        {
            updateSequence(fr);
            updatePermutation(fr);
            updateImportSequence(fr);
            updateStochasticSequence(fr);
            ((ucGeneralGrid)Sheets[0]).UpdateFrameGrid(fr);
            ((ucGeneralGrid)Sheets[0]).UpdateUnknownArea(fr, fr.PeptideLength);
        }
        /// <summary>
        /// Imported sequences are passed as the whole frame in one call, while the other lists go
        /// through one call per item.
        /// </summary>
        private void updateImportSequence(PFrame fr)
        {
            ((ucGeneralGrid)Sheets[0]).UpdateImportedSequence(fr);
        }
        private void updateStochasticSequence(PFrame fr)
        {
            for (int i = 0; i < fr.ListStochastics.Count; i++)
            {
                StochasticSequence stochasticSeq = (StochasticSequence)fr.ListStochastics[i];
                ((ucGeneralGrid)Sheets[0]).UpdateStochasticSequence(stochasticSeq, fr);
            }
        }
        private void updateSequence(PFrame fr)
        {
            for (int i = 0; i < fr.ListSequences.Count; i++)
            {
                Sequence seq = (Sequence)fr.ListSequences[i];
                ((ucGeneralGrid)Sheets[0]).UpdateSequence(seq, seq.NumShift, fr);
            }
        }
        private void updatePermutation(PFrame fr)
        {
            for (int i = 0; i < fr.ListPermutations.Count; i++)
            {
                Permuation per = (Permuation)fr.ListPermutations[i];
                ((ucGeneralGrid)Sheets[0]).UpdatePermutation(fr, per, fr.PeptideLength);
            }
        }
        /// <summary>
        /// Builds a Height by Width array, offset so that the frame's top-left cell is [0, 0],
        /// holding each cell's values combined across sheets, and hands it to Sheets[0] with the
        /// frame position. With StartRow 5 and StartColumn 8, cell (6, 9) lands at [1, 1].
        /// </summary>
        private void UpdateGeneralTab(IList sheets, PFrame fr)
        {
            int rectHeight = fr.Height;
            int rectWidth = fr.Width;
            BufferGeneralGrid[,] dataArray = new BufferGeneralGrid[rectHeight, rectWidth];
            for (int i = fr.StartRow; i < fr.StartRow + rectHeight; i++)
            {
                for (int j = fr.StartColumn; j < fr.StartColumn + rectWidth; j++)
                {
                    dataArray[i - fr.StartRow, j - fr.StartColumn] = CellConcat(sheets, i, j, fr.PeptideLength);
                }
            }
            ((ucGeneralGrid)Sheets[0]).UpdateControlWindow(dataArray, rectHeight, rectWidth, fr.StartRow, fr.StartColumn);
        }

        /// <summary>
        /// Concatenates the cell's value from every sheet after the first, in sheet order, and
        /// takes the colour from sheet 1, with colour index 5 replaced by 14. The loop counts the
        /// sheets parameter but reads the Sheets field, so both must be the same list.
        /// </summary>
        private BufferGeneralGrid CellConcat(IList sheets, int posRow, int posCol)
        {
            BufferGeneralGrid bufCel = new BufferGeneralGrid();
            string celValue = "";
            for (int sheetIdx = 1; sheetIdx < sheets.Count; sheetIdx++)
            {
                celValue += ((ucGridView)Sheets[sheetIdx]).GetCellValue(posRow, posCol);
            }
            bufCel.CellValue = celValue;

            bufCel.CellColour = ((ucGridView)Sheets[1]).GetCellColour(posRow, posCol);

            if (bufCel.CellColour == (byte)5)
                bufCel.CellColour = (byte)14;

            return bufCel;
        }
        /// <summary>
        /// Takes only the last peptideLength sheets: with 8 sheets and peptideLength 5 it joins
        /// sheets 3 to 7 and takes the colour from sheet 3. A peptideLength larger than the sheet
        /// count starts at a negative index and throws on the first read.
        /// </summary>
        private BufferGeneralGrid CellConcat(IList sheets, int posRow, int posCol, int peptideLength)
        {
            BufferGeneralGrid bufCel = new BufferGeneralGrid();
            string celValue = "";
            for (int sheetIdx = sheets.Count - peptideLength; sheetIdx < sheets.Count; sheetIdx++)
            {
                celValue += ((ucGridView)Sheets[sheetIdx]).GetCellValue(posRow, posCol);
            }
            bufCel.CellValue = celValue;
            bufCel.CellColour = ((ucGridView)Sheets[sheets.Count - peptideLength]).GetCellColour(posRow, posCol);

            if (bufCel.CellColour == (byte)5)
                bufCel.CellColour = (byte)14;

            return bufCel;
        }  
        /// <summary>
        /// Clears the frame from the general grid at index 0 and from each sheet after it, every
        /// one of which must be a ucGridView.
        /// </summary>
        public void ClearDataOnSheets(PFrame fr)
        {
            ((ucGeneralGrid)Sheets[0]).ClearFrame(fr);
            for (int i = 1; i < Sheets.Count; i++)
                ((ucGridView)Sheets[i]).ClearFrame(fr);
        }

        /// <summary>
        /// Draws or erases (in white) a thick line through every 40th spot centre, plus the outer
        /// border of the main view. The column or row under each line is repainted first, so
        /// erasing leaves the spots intact. Line extents come from Parameters, not ArrayWidth and
        /// ArrayHeight; repainting stays within celldata.
        /// </summary>
        public void DrawGrid(bool isDraw)
        {
            int totalHeight = (int)(2 * Parameters.SlideView_YDistant * Parameters.NUM_ROWS);
            int totalWidth = (int)(2 * Parameters.SlideView_XDistant * Parameters.NUM_COLUMNS);
            // dis and dis2 are the row and column pitch in whole units. numcol and numrow start at
            // the first centre, so each while loop steps from centre to centre.
            int dis = (int)(2 * Parameters.SlideView_YDistant);
            int dis2 = (int)(2 * Parameters.SlideView_XDistant);
            int numcol = (int)Parameters.SlideView_XDistant;
            int numrow = (int)Parameters.SlideView_YDistant;
            int row;
            int col;
            Color c = Color.DarkBlue;
            if (isDraw)
            {
                Image.DrawRectangle(new Pen(c, 2), 0, 0, totalWidth, totalHeight);
            }
            else
            {
                Image.DrawRectangle(new Pen(Color.White, 2), 0, 0, totalWidth, totalHeight);
            }
            // num is the 1-based count of the centre at numcol, so lines fall on the 40th, 80th
            // and later centres; with 100 columns that gives two vertical lines.
            int num = 1;
            while (numcol < totalWidth)
            {
                if (num % 40 == 0 && num != 0)
                {
                    col = (int)(Convert.ToInt32(numcol / (2 * Parameters.SlideView_XDistant)));
                    for (int i = 0; i < celldata.GetLength(0) && col < celldata.GetLength(1); i++)
                    {
                        DrawCell(i, col, util.getColor(celldata[i, col].CellDrawingColour));
                    }
                    if (isDraw)
                    {
                        Image.DrawLine(new Pen(c, 2), numcol, 0, numcol, totalHeight);
                    }
                    else
                    {
                        Image.DrawLine(new Pen(Color.White, 2), numcol, 0, numcol, totalHeight);
                    }
                }
                numcol = numcol + dis2;
                num++;
            }
            num = 1;
            while (numrow < totalHeight)
            {
                if (num % 40 == 0 && num != 0)
                {
                    row = (int)(Convert.ToInt32(numrow / (2 * Parameters.SlideView_YDistant)));
                    for (int j = 0; j < celldata.GetLength(1) && row < celldata.GetLength(0); j++)
                    {
                        DrawCell(row, j, util.getColor(celldata[row, j].CellDrawingColour));
                    }
                    if (isDraw)
                    {
                        Image.DrawLine(new Pen(c, 2), 0, numrow, totalWidth, numrow);
                    }
                    else
                    {
                        Image.DrawLine(new Pen(Color.White, 2), 0, numrow, totalWidth, numrow);
                    }
                }
                numrow = numrow + dis;
                num++;
            }
        }
        /// <summary>
        /// Outlines the whole array on each surface from the origin. The local named totalHeight
        /// holds the horizontal extent 2*XDistant*ArrayWidth and is used as the rectangle width;
        /// totalWidth likewise holds the vertical extent. The overview border uses
        /// Parameters.SlideView_XDistant0 and YDistant0 directly, not the xDistant0 and yDistant0
        /// fields that setArraySize may have changed.
        /// </summary>
        public void DrawCanvasBorder()
        {
            int totalHeight = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
            int totalWidth = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight);

            Image.DrawRectangle(new Pen(Color.Black), 0, 0, totalHeight, totalWidth);

            totalHeight = (int)(2 * Parameters.SlideView_XDistant0 * ArrayWidth);
            totalWidth = (int)(2 * Parameters.SlideView_YDistant0 * ArrayHeight);

            Image0.DrawRectangle(new Pen(Color.Black), 0, 0, totalHeight, totalWidth);

        }
        /// <summary>
        /// Moves a single red marker: the previously marked cell is redrawn from celldata, the new
        /// one is outlined in red, and its position is remembered. No bounds check is made.
        /// setArraySize and the constructors reset the remembered position, so the first call
        /// restores nothing.
        /// </summary>
        public void DrawSpot(int row, int column)
        {
            if (oldRow != -1 && oldColumn != -1)
                DrawCell(oldRow, oldColumn, util.getColor(celldata[oldRow, oldColumn].CellDrawingColour));
            DrawCell(row, column, Color.Red);
            oldRow = row;
            oldColumn = column;
        }
        /// <summary>
        /// Redraws one cell from its stored colour and ignores positions outside ArrayHeight by
        /// ArrayWidth. oldRow and oldColumn are not reset, so a later DrawSpot still restores the
        /// cell it remembers.
        /// </summary>
        public void ClearSpot(int row, int col)
        {
            if (row > -1 && row < ArrayHeight && col > -1 && col < ArrayWidth)
            {
                DrawCell(row, col, util.getColor(celldata[row, col].CellDrawingColour));
            }
        }
        /// <summary>
        /// Returns the stored slide id minus 1, or -1 outside the array. A cell reset by ClearFrame
        /// holds -1 and so returns -2, and a cell of slide ID 1 returns 0.
        /// </summary>
        public int getSlideIdx(int row, int column)
        {
            if (row > ArrayHeight - 1 || row < 0 || column < 0 || column > ArrayWidth - 1)
                return -1;
            return celldata[row, column].slideIdx - 1;
        }
        /// <summary>
        /// Does the same lookup for frameIdx, which UpdateData, UpdateID and ClearFrame maintain.
        /// </summary>
        public int getFrameIdx(int row, int column)
        {
            if (row > ArrayHeight - 1 || row < 0 || column < 0 || column > ArrayWidth - 1)
                return -1;
            return celldata[row, column].frameIdx - 1;
        }
        /// <summary>
        /// Does the same lookup for sequenceIdx, which DrawControlSequence and UpdateID set and
        /// ClearFrame resets.
        /// </summary>
        public int getSequenceIdx(int row, int column)
        {
            if (row > ArrayHeight - 1 || row < 0 || column < 0 || column > ArrayWidth - 1)
                return -1;
            return celldata[row, column].sequenceIdx - 1;
        }
        /// <summary>
        /// Stores the barcode names on one cell. There is no bounds check, so out-of-range
        /// coordinates throw IndexOutOfRangeException.
        /// </summary>
        public void UpdateBarcodeData(int row, int column, string motherName, string daughterName, string barcode)
        {
            celldata[row, column].MotherName = motherName;
            celldata[row, column].DaughterName = daughterName;
            celldata[row, column].Barcode = barcode;
        }
        public BufferGeneralGrid getCell(int row, int column)
        {
            return celldata[row, column];
        }
        /// <summary>
        /// Copies the three barcode fields to the new cell, then blanks the old one. Because the
        /// blanking runs after the copy, moving a cell onto itself leaves it empty.
        /// </summary>
        public void MoveBarcode(int oldR, int oldC, int newR, int newC)
        {
            celldata[newR, newC].MotherName = celldata[oldR, oldC].MotherName;
            celldata[newR, newC].DaughterName = celldata[oldR, oldC].DaughterName;
            celldata[newR, newC].Barcode = celldata[oldR, oldC].Barcode;
            celldata[oldR, oldC].MotherName = "";
            celldata[oldR, oldC].DaughterName = "";
            celldata[oldR, oldC].Barcode = "";
        }
        /// <summary>
        /// Gives the new cell the source's barcode but the supplied names; the source cell keeps
        /// all its values.
        /// </summary>
        public void CopyBarcode(int oldR, int oldC, int newR, int newC, string motherName, string daughterName)
        {

            celldata[newR, newC].MotherName = motherName;
            celldata[newR, newC].DaughterName = daughterName;
            celldata[newR, newC].Barcode = celldata[oldR, oldC].Barcode;


        }
        /// <summary>
        /// Replaces only the two names and keeps the cell's barcode.
        /// </summary>
        public void ReGenerate(int row, int column, string motherName, string daughterName)
        {
            celldata[row, column].MotherName = motherName;
            celldata[row, column].DaughterName = daughterName;
        }

        public void ClearBarcode(int row, int column)
        {
            celldata[row, column].MotherName = "";
            celldata[row, column].DaughterName = "";
            celldata[row, column].Barcode = "";
        }

        public void UpdateDataControlSequence(ControlSequence con)
        {
            DrawControlSequence(con);
            UpdateControlSequenceToSheet(con);
        }
        /// <summary>
        /// Writes colours for the control's cells into celldata, then redraws them and stamps
        /// sequenceIdx, then marks the overview. ControlType 0 colours each cell from the encoded
        /// border pattern, cycling by position; ControlType 1 uses a single background colour.
        /// Other ControlType values write no colour but are still drawn and stamped.
        /// </summary>
        private void DrawControlSequence(ControlSequence con)
        {
            if (con.ControlType == 0)
            {
                byte[] borderArray = util.encodeBorderPattern(con.BorderPattern);
                byte[] controlSequenceColors = util.getBorderColors();
                int numDots = 0;
                // Type 2 colours the rectangle's perimeter: the top and bottom rows by column
                // offset, then the sides by row offset for the rows strictly between, so the side
                // pattern starts at offset 1. With a pattern of length 3 and Width 5, the columns
                // take pattern entries 0, 1, 2, 0, 1.
                if (con.Type == 2)
                {
                    for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                    {
                        int borderArrayIndex = (i - con.StartColumn) % borderArray.Length;
                        byte idx = borderArray[borderArrayIndex];

                        celldata[con.StartRow, i].CellDrawingColour = controlSequenceColors[idx];
                        celldata[con.StartRow + con.Height - 1, i].CellDrawingColour = controlSequenceColors[idx];
                        numDots += 2;
                    }
                    for (int i = con.StartRow + 1; i < con.Height + con.StartRow - 1; i++)
                    {
                        int borderArrayIndex = (i - con.StartRow) % borderArray.Length;
                        byte idx = borderArray[borderArrayIndex];

                        celldata[i, con.StartColumn].CellDrawingColour = controlSequenceColors[idx];
                        celldata[i, con.StartColumn + con.Width - 1].CellDrawingColour = controlSequenceColors[idx];
                        numDots += 2;
                    }
                }
                else
                {
                    // Other Types colour the top row by column offset and the left column by row
                    // offset. The corner cell is written by both loops and gets pattern entry 0
                    // each time.
                    for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                    {
                        int borderArrayIndex = (i - con.StartColumn) % borderArray.Length;
                        byte idx = borderArray[borderArrayIndex];

                        celldata[con.StartRow, i].CellDrawingColour = controlSequenceColors[idx];
                        numDots += 2;
                    }

                    for (int i = con.StartRow; i < con.Height + con.StartRow; i++)
                    {
                        int borderArrayIndex = (i - con.StartRow) % borderArray.Length;

                        byte idx = borderArray[borderArrayIndex];
                        celldata[i, con.StartColumn].CellDrawingColour = controlSequenceColors[idx];
                        numDots += 2;
                    }
                }
            }

            if (con.ControlType == 1)
            {
                byte specialSequenceColor = util.getByteColor("background", 0);

                if (con.Type == 2)
                {
                    for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                    {
                        celldata[con.StartRow, i].CellDrawingColour = specialSequenceColor;
                        celldata[con.StartRow + con.Height - 1, i].CellDrawingColour = specialSequenceColor;
                    }
                    for (int i = con.StartRow + 1; i < con.Height + con.StartRow - 1; i++)
                    {
                        celldata[i, con.StartColumn].CellDrawingColour = specialSequenceColor;
                        celldata[i, con.StartColumn + con.Width - 1].CellDrawingColour = specialSequenceColor;
                    }
                }
                else
                {
                    for (int i = con.StartColumn; i < con.StartColumn + con.Width; i++)
                    {
                        celldata[con.StartRow, i].CellDrawingColour = specialSequenceColor;
                    }

                    for (int i = con.StartRow; i < con.Height + con.StartRow; i++)
                    {
                        celldata[i, con.StartColumn].CellDrawingColour = specialSequenceColor;
                    }
                }
            }
            // Non-rectangle Types redraw and stamp every cell of the box, including any interior
            // cells that got no colour above; those show their previous stored colour. Type 2
            // redraws and stamps only the perimeter.
            if (con.Type != 2)
            {
                for (int i = con.StartRow; i < con.Height + con.StartRow; i++)
                {
                    for (int j = con.StartColumn; j < con.Width + con.StartColumn; j++)
                    {
                        DrawCell(i, j, util.getColor(celldata[i, j].CellDrawingColour));
                        celldata[i, j].sequenceIdx = con.ID;
                    }
                }
            }
            else
            {
                for (int j = con.StartColumn; j < con.StartColumn + con.Width; j++)
                {
                    DrawCell(con.StartRow, j, util.getColor(celldata[con.StartRow, j].CellDrawingColour));
                    celldata[con.StartRow, j].sequenceIdx = con.ID;
                    DrawCell(con.StartRow + con.Height - 1, j, util.getColor(celldata[con.StartRow + con.Height - 1, j].CellDrawingColour));
                    celldata[con.StartRow + con.Height - 1, j].sequenceIdx = con.ID;
                }
                for (int i = con.StartRow + 1; i < con.Height + con.StartRow - 1; i++)
                {
                    DrawCell(i, con.StartColumn, util.getColor(celldata[i, con.StartColumn].CellDrawingColour));
                    celldata[i, con.StartColumn].sequenceIdx = con.ID;
                    DrawCell(i, con.StartColumn + con.Width - 1, util.getColor(celldata[i, con.StartColumn + con.Width - 1].CellDrawingColour));
                    celldata[i, con.StartColumn + con.Width - 1].sequenceIdx = con.ID;
                }
            }
            DrawRectangleOnImage0(con);
        }
        private void UpdateControlSequenceToSheet(ControlSequence con)
        {
            ((ucGeneralGrid)Sheets[0]).UpdateControlSequence(con);
        }
    

        /// <summary>
        /// Selecting outlines the control's cells in red on the main view, as squares or wedges by
        /// ControlType, and draws a red dash-dot mark on the overview, without storing anything.
        /// Unselecting calls DrawControlSequence, which rewrites the colours and ids and redraws;
        /// its blue overview mark at the same place overdraws the red one.
        /// </summary>
        public void DrawSelectControlSequence (ControlSequence con, bool selected)
        {
            if (selected)
            {
                float X1 = (((float)con.StartColumn) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y1 = (((float)con.StartRow) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                float X2 = (((float)con.StartColumn + con.Width - 1) * ((float)(2 * xDistant0)) + ((float)xDistant0));
                float Y2 = (((float)con.StartRow + con.Height - 1) * ((float)(2 * yDistant0)) + ((float)yDistant0));
                Pen pn = new Pen(Color.Red, 1);
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;

                if (con.ControlType == 0)
                {
                    if (con.Type == 2)
                    {
                        for (int i = con.StartColumn; i < con.Width + con.StartColumn; i++)
                        {
                            DrawCell(con.StartRow, i, Color.Red);
                            DrawCell(con.StartRow + con.Height - 1, i, Color.Red);
                        }

                        // The side loops here run from the top row to the bottom row inclusive, so
                        // the corner cells are outlined twice in the same red.
                        for (int j = con.StartRow; j < con.Height + con.StartRow; j++)
                        {
                            DrawCell(j, con.StartColumn, Color.Red);
                            DrawCell(j, con.StartColumn + con.Width - 1, Color.Red);
                        }
                        Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                    }
                    else
                    {
                        for (int j = con.StartRow; j < con.Height + con.StartRow; j++)
                            for (int i = con.StartColumn; i < con.Width + con.StartColumn; i++)
                            {
                                DrawCell(j, i, Color.Red);
                            }
                        Image0.DrawLine(pn, X1, Y1, X2, Y2);
                    }

                }

                if (con.ControlType == 1)
                {
                    if (con.Type == 2)
                    {
                        for (int i = con.StartColumn; i < con.Width + con.StartColumn; i++)
                        {
                            DrawSpecialCell(con.StartRow, i, Color.Red);
                            DrawSpecialCell(con.StartRow + con.Height - 1, i, Color.Red);
                        }

                        for (int j = con.StartRow; j < con.Height + con.StartRow; j++)
                        {
                            DrawSpecialCell(j, con.StartColumn, Color.Red);
                            DrawSpecialCell(j, con.StartColumn + con.Width - 1, Color.Red);
                        }
                        Image0.DrawRectangle(pn, X1, Y1, X2 - X1, Y2 - Y1);
                    }
                    else
                    {
                        for (int j = con.StartRow; j < con.Height + con.StartRow; j++)
                            for (int i = con.StartColumn; i < con.Width + con.StartColumn; i++)
                            {
                                DrawSpecialCell(j, i, Color.Red);
                            }
                        Image0.DrawLine(pn, X1, Y1, X2, Y2);
                    }
                }

            } else {
                DrawControlSequence(con);
            }
    }
        public void ClearDataControlSequence(ControlSequence con)
        {
            ((ucGeneralGrid)Sheets[0]).ClearControlSequence(con);
        }
        /// <summary>
        /// Renders every stored spot onto the given bitmap with anti-aliasing, as squares of
        /// SpotDiameter placed and sized in the caller's units scaled by mmZoom. Positions are
        /// computed in decimal and then converted to float: with X0 2, DistantX 1.5, mmZoom 10 and
        /// column 3, XX = 20 + 45 = 65. That point is the square's top-left corner, not its centre.
        /// Cells whose colour index is 15 are not drawn.
        /// </summary>
        public void PrintImage(ref Bitmap img, float X0, float Y0, float DistantX, float DistantY, float SpotDiameter, int mmZoom)
        {
            Graphics g = Graphics.FromImage(img);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            for (int i = 0; i < ArrayWidth; i++)
            {
                for (int j = 0; j < ArrayHeight; j++)
                {
                    float XX = Convert.ToSingle((decimal)X0 * mmZoom + (decimal)DistantX * ((decimal)((float)i * 1)) * mmZoom);
                    float YY = Convert.ToSingle((decimal)Y0 * mmZoom + (decimal)DistantY * ((decimal)((float)j * 1)) * mmZoom);
                    float dia = Convert.ToSingle((decimal)SpotDiameter * mmZoom);
                    if (celldata[j, i].CellDrawingColour != 15)
                    {
                        g.DrawRectangle(new Pen(util.getColor(celldata[j, i].CellDrawingColour)), XX, YY, dia, dia);
                    }
                }
            }

        }
	}
}
