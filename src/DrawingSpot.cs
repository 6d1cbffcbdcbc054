/*
 * Represents one spot as an outline rectangle of half-size RX by RY centred on X1, Y1, with
 * default sizes and grid spacing taken from Parameters. Clone gives a separate spot with all its
 * fields copied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Console = System.Console;

namespace ValnoNo
{
	public class DrawingSpot : DrawingObject
	{
		public string AminoPeptide;
		
		public Color SpotColor;
		public float X1;
		public float Y1;
		public float RX;
		public float RY;
		/// <summary>
		/// Half the grid pitch, which owners use to turn cell indices into centres.
		/// </summary>
		public float XDistant;
		public float YDistant;

		public DrawingSpot(int x1, int y1, int x2, int y2)
		{
			
		}

		public DrawingSpot()
		{	
			this.RX = Parameters.SlideView_RX;
			this.RY = Parameters.SlideView_RY;
			this.XDistant = Parameters.SlideView_XDistant;
			this.YDistant = Parameters.SlideView_YDistant;
		}

        public DrawingSpot Clone()
        {
            DrawingSpot Z = new DrawingSpot();
            Z.AminoPeptide = this.AminoPeptide;
            Z.SpotColor = this.SpotColor;
            Z.X1 = this.X1;
            Z.Y1 = this.Y1;
            Z.RX = this.RX;
            Z.RY = this.RY;
            Z.XDistant = this.XDistant;
            Z.YDistant = this.YDistant;
            Z.X = this.X;
            Z.Y = this.Y;
            Z.X2 = this.X2;
            Z.Y2 = this.Y2;
            Z.ID = this.ID;
            return Z;
        }

		#region DrawingObject Members

		/// <summary>
		/// The rectangle starts at the centre minus the half-size, so RX 5 at X1 15 covers 10 to
		/// 20.
		/// </summary>
		public override void Draw(Graphics gp)
		{			
			float W = this.RX * 2;
			float H = this.RY * 2;
				
			gp.DrawRectangle(new System.Drawing.Pen(this.SpotColor), X1 - RX, Y1 - RY, W, H);
		}

        public override void DrawBound(Graphics gp)
		{
		}
		
		#endregion
	}
}
