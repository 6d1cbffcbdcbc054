/*
 * Represents a rectangle of grid cells, given by start column, start row, width and height, with
 * six sequence strings and a border pattern. Select and DrawMovingBoundary turn those cell values
 * into pixel values, using cBuffer spacing at Parameters.Zoom0 and the Parameters slide-view
 * spacing otherwise, and then pass the object to cBuffer for drawing. All data and drawing changes
 * go through the shared cBuffer. The popup menu's Resize entry raises SequenceResize with this
 * object's ID.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ValnoNo
{
	/// <summary>
	/// A rectangular control region placed on the grid of spots.
	/// </summary>
	public class ControlSequence : DrawingObject
	{
		#region Declarations
		public string Name;
		public int StartColumn;
		public int StartRow;
		public int Width;
		public int Height;
		public string Sequence1;
		public string Sequence2;
		public string Sequence3;
		public string Sequence4;
		public string Sequence5;
		public string Sequence6;
		public string BorderPattern;
		public int x_pos;
		public int y_pos;
		public int pixel_unit;
		public int Type;
		public int ControlType;
		public bool isSelect;
		public ArrayList ListSpots;

		// event
		public event SequenceResizeEventHandler SequenceResize;
		#endregion

		public ControlSequence()
		{
			isSelect = false;
			BorderPattern = "XY";
			ListSpots = new ArrayList();
			this.ControlType = 0;
			this.x_pos = -1;
			this.y_pos = -1;
			this.pixel_unit = 0;

			// Adds the Resize entry to the inherited Menu, so every new instance, clones included,
			// gets its own handler.
			InitPopupMenu();
		}

		/// <summary>
		/// Copies the fields one by one and shares the same cBuffer reference. isSelect and
		/// ListSpots are not copied, so the clone starts unselected with a new empty list from the
		/// constructor.
		/// </summary>
		public ControlSequence Clone()
		{
			ControlSequence cs = new ControlSequence();
			cs.ID = this.ID;
			cs.Name = this.Name;
			cs.StartColumn = this.StartColumn;
			cs.StartRow = this.StartRow;
			cs.Width = this.Width;
			cs.Height = this.Height;
			cs.Sequence1 = this.Sequence1;
			cs.Sequence2 = this.Sequence2;
			cs.Sequence3 = this.Sequence3;
			cs.Sequence4 = this.Sequence4;
			cs.Sequence5 = this.Sequence5;
			cs.Sequence6 = this.Sequence6;
			cs.BorderPattern = this.BorderPattern;
			cs.Type = this.Type;
			cs.ControlType = this.ControlType;
			cs.cBuffer = this.cBuffer;
			cs.x_pos = this.x_pos;
			cs.y_pos = this.y_pos;
			cs.pixel_unit = this.pixel_unit;

			return cs;
		}

		public override void InitPopupMenu()
		{
			this.Menu.MenuItems.Add("Resize", new EventHandler(this.PopUp_Clicked));
		}

		private void PopUp_Clicked(Object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem) sender;

			string mtext = mi.Text;
			// The menu item is matched by its text, so renaming the item in InitPopupMenu would
			// stop the event from firing.
			if (mtext == "Resize")
			{
				SequenceEventArgs newe = new SequenceEventArgs();
				newe.SequenceID = this.ID;
				OnResizeClickEvent(newe);
			}

		}

		protected void OnResizeClickEvent(SequenceEventArgs e) 
		{
			// Check for active handlers
			if (SequenceResize != null)
				// Fire off events
				SequenceResize((object)this, e);
		}

		public void Resize(int column, int row, int width, int height)
		{
			this.StartColumn = column;
			this.StartRow = row;
			this.Width = width;
			this.Height = height;
		}

		public void SetPosition(int row, int column)
		{
			this.StartRow = row;
			this.StartColumn = column;
		}

		public void UpdateData()
		{
			this.cBuffer.UpdateDataControlSequence(this);
		}

		/// <summary>
		/// Sets X and Y to the top-left pixel and X2 and Y2 to the pixel width and height, since X
		/// and Y are subtracted back out. Each cell spans twice the spacing. For example, with
		/// xDistant0 = 5, StartColumn = 3 and Width = 4, X = 30 and X2 = 70 - 30 = 40.
		/// </summary>
		public void Select(int z)
		{
			if (z == Parameters.Zoom0)
			{
				this.X = this.StartColumn * (2*cBuffer.xDistant0);
				this.Y = this.StartRow * (2*cBuffer.yDistant0);
				this.X2 = (this.StartColumn + this.Width)*(2*cBuffer.xDistant0) - this.X;
				this.Y2 = (this.StartRow + this.Height)*(2*cBuffer.yDistant0) - this.Y;
			}
			else
			{
				// Outside Zoom0 the box grows by RX and RY on every side: X moves left by RX and
				// X2 widens by 2*RX.
				this.X = this.StartColumn * (2 * Parameters.SlideView_XDistant) - Parameters.SlideView_RX;
				this.Y = this.StartRow * (2 * Parameters.SlideView_YDistant) - Parameters.SlideView_RY;
				this.X2 = (this.StartColumn + this.Width)*(2 * Parameters.SlideView_XDistant) + Parameters.SlideView_RX - this.X;
				this.Y2 = (this.StartRow + this.Height)*(2 * Parameters.SlideView_YDistant) + Parameters.SlideView_RY - this.Y;
			}
			this.cBuffer.DrawSelectControlSequence(this, this.isSelect);
		}

		public void DrawMovingBoundary(float x, float y, int zoom, int arrayWidth, int arrayHeight)
		{
			// The old position is clamped to zero before it is passed to cBuffer so that the
			// earlier outline can be redrawn or erased.
			int old_StartRow = this.StartRow;
			int old_StartColumn = this.StartColumn;
			if (old_StartRow < 0)
				old_StartRow = 0;
			if (old_StartColumn < 0)
				old_StartColumn = 0;
			// The slide-view result is overwritten when zoom is Zoom0. Convert.ToInt32 rounds to
			// the nearest cell, so x = 37 with xDistant0 = 5 gives 3.7, which rounds to column 4.
			int new_StartColumn = Convert.ToInt32(x/(2*Parameters.SlideView_XDistant));
			int new_StartRow = Convert.ToInt32(y/(2*Parameters.SlideView_YDistant));
			if (zoom == Parameters.Zoom0)
			{
				new_StartColumn = Convert.ToInt32(x/(2*this.cBuffer.xDistant0));
				new_StartRow = Convert.ToInt32(y/(2*this.cBuffer.yDistant0));
			}
				// The move happens only if the whole rectangle stays within arrayWidth by
				// arrayHeight. Otherwise the previous start is kept and redrawn.
				if (new_StartColumn >= 0 && new_StartColumn + Width <= arrayWidth
					&& new_StartRow + Height <= arrayHeight && new_StartRow >= 0)
				{	
					this.StartColumn = new_StartColumn;
					this.StartRow = new_StartRow;
				}
			if (zoom == Parameters.Zoom0)
			{
				// Unlike Select, X and Y here point at the centre of the start cell, one spacing
				// in from its edge.
				this.X = this.StartColumn*(this.cBuffer.xDistant0*2) + this.cBuffer.xDistant0;
				this.Y = this.StartRow*(this.cBuffer.yDistant0*2) + this.cBuffer.yDistant0;
			}
			else
			{
				this.X = this.StartColumn*(Parameters.SlideView_XDistant*2) + Parameters.SlideView_XDistant - Parameters.SlideView_RX;
				this.Y = this.StartRow*(Parameters.SlideView_YDistant*2) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
			}
			this.cBuffer.DrawMovingBoundary(this, old_StartRow, old_StartColumn, zoom);
	
		}

		public void ClearMovingBoundary(int zoom)
		{
			this.cBuffer.ClearMovingBoundary(this, zoom);
		}

		public void ClearData()
		{
			this.cBuffer.ClearFrame(this);
			this.cBuffer.ClearDataControlSequence(this);
		}

		/// <summary>
		/// For any Type other than 2, only the one-cell-thick border ring matches. For Type 2, only
		/// cells strictly inside the ring match. For example, with StartRow 2 and Height 4, rows 2
		/// and 5 are border rows and rows 3 and 4 are interior rows.
		/// </summary>
		public bool isInside(int row, int column)
		{
			bool result = false;
			if (this.Type != 2)
			{
				if (row == StartRow && column >= StartColumn && column < StartColumn + Width)
					result = true;
				if (row == StartRow + Height - 1 && column >= StartColumn && column < StartColumn + Width)
					result = true;
				if (row >= StartRow && row < StartRow + Height && column == StartColumn)
					result = true;
				if (row>= StartRow && row < StartRow + Height && column == StartColumn + Width - 1)
					result = true;
			}
			else
			{
				if (row > StartRow && row < StartRow + Height -1 && column > StartColumn
					&& column < StartColumn + Width - 1)
					result = true;
			}


			return result;
		}

		public void UpdateID()
		{
			this.cBuffer.UpdateID(this);
		}
	}
}
