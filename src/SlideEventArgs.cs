/*
 * Event argument classes that carry grid positions, sizes and ids for frame, slide, moving-slide,
 * spot and sequence events. Only FrameEventArgs derives its values; it converts a view coordinate
 * into a column and row using the spacing in Parameters. The other classes hold whatever values
 * the raiser assigns to their public fields.
 */
using System;

namespace ValnoNo
{
	/// <summary>
	/// Summary description for FrameEventArgs.
	/// </summary>
	public class FrameEventArgs :EventArgs
	{
		public int Column;
		public int Row;
		public int FrameID;
		public int IDCopyFrame;
		/// <summary>
		/// Field initializers run before the constructor body, so these spacings are already set
		/// when the constructor divides by them.
		/// </summary>
		float XDistant = Parameters.SlideView_XDistant;
		float YDistant = Parameters.SlideView_YDistant;
		public FrameEventArgs(float x, float y,int id )
		{
			// One grid step spans twice the spacing. For example, XDistant 10 and x=45 give 2.25,
			// which Convert.ToInt32 rounds to 2; a tie such as 2.5 rounds to the even value 2.
			this.Column = Convert.ToInt32(x/(2*XDistant));
			this.Row = Convert.ToInt32(y/(2*YDistant));
			this.FrameID = id;			
		}
	}
	
	public class SlideEventArgs : EventArgs
	{
		public int Column;
		public int Row;
		public int Width;
		public int Height;
		public int ID;
		public int Error;
		float XDistant = Parameters.SlideView_XDistant;
		float YDistant = Parameters.SlideView_YDistant;
		
		public SlideEventArgs()
		{ 
		}
	}
	
	public class MovingSlideEventArgs : EventArgs
	{
		public int Column;
		public int Row;
		public int Width;
		public int Height;
		public int ID;
		public int Error;
		float XDistant = Parameters.SlideView_XDistant;
		float YDistant = Parameters.SlideView_YDistant;
		public System.Collections.ArrayList listMovingFrames;
		public System.Collections.ArrayList listMovingSequences;
		
		public MovingSlideEventArgs()
		{ 
			// Both lists start empty rather than null, so handlers can add to them or enumerate
			// them directly.
			listMovingFrames = new System.Collections.ArrayList();
			listMovingSequences = new System.Collections.ArrayList();
		}
	}	
	
	public class SpotEventArgs : EventArgs
	{
		public int Column;
		public int Row;

		public SpotEventArgs()
		{ 
		}
		public SpotEventArgs(int row, int column )
		{
			this.Row = row;
		    this.Column = column;
		}		
		
	}

	public class SequenceEventArgs :EventArgs
	{
		public int Column;
		public int Row;
		public int SequenceID;
		float XDistant = Parameters.SlideView_XDistant;
		float YDistant = Parameters.SlideView_YDistant;
		
		public SequenceEventArgs()
		{ 
		}
		/// <summary>
		/// The parameters come in row, col order, the reverse of the field declaration order.
		/// </summary>
		public SequenceEventArgs(int row, int col , int id)
		{
			this.Column = col;
			this.Row = row;
			this.SequenceID = id;
		}
	}
}
