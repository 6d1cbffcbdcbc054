using System;
using System.Collections;

namespace ValnoNo
{
	/// <summary>
	/// Pastes the slide on the clipboard. The caller sets frmParent, GridTable, ListSlides and
	/// copySlide (a clone of the copied slide); the placed slide goes to frmParent.CopySlide, which
	/// brings the copied frames and control sequences along at their offsets within the slide.
	/// </summary>
	public class frmChooseSlidePosition : frmChoosePastePosition
	{
		public Slide copySlide;
		/// <summary>
		/// The slide placed by the last Apply. It is in ListSlides until the next placement
		/// replaces it, so it neither blocks a position nor a name.
		/// </summary>
		private Slide pastedSlide;

		protected override int PasteWidth { get { return copySlide.Width; } }
		protected override int PasteHeight { get { return copySlide.Height; } }
		/// <summary>
		/// A new slide is named after the ID it gets, as frmSlideProperties names it.
		/// </summary>
		protected override string PasteName { get { return "Slide " + (ListSlides.Count + 1).ToString(); } }

		/// <summary>
		/// A slide needs a name of its own, as in frmEditSlideProperties.
		/// </summary>
		protected override bool IsNameUsed(string name)
		{
			if (name == "")
				return true;
			for (int i = 0; i < ListSlides.Count; i++)
			{
				if (ListSlides[i] != pastedSlide && name.CompareTo(((Slide)ListSlides[i]).Name) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Besides lying inside the array on free cells, the slide must not share a cell with
		/// another slide.
		/// </summary>
		protected override bool IsFreePosition(int row, int column)
		{
			if (!base.IsFreePosition(row, column))
				return false;
			for (int i = 0; i < ListSlides.Count; i++)
			{
				if (ListSlides[i] != pastedSlide && Overlaps((Slide)ListSlides[i], row, column, copySlide.Height, copySlide.Width))
					return false;
			}
			return true;
		}

		protected override void Paste(string name, int row, int column, int times)
		{
			Slide slide = copySlide.Clone();
			slide.Name = name;
			slide.SetSlidePosition(row, column);
			pastedSlide = slide;
			frmParent.CopySlide(slide, times);
		}
	}
}
