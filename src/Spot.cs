/*
 * A single grid cell that can be copied and hit-tested. Its Row and Column are used directly with
 * no offset, whereas ImportSequence treats the same two numbers as offsets from its start cell.
 */
using System.Windows.Forms;

namespace ValnoNo
{
	public class Spot : DrawingObject
	{
		public int Row;
		public int Column;

		public Spot()
		{
		}

        public Spot(int row, int column)
        {
            Row = row;
            Column = column;
        }

		/// <summary>
		/// Copies Row and Column and gives the copy the same cBuffer.
		/// </summary>
		public Spot Clone()
		{
			Spot new_spot = new Spot();

			new_spot.Row = Row;
			new_spot.Column = Column;
            new_spot.cBuffer = cBuffer;

			return new_spot;
		}

		/// <summary>
		/// Tests whether (x, y) lies within the cell's rectangle, which is centred at
		/// Column*2*XDistant + XDistant and Row*2*YDistant + YDistant with half-sizes RX and RY.
		/// When z equals Parameters.Zoom0 the zero-suffixed spacing and radii are used; any other z
		/// uses the current ones. Points on an edge count as inside.
		/// </summary>
		public override bool IsInsideObject(float x, float y, int z)
		{
			bool bflag = false;

            if ((z == Parameters.Zoom0))
            {
                float sx1 = (Column * (Parameters.SlideView_XDistant0 * 2) + Parameters.SlideView_XDistant0 - Parameters.SlideView_RX0);
                float sy1 = (Row * (Parameters.SlideView_YDistant0 * 2) + Parameters.SlideView_YDistant0 - Parameters.SlideView_RY0);
                float ex1 = (Column * (Parameters.SlideView_XDistant0 * 2) + Parameters.SlideView_XDistant0 + Parameters.SlideView_RX0);
                float ey1 = (Row * (Parameters.SlideView_YDistant0 * 2) + Parameters.SlideView_YDistant0 + Parameters.SlideView_RY0);
                if ((x >= sx1 && x <= ex1 && y >= sy1 && y <= ey1))
                    bflag = true;
            }
            else
            {
                float sx1 = (Column * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant - Parameters.SlideView_RX);
                float sy1 = (Row * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant - Parameters.SlideView_RY);
                float ex1 = (Column * (Parameters.SlideView_XDistant * 2) + Parameters.SlideView_XDistant + Parameters.SlideView_RX);
                float ey1 = (Row * (Parameters.SlideView_YDistant * 2) + Parameters.SlideView_YDistant + Parameters.SlideView_RY);
                if ((x >= sx1 && x <= ex1 && y >= sy1 && y <= ey1))
                    bflag = true;
            }

			return bflag;
		}
	}
}
