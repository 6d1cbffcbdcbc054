// PLACEHOLDER ONLY so that the rest compiles while this part is written; delete it when the real classes land.
using System;
using System.Windows.Forms;
namespace ValnoNo
{
	public class frmEditSequence : Form
	{
		public dynamic CurrentFrame;
		public dynamic CurrentSequence;
		public dynamic SequenceIndex;
		public dynamic frmParent;
	}
	public class frmEditPermutation : Form
	{
		public dynamic CurrentFrame;
		public dynamic CurrentPermutation;
		public dynamic PermutationIndex;
		public dynamic frmParent;
	}
	public class frmEditImportedSpotFamilies : Form
	{
		public dynamic CurrentFrame;
		public dynamic CurrentSequence;
		public dynamic SequenceIndex;
		public dynamic frmParent;
	}
	public class frmEnterFrameName : Form
	{
		public dynamic ListFrames;
		public dynamic ListSlides;
		public dynamic ObjectName;
		public dynamic Type;
	}
	public class frmBorderPattern : Form
	{
		public dynamic ConfigurationFile;
	}
	public class frmControlSequenceProperties : Form
	{
		public dynamic ArrayHeight;
		public dynamic ArrayWidth;
		public dynamic ConfigurationFile;
		public dynamic DisableWidthHeight;
		public dynamic GridTable;
		public dynamic ListSlides;
		public dynamic Type;
		public dynamic conSequence;
	}
}
