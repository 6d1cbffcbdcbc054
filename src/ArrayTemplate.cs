/*
 * Describes a slide array layout: the slide size, a working area given in physical units and in
 * pixels, a spot grid (origin, pitch, diameter) and pixel windows for spots. PrintingUnit carries
 * a name plus one such pixel window. ArrayTemplate offers a copy, a name-only comparison and a
 * field-by-field equality test whose field set depends on Type.
 */
using System;
using System.Collections;
namespace ValnoNo
{
	/// <summary>
	/// A named spot window in pixels: a horizontal and a vertical start, each with a pixel count.
	/// </summary>
	public class PrintingUnit
	{
		public string Name;
		public int SpotHorizontalStart;
		public int SpotHorizontalPixels;
		public int SpotVerticalStart;
		public int SpotVerticalPixels;
		public PrintingUnit() 
		{
		}
	}

	public class ArrayTemplate
	{
		/// <summary>
		/// Chooses which fields isEqual compares: 0 selects the physical spot grid, and any other
		/// value selects the pixel fields.
		/// </summary>
		public int Type;
		public string Name;

		public float SlideWidth;
		public float SlideHeight;

		public float X0;
		public float Y0;
		public float DistantX;
		public float DistantY;
		public float SpotDiameter;
	
		public float PixelWidth;
		public float PixelHeight;
		public int WorkingAreaWidthP;
		public int WorkingAreaHeightP;
		public int SpotShape;
		public int SpotWidth;
		public int SpotHeight;

		public int SpotHorizontalStart;
		public int SpotHorizontalPixels;
		public int SpotVerticalStart;
		public int SpotVerticalPixels;

		public float WorkingAreaX;
		public float WorkingAreaY;
		public float WorkingAreaWidth;
		public float WorkingAreaHeight;

		public int unit;
		public ArrayList ListPrintingUnits;

		public int Default;
		/// <summary>
		/// Type starts at 0 and the list starts empty, so a new template is compared on its
		/// physical spot grid.
		/// </summary>
		public ArrayTemplate()
		{
			this.Type = 0;
			ListPrintingUnits = new ArrayList();
		}

		/// <summary>
		/// Returns 0 when the names are equal (ordinal string equality, two nulls count as equal)
		/// and 1 otherwise, never a negative value; for example "A" against "B" and "B" against "A"
		/// both give 1. The result therefore tests for a match but does not order templates.
		/// </summary>
		public int CompareTo(ArrayTemplate at)
		{
			int rValue = 0;
			if( this.Name != at.Name )
			{
				rValue = 1;
			}
			return rValue;
		}

		/// <summary>
		/// Copies every scalar field. The copy keeps the empty ListPrintingUnits made by its own
		/// constructor, so printing units are not carried over.
		/// </summary>
		public ArrayTemplate Clone()
		{
			ArrayTemplate res = new ArrayTemplate();
			res.Name = this.Name;
			res.SlideWidth = this.SlideWidth;
			res.SlideHeight = this.SlideHeight;

			res.WorkingAreaX = this.WorkingAreaX;
			res.WorkingAreaY = this.WorkingAreaY;
			res.WorkingAreaWidth = this.WorkingAreaWidth;
			res.WorkingAreaHeight = this.WorkingAreaHeight;

			res.X0 = this.X0;
			res.Y0 = this.Y0;
			res.DistantX = this.DistantX;
			res.DistantY = this.DistantY;
			res.SpotDiameter = this.SpotDiameter;
	
			res.WorkingAreaWidthP = this.WorkingAreaWidthP;
			res.WorkingAreaHeightP = this.WorkingAreaHeightP;
			res.PixelWidth = this.PixelWidth;
			res.PixelHeight = this.PixelHeight;
			res.SpotShape = this.SpotShape;
			res.SpotWidth = this.SpotWidth;
			res.SpotHeight = this.SpotHeight;

			res.SpotHorizontalStart = this.SpotHorizontalStart;
			res.SpotHorizontalPixels = this.SpotHorizontalPixels;
			res.SpotVerticalStart = this.SpotVerticalStart;
			res.SpotVerticalPixels = this.SpotVerticalPixels;

			res.Type = Type;
			res.Default = this.Default;
			res.unit = this.unit;
			
			return res;
		}
		/// <summary>
		/// Floats are compared with exact ==, so values reached by different arithmetic can compare
		/// unequal. Neither branch looks at unit or ListPrintingUnits.
		/// </summary>
		public bool isEqual(ArrayTemplate at)
		{
			// The branch follows the argument's Type, and both branches also require this.Type to
			// match it. Type 0 compares the name, the slide size, the working area and the grid
			// origin, pitch and diameter.
			if(at.Type == 0)
			{
				if( at.Type == this.Type &&
					at.Default == this.Default &&
					at.Name == this.Name &&
					at.SlideWidth == this.SlideWidth && 
					at.SlideHeight == this.SlideHeight && 
					at.WorkingAreaX == this.WorkingAreaX && 
					at.WorkingAreaY == this.WorkingAreaY && 
					at.WorkingAreaWidth == this.WorkingAreaWidth && 
					at.WorkingAreaHeight == this.WorkingAreaHeight && 
					at.X0 == this.X0 && 
					at.Y0 == this.Y0 && 
					at.DistantX == this.DistantX && 
					at.DistantY == this.DistantY && 
					at.SpotDiameter == this.SpotDiameter
					)
				{
					return true;
				}
			}
			else
			{
				// Any other Type compares the same identity, slide and area fields, plus the pixel
				// sizes and the spot windows. X0 through SpotDiameter are skipped here.
				if( at.Type == this.Type && 
					at.Default == this.Default && 
					at.Name == this.Name &&
					at.SlideWidth == this.SlideWidth && 
					at.SlideHeight == this.SlideHeight && 
					at.WorkingAreaX == this.WorkingAreaX && 
					at.WorkingAreaY == this.WorkingAreaY && 
					at.WorkingAreaWidth == this.WorkingAreaWidth && 
					at.WorkingAreaHeight == this.WorkingAreaHeight && 
					at.WorkingAreaWidthP == this.WorkingAreaWidthP && 
					at.WorkingAreaHeightP == this.WorkingAreaHeightP && 
					at.PixelWidth == this.PixelWidth && 
					at.PixelHeight == this.PixelHeight && 
					at.SpotShape == this.SpotShape && 
					at.SpotWidth == this.SpotWidth && 
					at.SpotHeight == this.SpotHeight && 
					at.SpotHorizontalStart == this.SpotHorizontalStart && 
					at.SpotHorizontalPixels == this.SpotHorizontalPixels && 
					at.SpotVerticalStart == this.SpotVerticalStart && 
					at.SpotVerticalPixels == this.SpotVerticalPixels
				  )
				{
					return true;
				}
			}
			return false;
		}
	}
}
