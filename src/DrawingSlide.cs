/*
 * Builds and draws a rectangular frame of spots on a grid, sized by a mouse drag. SetPosition
 * fixes the start cell from a point, and SetExtendPosition sets a signed Width and Height from the
 * drag end. CreateSlide then normalises the extent, fills listSpot with the border spots coloured
 * by BorderPattern, and records the bounding box in X, Y, X2 and Y2. DrawBound reuses that box,
 * and isInside tests a cell against the same start and size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Console = System.Console;
using Exception = System.Exception;

namespace ValnoNo
{
	public class DrawingSlide : DrawingObject
	{		
		/// <summary>
		/// Half the grid pitch; a cell spans 2*XDistant by 2*YDistant pixels.
		/// </summary>
		private float XDistant = Parameters.SlideView_XDistant;
		private float YDistant = Parameters.SlideView_YDistant;

		public int StartColumn;
		public int StartRow;
		
		public int Width;
		public int Height;

		public string ControlSequence1;
		public string ControlSequence2;
		
		public string BorderPattern;

		public DrawingSpot[] listSpot;

		public DrawingSlide()
		{	
			this.BorderPattern = "XY";
			this.InitPopupMenu();
		}

		#region DrawingObject Members

		public override void InitPopupMenu()
		{
			this.Menu.MenuItems.Add("Export to GAL file", new System.EventHandler(PopUp_Clicked));					
			this.Menu.MenuItems.Add("Export to CSV file", new System.EventHandler(PopUp_Clicked));					
		}

		private void PopUp_Clicked(object sender, EventArgs e)
		{
			MenuItem mnu = (MenuItem) sender;
			
			string TextMenu = mnu.Text;

			if (TextMenu == "Export to GAL file")
			{
				SlideEventArgs args = new SlideEventArgs();
				args.ID = this.ID;
				this.OnExportGALFileClickEvent(args);
			}

			if (TextMenu == "Export to CSV file")
			{
				SlideEventArgs args = new SlideEventArgs();
				args.ID = this.ID;
				this.OnExportGALFileClickEvent(args);
			}
		}

		protected void OnExportGALFileClickEvent(SlideEventArgs e)
		{
		}

		#endregion

        public void SetSlidePosition(int row, int column)
        {
            this.StartRow = row;
            this.StartColumn = column;     
        }

        public void SetPosition(float x, float y)
        {
            this.X = x;
            this.Y = y;
            // Converts pixels to a cell by dividing by the pitch and rounding to nearest, with
            // halves going to even. With XDistant 10, x 47 gives 2.35 and column 2, and x 50 gives
            // 2.5, also column 2.
            int column = Convert.ToInt32(x/(2*this.XDistant));
            int row = Convert.ToInt32(y/(2*this.YDistant));
            this.SetSlidePosition(row, column);            
        }

        /// <summary>
        /// X2 and Y2 store the drag size relative to the anchor. Width and Height are cell
        /// differences and go negative when the drag moves up or left.
        /// </summary>
        public void SetExtendPosition(float x2, float y2)
        {
            this.X2 = x2-this.X;
            this.Y2 = y2-this.Y;
            
            int column = Convert.ToInt32(x2/(2*this.XDistant));
            int row = Convert.ToInt32(y2/(2*this.YDistant));
            
            Width = column - StartColumn;
            Height = row - StartRow;
            
            
        }

		public void CreateSlide() 
		{
            // Flips a negative extent so the start becomes the lower cell: start column 5 with
            // Width -3 becomes start 3 with Width 3, covering columns 3 to 5.
            if (Width < 0) {
                StartColumn = StartColumn + Width + 1;
                Width = -Width; }
            if (Height < 0)
            {
                StartRow = StartRow + Height + 1;
                Height = -Height;
            }

            // Turns BorderPattern into 0/1 groups that switch at each change of character, so
            // XXYYX gives 0,0,1,1,0. The pattern must not be empty because slot 0 is always
            // written.
            byte[] pattern = new byte[this.BorderPattern.Length];
            pattern[0] = 0;
            for (int i = 1; i < this.BorderPattern.Length; i ++)
            {
                if (this.BorderPattern[i] ==  this.BorderPattern[i-1])
                    pattern[i] = pattern[i-1];
                else
                {
                    if (pattern[i-1] == 0)
                        pattern[i] = 1;
                    if (pattern[i-1] == 1)
                        pattern[i] = 0;
                }
            }

			// A frame of W by H cells has (W+H)*2-4 border cells, so 4 by 3 gives 10.
			int numspots = (Width + Height)*2-4;
            
            // Frames two cells thick or thinner take this branch. The count is Height, or Width
            // when Height is at most 2, or 1 when both are at most 2. Every spot sits on the start
            // cell, colours alternate by index, and X, Y, X2 and Y2 are left unchanged.
            if (Width <= 2 || Height <= 2)
            {
                numspots = 1;
                if (Width <= 2)
                    numspots = Height;
                if (Height <= 2)
                    numspots = Width;

                if (Width <= 2 && Height <= 2)
                    numspots = 1;
                this.listSpot = new DrawingSpot[numspots];
                for (int i = 0; i < listSpot.Length; i++)
                {
                    listSpot[i] = new DrawingSpot();
                    float XDist = listSpot[i].XDistant;
                    float YDist = listSpot[i].YDistant;

                    listSpot[i].X1 = StartColumn*(XDist*2) + XDist;
                    listSpot[i].Y1 = StartRow*(YDist*2) + YDist;
                    if (i%2 == 0)
                        listSpot[i].SpotColor = Color.Blue;
                    else
                        listSpot[i].SpotColor = Color.Red;
                }
                return;
            }

			numspots = (Width + Height)*2-4;			

			this.listSpot = new DrawingSpot[numspots];
			
			// Fills the top and bottom rows first, two spots per column, so top spots take even
			// slots and bottom spots odd ones. Both are coloured from the pattern by column
			// offset, and the j guard keeps both writes inside the array.
			int j = 0;
			for (int i = StartColumn; i < StartColumn + Width; i ++)
			{
				if (j < this.listSpot.Length - 1)
				{
					listSpot[j] = new DrawingSpot();
					float Xdistant = listSpot[j].XDistant;			
					float Ydistant = listSpot[j].YDistant;

					listSpot[j].X1 = i*(Xdistant*2) + Xdistant;
					listSpot[j].Y1 = StartRow*(Ydistant*2) + Ydistant;
					listSpot[j+1] = new DrawingSpot();
					Xdistant = listSpot[j+1].XDistant;			
					Ydistant = listSpot[j+1].YDistant;

					listSpot[j+1].X1 = i*(Xdistant*2) + Xdistant;
					listSpot[j+1].Y1 = (StartRow + Height - 1)*(Ydistant*2) + Ydistant;

                        int k = (i-StartColumn)%pattern.Length;
					    if (pattern[k] == 0)
					    {
						    listSpot[j].SpotColor = Color.Blue;
						    listSpot[j+1].SpotColor = Color.Blue;
						    j+=2;
					    }
					    if (pattern[k] == 1)
					    {
						    listSpot[j].SpotColor = Color.Red;
						    listSpot[j+1].SpotColor = Color.Red;
						    j+=2;
					    }
				}
			}

			// Then fills the left and right sides for the inner rows only. For a 4 by 3 frame the
			// columns fill slots 0 to 7 and the single inner row fills slots 8 and 9.
			for (int i = StartRow + 1; i < Height + StartRow - 1; i ++)
			{
				if (j < this.listSpot.Length - 1)
				{
					listSpot[j] = new DrawingSpot();
					float Xdistant = listSpot[j].XDistant;			
					float Ydistant = listSpot[j].YDistant;

					listSpot[j].X1 = StartColumn*(Xdistant*2) + Xdistant;
					listSpot[j].Y1 = i*(Ydistant*2) + Ydistant;
					listSpot[j+1] = new DrawingSpot();
					Xdistant = listSpot[j+1].XDistant;			
					Ydistant = listSpot[j+1].YDistant;

					listSpot[j+1].X1 = (StartColumn + Width - 1)*(Xdistant*2) + Xdistant;
					listSpot[j+1].Y1 = i*(Ydistant*2) + Ydistant;

                    int k = (i - StartRow) % pattern.Length;
					if (pattern[k] == 0)
					{
						listSpot[j].SpotColor = Color.Blue;
						listSpot[j+1].SpotColor = Color.Blue;
						j+=2;
					}
					if (pattern[k] == 1)
					{
						listSpot[j].SpotColor = Color.Red;
						listSpot[j+1].SpotColor = Color.Red;
						j+=2;
					}
				}
			}

			// Slot Width*2-1 is the bottom spot of the last column. So X and Y are the top-left
			// edge of spot 0, and X2 and Y2 are the box's width and height.
			this.X = listSpot[0].X1 - listSpot[0].RX;
			this.Y = listSpot[0].Y1 - listSpot[0].RY;
			this.X2 = listSpot[Width*2-1].X1 + listSpot[Width*2-1].RX -
				(listSpot[0].X1 - listSpot[0].RX);
			this.Y2 = listSpot[Width*2-1].Y1 + listSpot[Width*2-1].RY -
				(listSpot[0].Y1 - listSpot[0].RY);
		}

		public override void Draw(Graphics gp)
		{
			for (int i = 0; i < this.listSpot.Length; i ++)
			{
				listSpot[i].Draw(gp);
			}
		}

		/// <summary>
		/// Marks the four box corners with 5 by 5 orange dots shifted 3 pixels back; the guard
		/// keeps index Width*2-1 inside the array.
		/// </summary>
		public override void DrawBound(Graphics gp)
		{	
            if (this.listSpot.Length > 4 && Width * 2 - 1 < this.listSpot.Length)
            {
                gp.FillEllipse(new SolidBrush(Color.Orange), listSpot[0].X1-listSpot[0].RX-3, listSpot[0].Y1-listSpot[0].RY-3, 5, 5);
                gp.FillEllipse(new SolidBrush(Color.Orange), listSpot[0].X1-listSpot[0].RX-3, listSpot[Width * 2-1].Y1+listSpot[Width * 2 - 1].RY - 3, 5, 5);
                gp.FillEllipse(new SolidBrush(Color.Orange), listSpot[Width * 2-1].X1+listSpot[Width * 2 - 1].RX-3, listSpot[0].Y1-listSpot[0].RY-3, 5, 5);
                gp.FillEllipse(new SolidBrush(Color.Orange), listSpot[Width * 2-1].X1+listSpot[Width * 2 - 1].RX-3, listSpot[Width * 2 - 1].Y1+listSpot[Width * 2 - 1].RY - 3, 5, 5);
            }
		}

        /// <summary>
        /// The start is inclusive and the end exclusive in both directions.
        /// </summary>
        public bool isInside(int row, int column)
        {
            bool isTrue = false;
            if (row >= this.StartRow && row < this.StartRow + this.Height 
                && column >=  this.StartColumn && column < this.StartColumn + this.Width)
                isTrue = true;
            return isTrue;
        }
	}
}
