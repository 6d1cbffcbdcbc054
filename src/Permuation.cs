/*
 * Models peptide permutation blocks and probe borders placed on a slide grid, and turns them into
 * drawable spots. Permuation holds a block's grid position, its size and which peptide positions
 * may vary, all filled by ReadXML. It also offers hit-testing, selection and a context menu that
 * raises view-details and properties events. DrawingPermutation takes a Permuation through
 * LoadPermutation to build a row-major grid of coloured spots, which SetPosition, Draw and
 * DrawSequenceBound then reuse. DrawingProbe builds an outline of red and blue spots from a
 * frame's border pattern in LoadBorder, and its SetPosition moves those same spots, so LoadBorder
 * has to run first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
	/// <summary>
	/// Summary description for Permuation.
	/// </summary>
	public class Permuation : DrawingObject
	{
		public string Name;
		public string Sequence;
		public int order;
		public int StartRow;
		public int StartColumn;
		public int Width;
		public int Height;
		/// <summary>
		/// One bool per peptide position, true where that position may vary; only ReadXML's partial
		/// branch fills it, and LoadPermutation reads it at index NUM_SHEETS - 2.
		/// </summary>
		public ArrayList Permutable;
		public bool isPartialPermutation;
		/// <summary>
		/// Allowed amino-acid letters for each peptide position, one string per position, filled by
		/// ReadXML or createListAminoAcids.
		/// </summary>
		public ArrayList listPermutatedAminoAcids;
		utilities util;
		#region "NEW PFA"
		public int FrameIdx;
		public bool isSelect;
		public int flexibleOrder;
		public int FillEmptySpot;
		#endregion
		/// <summary>
		/// Width defaults to the amino-acid count from utilities and Height to NUM_SHEETS - 1, the
		/// same block size LoadPermutation draws. InitPopupMenu is virtual, so when a
		/// DrawingPermutation is built this call runs its override and wires that class's handler
		/// instead.
		/// </summary>
		public Permuation()
		{
			util = new utilities();
			Sequence = "";
			order = 0;
			Width = util.getNumberOfAminoAcids();
			Height = Parameters.NUM_SHEETS - 1;
			Permutable = new ArrayList();
			listPermutatedAminoAcids = new ArrayList();
			flexibleOrder = 1;
			FillEmptySpot = 0;
			isSelect = false;
			FrameIdx = -1;
			InitPopupMenu();
		}
		/// <summary>
		/// Permutable is copied value by value, but listPermutatedAminoAcids and cBuffer are the
		/// same instances as in the original, so editing the letter list through either object
		/// shows in both. The copy starts unselected and has the fresh popup menu made by its own
		/// constructor.
		/// </summary>
		public Permuation Clone()
		{
			Permuation p = new Permuation();
			p.Name = Name;
			p.Sequence = Sequence;
			p.order = order;
			p.StartRow = StartRow;
			p.StartColumn = StartColumn;
			p.Width = Width;
			p.Height = Height;
			for (int i = 0; i < Permutable.Count; i++)
			{
				bool value = (bool)Permutable[i];
				p.Permutable.Add(value);
			}
			p.isPartialPermutation = this.isPartialPermutation;
			p.listPermutatedAminoAcids = this.listPermutatedAminoAcids;
			p.FrameIdx = FrameIdx;
			p.flexibleOrder = flexibleOrder;
			p.FillEmptySpot = FillEmptySpot;
			p.cBuffer = cBuffer;
			p.isSelect = false;
			return p;
		}
		/// <summary>
		/// Appends, without clearing first, one entry per peptide position, each entry being every
		/// letter utilities returns joined in index order; with peptideLength 2 the list grows by
		/// two identical strings.
		/// </summary>
		public void createListAminoAcids(int peptideLength)
		{
			for (int i = 0; i < peptideLength; i++)
			{
				string aminoAcids = "";
				for (int j = 0; j < util.getNumberOfAminoAcids(); j++)
				{
					aminoAcids += util.getAminoAcid(j).ToString();
				}
				listPermutatedAminoAcids.Add(aminoAcids);
			}
		}
		/// <summary>
		/// Hit test against the block's box in slide coordinates. Cell centres sit at index * 2 *
		/// distant + distant, so the box runs from the first cell's centre minus the radius to the
		/// last cell's centre plus the radius, edges included. With StartColumn 2, Width 3, distant
		/// 5 and radius 4, x runs from 2*10+5-4 = 21 to 4*10+5+4 = 49.
		/// </summary>
		public override bool IsInsideObject(float x,float y,int z)
		{
			bool ret = false;
			// Zoom0 uses the separate 0-suffixed spacing and radii; every other zoom value uses
			// the normal ones.
			if ( z == Parameters.Zoom0){				
				float x1 = StartColumn * ( Parameters.SlideView_XDistant0 * 2 ) + Parameters.SlideView_XDistant0 - Parameters.SlideView_RX0;
				float y1 = StartRow * ( Parameters.SlideView_YDistant0 * 2 ) + Parameters.SlideView_YDistant0 - Parameters.SlideView_RY0;
				float x2 = (StartColumn + Width - 1 ) * ( Parameters.SlideView_XDistant0 * 2 ) + Parameters.SlideView_XDistant0 + Parameters.SlideView_RX0;
				float y2 = (StartRow + Height - 1 ) * ( Parameters.SlideView_YDistant0 * 2 ) + Parameters.SlideView_YDistant0 + Parameters.SlideView_RY0;	
				if ( (x >= x1 ) && ( x <= x2 ) )
				{
					if ( ( y >= y1 ) && ( y <= y2 ) )
					{
						ret = true;
					}
				}
			}else
			{
				float x1 = StartColumn * ( Parameters.SlideView_XDistant * 2 ) + Parameters.SlideView_XDistant - Parameters.SlideView_RX;
				float y1 = StartRow * ( Parameters.SlideView_YDistant * 2 ) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
				float x2 = (StartColumn + Width - 1 ) * ( Parameters.SlideView_XDistant * 2 ) + Parameters.SlideView_XDistant + Parameters.SlideView_RX;
				float y2 = (StartRow + Height - 1 ) * ( Parameters.SlideView_YDistant * 2 ) + Parameters.SlideView_YDistant + Parameters.SlideView_RY;	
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
		/// Stores the same box as IsInsideObject, with X and Y as its top-left corner but X2 and Y2
		/// as its width and height rather than its far corner, then passes the object to cBuffer
		/// with the current isSelect flag.
		/// </summary>
		public void Select(int z)
		{
			if ( z == Parameters.Zoom0)
			{
				X = StartColumn * ( Parameters.SlideView_XDistant0 * 2 ) + Parameters.SlideView_XDistant0 - Parameters.SlideView_RX0;
				Y = StartRow * ( Parameters.SlideView_YDistant0 * 2 ) + Parameters.SlideView_YDistant0 - Parameters.SlideView_RY0;
				float x2 = (StartColumn + Width - 1 ) * ( Parameters.SlideView_XDistant0 * 2 ) + Parameters.SlideView_XDistant0 + Parameters.SlideView_RX0;
				float y2 = (StartRow + Height - 1 ) * ( Parameters.SlideView_YDistant0 * 2 ) + Parameters.SlideView_YDistant0 + Parameters.SlideView_RY0;
				X2 = x2 - X;
				Y2 = y2- Y;
			}else
			{
				X = StartColumn * ( Parameters.SlideView_XDistant * 2 ) + Parameters.SlideView_XDistant- Parameters.SlideView_RX;
				Y = StartRow * ( Parameters.SlideView_YDistant * 2 ) + Parameters.SlideView_YDistant - Parameters.SlideView_RY;
				float x2 = (StartColumn + Width - 1 ) * ( Parameters.SlideView_XDistant * 2 ) + Parameters.SlideView_XDistant + Parameters.SlideView_RX;
				float y2 = (StartRow + Height - 1 ) * ( Parameters.SlideView_YDistant * 2 ) + Parameters.SlideView_YDistant + Parameters.SlideView_RY;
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
		/// Both menu items share this handler, which tells them apart by caption, so these strings
		/// must match those in InitPopupMenu; the separator matches neither. FunctionType 0 means
		/// view details and 1 means properties, and the event carries FrameIdx and this object's
		/// ID.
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
				ee.SelectType = EnumType.PERMUTATION;
				ee.SeqIndex = ID;
				OnViewDetailsClickEvent(ee);
			}
			if(s == "Properties")
			{
				MyEventArgs ee = new MyEventArgs();
				ee.FrameIndex = FrameIdx;
				ee.FunctionType = 1;
				ee.SelectType = EnumType.PERMUTATION;
				ee.SeqIndex = ID;
				OnPropertiesClickEvent(ee);
			}		
			#endregion
		}

		/// <summary>
		/// name, start_row, start_col, width, height, type and a seq_text child are required: a
		/// missing one yields null and reading it throws, and Convert.ToInt32 throws on non-numeric
		/// text. order and empty_spot are optional and otherwise keep the constructor defaults of 1
		/// and 0.
		/// </summary>
		public void ReadXML(XmlNode node, int peptideLength)
		{			
			Name = node.Attributes["name"].Value;
			StartRow = Convert.ToInt32(node.Attributes["start_row"].Value);
			StartColumn  = Convert.ToInt32(node.Attributes["start_col"].Value);
			Width = Convert.ToInt32(node.Attributes["width"].Value);
			Height = Convert.ToInt32(node.Attributes["height"].Value);
			Sequence = node["seq_text"].InnerText;

			if(node.Attributes["order"] != null)
				flexibleOrder = Convert.ToInt32(node.Attributes["order"].Value);

			if(node.Attributes["empty_spot"] != null)
				FillEmptySpot = Convert.ToInt32(node.Attributes["empty_spot"].Value);

			string type = node.Attributes["type"].Value;
			// Only type "3" counts as full permutation and any other value is partial; the full
			// case leaves Permutable and listPermutatedAminoAcids untouched.
			if(type == "3") //fully permutated
			{
				isPartialPermutation = false;
			}
			else //partial permutated
			{
				isPartialPermutation = true;
				// Only the letter list is cleared here; Permutable is appended to, so this expects
				// an object whose Permutable is still empty.
				listPermutatedAminoAcids.Clear();

				// For each position the children are scanned for a permutable element whose
				// 1-based permutated_pos equals i + 1, and j ends at ChildNodes.Count when none
				// matches. With peptideLength 3 and one child at position 2 with amino_acids "KR",
				// Permutable becomes false, true, false and the list holds the full alphabet,
				// "KR", the full alphabet.
				for(int i = 0; i < peptideLength; i++)
				{
					
					int j = 0;
					for(j=0; j<node.ChildNodes.Count; j++)
					{
						XmlNode child = node.ChildNodes[j];
						
						if(child.Name == "permutable")
						{
							int permutated_pos = Convert.ToInt32(child.Attributes["permutated_pos"].Value);
							if(i == (permutated_pos - 1) ) break;
						}
					}
					
					if(j >= node.ChildNodes.Count)
					{
						Permutable.Add(false);
						listPermutatedAminoAcids.Add("ACDEFGHIKLMNPQRSTVWY");
					}
					else
					{
						Permutable.Add(true);
						string res_permutated = node.ChildNodes[j].Attributes["amino_acids"].Value;
						listPermutatedAminoAcids.Add(res_permutated);
					}
				}
			}
		}
	}

	/// <summary>
	/// Drawable form of a permutation block whose listSpot holds one spot per cell; its menu
	/// handler reports FrameID rather than the base FrameIdx.
	/// </summary>
	public class DrawingPermutation : Permuation
	{
		#region Other Parameters
		public string PermutationConstant;
		public int FrameID;
		public DrawingSpot[] listSpot;
		#endregion

		public DrawingPermutation()
		{
			// The one-slot array stays empty until LoadPermutation replaces it; Draw and Clone
			// need every slot filled.
			listSpot = new DrawingSpot[1];
		}

		public DrawingPermutation(int startColumn, int startRow, int width, int height)
		{
			StartColumn = startColumn;
			StartRow = startRow;
			Width = width;
			Height = height;
			listSpot = new DrawingSpot[1];
		}
		/// <summary>
		/// Hides the base Clone rather than overriding it, so which one runs depends on the
		/// variable's declared type. Each spot is cloned on its own, while Sequence, Permutable and
		/// the other Permuation data are not carried over and keep constructor defaults.
		/// </summary>
		public DrawingPermutation Clone()
		{
			DrawingPermutation P = new DrawingPermutation();
			P.PermutationConstant =PermutationConstant;
			P.StartColumn = StartColumn;
			P.StartRow = StartRow;
			P.Width = Width;
			P.Height = Height;
			P.FrameID = FrameID;
			P.ID = ID;
			P.X = X;
			P.Y = Y;
			P.X2 = X2;
			P.Y2 = Y2;
			P.listSpot = new DrawingSpot[listSpot.Length];
			for(int i = 0; i < P.listSpot.Length;i++)
			{
				P.listSpot[i] = listSpot[i].Clone();
			}

			return P;
		}
		public override void NDraw()
		{
		}
		public override void Draw(Graphics gp)
		{ 
			for(int i = 0 ; i < listSpot.Length; i++) 
				listSpot[i].Draw(gp);
		}
		/// <summary>
		/// Fills a dark blue rectangle from spot 0's top-left edge to the bottom-right edge of spot
		/// Width*Height-1, which is the bottom-right cell because spots are stored row by row;
		/// Width*Height must equal listSpot.Length.
		/// </summary>
		public override void DrawSequenceBound(Graphics gp)
		{
			float width = listSpot[Width*Height-1].X1 + listSpot[Width*Height-1].RX - ( listSpot[0].X1 - listSpot[0].RX );
			float height = listSpot[Width*Height - 1].Y1 + listSpot[Width*Height-1].RY - (listSpot[0].Y1 - listSpot[0].RY);
			
			gp.FillRectangle(new SolidBrush(Color.DarkBlue), listSpot[0].X1 - listSpot[0].RX, listSpot[0].Y1 - listSpot[0].RY, width, height);

		}
		public override void InitPopupMenu()
		{
			Menu.MenuItems.Add("View Details",new System.EventHandler(this.PopUp_Clicked));
			Menu.MenuItems.Add("-");
			Menu.MenuItems.Add("Properties",new System.EventHandler(this.PopUp_Clicked));
		}
		private void PopUp_Clicked(object sender, System.EventArgs e)
		{
			MenuItem mnu = (MenuItem) sender;
			string s = mnu.Text;

			#region "NEW PFA"
			if(s == "View Details")
			{
				MyEventArgs ee = new MyEventArgs();
				ee.FrameIndex = FrameID;
				ee.FunctionType = 0;
				ee.SelectType = EnumType.PERMUTATION;
				ee.SeqIndex = ID;
				OnViewDetailsClickEvent(ee);
			}
			if(s == "Properties")
			{
				MyEventArgs ee = new MyEventArgs();
				ee.FrameIndex = FrameID;
				ee.FunctionType = 1;
				ee.SelectType = EnumType.PERMUTATION;
				ee.SeqIndex = ID;
				OnPropertiesClickEvent(ee);
			}		
			#endregion
		}
		/// <summary>
		/// Rebuilds listSpot as a grid of 20 columns by NUM_SHEETS - 1 rows, starting at per's row
		/// and column, in row-major order. Only per's position is read; this object's StartRow,
		/// StartColumn, Width and Height keep their values, and SetPosition and DrawSequenceBound
		/// assume they describe this same grid.
		/// </summary>
		public void LoadPermutation(Permuation per)
		{
			// With kk fixed at NUM_SHEETS - 1, real_row below is always 0, so only the grid's top
			// row can be highlighted, and the permutability looked up is that of position kk - 1.
			int kk = Parameters.NUM_SHEETS - 1;
			int start_row = per.StartRow;
			int start_col = per.StartColumn;
			
			char[] G = new char[20];
			if(per.isPartialPermutation == true)//if(permutation type ==  partions)
			{
				// G repeats the letters allowed at position kk - 1 to fill twenty slots, so "KR"
				// gives K, R, K, R and so on; the list needs at least kk entries and a non-empty
				// string there, or the modulo divides by zero.
				for(int i = 0; i < 20; i++)
				{						
					string a_line = per.listPermutatedAminoAcids[kk-1].ToString();
					int k = i%a_line.Length;
					G[i] = a_line[k];
				}
			}
			else//if(it is fully permutation)
			{
				G = new char[]{'A','C', 'D', 'E', 'F','G','H','I','K','L','M','N','P', 'Q', 'R', 'S', 'T', 'V', 'W', 'Y'};
			}
			//*** create array text peptide ***
			char [] C=new char [Parameters.NUM_SHEETS-1];
			int ll=per.Sequence.Length;
			// C right-aligns the sequence text in NUM_SHEETS - 1 slots and pads the left with '0';
			// with four slots "AB" becomes 0, 0, A, B, and a longer text keeps only its last
			// characters.
			for(int i=C.Length-1;i>=0;i--)
			{
				if(ll>0) C[i]=per.Sequence[--ll];
				else C[i]='0';
			}			
			char pep = C[kk-1];

			int real_row = Parameters.NUM_SHEETS-1-kk;			
			int numSpot = 20 * (Parameters.NUM_SHEETS - 1);
			listSpot = new DrawingSpot[numSpot];
			int idx = 0;
			for(int h = start_row; h < start_row + Parameters.NUM_SHEETS-1; h++)
			{
				for(int t = start_col; t < start_col + 20; t++)
				{
					// Top-row cells are LimeGreen when the block is fully permutated or position
					// kk - 1 is permutable, and DarkGreen otherwise; every other row is DarkGreen.
					// Permutable must hold at least kk entries in the partial case.
					if ( (h - start_row) == real_row)					
					{
						if(per.isPartialPermutation == true)
						{
							if((bool)per.Permutable[kk-1] == true)
							{
								listSpot[idx] = new DrawingSpot();
								float idx_hw = listSpot[idx].XDistant;
								float idx_vw = listSpot[idx].YDistant;
								// Centres follow the same index * 2 * distant + distant rule as
								// the hit test, using each spot's own XDistant and YDistant.
								listSpot[idx].X1 = t * (idx_hw * 2) + idx_hw;
								listSpot[idx].Y1 = h * (idx_vw * 2) + idx_vw;
								listSpot[idx].SpotColor = Color.LimeGreen;							
								idx ++;
							}
							else									
							{
								listSpot[idx] = new DrawingSpot();
								float idx_hw = listSpot[idx].XDistant;
								float idx_vw = listSpot[idx].YDistant;
								listSpot[idx].X1 = t * (idx_hw * 2) + idx_hw;
								listSpot[idx].Y1 = h * (idx_vw * 2) + idx_vw;
								listSpot[idx].SpotColor = Color.DarkGreen;
								idx ++;							
							}
						}
						else
						{
							listSpot[idx] = new DrawingSpot();
							float idx_hw = listSpot[idx].XDistant;
							float idx_vw = listSpot[idx].YDistant;
							listSpot[idx].X1 = t * (idx_hw * 2) + idx_hw;
							listSpot[idx].Y1 = h * (idx_vw * 2) + idx_vw;
							listSpot[idx].SpotColor = Color.LimeGreen;
							idx ++;
						}
					}
					else									
					{
						listSpot[idx] = new DrawingSpot();
						float idx_hw = listSpot[idx].XDistant;
						float idx_vw = listSpot[idx].YDistant;
						listSpot[idx].X1 = t * (idx_hw * 2) + idx_hw;
						listSpot[idx].Y1 = h * (idx_vw * 2) + idx_vw;
						listSpot[idx].SpotColor = Color.DarkGreen;
						idx ++;							
					}
				}
			}
		}

		/// <summary>
		/// Moves every spot to follow a new top-left cell, walking Height rows of Width cells in
		/// the row-major order LoadPermutation used, so listSpot must hold Width*Height filled
		/// spots. Only spot centres change; colours and the X, Y, X2, Y2 box keep their values.
		/// </summary>
		public void SetPosition(int row, int column)
		{
			StartRow = row;
			StartColumn = column;

			int idx = 0;
			for(int i = StartRow; i < StartRow + Height ; i++)
			{
				for(int j = StartColumn; j < StartColumn + Width; j++ )
				{
					float idx_hw = listSpot[idx].XDistant;
					float idx_vw = listSpot[idx].YDistant;
					listSpot[idx].X1 = j * (idx_hw * 2) + idx_hw;
					listSpot[idx].Y1 = i * (idx_vw * 2) + idx_vw;
					idx ++;
				}
			}
		}
	}

	public class DrawingProbe : DrawingObject
	{
		public string ControlSequence1;
		public string ControlSequence2;
		public string BorderPattern;
		public int StartColumn;
		public int StartRow;
		public int Width;
		public int Height;
		/// <summary>
		/// After LoadBorder, the top and bottom spots of each column come first in pairs (even
		/// index top, odd index bottom), then the left and right spots of each inner row, also in
		/// pairs.
		/// </summary>
		public DrawingSpot[] listSpot;
		public DrawingProbe()
		{
			listSpot = new DrawingSpot[1];
		}

		public DrawingProbe(int startColumn, int startRow, int width, int height)
		{
			StartColumn = startColumn;
			StartRow = startRow;
			Width = width;
			Height = height;
			listSpot = new DrawingSpot[1];
		}
		public DrawingProbe Clone()
		{
			DrawingProbe D = new DrawingProbe();
			D.ControlSequence1 =ControlSequence1;
			D.ControlSequence2 =ControlSequence2;
			D.BorderPattern =BorderPattern;
			D.StartColumn = StartColumn;
			D.StartRow = StartRow;
			D.Width = Width;
			D.Height = Height;
			D.ID = ID;
			D.X = X;
			D.Y = Y;
			D.X2 = X2;
			D.Y2 = Y2;
			D.listSpot = new DrawingSpot[listSpot.Length];
			for(int i = 0; i < D.listSpot.Length;i++)
			{
				D.listSpot[i] = listSpot[i].Clone();
			}

			return D;
		}
		public override void NDraw()
		{
		}
		public override void Draw(Graphics gp)
		{ 
			for(int i = 0 ; i < listSpot.Length; i++) 
				listSpot[i].Draw(gp);
		}
		/// <summary>
		/// Index Width*2 - 1 is the bottom spot of the last column in the pair layout, so the
		/// rectangle spans the whole frame from spot 0's top-left edge to that spot's bottom-right
		/// edge.
		/// </summary>
		public override void DrawBound(Graphics gp)
		{
			float width = listSpot[Width*2 - 1].X1 + listSpot[Width*2-1].RX - ( listSpot[0].X1 - listSpot[0].RX );
			float height = listSpot[Width*2 - 1].Y1 + listSpot[Width*2-1].RY - (listSpot[0].Y1 - listSpot[0].RY);
			
			gp.FillRectangle(new SolidBrush(Color.DarkBlue), listSpot[0].X1 - listSpot[0].RX, listSpot[0].Y1 - listSpot[0].RY, width, height);

		}
		/// <summary>
		/// Builds the border spots from fr's position, size and pattern without copying them into
		/// this object's StartColumn, StartRow, Width or Height; the closing X2 and Y2 lines use
		/// this.Width, so it must already equal fr.Width.
		/// </summary>
		public void LoadBorder(PFrame fr)
		{
			int kk = Parameters.NUM_SHEETS - 1;
			// G marks runs in BorderPattern: it starts at 0 and flips between 0 and 1 whenever a
			// character differs from the one before, so "AABBA" gives 0, 0, 1, 1, 0. An empty
			// pattern throws at G[0].
			byte[] G = new byte[fr.BorderPattern.Length] ;
			G[0]=0;
			for(int i=1; i<fr.BorderPattern.Length; i++)
			{
				if(fr.BorderPattern[i]==fr.BorderPattern[i-1]) G[i]=G[i-1];
				else
				{
					if(G[i-1]==0) G[i]=1;
					if(G[i-1]==1) G[i]=0;
				}
			}
			//*** create array text peptide ***			
			int l1=fr.ControlSequence1.Length;
			int l2=fr.ControlSequence2.Length;
			int d3=Parameters.NUM_SHEETS-kk;
			
			if(l1-d3>=0)
			{
				char c1=fr.ControlSequence1[l1-d3];
			}
			
			if(l2-d3>=0)
			{
				char c2=fr.ControlSequence2[l2-d3];
			}

			// Perimeter cell count, two full rows plus two columns without their corners: Width 5
			// and Height 4 give 14 spots, ten from the first loop and four from the second. Height
			// must be at least 2 so the top and bottom rows are distinct.
			int numSpot = (fr.Width + fr.Height) * 2 - 4;
			listSpot = new DrawingSpot[numSpot];
			int idx = 0;
			for(int i = fr.StartColumn; i < fr.StartColumn + fr.Width; i++)
			{
				listSpot[idx] = new DrawingSpot();
				float idx_hw = listSpot[idx].XDistant;
				float idx_vw = listSpot[idx].YDistant;
				listSpot[idx].X1 = i * (idx_hw * 2) + idx_hw;
				listSpot[idx].Y1 = fr.StartRow * (idx_vw * 2) + idx_vw;

				listSpot[idx+1] = new DrawingSpot();
				idx_hw = listSpot[idx+1].XDistant;
				idx_vw = listSpot[idx+1].YDistant;
				listSpot[idx+1].X1 = i * (idx_hw * 2) + idx_hw;
				listSpot[idx+1].Y1 = (fr.StartRow + fr.Height - 1 ) * (idx_vw * 2) + idx_vw;
				// Colour repeats the G run marks by offset from the frame's left column, wrapping
				// with the modulo; 0 is blue and 1 red. idx only advances inside these branches,
				// which works because G holds nothing but 0 and 1.
				int tt1 	= (i - fr.StartColumn)%G.Length;
				if(G[tt1]==0)
				{
					listSpot[idx].SpotColor = Color.Blue;					
					listSpot[idx+1].SpotColor = Color.Blue;
					idx += 2;
				} //Blue
				if(G[tt1]==1)
				{
					listSpot[idx].SpotColor = Color.Red;

					listSpot[idx+1].SpotColor = Color.Red;
					idx += 2;
				} //Red

			}
			for(int j = fr.StartRow + 1; j < fr.Height + fr.StartRow - 1; j++)
			{
				listSpot[idx] = new DrawingSpot();
				float idx_hw = listSpot[idx].XDistant;
				float idx_vw = listSpot[idx].YDistant;
				listSpot[idx].X1 = fr.StartColumn * (idx_hw * 2) + idx_hw;
				listSpot[idx].Y1 = j * (idx_vw * 2) + idx_vw;

				listSpot[idx+1] = new DrawingSpot();
				idx_hw = listSpot[idx+1].XDistant;
				idx_vw = listSpot[idx+1].YDistant;
				listSpot[idx+1].X1 = (fr.StartColumn + fr.Width - 1 ) * (idx_hw * 2) + idx_hw;
				listSpot[idx+1].Y1 = j * (idx_vw * 2) + idx_vw;

				// The side rows restart the pattern, so offset 0 here is row StartRow + 1.
				int tt1 	= (j - fr.StartRow - 1)%G.Length;
				if(G[tt1]==0)
				{
					listSpot[idx].SpotColor = Color.Blue;
					listSpot[idx+1].SpotColor = Color.Blue;
					idx += 2;
				} //Blue
				if(G[tt1]==1)
				{
					listSpot[idx].SpotColor = Color.Red;

					listSpot[idx+1].SpotColor = Color.Red;
					idx += 2;
				} //Red
				
			}
            // As in Permuation.Select, X and Y are the top-left corner and X2, Y2 the width and
            // height, measured to the bottom spot of the last column.
            X = listSpot[0].X1 - listSpot[0].RX;
            Y = listSpot[0].Y1 - listSpot[0].RY;
			X2 = listSpot[Width*2 - 1].X1 + listSpot[Width *2  - 1].RX - (listSpot[0].X1 - listSpot[0].RX);
			Y2 = listSpot[Width*2 -1 ].Y1 + listSpot[Width*2 - 1].RY - ( listSpot[0].Y1 - listSpot[0].RY);		

		}

		/// <summary>
		/// Must keep the same pair ordering as LoadBorder. X2 and Y2 are stored as the width and
		/// height, the same as in LoadBorder.
		/// </summary>
		public void SetPosition(int row, int column)
		{
			// Only positions move; colours from LoadBorder stay, and Width and Height must match
			// the frame LoadBorder used.
			StartColumn = column;
			StartRow = row;

			int idx = 0;
			for(int i = StartColumn; i < StartColumn + Width; i++)
			{
				float idx_hw = listSpot[idx].XDistant;
				float idx_vw = listSpot[idx].YDistant;
				listSpot[idx].X1 = i * (idx_hw * 2) + idx_hw;
				listSpot[idx].Y1 = StartRow * (idx_vw * 2) + idx_vw;

				idx_hw = listSpot[idx + 1].XDistant;
				idx_vw = listSpot[idx + 1].YDistant;
				listSpot[idx+1].X1 = i * (idx_hw * 2) + idx_hw;
				listSpot[idx+1].Y1 = (StartRow + Height - 1) * (idx_vw * 2) + idx_vw;

				idx += 2;
			}
			for(int j = StartRow + 1; j < Height + StartRow - 1; j++)
			{
				float idx_hw = listSpot[idx].XDistant;
				float idx_vw = listSpot[idx].YDistant;
				listSpot[idx].X1 = StartColumn * (idx_hw * 2) + idx_hw;
				listSpot[idx].Y1 = j * (idx_vw * 2) + idx_vw;

				idx_hw = listSpot[idx + 1].XDistant;
				idx_vw = listSpot[idx + 1].YDistant;
				listSpot[idx+1].X1 = (StartColumn + Width -1) * (idx_hw * 2) + idx_hw;
				listSpot[idx+1].Y1 = j * (idx_vw * 2) + idx_vw;

				idx += 2;
			}
            X = listSpot[0].X1 - listSpot[0].RX;
            Y = listSpot[0].Y1 - listSpot[0].RY;
			X2 = listSpot[Width*2 - 1].X1 + listSpot[Width*2 - 1].RX - X;
			Y2 = listSpot[Width*2 - 1].Y1 + listSpot[Width*2 - 1].RY - Y;	
		}
	}
}
