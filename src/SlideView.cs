using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ValnoNo
{
	/// <summary>
	/// Class for holding Slide image
	/// </summary>
	public class SlideView
	{

		#region properties

		//Slide image
		[NonSerialized]
		Bitmap image;


		//Slide graphic
		[NonSerialized]
		Graphics graphic;

		//Width of slide view
		public int iWidth;

		//Height of slide view
		public int iHeight;

		#endregion

		#region constructors

		//Image property
		public Bitmap Image
		{
			get { return image; }
			set { image = value; }
		}

		//Graphic property
		public Graphics Graphic
		{
			get { return graphic; }
			set { graphic = value; }
		}

		//Width property
		public int Width
		{
			get { return iWidth; }
		}

		//Height property
		public int Height
		{
			get { return iHeight; }
		}

		/// <summary>
		/// Main constructor
		/// </summary>
		public SlideView()
		{
			iWidth = 0;
			iHeight = 0;

			// A zero-sized Bitmap raises an ArgumentException, so the image is at least one
			// pixel in each direction.
			image = new Bitmap(Math.Max(iWidth, 1), Math.Max(iHeight, 1));
			graphic = Graphics.FromImage(image);
			graphic.Clear(Color.White);

		}


		/// <summary>
		/// Constructor by specifying width and height
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public SlideView(int width, int height)
		{
			iWidth = width;
			iHeight = height;

			image = new Bitmap(width, height);
			graphic = Graphics.FromImage(image);
			graphic.Clear(Color.White);
		}


		public SlideView(SlideView sourceImg, int x, int y, int width, int height)
		{
			iWidth = width;
			iHeight = height;

			Rectangle rect = new Rectangle(x, y, width, height);

			// Clone copies only the given rectangle, which must lie inside the source image or an
			// exception is raised.
			image = sourceImg.image.Clone(rect, sourceImg.image.PixelFormat);
			graphic = Graphics.FromImage(image);
		}

		#endregion

		#region methods

		public void setSize(Int32 width, Int32 height)
		{
			// This scales the image to the new pixel size.
			image = new Bitmap(image, width, height);
			graphic = Graphics.FromImage(image);
			iWidth = width;
			iHeight = height;
		}



		/// <summary>
		/// Saving image to JPEG file
		/// </summary>
		/// <param name="filename"></param>
		public void SaveToFile(String filename)
		{
			// Always saved as JPEG whatever the file extension.
			image.Save(filename, ImageFormat.Jpeg);
		}

		#endregion

	}
}
