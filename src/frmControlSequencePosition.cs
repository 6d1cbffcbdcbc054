using System;
using System.Collections;

namespace ValnoNo
{
	/// <summary>
	/// Pastes the control sequence on the clipboard. The caller sets frmParent, GridTable,
	/// ListSlides, ListSequences and copyControlSequence (a clone of the copied one); the placed
	/// control sequence goes to frmParent.CopyControlSequence.
	/// </summary>
	public class frmControlSequencePosition : frmChoosePastePosition
	{
		public ArrayList ListSequences;
		public ControlSequence copyControlSequence;
		/// <summary>
		/// The control sequence placed by the last Apply, in ListSequences until the next
		/// placement replaces it.
		/// </summary>
		private ControlSequence pastedSequence;

		protected override int PasteWidth { get { return copyControlSequence.Width; } }
		protected override int PasteHeight { get { return copyControlSequence.Height; } }
		protected override string PasteName { get { return copyControlSequence.Name; } }

		/// <summary>
		/// A control sequence may stay unnamed, as frmControlSequence allows; a name it has must
		/// differ from the other control sequences' names.
		/// </summary>
		protected override bool IsNameUsed(string name)
		{
			if (name == "")
				return false;
			for (int i = 0; i < ListSequences.Count; i++)
			{
				if (ListSequences[i] != pastedSequence && name.CompareTo(((ControlSequence)ListSequences[i]).Name) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Besides lying inside the array on free cells, the control sequence must not cross a
		/// slide's edge: it lies wholly inside a slide or shares no cell with it, the rule by
		/// which utilities.FindReadyCell_* place control sequences.
		/// </summary>
		protected override bool IsFreePosition(int row, int column)
		{
			if (!base.IsFreePosition(row, column))
				return false;
			int width = copyControlSequence.Width;
			int height = copyControlSequence.Height;
			for (int i = 0; i < ListSlides.Count; i++)
			{
				Slide slide = (Slide)ListSlides[i];
				bool inside = slide.isInside(row, column) && slide.isInside(row + height - 1, column + width - 1);
				if (!inside && Overlaps(slide, row, column, height, width))
					return false;
			}
			return true;
		}

		protected override void Paste(string name, int row, int column, int times)
		{
			ControlSequence con = copyControlSequence.Clone();
			con.Name = name;
			con.SetPosition(row, column);
			pastedSequence = con;
			frmParent.CopyControlSequence(con, times);
		}
	}
}
