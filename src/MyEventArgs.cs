using System;

namespace ValnoNo
{
	/// <summary>
	/// Tells a listener which object a menu or mouse action is about: the frame, the sequence
	/// inside it, the object type and the action (see EnumFunction).
	/// </summary>
	public class MyEventArgs : EventArgs
	{
		public int FrameIndex;
		public int SeqIndex;
		public EnumType SelectType;
		public int FunctionType;
	}
}
