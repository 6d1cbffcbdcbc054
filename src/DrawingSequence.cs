/*
 * Holds a block of grid spots for one sequence, laid out row by row from a start cell, and draws
 * them, a filled box behind them and a context menu. LoadSequence creates the spots and sets their
 * centres from grid coordinates. SetPosition later moves those same spots. So LoadSequence must
 * run first, and Width and Height must match the NumColumns and NumRows it used. Menu choices
 * become MyEventArgs carrying FrameID and ID, passed to the inherited click events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Console = System.Console;
using Exception = System.Exception;
using FileNotFoundException = System.IO.FileNotFoundException;

namespace ValnoNo
{
	public class DrawingSequence : Sequence
	{
        public string Sequence;
		public int Width;
		public int Height;
		public int FrameID;

        public DrawingSpot[] listSpot;

        /// <summary>
        /// Starts with a one-slot spot array whose slot stays null until LoadSequence replaces the
        /// array; NumShift defaults to 1.
        /// </summary>
        public DrawingSequence()
		{
            listSpot = new DrawingSpot[1];
            NumShift = 1;
            this.InitPopupMenu();
		}

		public DrawingSequence(int startColumn, int startRow, int width, int height) 
			: this()
		{
			StartColumn = startColumn;
			StartRow = startRow;
			Width = width;
            Height = height;
		}

        /// <summary>
        /// Copies the scalar fields and deep-copies every spot through DrawingSpot.Clone, so each
        /// slot must hold a spot.
        /// </summary>
        public DrawingSequence Clone()
        {
            DrawingSequence Z = new DrawingSequence();
            Z.Sequence = this.Sequence;
		    Z.StartColumn = this.StartColumn;
		    Z.StartRow = this.StartRow;
		    Z.Width = this.Width;
            Z.Height = this.Height;
            Z.FrameID = this.FrameID;
            Z.NumShift = this.NumShift;
            Z.Name = this.Name;
            Z.ID = this.ID;
            Z.X = this.X;
            Z.Y = this.Y;
            Z.X2 = this.X2;
            Z.Y2 = this.Y2;
            Z.listSpot = new DrawingSpot[this.listSpot.Length];
            for (int i = 0; i < Z.listSpot.Length; i++)
            {
                Z.listSpot[i] = this.listSpot[i].Clone();
            }

            return Z;
        }

		#region DrawingObject Members

		public override void NDraw()
		{
		}

		public override void Draw(Graphics gp)
		{
			for (int i = 0; i < this.listSpot.Length; i ++)
			{
				listSpot[i].Draw(gp);
			}
		}

        /// <summary>
        /// Fills from the top-left edge of spot 0 to the bottom-right edge of spot Width*Height-1,
        /// the last cell in row-major order. For example, spot 0 at X1 15 with RX 5 gives a left
        /// edge of 10, and a last spot at X1 75 with RX 5 gives a width of 80-10 = 70.
        /// </summary>
        public override void DrawSequenceBound(Graphics gp)
        {
            float width = listSpot[this.Width*this.Height-1].X1 + listSpot[this.Width*this.Height-1].RX -
                (listSpot[0].X1 - listSpot[0].RX);
            float height = listSpot[this.Width * this.Height - 1].Y1 + listSpot[this.Width * this.Height - 1].RY -
                (listSpot[0].Y1 - listSpot[0].RY);

            gp.FillRectangle(new SolidBrush(Color.DarkBlue),
                listSpot[0].X1 - listSpot[0].RX, listSpot[0].Y1 - listSpot[0].RY,
                width, height);
        }

        public override void InitPopupMenu()
		{
			this.Menu.MenuItems.Add("View Details", new System.EventHandler(PopUp_Clicked));					
			this.Menu.MenuItems.Add("-");					
			this.Menu.MenuItems.Add("Properties", new System.EventHandler(PopUp_Clicked));
		}

		/// <summary>
		/// Picks the event by menu text: View Details sends FunctionType 0 and Properties sends 1,
		/// both tagged as a SEQUENCE selection.
		/// </summary>
		private void PopUp_Clicked(object sender, EventArgs e)
		{
			MenuItem mnu = (MenuItem) sender;
			
			string TextMenu = mnu.Text;

			if (TextMenu == "View Details")
			{
				MyEventArgs args = new MyEventArgs();
                args.FrameIndex = FrameID;    				
				args.FunctionType = 0;
				args.SelectType = EnumType.SEQUENCE;
				args.SeqIndex = ID;
				this.OnViewDetailsClickEvent(args);
			}
				
			if (TextMenu == "Properties")
			{
				MyEventArgs args = new MyEventArgs();
			    args.FrameIndex = FrameID;    				
				args.FunctionType = 1;
				args.SelectType = EnumType.SEQUENCE;
				args.SeqIndex = ID;
				this.OnPropertiesClickEvent(args);
			}


		}

		#endregion

        public void LoadSequence(Sequence seq)
		{
            int shift = seq.NumShift;
            int NUM_SHEETS = Parameters.NUM_SHEETS; 

			int sheetIndex = NUM_SHEETS - 1;

			int StartRow = seq.StartRow;
			int StartColumn = seq.StartColumn;
			char[] sequence = new char[seq.Text.Length];
			for (int i = 0; i < sequence.Length; i ++)
			{
				if (i < sequence.Length - (NUM_SHEETS - 2) * shift)
				{
                    sequence[i] = seq.Text[i + (sheetIndex - 1) * shift];
				}
				else
				{
					sequence[i] = '0';
				}
			}			

			// Creates one spot per cell in row-major order, coloured Aqua. Each centre is the cell
			// index times the pitch 2*XDistant plus half a pitch, so XDistant 10 and column 3 give
			// X1 70. The start cell comes from seq, not from this object's fields.
			int j = 0;
			int numspots = seq.NumColumns *seq.NumRows;
			listSpot = new DrawingSpot[numspots];
			for (int row = StartRow; row < StartRow + seq.NumRows; row++)
				for (int column = StartColumn; column<StartColumn + seq.NumColumns; column ++)
				{
					listSpot[j] = new DrawingSpot();
					float Xdistant = listSpot[j].XDistant;			
					float Ydistant = listSpot[j].YDistant;

					listSpot[j].X1 = column * (Xdistant * 2) + Xdistant;
					listSpot[j].Y1 = row * (Ydistant * 2) + Ydistant;
					listSpot[j].SpotColor = Color.Aqua;
					j++;
				}
		}

        /// <summary>
        /// Moves the block and recomputes each existing spot centre with the same formula; listSpot
        /// must already hold at least Width*Height spots.
        /// </summary>
        public void SetPosition(int row, int column)
        {
            this.StartRow = row;
            this.StartColumn = column;
            int j = 0;
            for (int r = StartRow; r < StartRow + Height; r++)
                for (int c = StartColumn; c < StartColumn + Width; c++)
                {
                    float Xdistant = listSpot[j].XDistant;
                    float Ydistant = listSpot[j].YDistant;

                    listSpot[j].X1 = c * (Xdistant * 2) + Xdistant;
                    listSpot[j].Y1 = r * (Ydistant * 2) + Ydistant;
                    j ++;
                }
        }
    }
}
