/*
 * Shows a grid of spots and slides in a scrollable, zoomable panel with rulers, and turns mouse
 * input on it into editing calls on a Handler. Two off-screen bitmaps hold the picture: image at
 * full scale for the zoomed views and image0 at a reduced scale for the Zoom0 view. A CellBuffer
 * is handed both bitmaps' Graphics, and DrawPaint copies the visible window of one bitmap onto
 * panel1 using the scroll offset CurX/CurY. Mouse positions pass through ConvertPoint into image
 * pixels before they reach the Handler, and the Handler's events are raised again from this
 * control, some after a repaint. The owner assigns cBuffer and ListObjects and calls setArraySize
 * so bitmaps, buffer and handler agree on size; ChangeZoom then sets zoom and scroll start.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;




using System.Diagnostics;

namespace ValnoNo
{
	/// <summary>
	/// The user control used to draw and edit controls and sequence.
	/// </summary>
	public class ucSlideView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Each of these events is raised again from the matching uOperator event in the handlers
		/// below, with this control as sender and the handler's event arguments passed on
		/// unchanged.
		/// </summary>
		public event ValnoNo.SelectedObjectEventHandler SelectedObjectEvent;
		public event FramePositionChangedEventHandler FramePositionChanged;
		public event FramePositionChangingEventHandler FramePositionChanging;
		public event FrameCopyEventHandler FrameCopy;
		public event SlideEventHandler SlideCreated;
		public event ResizeSlideEventHandler SlideResize;
		public event SlidePositionChangedEventHandler SlidePosChanged;
		public event SlideCopiedEventHandler SlideCopied;
		public event ViewSpotEventHandler ViewSpot;
		public event ValnoNo.ControlSequencePositionChangedEventHandler CSPositionChanged;
		// Functions for view:
		public ucSlideView()
		{
			// This call is required by the Windows. Forms Designer.
			InitializeComponent();
			enableGrid = false;
			regionStart		= new Point(0, 0);
			regionEnd		= new Point(0, 0);
			// Starting sizes only; setArraySize replaces image and image0 with bitmaps sized from
			// the spot array, and the ruler bitmaps are rebuilt on every ruler paint.
			image			= new SlideView(1610, 1610);
			image0			= new SlideView(644, 644);
			hruler			= new SlideView(805, 17);
			vruler			= new SlideView(17, 805);
			scalerateX		= 1;
			scalerateY		= 1;
			zoom			= Parameters.Zoom0;
			uOperator		= new Handler();
			// The handler is given the panel and both bitmaps so that it draws into the same
			// surfaces this control copies to the screen.
			uOperator.ParentControl = panel1;
			uOperator.image = image;
			uOperator.image0 = image0;
			// Every handler event is routed to a private method here that forwards it through this
			// control's own public event.
			uOperator.SelectObject += new SelectObjectEventHandler(SelectObject_Handler);
			uOperator.PositionChanged += new PositionChangedEventHandler(PositionChanged_Handler);
			uOperator.PositionChanging += new PositionChangingEventHandler(PositionChanging_Handler);
			uOperator.CopyFrame += new ValnoNo.CopyFrameEventHandler(CopyFrame_Handler);
			uOperator.CreateSlide += new ValnoNo.CreateSlideEventHandler(CreateSlide_Handler);
			uOperator.ResizeSlide += new ValnoNo.ResizeEventHandler(ResizeSlide_Handler);
			uOperator.SlideChangePos += new ValnoNo.SlidePositionMovedEventHandler(SlideChangePos_Handler);
			uOperator.CopySlide += new ValnoNo.CopySlideEventHandler(CopySlide_Handler);
			uOperator.SelectSpot += new ValnoNo.SelectSpotEventHandler(SelectSpot_Handler);
			uOperator.SequencePosChanged += new ValnoNo.ControlSequencePositionChangedEventHandler(SequencePosChanged_Handler);

			// Lays out the scroll bars and sets their range before anything is drawn;
			// DisableScroll may then switch them off again.
			SetScrollBarValues();
			DisableScroll(zoomLevel);
			// cBuffer is a public field assigned by the owner; the same wiring is repeated in
			// ucSlideView_Load, which runs after the owner has had the chance to set it.
			if (cBuffer != null)
			{
				cBuffer.Image		= image.Graphic;
				cBuffer.Image0		= image0.Graphic;
				cBuffer.zoom		= zoom;
				uOperator.cBuffer	= cBuffer;
				uOperator.ListObjects = ListObjects;
			}
			// Spot pitch and radii for the Zoom0 view, taken from Parameters; setArraySize may
			// shrink the pitch so a large array still fits.
			xDistant0 = Parameters.SlideView_XDistant0;
			yDistant0 = Parameters.SlideView_YDistant0;
			RX0 = Parameters.SlideView_RX0;
			RY0 = Parameters.SlideView_RY0;
		}
		/// <summary>
		/// Set the values of the scroll bars.
		/// </summary>
		private void SetScrollBarValues()
		{
			int imageHeight = image.Height;
			int imageWidth	= image.Width;
			// The visible client area (panel minus the scroll bar) measured in image pixels: zoom
			// is a percentage, so at a zoom of 200 the 748-pixel client width covers 374 image
			// pixels.
			int panelWidth	= (int)((panel1.Width - vScroll.Width) / (zoom * 0.01));
			int panelHeight = (int)((panel1.Height - hScroll.Height) / (zoom * 0.01));
			// Each spot column takes 2 * SlideView_XDistant pixels, so this is the pixel offset of
			// the chosen column; for a pitch of 10 pixels, zoomCol 12 starts at 120.
			float valueXScroll = zoomCol * (2 * Parameters.SlideView_XDistant);
			float valueYScroll = zoomRow * (2 * Parameters.SlideView_YDistant);
			// First keep the window from running past the image's far edge; when the image is
			// smaller than the panel this goes negative and the zero clamps below correct it, so
			// the order of the two clamps matters.
			if ((valueXScroll + panelWidth) > imageWidth)
			{
				valueXScroll = imageWidth - panelWidth;
			}
			if ((valueYScroll + panelHeight) > imageHeight)
			{
				valueYScroll = imageHeight - panelHeight;
			}
			if (valueXScroll < 0)
			{
				valueXScroll = 0;
			}
			if (valueYScroll < 0)
			{
				valueYScroll = 0;
			}
			// vScroll runs down the right edge and hScroll along the bottom of panel1, and button1
			// fills the square where they meet.
			vScroll.Height = (panel1.Height - hScroll.Height);
			vScroll.Left = (panel1.Width - vScroll.Width);
			hScroll.Top = (panel1.Height - hScroll.Height);
			hScroll.Width = (panel1.Width - vScroll.Width);
			button1.Left	= vScroll.Left;
			button1.Top		= hScroll.Top;
			button1.Width		= vScroll.Width;
			button1.Height		= hScroll.Height;
			
			// Below Zoom1 the reduced image0 is shown whole, so there is nothing to scroll.
			if (zoom < Parameters.Zoom1)
			{
				vScroll.Enabled = false;
				hScroll.Enabled = false;
			}
			else
			{
				vScroll.Enabled = true;
				hScroll.Enabled = true;
				vScroll.Minimum = 0;
				// The scroll range is the number of image pixels that do not fit, e.g. a
				// 1610-pixel image and 374 visible pixels give a Maximum of 1236 and a scale of 1.
				if (imageHeight > panelHeight)
				{
					vScroll.Maximum = (imageHeight - panelHeight);
					scalerateY = 1;
				}
				else
				{
					vScroll.Maximum = 0;
					// When the image fits, the scale rate becomes image size over visible size (at
					// most 1) and scrolling is switched off on that axis.
					scalerateY = (float)((double)1 * imageHeight / panelHeight);
					vScroll.Enabled = false;
				}
				hScroll.Minimum = 0;
				if (imageWidth > panelWidth)
				{
					hScroll.Maximum = (imageWidth - panelWidth);
					scalerateX = 1;
				}
				else
				{
					hScroll.Maximum = 0;
					scalerateX = (float)((double)1 * imageWidth / panelWidth);
					hScroll.Enabled = false;
				}
				vScroll.Refresh();
				hScroll.Refresh();
			}
			// ScrollBar.Value throws outside Minimum..Maximum; the clamps above keep it within 0
			// and image minus panel, which equals the Maximum just set. Setting Value raises
			// ValueChanged, which repaints the view and ruler.
			if (zoom < Parameters.Zoom1)
			{
				hScroll.Value = 0;
				vScroll.Value = 0;
			}
			else
			{
				hScroll.Value = (int)(valueXScroll);
				vScroll.Value = (int)(valueYScroll);
			}
		}

		/// <summary>
		/// when the user control is loaded:
		/// </summary>
		private void ucSlideView_Load(object sender, System.EventArgs e)
		{
			// Repeats the constructor's wiring, now that the owner may have assigned cBuffer and
			// ListObjects.
			uOperator.image = image;
			uOperator.image0 = image0;
			SetScrollBarValues();
			DisableScroll(zoomLevel);
			if (cBuffer != null)
			{
				cBuffer.Image		= image.Graphic;
				cBuffer.Image0		= image0.Graphic;
				uOperator.cBuffer	= cBuffer;
				uOperator.ListObjects = ListObjects;
			}
			this.Invalidate();
		}
		/// <summary>
		/// Raise event when the current object are selected.
		/// </summary>
		private void SelectObject_Handler(object sender, MyEventArgs e)
		{
			if (SelectedObjectEvent != null)
			{
				SelectedObjectEvent(this, e);
			}
		}
		/// <summary>
		/// Raise event when position of a control are changed.
		/// </summary>
		private void PositionChanged_Handler(object sender, FrameEventArgs e)
		{
			if (FramePositionChanged != null)
			{
				FramePositionChanged(this, e);
			}
		}
		/// <summary>
		/// Raise event when positionof a control are changing.
		/// </summary>
		private void PositionChanging_Handler(object sender, FrameEventArgs e)
		{
			// Repaints before raising the event, so subscribers are notified after the view shows
			// the moved frame.
			DrawPaint();
			if (FramePositionChanging != null)
			{
				FramePositionChanging(this, e);
			}
		}
		/// <summary>
		/// Forwards a change of control-sequence position from the handler as CSPositionChanged.
		/// </summary>
		private void SequencePosChanged_Handler(object sender, SequenceEventArgs e)
		{
			if (CSPositionChanged != null)
			{
				CSPositionChanged(this, e);
			}
		}
		/// <summary>
		/// Raise event when an object are copied.
		/// </summary>
		private void CopyFrame_Handler(object sender, FrameEventArgs e)
		{
			// Repaints first so the copied frame is already on screen when FrameCopy is raised.
			DrawPaint();
			if (FrameCopy != null)
			{
				FrameCopy(this, e);
			}
		}
		/// <summary>
		/// Raise event when a slide has been created.
		/// </summary>
		private void CreateSlide_Handler(object sender, SlideEventArgs e)
		{
			// Repaints first so the new slide is on screen when SlideCreated is raised.
			DrawPaint();
			if (SlideCreated != null)
			{
				SlideCreated(this, e);
			}
		}
		/// <summary>
		/// Raise event when resize a slide.
		/// </summary>
		private void ResizeSlide_Handler(object sender, SlideEventArgs e)
		{
			if (SlideResize != null)
			{
				SlideResize(this, e);
			}
		}
		/// <summary>
		/// Raise event when position of a slide has been changed.
		/// </summary>
		private void SlideChangePos_Handler(object sender, MovingSlideEventArgs e)
		{
			if (SlidePosChanged != null)
			{
				SlidePosChanged(this, e);
			}
		}
		/// <summary>
		/// Raise event when a slide has been copied.
		/// </summary>
		private void CopySlide_Handler(object sender, SlideEventArgs e)
		{
			if (SlideCopied != null)
			{
				SlideCopied(this, e);
			}
		}
		/// <summary>
		/// Forwards a spot selection from the handler as ViewSpot.
		/// </summary>
		private void SelectSpot_Handler(object sender, SpotEventArgs e)
		{
			if (ViewSpot != null)
			{
				ViewSpot(this, e);
			}
		}
		public void SelectSpot(int row, int column)
		{
			// Draws the highlight into the off-screen buffer only; it reaches the screen at the
			// next DrawPaint. ClearSpot redraws the cell in its stored colour.
			cBuffer.DrawSpot(row, column);
		}
		/// <summary>
		/// Get ID of current object.
		/// </summary>
		public int GetIDCurrentObject()
		{
			return uOperator.GetIDCurrentObject();
		}
		/// <summary>
		/// Set the current operator.
		/// </summary>
		public void SetOperatorType(EnumOperator type)
		{
			uOperator.Operator = type;
		}
		/// <summary>
		/// Get the current operator.
		/// </summary>
		public EnumOperator GetOperatorType()
		{
			return uOperator.Operator;
		}
		/// <summary>
		/// Display grid line.
		/// </summary>
		public void ShowGrid(bool value)
		{
			// The flag is stored, the buffer redraws its grid, and the result is copied to the
			// panel.
			enableGrid = value;
			cBuffer.DrawGrid(enableGrid);
			DrawPaint();
		}
		/// <summary>
		/// Load frames and slides.
		/// </summary>
		public void LoadData(ArrayList lFrame, ArrayList lSlide)
		{
			// Frames are loaded before slides, then the whole view is repainted.
			uOperator.LoadData(lFrame);
			uOperator.LoadSlide(lSlide);
			DrawPaint();
		}
		/// <summary>
		/// Draw all data to panel1.
		/// </summary>
		public void DrawPaint()
		{
			// Draws straight onto panel1, so it can be called from mouse, scroll and handler
			// callbacks as well as Paint. It first recomputes the scroll offset, then picks a
			// source window and destination rectangle.
			Graphics			g		= panel1.CreateGraphics();
			int					panelWidth	= (int)((panel1.Width - vScroll.Width) / (zoom * 0.01));
			int					panelHeight = (int)((panel1.Height - hScroll.Height) / (zoom * 0.01));
			if (image.Width > panelWidth)
			{
				// Maps the scroll position proportionally onto the scrollable range; with Maximum
				// equal to that range (as SetScrollBarValues sets it) this is Value itself, e.g.
				// Value 618 of 1236 gives CurX 618.
				CurX = (int)((double)1 * hScroll.Value / hScroll.Maximum * (image.Width - panelWidth));
				if (CurX < 0)
				{
					CurX = 0;
				}
			}
			else
			{
				CurX = 0;
			}
			if (image.Height > panelHeight)
			{
				CurY = (int)((double)1 * vScroll.Value / vScroll.Maximum * (image.Height - panelHeight));
				if (CurY < 0)
				{
					CurY = 0;
				}
			}
			else
			{
				CurY = 0;
			}
			// Destination in screen pixels: panel1's client area without the scroll bars.
			Rectangle rectanglePaint	= new Rectangle(0, 0, (int)(panel1.Width - vScroll.Width), (int)(panel1.Height - hScroll.Height));
			int width					= panelWidth;
			int height					= panelHeight;
			// Below Zoom1 the source is image0 at one screen pixel per image pixel, clipped to
			// image0's size.
			if (zoom < Parameters.Zoom1)
			{
				panelWidth				= (int)(panel1.Width - vScroll.Width);
				panelHeight				= (int)(panel1.Height - hScroll.Height);
				width					= panelWidth;
				height					= panelHeight;
				if (width > image0.Width)
				{
					width	= image0.Width;
				}
				if (height > image0.Height)
				{
					height = image0.Height;
				}
			}
			else
			{
				if (width > image.Width)
				{
					width = image.Width;
				}
				if (height > image.Height)
				{
					height = image.Height;
				}
			}
			// Zoom0 copies image0 from its origin into the whole client rectangle and stops;
			// CurX/CurY are not used here.
			if (zoom == Parameters.Zoom0)
			{
				g.DrawImage(image0.Image, 
					rectanglePaint, 
					0, 0, width, image0.Height, 
					GraphicsUnit.Pixel);
				return;
			}
			else
			{
				float scalex, scaley, scale;
				// When the source window is smaller than the destination on either axis, one side
				// of the destination is shrunk so the aspect ratio holds. For a 748x477 area and a
				// 644x300 source, scalex is 1.16 and scaley 1.59, so the height becomes 300 * 1.16
				// = 348.
				if (height < rectanglePaint.Height || width < rectanglePaint.Width)
				{
					scaley = (float)((float)rectanglePaint.Height * 1.0f / ((float)height * 1.0f));
					scalex = (float)((float)rectanglePaint.Width * 1.0f / ((float)width * 1.0f));
					scale = scalex;
					if (scale > scaley)
					{
						scale = scaley;
						rectanglePaint.Width = (int)(width * scale);
					}
					else
					{
						rectanglePaint.Height = (int)(height * scale);
					}
				}
				// At exactly Zoom1, a source smaller on both axes is drawn at one screen pixel per
				// image pixel instead of being stretched.
				if (height < rectanglePaint.Height && 
					width < rectanglePaint.Width &&
					zoom == Parameters.Zoom1)
				{
					scaley = 1.0f;
					scalex = 1.0f;
					scale = scalex;
					rectanglePaint.Width = (int)(width * scale);
					rectanglePaint.Height = (int)(height * scale);
				}
				// Copies the window that starts at the scroll offset; DrawImage scales it to the
				// destination, which applies the zoom.
				g.DrawImage(image.Image, 
					rectanglePaint, 
					CurX, CurY, width, height, 
					GraphicsUnit.Pixel);
			}
		}
		/// <summary>
		/// Paint horizontal ruler.
		/// </summary>
		private void PaintHRuler()
		{
			// Recomputes the scroll offset the same way as DrawPaint, rebuilds the ruler bitmap
			// for the current zoom, draws its ticks with DrawHRuler, and copies the part that lies
			// over the visible window.
			Graphics g	= hRulerPanel.CreateGraphics();
			int panelWidth	= (int)((panel1.Width - vScroll.Width) / (zoom * 0.01));
			int panelHeight = (int)((panel1.Height - hScroll.Height) / (zoom * 0.01));
			int drawableWidth = panelWidth;
			if (image.Width > panelWidth)
			{
				CurX = (int)((double)1 * hScroll.Value / hScroll.Maximum * (image.Width - panelWidth));
				if (CurX < 0)
				{
					CurX = 0;
				}
			}
			else
			{
				CurX = 0;
			}
			if (image.Height > panelHeight)
			{
				CurY = (int)((double)1 * vScroll.Value / vScroll.Maximum * (image.Height - panelHeight));
				if (CurY < 0)
				{
					CurY = 0;
				}
			}
			else
			{
				CurY = 0;
			}
			Rectangle rectanglePaint	= new Rectangle(0, 0, (int)(panel1.Width - vScroll.Width), (int)(panel1.Height - hScroll.Height));
			// The strip is narrowed by the scroll bar width so the ruler ends where panel1's
			// client area ends.
			Rectangle rectangleRuler	= new Rectangle(0, 0, (int)(hRulerPanel.Width - vScroll.Width), hRulerPanel.Height);
			if (zoom == Parameters.Zoom0)
			{
				// A new ruler bitmap is made on every paint, as wide as the picture at the current
				// zoom.
				hruler = new SlideView(image0.Width, 17);
			}
			if (zoom == Parameters.Zoom1)
			{
				// Zoom1 / 100 is integer division, so the ruler is a whole multiple of the image
				// width; a zoom of 150 would give a ratio of 1.
				int ratio = Parameters.Zoom1 / 100;
				hruler = new SlideView(ratio * image.Width, 17);
			}
			if (zoom == Parameters.Zoom2)
			{
				int ratio = Parameters.Zoom2 / 100;
				hruler = new SlideView(ratio * image.Width, 17);
			}
			// Clears the whole ruler panel to silver before the new ruler is copied over it.
			g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Silver),
				0, 0, hRulerPanel.Width, hRulerPanel.Height);
			DrawHRuler(hruler, drawableWidth, zoom);
			// CurX is in unscaled image pixels while the ruler bitmap is scaled by ratio, so the
			// source offset is ratio * CurX.
			if (zoom == Parameters.Zoom1)
			{
				int ratio = Parameters.Zoom1 / 100;
				if (rectangleRuler.Width > rectanglePaint.Width)
				{
					rectangleRuler.Width = rectanglePaint.Width;
				}
				// A ruler narrower than the strip is drawn at its own width so its ticks are not
				// stretched.
				if (hruler.Width < (hRulerPanel.Width - vScroll.Width))
				{
					rectangleRuler = new Rectangle(0, 0, hruler.Width, hRulerPanel.Height);
					g.DrawImage(hruler.Image, 
						rectangleRuler, 
						ratio * CurX, 0, hruler.Width, 17, 
						GraphicsUnit.Pixel);
				}
				else
				{
					g.DrawImage(hruler.Image, 
						rectangleRuler, 
						ratio * CurX, 0, (hRulerPanel.Width - vScroll.Width), 17, 
						GraphicsUnit.Pixel);
				}
				return;
			}
			// Zoom2 always copies a full strip width from the scaled ruler.
			if (zoom == Parameters.Zoom2)
			{
				int ratio = Parameters.Zoom2 / 100;
				g.DrawImage(hruler.Image, 
					rectangleRuler, 
					ratio * CurX, 0, (hRulerPanel.Width - vScroll.Width), 17, 
					GraphicsUnit.Pixel);
			}
			else
			{
				// Zoom0 (or any other zoom) copies at most drawableWidth pixels from the unscaled
				// offset.
				if (drawableWidth > hruler.Width)
				{
					g.DrawImage(hruler.Image, 
						rectangleRuler, 
						CurX, 0, hruler.Width, 17, 
						GraphicsUnit.Pixel);
				}
				else
				{
					g.DrawImage(hruler.Image, 
						rectangleRuler, 
						CurX, 0, drawableWidth, 17, 
						GraphicsUnit.Pixel);
				}
			}
		}
		/// <summary>
		/// Paint vertical ruler.
		/// </summary>
		private void PaintVRuler()
		{
			// Vertical counterpart of PaintHRuler: same offset calculation, a ruler bitmap sized
			// for the zoom, and a copy of the part beside the visible window.
			Graphics g = vRulerPanel.CreateGraphics();
			int panelWidth	= (int)((panel1.Width - vScroll.Width) / (zoom * 0.01));
			int panelHeight = (int)((panel1.Height - hScroll.Height) / (zoom * 0.01));
			int drawableHeight = panelHeight;
			if (image.Width > panelWidth)
			{
				CurX = (int)((double)1 * hScroll.Value / hScroll.Maximum * (image.Width - panelWidth));
				if (CurX < 0)
				{
					CurX = 0;
				}
			}
			else
			{
				CurX = 0;
			}
			if (image.Height > panelHeight)
			{
				CurY = (int)((double)1 * vScroll.Value / vScroll.Maximum * (image.Height - panelHeight));
				if (CurY < 0)
				{
					CurY = 0;
				}
			}
			else
			{
				CurY = 0;
			}
			Rectangle rectanglePaint	= new Rectangle(0, 0, (int)(panel1.Width - vScroll.Width), (int)(panel1.Height - hScroll.Height));
			// The strip is shortened by the scroll bar height so it ends level with panel1's
			// client area.
			Rectangle rectangleRuler	= new Rectangle(0, 0, vRulerPanel.Width, (int)(vRulerPanel.Height - hScroll.Height));
			if (zoom == Parameters.Zoom0)
			{
				vruler = new SlideView(17, image0.Height);
			}
			if (zoom == Parameters.Zoom1)
			{
				int ratio = Parameters.Zoom1 / 100;
				vruler = new SlideView(17, ratio * image.Height);
			}
			if (zoom == Parameters.Zoom2)
			{
				int ratio = Parameters.Zoom2 / 100;
				vruler = new SlideView(17, ratio * image.Height);
			}
			g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Silver),
				0, 0, vRulerPanel.Width, vRulerPanel.Height);
			// At Zoom0 the fill limit passed to DrawVRuler is image0's height, not the visible
			// height.
			if (zoom == Parameters.Zoom0)
			{
				DrawVRuler(vruler, image0.Height, zoom);
			}
			else
			{
				DrawVRuler(vruler, drawableHeight, zoom);
			}
			if (zoom == Parameters.Zoom1)
			{
				int ratio = Parameters.Zoom1 / 100;
				// Keeps the destination no taller than panel1's client area.
				if (rectangleRuler.Height > rectanglePaint.Height)
				{
					rectangleRuler.Height = rectanglePaint.Height;
				}
				// A ruler shorter than the strip is drawn at its own height so its ticks are not
				// stretched.
				if (vruler.Height < (vRulerPanel.Height - hScroll.Height))
				{
					rectangleRuler = new Rectangle(0, 0, vRulerPanel.Width, vruler.Height);
					g.DrawImage(vruler.Image, 
						rectangleRuler, 
						0, ratio * CurY, 17, vruler.Height, 
						GraphicsUnit.Pixel);
				}
				else
				{
					g.DrawImage(vruler.Image, 
						rectangleRuler, 
						0, ratio * CurY, 17, (vRulerPanel.Height - hScroll.Height), 
						GraphicsUnit.Pixel);
				}
				return;
			}
			if (zoom == Parameters.Zoom2)
			{
				int ratio = Parameters.Zoom2 / 100;
				// The source offset is scaled by ratio because CurY is in unscaled image pixels.
				g.DrawImage(vruler.Image, 
					rectangleRuler, 
					0, ratio * CurY, 17, (vRulerPanel.Height - hScroll.Height), 
					GraphicsUnit.Pixel);
				return;
			}
			else
			{
				// Zoom0 copies the whole ruler height from the unscaled offset.
				g.DrawImage(vruler.Image, 
					rectangleRuler, 
					0, CurY, 17, vruler.Height, 
					GraphicsUnit.Pixel);
			}
		}
		/// <summary>
		/// Draw Grid line.
		/// </summary>
		public void DrawGrid(bool isDraw)
		{
			// Only updates the buffer; nothing is copied to the screen here.
			cBuffer.DrawGrid(isDraw);
		}
		/// <summary>
		/// Draw boder.
		/// </summary>
		public void DrawCanvas(SlideView img)
		{
			// Outlines the bitmap with a one-pixel black rectangle through its own Graphics.
			Graphics g = img.Graphic;
			Color imageColor = Color.Black;
			Color fillColor = Color.Silver;
			g.DrawRectangle(new Pen(imageColor), 0, 0, img.Width, img.Height);
		}
		/// <summary>
		/// Draw horizontal Rule.
		/// </summary>
		public void DrawHRuler(SlideView ruler,int drawWidth,int zoom)
		{
			// Draws one tick position per spot column into the ruler bitmap: width is the pixel
			// span of ArrayWidth columns, step the column pitch, and x starts half a pitch in, at
			// the centre of column 1. i counts columns from 1 and decides which ticks get long
			// marks and labels.
			Graphics g = ruler.Graphic;
			Color colorImage = Color.Black;
			Color colorFill = Color.Silver;
			int width = (int)(2 * Parameters.SlideView_XDistant * ArrayWidth);
			int step = (int)(2 * Parameters.SlideView_XDistant);
			int x = (int)Parameters.SlideView_XDistant;
			int i = 1;
			// Zoom0 uses the float pitch xDistant0, which setArraySize may have made fractional,
			// so positions are accumulated as floats; the start is the pitch truncated to a whole
			// number.
			if (zoom == Parameters.Zoom0)
			{
				float step0 = 2 * xDistant0;
				float xF = (int)xDistant0;
				width = (int)(2 * xDistant0 * ArrayWidth);
				// Background is filled to the larger of the ruler span and drawWidth so old marks
				// beyond the ruler are covered.
				g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, hRulerPanel.Width, hRulerPanel.Height);
				if (width < drawWidth)
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, drawWidth, hRulerPanel.Height);
				}
				else
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, width, hRulerPanel.Height);
				}
				while (xF < width)
				{
					// At Zoom0 every 20th column gets a short tick and every 100th a full-height
					// line with its number, e.g. column 100 is labelled "100" centred on its line.
					if (i % 20 == 0)
					{
						g.DrawLine(new Pen(colorImage), xF, 6, xF, 9);
					}
					if (i % 100 == 0)
					{
						g.DrawLine(new Pen(colorImage), xF, 2, xF, 13);
						g.DrawLine(new Pen(colorImage), xF, 0, xF, 17);
						Font font = new Font("Microsoft Sans Serif", 8);
						SizeF size = g.MeasureString(i.ToString(), font);
						// A silver box is painted behind the number so the full-height line does
						// not cross the text.
						g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 
							xF - (int)(size.Width / 2), 0, 
							size.Width, size.Height);
						g.DrawString(i.ToString(), font, 
							new System.Drawing.SolidBrush(colorImage),
							xF - (int)(size.Width / 2), 0);
					}
					xF += step0;
					i++;
				}
			}
			// Zoom1 scales start, pitch and span by the integer ratio, and marks are denser: a
			// short tick every 4th column and a label every 20th.
			if (zoom == Parameters.Zoom1)
			{
				int ratio = Parameters.Zoom1 / 100;
				x *= ratio;
				step *= ratio;
				width *= ratio;
				g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, hRulerPanel.Width, hRulerPanel.Height);
				if (width < drawWidth)
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, drawWidth, hRulerPanel.Height);
				}
				else
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, width, hRulerPanel.Height);
				}
				while (x < width)
				{
					if (i % 4 == 0)
					{
						g.DrawLine(new Pen(colorImage), x, 6, x, 9);
					}
					if (i % 20 == 0)
					{
						g.DrawLine(new Pen(colorImage), x, 0, x, 17);
						Font font = new Font("Microsoft Sans Serif", 8);
						SizeF size = g.MeasureString(i.ToString(), font);
						g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 
							x - (int)(size.Width / 2), 0, 
							size.Width, size.Height);
						g.DrawString(i.ToString(), font, 
							new System.Drawing.SolidBrush(colorImage),
							x - (int)(size.Width / 2), 0);
					}
					x += step;
					i++;
				}
			}
			// Zoom2 is denser again: a short tick every 2nd column and a label every 10th.
			if (zoom == Parameters.Zoom2)
			{
				int ratio = Parameters.Zoom2 / 100;
				x *= ratio;
				step *= ratio;
				width *= ratio;
				g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, hRulerPanel.Width, hRulerPanel.Height);
				if (width < drawWidth)
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, drawWidth, hRulerPanel.Height);
				}
				else
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, width, hRulerPanel.Height);
				}
				while (x < width)
				{
					if (i % 2 == 0)
					{
						g.DrawLine(new Pen(colorImage), x, 6, x, 9);
					}
					if (i % 10 == 0)
					{
						g.DrawLine(new Pen(colorImage), x, 0, x, 17);
						Font font = new Font("Microsoft Sans Serif", 8);
						SizeF size = g.MeasureString(i.ToString(), font);
						g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 
							x - (int)(size.Width / 2), 0, 
							size.Width, size.Height);
						g.DrawString(i.ToString(), font, 
							new System.Drawing.SolidBrush(colorImage),
							x - (int)(size.Width / 2), 0);
					}
					x += step;
					i++;
				}
			}
		}
		/// <summary>
		/// Draw vertical rule.
		/// </summary>
		public void DrawVRuler(SlideView ruler, int drawHeight, int zoom)
		{
			// Row counterpart of DrawHRuler, with the same spacing rules per zoom; labels are
			// written sideways.
			Graphics g = ruler.Graphic;
			Color colorImage = Color.Black;
			Color colorFill = Color.Silver;
			int height = (int)(2 * Parameters.SlideView_YDistant * ArrayHeight);
			int step = (int)(2 * Parameters.SlideView_YDistant);
			int y = (int)Parameters.SlideView_YDistant;
			int i = 1;
			if (zoom == Parameters.Zoom0)
			{
				float step0 = 2 * yDistant0;
				float yF = yDistant0;
				// Zoom0 uses the possibly fractional yDistant0 pitch, accumulated as a float.
				height = (int)(2 * yDistant0 * ArrayHeight);
				if (height < drawHeight)
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, vRulerPanel.Width, drawHeight);
				}
				else
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, vRulerPanel.Width, height);
				}
				while (yF < height)
				{
					if (i % 20 == 0)
					{
						g.DrawLine(new Pen(colorImage), 6, yF, 9, yF);
					}
					if (i % 100 == 0)
					{
						g.DrawLine(new Pen(colorImage), 0, yF, 17, yF);
						Font font = new Font("Microsoft Sans Serif", 8);
						SizeF size = g.MeasureString(i.ToString(), font);
						// Width and height are swapped for the label's background box because the
						// text runs vertically.
						g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 
							0, yF - (int)(size.Height / 2), 
							size.Height, size.Width);
						// DirectionVertical writes the text top to bottom; rotating 180 degrees
						// about the anchor makes it read bottom to top.
						StringFormat drawFormat = new StringFormat();
						drawFormat.FormatFlags = StringFormatFlags.DirectionVertical;
						// Graphics.Transform returns a copy, so the changed matrix has to be
						// assigned back to take effect.
						Matrix myMatrix = g.Transform;
						// The anchor sits near the right edge at x 15 and is shifted down by half
						// the text height plus a small offset to centre the label on its line.
						PointF point = new PointF(15, yF + (int)(size.Height / 2) + 4.5f);
						myMatrix.RotateAt(180, point);
						g.Transform = myMatrix;
						g.DrawString(i.ToString(), font, 
							new System.Drawing.SolidBrush(colorImage),
							point, drawFormat);
						// A second 180-degree turn about the same point completes a full turn,
						// putting the transform back to its earlier orientation for the next
						// label.
						myMatrix.RotateAt(180, point);
						g.Transform = myMatrix;
					}
					yF += step0;
					i++;
				}
			}
			if (zoom == Parameters.Zoom1)
			{
				int ratio = Parameters.Zoom1 / 100;
				y *= ratio;
				step *= ratio;
				height *= ratio;
				// Unlike Zoom0, the Zoom1 and Zoom2 branches first fill the whole ruler panel area
				// before the span-sized fill.
				g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, vRulerPanel.Width, vRulerPanel.Height);
				if (height < drawHeight)
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, vRulerPanel.Width, drawHeight);
				}
				else
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, vRulerPanel.Width, height);
				}
				while (y < height)
				{
					// Zoom1: short tick every 4th row, full line and label every 20th.
					if (i % 4 == 0)
					{
						g.DrawLine(new Pen(colorImage), 6, y, 9, y);
					}
					if (i % 20 == 0)
					{
						g.DrawLine(new Pen(colorImage), 0, y, 17, y);
						Font font = new Font("Microsoft Sans Serif", 8);
						SizeF size = g.MeasureString(i.ToString(), font);
						g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 
							0, y - (int)(size.Height / 2), 
							size.Height, size.Width);
						StringFormat drawFormat = new StringFormat();
						drawFormat.FormatFlags = StringFormatFlags.DirectionVertical;
						Matrix myMatrix = g.Transform;
						PointF point = new PointF(15, y + (int)(size.Height / 2) + 4);
						myMatrix.RotateAt(180, point);
						g.Transform = myMatrix;
						g.DrawString(i.ToString(), font, 
							new System.Drawing.SolidBrush(colorImage),
							point, drawFormat);
						myMatrix.RotateAt(180, point);
						g.Transform = myMatrix;
					}
					y += step;
					i++;
				}
			}
			if (zoom == Parameters.Zoom2)
			{
				int ratio = Parameters.Zoom2 / 100;
				y *= ratio;
				step *= ratio;
				height *= ratio;
				g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, vRulerPanel.Width, vRulerPanel.Height);
				if (height < drawHeight)
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, vRulerPanel.Width, drawHeight);
				}
				else
				{
					g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 0, 0, vRulerPanel.Width, height);
				}
				while (y < height)
				{
					// Zoom2: short tick every 2nd row, full line and label every 10th.
					if (i % 2 == 0)
					{
						g.DrawLine(new Pen(colorImage), 6, y, 9, y);
					}
					if (i % 10 == 0)
					{
						g.DrawLine(new Pen(colorImage), 0, y, 17, y);
						Font font = new Font("Microsoft Sans Serif", 8);
						SizeF size = g.MeasureString(i.ToString(), font);
						g.FillRectangle(new System.Drawing.SolidBrush(colorFill), 
							0, y - (int)(size.Height / 2), 
							size.Height, size.Width);
						StringFormat drawFormat = new StringFormat();
						drawFormat.FormatFlags = StringFormatFlags.DirectionVertical;
						Matrix myMatrix = g.Transform;
						PointF point = new PointF(15, y + (int)(size.Height / 2) + 4.5f);
						myMatrix.RotateAt(180, point);
						g.Transform = myMatrix;
						g.DrawString(i.ToString(), font, 
							new System.Drawing.SolidBrush(colorImage),
							point, drawFormat);
						myMatrix.RotateAt(180, point);
						g.Transform = myMatrix;
					}
					y += step;
					i++;
				}
			}
		}
		/// <summary>
		/// Convert coordinator point.
		/// </summary>
		private void ConvertPoint(ref Point p)
		{
			// Turns a panel1 pixel into an image pixel by repeating the size and aspect rules of
			// DrawPaint, so the handler hits what is drawn. It also stores the scale rates it uses
			// in scalerateX/scalerateY.
			int panelWidth	= (int)((panel1.Width - vScroll.Width) / (zoom * 0.01));
			int panelHeight = (int)((panel1.Height - hScroll.Height) / (zoom * 0.01));
			int width = panelWidth;
			int height = panelHeight;
			if (zoom < Parameters.Zoom1)
			{
				panelWidth	= (int)(panel1.Width - vScroll.Width);
				panelHeight = (int)(panel1.Height - hScroll.Height);
				width = panelWidth;
				height = panelHeight;
				if (width > image0.Width)
				{
					width	= image0.Width;
				}
				if (height > image0.Height)
				{
					height = image0.Height;
				}
			}
			else
			{
				if (width > image.Width)
				{
					width = image.Width;
				}
				if (height > image.Height)
				{
					height = image.Height;
				}
			}
			int x;
			int y;
			// Zoom0 maps the client span onto image0's span end to end: (image0 width - 1) /
			// (panel width - 1). With image0 644 wide and a 748-pixel client area the factor is
			// 643 / 747, so x 747 becomes 643.
			if (zoom == Parameters.Zoom0)
			{
				panelWidth	= (int)(panel1.Width - vScroll.Width);
				panelHeight = (int)(panel1.Height - hScroll.Height);
				scalerateX = (float)((double)1 * (image0.Width - 1) / (panelWidth - 1));
				x = (int)((float)p.X * scalerateX);
				p.X = x;
				scalerateY = (float)((double)1 * (image0.Height - 1) / (panelHeight - 1));
				y = (int)((float)p.Y * scalerateY);
				p.Y = y;
				return;
			}
			else
			{
				float scalex, scaley, scale;
				// Same aspect-preserving shrink as in DrawPaint, so the converted point matches
				// where the image was drawn.
				if (height < panelHeight || width < panelWidth)
				{
					scaley = (float)((float)panelHeight * 1.0f / ((float)height * 1.0f));
					scalex = (float)((float)panelWidth * 1.0f / ((float)width * 1.0f));
					scale = scalex;
					if (scale > scaley)
					{
						scale = scaley;
						panelWidth = (int)(width * scale);
					}
					else
					{
						panelHeight = (int)(height * scale);
					}
				}
				if (height < panelHeight && 
					width < panelWidth &&
					zoom == Parameters.Zoom1)
				{
					scaley = 1.0f;
					scalex = 1.0f;
					scale = scalex;
					panelWidth = (int)(width * scale);
					panelHeight = (int)(height * scale);
				}
				// When the image is wider than the view, the screen x is divided by the zoom and
				// the scroll offset is added, e.g. x 100 at zoom 200 with an offset of 618 gives
				// 50 + 618 = 668.
				if (image.Width > panelWidth)
				{
					x = (int)((float)p.X / (zoom * 0.01)) + 
						(int)((double)1 * hScroll.Value / hScroll.Maximum * (image.Width - panelWidth));
					scalerateX = 1;
				}
				else
				{
					// When the image fits, the point is stretched by the end-to-end scale rate and
					// then divided by the zoom.
					scalerateX = (float)((double)1 * (image.Width - 1) / (panelWidth - 1));
					x = (int)((float)p.X * scalerateX / (zoom * 0.01));
				}
				p.X = x;
				if (image.Height > panelHeight)
				{
					y = (int)((float)p.Y / (zoom * 0.01)) + 
						(int)((double)1 * vScroll.Value / vScroll.Maximum * (image.Height - panelHeight));
					scalerateY = 1;
					if (zoom == Parameters.Zoom0)
					{
						scalerateY = (float)((double)1 * (image.Height - 1) / (panelHeight - 1));
						y = (int)((float)p.Y * scalerateY / (zoom * 0.01));
					}
				}
				else
				{
					scalerateY = (float)((double)1 * (image.Height - 1) / (panelHeight - 1));
					y = (int)((float)p.Y * scalerateY / (zoom * 0.01));
				}
				p.Y = y;
			}
		}
		/// <summary>
		/// Process events when change position scrollbar.
		/// </summary>
		private void vScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Dragging the scroll box repaints the matching ruler and the view.
			PaintVRuler();
			DrawPaint();
		}
		/// <summary>
		/// Process events when change position scrollbar.
		/// </summary>
		private void hScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			PaintHRuler();
			DrawPaint();
		}
		/// <summary>
		/// Process events when change size user control.
		/// </summary>
		private void ucSlideView_Resize(object sender, System.EventArgs e)
		{
			// Auto scaling can resize the control inside InitializeComponent, before the constructor
			// has made the images; as in ucSlideView_Paint, nothing is laid out or drawn until then.
			if (uOperator == null)
				return;
			// button2 fills the top-left corner, the rulers run along the top and left, and panel1
			// takes the rest, so all three move together when the control is resized.
			button2.Location = new Point(0, 0);
			hRulerPanel.Width = (this.Width - button2.Width);
			hRulerPanel.Location = new Point(button2.Width, 0);
			vRulerPanel.Height = (this.Height - button2.Height);
			vRulerPanel.Location = new Point(0, button2.Height);
			panel1.Width = (hRulerPanel.Width);
			panel1.Height = (vRulerPanel.Height);
			panel1.Location = new Point(button2.Width, button2.Height);
			SetScrollBarValues();
			DisableScroll(zoomLevel);
		}
		/// <summary>
		/// Process events when the position or size of panel1 has been changed.
		/// </summary>
		private void panel1_Resize(object sender, System.EventArgs e)
		{
			// Repaints only once the constructor has created the handler and images.
			if (uOperator != null)
				DrawPaint();
		}
		/// <summary>
		/// Process events when paint user control.
		/// </summary>
		private void ucSlideView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// After repainting the view, a black border is drawn on the control itself, offset one
			// pixel around panel1.
			if (uOperator != null)
			{
				DrawPaint();
				Graphics g = this.CreateGraphics();
				g.DrawRectangle(new Pen(Color.Black),
					panel1.Left + 1, panel1.Top + 1, panel1.Width, panel1.Height);
			}
		}
		/// <summary>
		/// Process events when click the mouse down on panel1.
		/// </summary>
		private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (uOperator != null)
			{
				// Presses are ignored while the control's cursor is anything other than the
				// default arrow.
				if (this.Cursor != Cursors.Default)
				{
					return;
				}
				Point pp = new Point(e.X, e.Y);
				// regionStart keeps the raw panel coordinates; only the copy pp is converted to
				// image pixels.
				regionStart = new Point(e.X, e.Y);
				ConvertPoint(ref pp);
				if (e.Button == MouseButtons.Left)
				{
					bool ctrlState = false;
					// The equality test makes ctrlState true only when Ctrl is the sole modifier;
					// Ctrl+Shift gives false.
					if (Control.ModifierKeys == Keys.Control)
					{
						ctrlState = true;
					}
					uOperator.LMouseDown(pp.X, pp.Y, ctrlState);
				}
				else
				{
					if (e.Button == MouseButtons.Right)
					{
						// A right press passes both the converted image point and the raw panel
						// point to the handler.
						uOperator.RMouseDown(pp.X, pp.Y, e.X, e.Y);
					}
				}
				// Repaints after any button so the handler's changes appear at once.
				DrawPaint();
			}
		}
		/// <summary>
		/// Process events when mouse moving on panel1.
		/// </summary>
		private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (uOperator != null)
			{
				Point pp = new Point(e.X, e.Y);
				// regionEnd follows every move, pressed or not, in raw panel coordinates.
				regionEnd = new Point(e.X, e.Y);
				ConvertPoint(ref pp);
				if (e.Button == MouseButtons.Left)
				{
					bool ctrlState = false;
					if (Control.ModifierKeys == Keys.Control)
					{
						ctrlState = true;
					}
					// A left drag passes the scroll bars, current offset, panel and image to the
					// handler and repaints; plain moves are passed on without a repaint.
					uOperator.LMouseMove(pp.X, pp.Y, hScroll, vScroll, CurX, CurY, panel1, image, ctrlState);
					DrawPaint();
				}
				else
				{
					uOperator.MouseMove(pp.X, pp.Y, hScroll, vScroll, CurX, CurY, panel1, image);
				}
			}
		}
		/// <summary>
		/// Process events when mouse up on panel1.
		/// </summary>
		private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (uOperator != null)
			{
				Point pp = new Point(e.X, e.Y);
				ConvertPoint(ref pp);
				if (e.Button == MouseButtons.Left)
				{
					bool ctrlState = false;
					if (Control.ModifierKeys == Keys.Control)
					{
						ctrlState = true;
					}
					// Only a left release is passed to the handler, but the view is repainted for
					// any button.
					uOperator.LMouseUp(pp.X, pp.Y, hScroll, vScroll, CurX, CurY, panel1, image, ctrlState);
				}
				DrawPaint();
			}
		}
		/// <summary>
		/// Process events when change position of vertical scroll bar on panel1.
		/// </summary>
		private void vScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if (uOperator != null)
			{
				bool ctrlState = false;
				if (Control.ModifierKeys == Keys.Control)
				{
					ctrlState = true;
				}
				// The offset is recomputed here because the handler receives CurX/CurY as
				// arguments and the new scroll value is not yet reflected in them.
				int panelWidth	= (int)((panel1.Width - vScroll.Width) / (zoom * 0.01));
				int panelHeight = (int)((panel1.Height - hScroll.Height) / (zoom * 0.01));
				if (image.Width > panelWidth)
				{
					CurX = (int)((double)1 * hScroll.Value / hScroll.Maximum * (image.Width - panelWidth));
					if (CurX < 0)
					{
						CurX = 0;
					}
				}
				else
				{
					CurX = 0;
				}
				if (image.Height > panelHeight)
				{
					CurY = (int)((double)1 * vScroll.Value / vScroll.Maximum * (image.Height - panelHeight));
					if (CurY < 0)
					{
						CurY = 0;
					}
				}
				else
				{
					CurY = 0;
				}
				uOperator.scroll_ValueChanged(hScroll, vScroll, CurX, CurY, panel1, image, ctrlState);
			}
			// The ruler and view are repainted whether or not the handler exists.
			PaintVRuler();
			DrawPaint();
		}
		/// <summary>
		/// Process events when change position of horizontal scroll bar on panel1.
		/// </summary>
		private void hScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if (uOperator != null)
			{
				bool ctrlState = false;
				if (Control.ModifierKeys == Keys.Control)
				{
					ctrlState = true;
				}
				// Same offset calculation as in vScroll_ValueChanged, for the horizontal bar.
				int panelWidth	= (int)((panel1.Width - vScroll.Width) / (zoom * 0.01));
				int panelHeight = (int)((panel1.Height - hScroll.Height) / (zoom * 0.01));
				if (image.Width > panelWidth)
				{
					CurX = (int)((double)1 * hScroll.Value / hScroll.Maximum * (image.Width - panelWidth));
					if (CurX < 0)
					{
						CurX = 0;
					}
				}
				else
				{
					CurX = 0;
				}
				if (image.Height > panelHeight)
				{
					CurY = (int)((double)1 * vScroll.Value / vScroll.Maximum * (image.Height - panelHeight));
					if (CurY < 0)
					{
						CurY = 0;
					}
				}
				else
				{
					CurY = 0;
				}
				uOperator.scroll_ValueChanged(hScroll, vScroll, CurX, CurY, panel1, image, ctrlState);
			}
			PaintHRuler();
			DrawPaint();
		}
		/// <summary>
		/// Zoom image.
		/// </summary>
		/// <param name="startRow">The selected cell's row.</param>
		/// <param name="startCol">The selected cell's column.</param>
		/// <param name="z">zoom value.</param>
		public void ChangeZoom(int startRow, int startCol, int z)
		{
			// The zoom is pushed to the handler and the buffer so all three agree; cBuffer must
			// already be assigned.
			zoom = z;
			uOperator.zoom = z;
			cBuffer.zoom = z;
			zoomCol = startCol;
			zoomRow = startRow;
			// Negative row or column is clamped to 0 before SetScrollBarValues turns them into a
			// scroll position.
			if (zoomCol < 0)
			{
				zoomCol = 0;
			}
			if (zoomRow < 0)
			{
				zoomRow = 0;
			}
			SetScrollBarValues();
			DisableScroll(zoomLevel);
			Graphics g = panel1.CreateGraphics();
			// Clearing to white removes what the previous zoom drew outside the area the new zoom
			// covers.
			g.Clear(System.Drawing.Color.White);
			PaintHRuler();
			PaintVRuler();
			DrawPaint();
		}
		/// <summary>
		/// Delete a slide.
		/// </summary>
		/// <param name="ID">ID of slide.</param>
		public void DeleteSlide(int ID)
		{
			uOperator.DeleteSlide(ID);
			DrawPaint();
		}
		/// <summary>
		/// Clear all current objects.
		/// </summary>
		public void ClearCurrentObject()
		{
			uOperator.ClearCurrentObject();
		}
		/// <summary>
		/// Reset current object.
		/// </summary>
		/// <param name="obj">new object.</param>
		public void ResetCurrentObject(DrawingObject obj)
		{
			uOperator.ResetCurrentObject(obj);
		}
		/// <summary>
		/// Create a new slide.
		/// </summary>
		/// <param name="w">width of new slide.</param>
		/// <param name="h">height of new slide.</param>
		public void NewSlide(int w, int h)
		{
			// Turns the top-left visible pixel offset into a column and row by dividing by the
			// pitch, truncating, e.g. CurX 125 with a 10-pixel pitch gives column 12.
			int x = (int)(CurX / (2 * Parameters.SlideView_XDistant));
			int y = (int)(CurY / (2 * Parameters.SlideView_YDistant));
			// The start is pulled back so the slide fits inside the array, e.g. ArrayWidth 50, x
			// 45 and w 10 give x 40.
			if ((x + w) > ArrayWidth)
			{
				x = ArrayWidth - w;
			}
			if ((y + h) > ArrayHeight)
			{
				y = ArrayHeight - h;
			}
			// The handler takes row first, then column.
			uOperator.NewSlide(y, x, w, h);
		}

		private void ucSlideView_Leave(object sender, System.EventArgs e)
		{

		}

		public void ClearSpot(int row, int column)
		{
			// Repaints the cell in its stored drawing colour, which replaces a highlight drawn by
			// SelectSpot.
			utilities u = new utilities();
			cBuffer.DrawCell(row, column, u.getColor(cBuffer.celldata[row, column].CellDrawingColour));
		}
		/// <summary>
		/// Show all slides.
		/// </summary>
		public void DrawAllSlide()
		{
			uOperator.DrawAllSlide();
		}
		/// <summary>
		/// Focus on spot.
		/// </summary>
		public void FocusOn(int row, int column)
		{
			uOperator.FocusOn(row, column);
		}
		/// <summary>
		/// Set width and height for array.
		/// </summary>
		/// <param name="width">SlideWidth. </param>
		/// <param name="height">SlideHeight. </param>
		public void setArraySize(int width, int height)
		{
			ArrayWidth = width;
			ArrayHeight = height;
			// The full image is two spot pitches wider and taller than the array, at full scale
			// whatever the zoom; the zoom is applied when it is drawn.
			image = new SlideView((int)((ArrayWidth + 2) * (2 * Parameters.SlideView_XDistant)),
				(int)((ArrayHeight + 2) * (2 * Parameters.SlideView_YDistant)));
			uOperator.image = image;
			// The overview pitch is reset from Parameters on every call, then shrunk when the
			// array would exceed 600 pixels on either axis; each axis is then set independently to
			// span 600. E.g. 100 columns at pitch 5 is 1000 pixels, so xDistant0 becomes 600 / 200
			// = 3, and 40 rows give yDistant0 600 / 80 = 7.5.
			xDistant0 = Parameters.SlideView_XDistant0;
			yDistant0 = Parameters.SlideView_YDistant0;
			if (ArrayWidth * 2 * xDistant0 > 600f ||
				ArrayHeight * 2 * yDistant0 > 600f)
			{
				xDistant0 = 600f / (ArrayWidth * 2);
				yDistant0 = 600f / (ArrayHeight * 2);
			}
			// image0 adds the same two-pitch margin as image: 100 columns at pitch 3 gives 102 * 6
			// = 612 pixels.
			image0 = new SlideView((int)((ArrayWidth + 2) * (2 * xDistant0)),
				(int)((ArrayHeight + 2) * (2 * yDistant0)));
			uOperator.image0 = image0;
			// The buffer and handler hold the old bitmaps until given the new ones, so this
			// precedes their own setArraySize calls.
			cBuffer.Image = image.Graphic;
			cBuffer.Image0 = image0.Graphic;
			cBuffer.setArraySize(width, height);
			uOperator.setArraySize(width, height);
			SetScrollBarValues();
			DisableScroll(zoomLevel);
		}
		public void DisableScroll(int zoomLevel)
		{
			// Only zoomLevel 2 disables scrolling; other values leave the state SetScrollBarValues
			// chose.
			if (zoomLevel == 2)
			{
				hScroll.Enabled = false;
				vScroll.Enabled = false;
			}
		}
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Also wired to both ruler panels' Paint events, so a paint of any of the three
			// redraws both rulers and the view.
			if (uOperator != null)
			{
				PaintVRuler();
				PaintHRuler();
				DrawPaint();
			}
		}
		private void Update(int x, int y, int width, int height)
		{
			// Converts the last press and move positions to image pixels and copies that region of
			// image into the given panel rectangle.
			Point ps = new Point(regionStart.X, regionStart.Y);
			Point pe = new Point(regionEnd.X, regionEnd.Y);
			ConvertPoint(ref ps);
			ConvertPoint(ref pe);
			Graphics		g		= panel1.CreateGraphics();
			Rectangle		sPaint	= new Rectangle(x, y, width, height);
			SlideView		sView	= new SlideView((SlideView)image, ps.X, ps.Y, pe.X - ps.X, pe.Y - ps.Y);
			g.DrawImage(sView.Image, sPaint, ps.X, ps.Y, sView.Width, sView.Height, GraphicsUnit.Pixel);
		}

		public void ExportBitmap( String filename,
			String projectName, 
			float X0,
			float Y0,
			float DistantX,
			float DistantY,
			float SpotDiameter,
			int SlideWidth,
			int SlideHeight,
			int WorkingAreaX,
			int WorkingAreaY,
			int WorkingAreaWidth,
			int WorkingAreaHeight,
			int mmWidth, 
			int mmHeight)
		{
			Bitmap	img = GetPrintedImage(projectName, 
				X0, Y0, DistantX, DistantY, SpotDiameter,
				SlideWidth, SlideHeight, 
				WorkingAreaX, WorkingAreaY, WorkingAreaWidth, WorkingAreaHeight,
				mmWidth, mmHeight);

			// The extension is the text after the last dot, compared as is; only "jpg" and "tiff"
			// are saved and any other name writes nothing. A name with no dot yields the whole
			// name.
			String extension = filename.Substring(filename.LastIndexOf(".")+1);
			if (extension == "jpg") 
			{
				img.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			if (extension == "tiff")
			{
				img.Save(filename, System.Drawing.Imaging.ImageFormat.Tiff);
			}
		}

		public Bitmap GetPrintedImage(String projectName, 
			float X0, 
			float Y0, 
			float DistantX, 
			float DistantY, 
			float SpotDiameter,
			int SlideWidth,
			int SlideHeight,
			int WorkingAreaX,
			int WorkingAreaY,
			int WorkingAreaWidth,
			int WorkingAreaHeight,
			int mmWidth, 
			int mmHeight)
		{
			// The output is SlideWidth by SlideHeight pixels: white background, a frame, a title
			// band WorkingAreaY pixels tall with the project name centred, and a dashed outline of
			// the working area.
			Bitmap		img		= new Bitmap(SlideWidth, SlideHeight);
			Graphics		ig		= System.Drawing.Graphics.FromImage(img);
			ig.SmoothingMode = SmoothingMode.AntiAlias;
			utilities u = new utilities();

			ig.FillRectangle(new SolidBrush(System.Drawing.Color.White), 0, 0, SlideWidth, SlideHeight);
			ig.DrawRectangle(new System.Drawing.Pen(u.HexStringToColor("DEE4EE"), 2), 0, 0, SlideWidth - 1, SlideHeight - 1);
			// Project title
			ig.FillRectangle(new SolidBrush(u.HexStringToColor("DEE4EE")), 0, 0, SlideWidth, WorkingAreaY);
			Font font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
			SizeF size = ig.MeasureString(projectName, font);
			ig.FillRectangle(new SolidBrush(u.HexStringToColor("DEE4EE")), 
				SlideWidth / 2 - (int)(size.Width / 2), 
				WorkingAreaY / 2 - (int)(size.Height / 2),
				size.Width, size.Height);
			ig.DrawString(projectName, font, 
				new SolidBrush(System.Drawing.Color.Black),
				SlideWidth / 2 - (int)(size.Width / 2), 
				WorkingAreaY / 2 - (int)(size.Height / 2));
			// Area
			Pen pen = new Pen(u.HexStringToColor("DEE4EE"), 1);
			pen.DashStyle = DashStyle.Dash;
			ig.DrawRectangle(pen, WorkingAreaX, WorkingAreaY, WorkingAreaWidth, WorkingAreaHeight);
			
			// Print Image
			int mmZoom = 1;
			// mmZoom is whole pixels per millimetre, the larger of the two integer ratios and at
			// least 1. A 600x300 area for 75x25 mm gives 8 and 12, so 12, and the 900x300 drawing
			// is scaled into the area. A zero mmWidth or mmHeight throws DivideByZeroException.
			int ratio  = WorkingAreaWidth / mmWidth;
			int ratio2 = WorkingAreaHeight / mmHeight;
			if (mmZoom < ratio)
			{
				mmZoom = ratio;
			}
			if (mmZoom < ratio2)
			{
				mmZoom = ratio2;
			}
			Bitmap img2 = new Bitmap((int)(mmWidth * mmZoom), (int)(mmHeight * mmZoom));
			// The buffer prints the spots first, the slide outlines go on top, and the combined
			// drawing is stretched into the working area.
			cBuffer.PrintImage(ref img2,
				X0, Y0, DistantX, DistantY, SpotDiameter,
				mmZoom);
			// Draw slides
			PrintSlide(ref img2,
				X0, Y0, DistantX, DistantY, SpotDiameter,
				mmZoom);
			// Draw image
			ig.DrawImage(img2, 
				new Rectangle(WorkingAreaX, WorkingAreaY, WorkingAreaWidth, WorkingAreaHeight),
				0, 0, img2.Width, img2.Height, GraphicsUnit.Pixel);

			// Export Image
			return img;
		}
		/// <summary>
		/// Print all slides.
		/// </summary>
		public void PrintSlide(ref Bitmap img,
			float X0,
			float Y0,
			float DistantX,
			float DistantY,
			float SpotDiameter,
			int mmZoom)
		{
			// Draws a red dashed rectangle for each slide in ListObjects, using millimetre
			// positions times mmZoom, computed in decimal and converted to float.
			Graphics		ig		= System.Drawing.Graphics.FromImage(img);
			ig.SmoothingMode = SmoothingMode.AntiAlias;
			for (int i = 0; i < ListObjects.ListSlides.Count; i++)
			{
				Slide s = (Slide)ListObjects.ListSlides[i];
				float sx = Convert.ToSingle((decimal)(s.StartColumn * 1.0f) * ((decimal)DistantX * mmZoom) + ((decimal)X0 * mmZoom));
				float sy = Convert.ToSingle((decimal)(s.StartRow * 1.0f) * ((decimal)DistantY * mmZoom) + ((decimal)Y0 * mmZoom));
				// The right edge adds Width - 1 pitches and one spot diameter so the outline
				// encloses the last spot. StartColumn 2, Width 3, pitch 1.5, X0 4, diameter 1 and
				// mmZoom 10 give sx 70 and ex 110.
				float ex = Convert.ToSingle((decimal)((s.StartColumn + s.Width - 1) * 1.0f) * ((decimal)DistantX * mmZoom) + ((decimal)X0 * mmZoom) + ((decimal)SpotDiameter * mmZoom));
				float ey = Convert.ToSingle((decimal)((s.StartRow + s.Height - 1) * 1.0f) * ((decimal)DistantY * mmZoom) + ((decimal)Y0 * mmZoom) + ((decimal)SpotDiameter * mmZoom));
				Pen pen = new Pen(Color.Red, 1);
				pen.DashStyle = DashStyle.Dash;
				ig.DrawRectangle(pen, sx, sy, ex - sx, ey - sy);
			}
		}
		public void setAssociateBackgroundControlsMode(bool value, PFrame fr)
		{
			uOperator.setAssociateBackgroundControlsMode(value, fr);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.hScroll = new System.Windows.Forms.HScrollBar();
			this.vScroll = new System.Windows.Forms.VScrollBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.hRulerPanel = new System.Windows.Forms.Panel();
			this.vRulerPanel = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// hScroll
			// 
			this.hScroll.Location = new System.Drawing.Point(0, 474);
			this.hScroll.Name = "hScroll";
			this.hScroll.Size = new System.Drawing.Size(746, 17);
			this.hScroll.TabIndex = 0;
			this.hScroll.ValueChanged += new System.EventHandler(this.hScroll_ValueChanged);
			this.hScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScroll_Scroll);
			// 
			// vScroll
			// 
			this.vScroll.Location = new System.Drawing.Point(746, 0);
			this.vScroll.Name = "vScroll";
			this.vScroll.Size = new System.Drawing.Size(17, 474);
			this.vScroll.TabIndex = 1;
			this.vScroll.ValueChanged += new System.EventHandler(this.vScroll_ValueChanged);
			this.vScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScroll_Scroll);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.vScroll);
			this.panel1.Controls.Add(this.hScroll);
			this.panel1.Location = new System.Drawing.Point(17, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(765, 494);
			this.panel1.TabIndex = 2;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
			this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
			this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Location = new System.Drawing.Point(746, 474);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(17, 17);
			this.button1.TabIndex = 3;
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.Silver;
			this.button2.Enabled = false;
			this.button2.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button2.Location = new System.Drawing.Point(0, 0);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(17, 17);
			this.button2.TabIndex = 4;
			this.button2.UseVisualStyleBackColor = true;
			// 
			// hRulerPanel
			// 
			this.hRulerPanel.BackColor = System.Drawing.Color.Silver;
			this.hRulerPanel.Location = new System.Drawing.Point(17, 0);
			this.hRulerPanel.Name = "hRulerPanel";
			this.hRulerPanel.Size = new System.Drawing.Size(765, 17);
			this.hRulerPanel.TabIndex = 4;
			this.hRulerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// vRulerPanel
			// 
			this.vRulerPanel.BackColor = System.Drawing.Color.Silver;
			this.vRulerPanel.Location = new System.Drawing.Point(0, 16);
			this.vRulerPanel.Name = "vRulerPanel";
			this.vRulerPanel.Size = new System.Drawing.Size(17, 494);
			this.vRulerPanel.TabIndex = 4;
			this.vRulerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// ucSlideView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.vRulerPanel);
			this.Controls.Add(this.hRulerPanel);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.panel1);
			this.Name = "ucSlideView";
			this.Size = new System.Drawing.Size(782, 510);
			this.Load += new System.EventHandler(this.ucSlideView_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucSlideView_Paint);
			this.Leave += new System.EventHandler(this.ucSlideView_Leave);
			this.Resize += new System.EventHandler(this.ucSlideView_Resize);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		// Variables:
		private SlideView image;
		/// <summary>
		/// Reduced bitmap shown at Zoom0, sized in setArraySize so the array spans at most about
		/// 600 pixels.
		/// </summary>
		private SlideView image0;
		/// <summary>
		/// Ruler bitmaps, recreated on every ruler paint at the width or height of the current
		/// zoom.
		/// </summary>
		private SlideView hruler;
		private SlideView vruler;
		/// <summary>
		/// Receives converted mouse input and editing calls, and raises the events this control
		/// forwards.
		/// </summary>
		private Handler uOperator;
		/// <summary>
		/// Scroll offset of the visible window in unscaled image pixels, recomputed from the scroll
		/// bars before each draw and also used by NewSlide.
		/// </summary>
		public int CurX;
        public int CurY;
		/// <summary>
		/// Assigned by the owner; must be set before ChangeZoom, setArraySize, ShowGrid, SelectSpot
		/// or printing.
		/// </summary>
		public CellBuffer		cBuffer;
		/// <summary>
		/// Source of the slides drawn by PrintSlide; also handed to the handler when cBuffer is
		/// wired.
		/// </summary>
		public DataObjects		ListObjects;
		public ArrayList listFrame;
        private bool enableGrid;
		public DrawingObject currentObject;
        /// <summary>
        /// Written by SetScrollBarValues and ConvertPoint; ConvertPoint uses the value it has just
        /// set.
        /// </summary>
        private float scalerateX;
        private float scalerateY;
		public MainForm ParentForm;
		public int ArrayWidth;
		public int ArrayHeight;
		/// <summary>
		/// Zoom as a percentage, compared with Parameters.Zoom0, Zoom1 and Zoom2.
		/// </summary>
		public int zoom;
		/// <summary>
		/// Column and row that ChangeZoom scrolls to, never negative.
		/// </summary>
		private int zoomCol;
		private int zoomRow;
		/// <summary>
		/// Read by DisableScroll; the value 2 keeps both scroll bars disabled.
		/// </summary>
		public int zoomLevel;
		/// <summary>
		/// Overview pitch used at Zoom0, possibly fractional after setArraySize.
		/// </summary>
		private float xDistant0;
		private float yDistant0;
		private float RX0;
		private float RY0;

		/// <summary>
		/// Raw panel1 coordinates of the last press and the last mouse move, used by Update.
		/// </summary>
		Point regionStart;
		Point regionEnd;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.HScrollBar hScroll;
		private System.Windows.Forms.VScrollBar vScroll;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Panel hRulerPanel;
		private System.Windows.Forms.Panel vRulerPanel;
	}
}
