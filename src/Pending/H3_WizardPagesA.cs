// PLACEHOLDER ONLY so that the rest compiles while this part is written; delete it when the real classes land.
using System;
using System.Windows.Forms;
namespace ValnoNo
{
	public class ucSequenceInput : UserControl
	{
		public dynamic MyEvent;
		public dynamic NumColumns;
		public dynamic NumReplicas;
		public dynamic NumRows;
		public dynamic NumShift;
		public dynamic PeptideLength;
		public dynamic Sequence;
		public dynamic SequenceName;
		public dynamic ShiftInputLeave;
	}
	public class ucPermutationInput : UserControl
	{
		public dynamic FillEmptySpot;
		public dynamic FlexibleWidth;
		public dynamic MyEvent;
		public dynamic MyLeaveEvent;
		public dynamic NumReplicas;
		public dynamic Order;
		public dynamic PartialCheckedEvent;
		public dynamic PartialLeaveEvent;
		public dynamic PartialPermutationVisible;
		public dynamic PermuWidth;
		public dynamic Permutable;
		public dynamic PermutationConstant;
		public dynamic PermutationName;
		public dynamic ResetControls;
		public dynamic isPartialPermutation;
		public dynamic listPermutatedAminoAcids;
		public dynamic peptideLength;
		public dynamic setRadioFullPermutation;
		public dynamic setRadioPartialPermutation;
		public dynamic visiblePartialPermutation;
	}
	public class ucPositionControlWindow : UserControl
	{
		public dynamic Cell1;
		public dynamic Cell2;
		public dynamic CheckCell1;
		public dynamic CheckCell2;
		public dynamic EnableCell1;
		public dynamic EnableCell2;
		public dynamic EnableRadioButton;
		public dynamic LabelText;
		public dynamic ResetControl;
		public dynamic VisibleCell1;
		public dynamic VisibleCell2;
	}
	public class ucPositionFrame : UserControl
	{
		public dynamic CheckCell1;
		public dynamic CheckCell2;
		public dynamic EnableRadioButton;
		public dynamic GetCellValue;
		public dynamic LabelText;
		public dynamic MyEvent;
		public dynamic ResetControl;
		public dynamic SetCellValue;
		public dynamic VisibleCell1;
		public dynamic VisibleCell2;
	}
	public class ucFrameHeight : UserControl
	{
		public dynamic FrameHeight;
		public dynamic FrameWidth;
		public dynamic MyEvent;
	}
}
