/*
 * Holds a named text sequence laid out on a grid from a start cell, reads it from an XML element,
 * copies it, and hit-tests a point against the cells it covers. StartSpot and EndSpot are offsets
 * added to StartRow and StartColumn, so each cell position comes from both. ReadXML or direct
 * assignment must set the spots before Clone or IsInsideObject is called, because both dereference
 * them. Each grid cell is centred at index*2*Distant+Distant and reaches RX or RY to either side,
 * using sizes from Parameters.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Xml;

namespace ValnoNo
{
	public class ImportSequence : DrawingObject
	{
		public string Name;
		public string Sequence;
		public int StartRow;
		public int StartColumn;
		/// <summary>
		/// In the hit test this is the number of columns in the first row: that row's band ends at
		/// StartColumn + Width - 1.
		/// </summary>
		public int Width;
		public Spot StartSpot;
		public Spot EndSpot;
		public int FrameIdx;
		
		public ImportSequence()
		{
		}

		/// <summary>
		/// Both spots are rebuilt through Spot.Clone, so the copy can move its ends without
		/// changing this one; the strings and grid numbers are copied by value, and cBuffer is
		/// assigned as is.
		/// </summary>
		public ImportSequence Clone()
		{
			ImportSequence new_sequence = new ImportSequence();

			new_sequence.Name = Name;
			new_sequence.Sequence = Sequence;
			new_sequence.StartColumn = StartColumn;
			new_sequence.StartRow = StartRow;
			new_sequence.Width = Width;
			new_sequence.StartSpot = StartSpot.Clone();
			new_sequence.EndSpot = EndSpot.Clone();
            new_sequence.cBuffer = cBuffer;

			return new_sequence;
		}

        /// <summary>
        /// Tests whether point (x, y) falls within the cells the sequence spans. z is not read, so
        /// the current zoom's spacing in Parameters is used. For example, with XDistant 5 and RX 3,
        /// column 2 covers x from 2*10+5-3=22 to 28. Points on an edge count as inside.
        /// </summary>
        public override bool IsInsideObject(float x, float y, int z)
        {
            bool bflag = false;

            // With both ends on one row, a single rectangle is tested, from the start spot's left
            // edge to the end spot's right edge.
            if ((StartSpot.Row == EndSpot.Row))
            {
                float sx = ((StartColumn + StartSpot.Column) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant - Parameters.SlideView_RX);
                float sy = ((StartRow + StartSpot.Row) * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant - Parameters.SlideView_RY);
                float ex = ((StartColumn + EndSpot.Column) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant + Parameters.SlideView_RX);
                float ey = ((StartRow + EndSpot.Row) * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant + Parameters.SlideView_RY);

                if ((x >= sx && x <= ex && y >= sy && y <= ey))
                    bflag = true;
            }
            else
            {
                // When the ends are on different rows, up to three rectangles are checked in turn,
                // returning on the first hit. This first one runs from the start spot to column
                // StartColumn + Width - 1, and from the start row down through the row below it.
                float sx1 = ((StartColumn + StartSpot.Column) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant - Parameters.SlideView_RX);
                float sy1 = ((StartRow + StartSpot.Row) * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant - Parameters.SlideView_RY);
                float ex1 = ((StartColumn + Width - 1) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant + Parameters.SlideView_RX);
                float ey1 = ((StartRow + StartSpot.Row + 1) * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant + Parameters.SlideView_RY);
                if ((x >= sx1 && x <= ex1 && y >= sy1 && y <= ey1))
                {
                    bflag = true;
                    return bflag;
                }
                // The second rectangle runs from column StartColumn + 1 to the end spot, spanning
                // the end row and the row after it.
                float sx2 = ((StartColumn + 1) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant - Parameters.SlideView_RX);
                float sy2 = ((StartRow + EndSpot.Row) * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant - Parameters.SlideView_RY);
                float ex2 = ((StartColumn + EndSpot.Column) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant + Parameters.SlideView_RX);
                float ey2 = ((StartRow + EndSpot.Row + 1) * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant + Parameters.SlideView_RY);
                if ((x >= sx2 && x <= ex2 && y >= sy2 && y <= ey2))
                {
                    bflag = true;
                    return bflag;
                }
                // A middle band is tested only when the end row is more than two rows below the
                // start row. It spans from the row below the start down to the end row, with a
                // fixed column span beginning at StartColumn + 1.
                if ((EndSpot.Row > StartSpot.Row + 2))
                {
                    float sx3 = ((StartColumn + 1) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant - Parameters.SlideView_RX);
                    float sy3 = ((StartRow + StartSpot.Row + 1) * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant - Parameters.SlideView_RY);
                    float ex3 = ((StartColumn + 1 + 16) * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant + Parameters.SlideView_RX);
                    float ey3 = ((StartRow + EndSpot.Row) * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant + Parameters.SlideView_RY);
                    if ((x >= sx3 && x <= ex3 && y >= sy3 && y <= ey3))
                    {
                        bflag = true;
                        return bflag;
                    }
                }
            }

            return bflag;
        }
        
        /// <summary>
        /// Each attribute and the seq_text child must exist: a missing one yields null and the
        /// access throws NullReferenceException, and non-numeric text makes Convert.ToInt32 throw
        /// FormatException. Spot coordinates are stored as read, relative to StartRow and
        /// StartColumn.
        /// </summary>
        public void ReadXML(XmlNode node)
        {
            Name = node.Attributes["name"].Value;
            StartRow = Convert.ToInt32(node.Attributes["start_row"].Value);
            StartColumn = Convert.ToInt32(node.Attributes["start_col"].Value);
            Width = Convert.ToInt32(node.Attributes["width"].Value);
            StartSpot = new Spot(Convert.ToInt32(node.Attributes["startspot_row"].Value), Convert.ToInt32(node.Attributes["startspot_col"].Value));
            EndSpot = new Spot(Convert.ToInt32(node.Attributes["endspot_row"].Value), Convert.ToInt32(node.Attributes["endspot_col"].Value));
            Sequence = node["seq_text"].InnerText;
        }
	}
}
