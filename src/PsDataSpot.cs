using System;

namespace ValnoNo
{
	/// <summary>
	/// One spot of a frame or control sequence: its cell in the array and its position.
	/// </summary>
	[Serializable]
	public class PsDataSpot
	{
		public int row;
		public int column;
		public int x_pos;
		public int y_pos;
	}
}
