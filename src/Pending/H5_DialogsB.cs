// PLACEHOLDER ONLY so that the rest compiles while this part is written; delete it when the real classes land.
using System;
using System.Windows.Forms;
namespace ValnoNo
{
	public class frmEditSlideProperties : Form
	{
		public dynamic ConfigurationFile;
		public dynamic CurrentSlide;
		public dynamic ListSlides;
		public dynamic SlideIndex;
		public dynamic frmParent;
	}
	public class frmSlideConfiguration : Form
	{
		public dynamic ConfigurationFile;
	}
	public class frmChooseSlide : Form
	{
		public dynamic ConfigurationFile;
		public dynamic SlideHeight;
		public dynamic SlideWidth;
	}
	public class frmChooseSlidePosition : Form
	{
		public dynamic GridTable;
		public dynamic ListSlides;
		public dynamic copySlide;
		public dynamic frmParent;
	}
	public class frmControlSequencePosition : Form
	{
		public dynamic GridTable;
		public dynamic ListSequences;
		public dynamic ListSlides;
		public dynamic copyControlSequence;
		public dynamic frmParent;
	}
	public class frmConfigureControlSequence : Form
	{
		public dynamic ConfigurationFile;
	}
}
