/*
 * Slide is a DrawingObject for a rectangle of grid cells (StartColumn, StartRow, Width, Height)
 * that it converts to pixel fields X, Y, X2, Y2 for one of two zoom modes, where X2 and Y2 are
 * extents measured from X and Y. Some methods derive pixels from cells (UpdateData,
 * IsInsideObject, Select) and others derive cells from a pointer position (SetPosition,
 * SetExtendPosition, DrawMovingBoundary), then pass the slide to cBuffer for drawing. cBuffer must
 * be set before any of these run. A popup menu built by each constructor routes clicks to the
 * Export, ExportCSV and ImportBarcode events, or to a properties event, each carrying ID - 1.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValnoNo
{
	public class Slide : DrawingObject
	{
		public event ExportEventHandler Export;
		public event ExportCSVEventHandler ExportCSV;
		public event ImportBarcodeEventHandler ImportBarcode;

		public String Name;
		public int StartColumn;
		public int StartRow;
		public int Width;
		public int Height;
		public String ControlSequence1;
		public String ControlSequence2;
		public String ControlSequence3;
		public String ControlSequence4;
		public String ControlSequence5;
		public String ControlSequence6;
		public String BorderPattern = "XY";
		/// <summary>
		/// Size before the latest SetExtendPosition, kept at zero when that size was not positive,
		/// and passed with the new size to cBuffer.DrawingSlide.
		/// </summary>
		private int oldWidth;
		private int oldHeight;
		public bool isSelect;
	
		public bool initialize;

		public float X0;
		public float Y0;
		public float X20;
		public float Y20;

		public int original;
		public  bool importedBarcode;
		
		public Slide()
		{
			initialize = false;
			isSelect = false;
			InitPopupMenu();
			original = 0;
			importedBarcode = false; 
		}

		public Slide(int column, int row, int width, int height)
		{
			initialize = false;
			isSelect = false;
			StartColumn = column;
			StartRow = row;
			Width = width;
			Height = height;
			InitPopupMenu();
			original = 0;
			importedBarcode = false; 
		}
		public Slide Clone()
		{
			// The parameterless constructor builds a fresh popup menu for the copy; events,
			// initialize, original and importedBarcode are not copied, and cBuffer is shared by
			// reference.
			Slide sl = new Slide(); 
			sl.ID = this.ID;
			sl.Name = this.Name;
			sl.StartColumn = this.StartColumn;
			sl.StartRow = this.StartRow;
			sl.Width = this.Width;
			sl.Height = this.Height;
			sl.ControlSequence1 = this.ControlSequence1;
			sl.ControlSequence2 = this.ControlSequence2;
			sl.ControlSequence3 = this.ControlSequence3;
			sl.ControlSequence4 = this.ControlSequence4;
			sl.ControlSequence5 = this.ControlSequence5;
			sl.ControlSequence6 = this.ControlSequence6;
			sl.BorderPattern = this.BorderPattern;
			sl.oldHeight = this.oldHeight;
			sl.oldWidth = this.oldWidth;
			sl.cBuffer = this.cBuffer;
			// A clone always starts unselected, whatever the source's state.
			sl.isSelect = false;
			sl.X=X;
			sl.X2=X2;
			sl.Y=Y;
			sl.Y2=Y2;

			sl.X0 = this.X0;
			sl.X20 = this.X20;
			sl.Y0 = this.Y0;
			sl.Y20 = this.Y20;

			return sl;

		}
		public bool Contain(PFrame fr)
		{
			bool contain = false;

			// Both ranges use inclusive last cells: a frame at column 3 with width 2 covers 3..4
			// and fits in a slide at column 0 with width 5, which covers 0..4.
			if (fr.StartColumn >= StartColumn && (fr.StartColumn + fr.Width - 1) <= (StartColumn + Width - 1)
				&& fr.StartRow >= StartRow && (fr.StartRow + fr.Height - 1) <= (StartRow + Height - 1))
			{
				contain = true;
			}
			
			return contain;
		}
		public bool Contain(ControlSequence con)
		{
			bool contain = false;

			if (con.StartColumn >= StartColumn && (con.StartColumn + con.Width - 1) <= (StartColumn + Width - 1)
				&& con.StartRow >= StartRow && (con.StartRow + con.Height - 1) <= (StartRow + Height - 1))
			{
				contain = true;
			}
			
			return contain;
		}
		public void Resize(int column, int row, int width, int height)
		{
			StartColumn = column; 
			StartRow = row;
			Width = width; 
			Height = height;
		}
	
	
		public void SetSlidePosition(int row, int column)
		{
			StartRow = row;
			StartColumn = column;
		}

		public void SetPosition(float x, float y, int z)
		{
			// Convert.ToInt32 rounds to the nearest cell, so with SlideView_XDistant 5, x = 23
			// gives 23 / 10 = 2.3 and column 2; at Zoom0 the cBuffer spacing replaces the view
			// spacing.
			int column = Convert.ToInt32(x / (2.0f * Parameters.SlideView_XDistant));
			int row = Convert.ToInt32(y / (2.0f * Parameters.SlideView_YDistant));

			if (z == Parameters.Zoom0)
			{
				column = Convert.ToInt32(x / (2.0f * cBuffer.xDistant0 ));
				row = Convert.ToInt32(y / (2.0f * cBuffer.yDistant0));
			}

			if (column < 0) column = 0;
			if (row < 0) row = 0;


			// Outside Zoom0, X snaps to the cell's grid line shifted left by SlideView_RX; at
			// Zoom0 there is no shift.
			X = column * (2.0f* Parameters.SlideView_XDistant)  - (Parameters.SlideView_RX );
			Y = row * (2.0f *Parameters.SlideView_YDistant)  - (Parameters.SlideView_RY);

			if (z == Parameters.Zoom0) 
			{
				X = column * (2.0f * cBuffer.xDistant0 );
				Y = row * (2.0f * cBuffer.yDistant0);
			}

			SetSlidePosition(row, column);

		}
        public void SetExtendPosition(float x2, float y2, int z, int arrayWidth, int arrayHeight)
        {
			// X and Y from an earlier SetPosition must already be set, because X2 and Y2 below are
			// extents measured from them.
			oldWidth = 0;
            if (Width > 0)
            {
                oldWidth = Width;
            }

			oldHeight = 0;
            if (Height > 0)
            {
                oldHeight = Height;
            }

            int column = Convert.ToInt32(x2 / (2.0f * Parameters.SlideView_XDistant));
            int row = Convert.ToInt32(y2 / (2.0f * Parameters.SlideView_YDistant));

            if (z == Parameters.Zoom0)
            {
                column = Convert.ToInt32(x2 / (2.0f * cBuffer.xDistant0 ));
                row = Convert.ToInt32(y2 / (2.0f * cBuffer.yDistant0));
            }

            // The clamp is arrayWidth rather than arrayWidth - 1 because column is the end
            // boundary that becomes StartColumn + Width.
            if (column > arrayWidth ) column = arrayWidth;
            if (row > arrayHeight ) row = arrayHeight;

            X2 = column * (2.0f * Parameters.SlideView_XDistant)  + (Parameters.SlideView_RX) - X;
            Y2 = row * (2.0f * Parameters.SlideView_YDistant)  + (Parameters.SlideView_RY) - Y;

            if (z == Parameters.Zoom0)
            {
                X2 = column * (2.0f * cBuffer.xDistant0) - X;
                Y2 = row * (2.0f * cBuffer.yDistant0) - Y;
            }



            // A pointer left of or above the start gives a zero or negative Width or Height.
            Width = column - StartColumn;
            Height = row - StartRow;

            cBuffer.DrawingSlide(this, oldWidth, oldHeight);
        }

		public void ResetSlideSize(int width, int height, int z)
		{
			// The order matters: the slide is drawn with its current size and cleared before the
			// new size is stored, and UpdateData then recomputes pixels from the new size.
			cBuffer.DrawSlide(this);
			ClearData();
			Width = width;
			Height = height;
			UpdateData(z);
		}

		public void ClearData()
		{
			cBuffer.DrawSlideBoundary( this, false); 
			cBuffer.ClearFrame(this); 
		}

		public bool isInside(int row, int column)
		{
			bool test = false;
			// Half-open ranges: a slide at row 2 with height 3 holds rows 2, 3 and 4 but not 5.
			if (row >= StartRow && row < (StartRow + Height) && column >= StartColumn && column < (StartColumn + Width))
			{
				test = true;
			}
			
			return test;
		}


		public void ClearSlide(int zoom)
		{
			cBuffer.ClearMovingBoundary(this, zoom);
		}

		public void UpdateData(int z) 
		{
				if (z == Parameters.Zoom0)
				{
					X = StartColumn * (2.0f * cBuffer.xDistant0);
					Y = StartRow * (2.0f * cBuffer.yDistant0);

					X2 = (StartColumn + Width) * (2.0f * cBuffer.xDistant0) - X;
					Y2 = (StartRow + Height) * (2.0f * cBuffer.yDistant0) - Y;
				}
				else
				{
					X = StartColumn * (2.0f * Parameters.SlideView_XDistant) - Parameters.SlideView_RX;
					Y = StartRow * (2.0f * Parameters.SlideView_YDistant)  - Parameters.SlideView_RY;

					// The extent spans the cells plus SlideView_RX on both sides: StartColumn 1,
					// Width 3, XDistant 5, RX 2 give X = 8 and X2 = 40 + 2 - 8 = 34, which is 30 +
					// 4.
					X2 = (StartColumn + Width) * (2.0f * Parameters.SlideView_XDistant)  + Parameters.SlideView_RX - X;
					Y2 = (StartRow + Height) * (2.0f * Parameters.SlideView_YDistant) + Parameters.SlideView_RY - Y;
				}
			
			cBuffer.UpdateSlide(this);
		}


		public override bool IsInsideObject(float x, float y, int z)
		{
			bool inside = false;
			
				// Hit testing refreshes X through Y2 as a side effect, so the stored pixels follow
				// the zoom passed in.
				if (z == Parameters.Zoom0)
				{
					X = StartColumn * (2.0f * cBuffer.xDistant0);
					Y = StartRow * (2.0f * cBuffer.yDistant0);
					
					X2 = (StartColumn + Width) * (2.0f * cBuffer.xDistant0) - X;
					Y2 = (StartRow + Height) * (2.0f * cBuffer.yDistant0) - Y;
				}
				else
				{
					X = StartColumn * (2.0f * Parameters.SlideView_XDistant) - Parameters.SlideView_RX;
					Y = StartRow * (2.0f * Parameters.SlideView_YDistant) - Parameters.SlideView_RY;

					X2 = (StartColumn + Width) * (2.0f * Parameters.SlideView_XDistant) + Parameters.SlideView_RX - X;
					Y2 = (StartRow + Height) * (2.0f * Parameters.SlideView_YDistant) + Parameters.SlideView_RY - Y;
				}
			

			float x1 = X;
			float y1 = Y;
			float x2 = X + X2;
			float y2 = Y + Y2;

			// Edges are inclusive, so a point on the boundary counts as inside.
			if (x >= x1 && x <= x2 && y >= y1 && y <= y2)
			{
				inside = true;
			}
			
			return inside;
		}


		public void Select(int z)
		{		
				
			if (z == Parameters.Zoom0)
			{
				X = StartColumn * (2.0f * cBuffer.xDistant0);
				Y = StartRow * (2.0f * cBuffer.yDistant0);
					
				X2 = (StartColumn + Width) * (2.0f * cBuffer.xDistant0) - X;
				Y2 = (StartRow + Height) * (2.0f * cBuffer.yDistant0) - Y;
			}
			else
			{
				X = StartColumn * (2.0f * Parameters.SlideView_XDistant)  - Parameters.SlideView_RX;
				Y = StartRow * (2.0f * Parameters.SlideView_YDistant) - Parameters.SlideView_RY;
					
				X2 = (StartColumn + Width) * (2.0f * Parameters.SlideView_XDistant) + Parameters.SlideView_RX - X;
				Y2 = (StartRow + Height) * (2.0f * Parameters.SlideView_YDistant) + Parameters.SlideView_RY - Y;
			}
			
			// The boundary is drawn with the current isSelect, which callers set before calling.
			cBuffer.DrawSlideBoundary(this, isSelect);
		}
		
		public override void InitPopupMenu()
		{ 
			Menu.MenuItems.Add("Import barcode", new EventHandler(PopUp_Clicked));  
			Menu.MenuItems.Add("-");  
			Menu.MenuItems.Add("Export to GAL file", new EventHandler(PopUp_Clicked));  
			Menu.MenuItems.Add("Export to CSV file", new EventHandler(PopUp_Clicked));  
			Menu.MenuItems.Add("-");  
			Menu.MenuItems.Add("Properties", new EventHandler(PopUp_Clicked));  

		}

		private void PopUp_Clicked(object sender, EventArgs e)
		{
			// Dispatch is by item text, so these strings must match those added in InitPopupMenu
			// exactly.
			MenuItem mnu = (MenuItem)sender;
			string name = mnu.Text;

			if (name == "Export to GAL file")
			{
				SlideEventArgs slideEventArgs = new SlideEventArgs();
				// Handlers receive ID - 1, not the slide's own ID.
				slideEventArgs.ID = this.ID - 1;

				OnExportGALFileClickEvent(slideEventArgs);
			}
			if (name == "Export to CSV file")
			{
				SlideEventArgs slideEventArgs = new SlideEventArgs();
				slideEventArgs.ID = this.ID - 1;

				OnExportCVSFileClickEvent(slideEventArgs);
			}
			if (name == "Properties")
			{
				MyEventArgs e1 = new MyEventArgs();
				e1.FrameIndex = this.ID - 1;
				e1.FunctionType = 1;
				e1.SelectType = EnumType.SLIDE; 
			

				OnPropertiesClickEvent(e1);
			}
			if (name == "Import barcode")
			{
				// Import needs exactly 24 columns by 16 rows; any other size shows the message and
				// raises no event.
				if ((Width != 24) || (Height != 16))
				{
					MessageBox.Show ("This feature just support for slide with size 16 x 24!");
					return; 
				}
				SlideEventArgs slideEventArgs = new SlideEventArgs();
				slideEventArgs.ID = this.ID - 1;

				OnImportBarcodeClickEvent(slideEventArgs);

			}
		}
	
		protected void OnExportGALFileClickEvent(SlideEventArgs e)
		{   
			// Each event is raised only when a handler is attached; otherwise the click does
			// nothing.
			if (Export != null)   
				Export(this, e);
		}

		protected void OnExportCVSFileClickEvent(SlideEventArgs e)
		{   
			if (ExportCSV != null)   
				ExportCSV(this, e);
		}

		protected void OnImportBarcodeClickEvent(SlideEventArgs e)
		{   
			if (ImportBarcode != null)   
				ImportBarcode(this, e);
		}

		public void DrawMovingBoundary(float x, float y, int zoom, int arrayWidth, int arrayHeight)
		{

			int oldRow = StartRow;
			int oldColumn = StartColumn;

			// The previous position, floored at zero, goes to cBuffer so it can be compared with
			// the new one.
			if (oldRow < 0) oldRow = 0;
			if (oldColumn < 0) oldColumn = 0;


			int column = Convert.ToInt32(x / (2.0f * Parameters.SlideView_XDistant)) ;
			int	row = Convert.ToInt32 (y / (2.0f * Parameters.SlideView_YDistant)) ;

			if (zoom == Parameters.Zoom0)
			{
				column = Convert.ToInt32(x / (2.0f * cBuffer.xDistant0));
				row = Convert.ToInt32 (y / (2.0f * cBuffer.yDistant0)) ;
			}

			// The slide moves only if the whole rectangle still fits the array; a negative column
			// or row then leaves that axis where it was.
			if ((column + Width <= arrayWidth) && (row + Height <= arrayHeight))
			{
				if (column >= 0)
					StartColumn = column;
				if (row >= 0)
					StartRow = row;
			}
			
			// Here X marks the cell centre rather than its edge: StartColumn 3, XDistant 5, RX 2
			// give 30 + 5 - 2 = 33.
			X = StartColumn * (Parameters.SlideView_XDistant * 2.0f) + Parameters.SlideView_XDistant - Parameters.SlideView_RX;
			Y = StartRow * (Parameters.SlideView_YDistant * 2.0f) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
			
			if (zoom == Parameters.Zoom0)
			{
				X = StartColumn * (cBuffer.xDistant0 * 2.0f) + (cBuffer.xDistant0);
				Y = StartRow * (cBuffer.yDistant0 * 2.0f) + (cBuffer.yDistant0);
			}
			
			cBuffer.DrawMovingBoundary(this, oldRow, oldColumn, zoom);
		}

		public void ClearMovingBoundary(int zoom)
		{
			cBuffer.ClearMovingBoundary(this, zoom);
		}

		public void DrawNewBoundary(int zoom, int arrayWidth, int arrayHeight)
		{
			int oldColumn = StartColumn;
			int oldRow = StartRow;
					
			// The target is the current start, so the fit test can only keep the slide in place.
			int column = StartColumn;
			int row = StartRow;
			
			if (column + Width <= arrayWidth && row + Height <= arrayHeight) 
			{
				StartColumn = column;
				StartRow = row;
			}

			X = StartColumn * (Parameters.SlideView_XDistant * 2.0f) + Parameters.SlideView_XDistant - Parameters.SlideView_RX;
			Y = StartRow * (Parameters.SlideView_YDistant * 2.0f) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
			
			// Unlike UpdateData, the extent here is the cells alone with no SlideView_RX padding.
			X2 = this.Width * (Parameters.SlideView_XDistant * 2.0f) ;
			Y2 = this.Height * (Parameters.SlideView_YDistant * 2.0f) ;
			
			if (zoom == Parameters.Zoom0)
			{
				X = StartColumn * (cBuffer.xDistant0 * 2.0f) + (cBuffer.xDistant0);
				Y = StartRow * (cBuffer.yDistant0 * 2.0f) + (cBuffer.yDistant0);
				
				X2 = this.Width * (cBuffer.xDistant0 * 2.0f) ;
				Y2 = this.Height * (cBuffer.yDistant0 * 2.0f) ;
			}
			
			cBuffer.DrawMovingBoundary(this, oldRow, oldColumn, zoom);
		}

		public void UpdateID() {
			cBuffer.UpdateID(this);
		}

	}
}
