/*
 * Represents a named sequence block placed on the slide grid by start row and column, with NumRows
 * by NumColumns cells. ReadXML fills it from a sequence element, and IsInsideObject and Select
 * measure its box in slide coordinates for the current zoom. The popup menu raises view-details or
 * properties events tagged as a sequence with FrameIdx and ID. The box arithmetic matches
 * Permuation's, with NumColumns and NumRows in place of Width and Height.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
	/// <summary>
	/// Summary description for Sequence.
	/// </summary>

	public class Sequence : DrawingObject
	{
		public string Name;
		public string Text;
		public int StartRow;
		public int StartColumn;
		public int NumRows;
		public int NumColumns;
		/// <summary>
		/// Shift step between overlapping entries, read from the overlapping child's shiftstep and
		/// 1 by default.
		/// </summary>
		public int NumShift;
		public int PeptideLength;
		public int DuplicatedSpot;
		public int FrameIdx;
		public bool isSelect;

		/// <summary>
		/// PeptideLength 15 and DuplicatedSpot 1 are the values kept when ReadXML finds no
		/// peptide_length or duplicated_spot attribute.
		/// </summary>
		public Sequence()
		{
			NumShift = 1;
			isSelect = false;
			FrameIdx = -1;
			PeptideLength = 15;
			DuplicatedSpot = 1;
			InitPopupMenu();
		}
		/// <summary>
		/// Copies every data field but shares cBuffer with the original; the copy starts unselected
		/// and gets its own popup menu from the constructor.
		/// </summary>
		public Sequence Clone()
		{
			Sequence seq = new Sequence();
			seq.Name = this.Name;
			seq.Text = this.Text;
			seq.StartRow = this.StartRow;
			seq.StartColumn = this.StartColumn;
			seq.NumRows = this.NumRows;
			seq.NumColumns = this.NumColumns;
			seq.NumShift = this.NumShift;
			seq.FrameIdx = this.FrameIdx;
			seq.cBuffer = cBuffer;
			seq.isSelect = false;
			seq.DuplicatedSpot = this.DuplicatedSpot;
			seq.PeptideLength = this.PeptideLength;
			return seq;
		}

		/// <summary>
		/// Inclusive box from the first cell's centre minus the radius to the last cell's centre
		/// plus the radius, with centres at index * 2 * distant + distant; Zoom0 uses the
		/// 0-suffixed spacing and any other zoom the normal one.
		/// </summary>
		public override bool IsInsideObject(float x,float y,int z)
		{
			bool ret = false;
			if ( z == Parameters.Zoom0){				
				float x1 = StartColumn * ( Parameters.SlideView_XDistant0 * 2 ) + Parameters.SlideView_XDistant0 - Parameters.SlideView_RX0;
				float y1 = StartRow * ( Parameters.SlideView_YDistant0 * 2 ) + Parameters.SlideView_YDistant0 - Parameters.SlideView_RY0;
				float x2 = (StartColumn + NumColumns  - 1 ) * ( Parameters.SlideView_XDistant0 * 2 ) + Parameters.SlideView_XDistant0 + Parameters.SlideView_RX0;
				float y2 = (StartRow + NumRows - 1 ) * ( Parameters.SlideView_YDistant0 * 2 ) + Parameters.SlideView_YDistant0 + Parameters.SlideView_RY0;
				if ( (x >= x1 ) && ( x <= x2 ) )
				{
					if ( ( y >= y1 ) && ( y <= y2 ) )
					{
						ret = true;
					}
				}
			}else
			{
				float x1 = StartColumn * ( Parameters.SlideView_XDistant * 2 ) + Parameters.SlideView_XDistant- Parameters.SlideView_RX;
				float y1 = StartRow * ( Parameters.SlideView_YDistant * 2 ) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
				float x2 = (StartColumn + NumColumns - 1 ) * ( Parameters.SlideView_XDistant * 2 ) + Parameters.SlideView_XDistant + Parameters.SlideView_RX;
				float y2 = (StartRow + NumRows - 1 ) * ( Parameters.SlideView_YDistant * 2 ) + Parameters.SlideView_YDistant + Parameters.SlideView_RY;
				if ( (x >= x1 ) && ( x <= x2 ) )
				{
					if ( ( y >= y1 ) && ( y <= y2 ) )
					{
						ret = true;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// X and Y take the box's top-left corner while X2 and Y2 take its width and height, before
		/// the object is passed to cBuffer with isSelect.
		/// </summary>
		public void Select(int z)
		{
			if ( z == Parameters.Zoom0)
			{
				X = StartColumn * ( Parameters.SlideView_XDistant0 * 2 ) + Parameters.SlideView_XDistant0 - Parameters.SlideView_RX0;
				Y = StartRow * ( Parameters.SlideView_YDistant0 * 2 ) + Parameters.SlideView_YDistant0 - Parameters.SlideView_RY0;
				float x2 = (StartColumn + NumColumns - 1 ) * ( Parameters.SlideView_XDistant0 * 2 ) + Parameters.SlideView_XDistant0 + Parameters.SlideView_RX0;
				float y2 = (StartRow + NumRows - 1 ) * ( Parameters.SlideView_YDistant0 * 2 ) + Parameters.SlideView_YDistant0 + Parameters.SlideView_RY0;
				X2 = x2 - X;
				Y2 = y2- Y;
			}else
			{
				X = StartColumn * ( Parameters.SlideView_XDistant * 2 ) + Parameters.SlideView_XDistant - Parameters.SlideView_RX;
				Y = StartRow * ( Parameters.SlideView_YDistant * 2 ) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
				float x2 = (StartColumn + NumColumns - 1 ) * ( Parameters.SlideView_XDistant * 2 ) + Parameters.SlideView_XDistant + Parameters.SlideView_RX;
				float y2 = (StartRow + NumRows - 1 ) * ( Parameters.SlideView_YDistant * 2 ) + Parameters.SlideView_YDistant + Parameters.SlideView_RY;
				X2 = x2 - X;
				Y2 = y2- Y;
			}
			cBuffer.Select(this,isSelect);
		}
		public override void InitPopupMenu()
		{
			Menu.MenuItems.Add("View Details",new System.EventHandler(this.PopUp_Clicked));
			Menu.MenuItems.Add("-");
			Menu.MenuItems.Add("Properties",new System.EventHandler(this.PopUp_Clicked));
		}
		/// <summary>
		/// Captions are compared as text, so they must stay the same as in InitPopupMenu;
		/// FunctionType is 0 for view details and 1 for properties.
		/// </summary>
		private void PopUp_Clicked(object sender, System.EventArgs e)
		{
			MenuItem mnu = (MenuItem) sender;
			string s = mnu.Text;

			#region "NEW PFA"
			if(s == "View Details")
			{
				MyEventArgs ee = new MyEventArgs();
				ee.FrameIndex = FrameIdx;
				ee.FunctionType = 0;
				ee.SelectType = EnumType.SEQUENCE;
				ee.SeqIndex = ID;
				OnViewDetailsClickEvent(ee);
			}
			if(s == "Properties")
			{
				MyEventArgs ee = new MyEventArgs();
				ee.FrameIndex = FrameIdx;
				ee.FunctionType = 1;
				ee.SelectType = EnumType.SEQUENCE;
				ee.SeqIndex = ID;
				OnPropertiesClickEvent(ee);
			}		
			#endregion
		}
		/// <summary>
		/// The XML height goes to NumRows and width to NumColumns. name, start_row, start_col,
		/// height, width, a seq_text child and an overlapping child with shiftstep are required,
		/// and a missing one throws when its value is read.
		/// </summary>
		public void ReadXML(XmlNode node)
		{			
			Name = node.Attributes["name"].Value;
			StartRow = Convert.ToInt32(node.Attributes["start_row"].Value);
			StartColumn  = Convert.ToInt32(node.Attributes["start_col"].Value);
			NumRows = Convert.ToInt32(node.Attributes["height"].Value);
			NumColumns = Convert.ToInt32(node.Attributes["width"].Value);
			if(node.Attributes["peptide_length"] != null)
				PeptideLength = Convert.ToInt32(node.Attributes["peptide_length"].Value);
			if(node.Attributes["duplicated_spot"] != null)
				DuplicatedSpot = Convert.ToInt32(node.Attributes["duplicated_spot"].Value);
			Text = node["seq_text"].InnerText;
			NumShift = Convert.ToInt32(node["overlapping"].Attributes["shiftstep"].Value);
		}
	}
}
