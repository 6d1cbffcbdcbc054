// PLACEHOLDER ONLY so that the rest compiles while this part is written; delete it when the real classes land.
using System;
using System.Windows.Forms;
namespace ValnoNo
{
	public class ucDefiningStochastic : UserControl
	{
		public dynamic BorderPattern;
		public dynamic ConfigurationFile;
		public dynamic ControlSequence1;
		public dynamic ControlSequence2;
		public dynamic FrameName;
		public dynamic FrameWidth;
		public dynamic NumReplicas;
		public dynamic NumSequences;
		public dynamic PeptideLength;
		public dynamic isApplyGrid;
	}
	public class ucArrayTemplateSpot : UserControl
	{
		public dynamic ArrayHeight;
		public dynamic ArrayName;
		public dynamic ArrayWidth;
		public dynamic ClearAll;
		public dynamic DistantX;
		public dynamic DistantY;
		public dynamic FocusArrayName;
		public dynamic SpotDiameter;
		public dynamic WorkingAreaColumns;
		public dynamic WorkingAreaHeight;
		public dynamic WorkingAreaRows;
		public dynamic WorkingAreaWidth;
		public dynamic WorkingAreaX;
		public dynamic WorkingAreaY;
		public dynamic X0;
		public dynamic Y0;
		public dynamic checkChanged;
		public dynamic isFullFill;
	}
}
