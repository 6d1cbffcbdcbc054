/*
 * Edits one peptide position by position through a row of up to 25 child position controls, of
 * which only the first peptideLength are shown. Callers pass in and read back three parallel views
 * of those positions: a string with one residue letter per position, a bool array built from each
 * position's check box, and an ArrayList with one entry per position. The methods that read or
 * write positions walk the children in fixed order with a counter and stop when it reaches a
 * limit: peptideLength, or a shorter array or list length. peptideLength is shared state that must
 * be set before the Load event. Load sizes the permutable array and shows the positions;
 * ResetControls must be called again after any later change. A key press handler limits a text box
 * to one upper-case letter that util.isAminoAcid accepts.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValnoNo
{
	/// <summary>
	/// Capacity is fixed at the 25 designer fields, and every cascade below names them one by one.
	/// Position n therefore always maps to field ucPermutatePosn and to index n − 1 of the string,
	/// bool array or list. Raising the count means adding a field and a block to each cascade, in
	/// the same order.
	/// </summary>
	public class ucPartialPermutation : System.Windows.Forms.UserControl
    {
        public System.Collections.ArrayList ListAminoAcidCodes;

        //CONSTRUCTOR
		public ucPartialPermutation()
		{
			// The children must be created here before the lines below touch them. Until
			// InitializeComponent runs, each ucPermutatePos field is still null.
			InitializeComponent();

            // All 25 positions start hidden. peptideLength still holds its default of 0 at this
            // point, so nothing can be shown yet; the Load handler calls ResetControls to reveal
            // the first peptideLength positions.
            ucPermutatePos1.Visible = false;
            ucPermutatePos2.Visible = false;
            ucPermutatePos3.Visible = false;
            ucPermutatePos4.Visible = false;
            ucPermutatePos5.Visible = false;
            ucPermutatePos6.Visible = false;
            ucPermutatePos7.Visible = false;
            ucPermutatePos8.Visible = false;
            ucPermutatePos9.Visible = false;
            ucPermutatePos10.Visible = false;
            ucPermutatePos11.Visible = false;
            ucPermutatePos12.Visible = false;
            ucPermutatePos13.Visible = false;
            ucPermutatePos14.Visible = false;
            ucPermutatePos15.Visible = false;
            ucPermutatePos16.Visible = false;
            ucPermutatePos17.Visible = false;
            ucPermutatePos18.Visible = false;
            ucPermutatePos19.Visible = false;
            ucPermutatePos20.Visible = false;
            ucPermutatePos21.Visible = false;
            ucPermutatePos22.Visible = false;
            ucPermutatePos23.Visible = false;
            ucPermutatePos24.Visible = false;
            ucPermutatePos25.Visible = false;

            // The key press handler is the only shown code that calls util. It is created in the
            // constructor so it exists before any key event can arrive.
            util = new utilities();

		}
		//VARIABLES
            utilities util;

            /// <summary>
            /// This stays null until InitializePermutable runs from Load or a caller assigns
            /// Permutable. setPermutableCheckBox reads it and ResetControls clears it, but the
            /// Permutable getter never returns it.
            /// </summary>
            bool[] permutable;
            /// <summary>
            /// The get and set sides of this property do not mirror each other. A get reads the
            /// live check boxes, while a set only stores an array for a later call to
            /// setPermutableCheckBox.
            /// </summary>
            public bool[] Permutable
            {
                get
                {
                    // A new array is built from the check boxes on every read. Writing into the
                    // returned array therefore changes neither the check boxes nor the stored
                    // field.
                    return createPermutableArray();
                }
                set
                {
                    // Only the array reference is kept; no check box changes until
                    // setPermutableCheckBox is called. Because the same array object is stored, a
                    // later ResetControls writes false into the caller's array too.
                    permutable = value;
                }
            }
               
            

            /// <summary>
            /// This holds the last string given to the PermutationConstant setter. The getter does
            /// not read it back; it rebuilds the string from the children.
            /// </summary>
            string permu;
            /// <summary>
            /// This is the list the caller passed to the listPermutatedAminoAcids setter. The
            /// getter edits it in place instead of building a new list, so the caller's own
            /// reference sees the updated entries.
            /// </summary>
            System.Collections.ArrayList listAminoAcids;
            /// <summary>
            /// Set pushes one entry per visible position into the children, and get pulls the
            /// children's current values back into the same list. A get before any set reaches
            /// getListAminoAcids with a null list.
            /// </summary>
            public System.Collections.ArrayList listPermutatedAminoAcids
            {
                get
                {
                    // The refresh runs first, so the list returned always reflects what the
                    // children hold at the moment of the read.
                    getListAminoAcids();
                    return listAminoAcids;
                }
                set
                {
                    // The list must be stored before setListAminoAcids runs, because that method
                    // reads the field, not a parameter.
                    listAminoAcids = value;
                    setListAminoAcids();
                }
            }
            
            /// <summary>
            /// Setting this fills the children from a string, and getting it concatenates whatever
            /// the children hold. Checked positions read back as X after a set, so a get does not
            /// simply echo the last value set.
            /// </summary>
            public string PermutationConstant
            {
                get
                {
                    // getPartialPermutation does the work; the value is rebuilt on each read and
                    // nothing is cached.
                    return getPartialPermutation();
                }
                set
                {
                    permu = value; 
                    // The string goes to the children immediately. The check boxes should already
                    // be in their final state, because parseToTextBox reads them to decide which
                    // positions become X.
                    parseToTextBox(permu);
                }
            }

            /// <summary>
            /// Every cascade and both array sizes read this length. It must be set before the
            /// control loads, and set again with a ResetControls call when it changes. Values above
            /// 25 are never shown because there are no more children: createPermutableArray then
            /// returns extra entries that stay false, and the string from getPartialPermutation
            /// holds at most 25 positions. A value of 0 shows nothing and yields an empty string
            /// and an empty array.
            /// </summary>
            public int peptideLength;

		//METHODS
            private void InitializePermutable()
            {
                // The array is sized to peptideLength as it stands at load time. A later change to
                // peptideLength does not resize it; only a Permutable set replaces it.
                permutable = new bool[peptideLength];
                // A new bool array already holds false in every slot, and this loop leaves it that
                // way.
                for (int index = 0; index < permutable.Length; index++)
                {
                    permutable[index] = false;
                }

            }

            /// <summary>
            /// num is 1-based, so num 1 writes permutable[0]. Only the array changes, not the check
            /// box. A num of 0 or one past the array length raises IndexOutOfRangeException.
            /// </summary>
            private void SetPermutable(int num, bool value)
            {
                permutable[num - 1] = value;
            }

            /// <summary>
            /// One character of the string is consumed per visible position, in order, so the
            /// caller must supply at least peptideLength characters. For example, with
            /// peptideLength 4, input "ACDE" and only position 2 checked, the children receive A,
            /// X, D and E.
            /// </summary>
            private void parseToTextBox(string permu)
            {
                //parses string into textboxes
                string junk = permu;

                // An empty string leaves every position as it was, including the ones that are
                // checked.
                if (junk != "")
                {
                    // spot serves both as the index into the string and as the count of positions
                    // already filled, which keeps the two aligned.
                    int spot = 0;
                    if (spot < peptideLength)
                    {

                        // A checked position shows X whatever character sits at that index. The
                        // character is still skipped by the increment below, so later positions
                        // still line up with their own characters.
                        if (ucPermutatePos1.CheckBoxChecked == false)
                        {
                            ucPermutatePos1.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos1.AminoAcid = "X";
                        }
                        
                        // The increment sits outside the if/else, so checked and unchecked
                        // positions each consume exactly one character.
                        spot++;
                    }
                    // Every block repeats the same test. Once spot reaches peptideLength, all
                    // remaining blocks fall through; with peptideLength 2, for example, only
                    // positions 1 and 2 are written.
                    if (spot < peptideLength)
                    {
                        if (ucPermutatePos2.CheckBoxChecked == false)
                        {
                            ucPermutatePos2.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos2.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {
                        if (ucPermutatePos3.CheckBoxChecked == false)
                        {
                            ucPermutatePos3.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos3.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {
                        if (ucPermutatePos4.CheckBoxChecked == false)
                        {
                            ucPermutatePos4.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos4.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos5.CheckBoxChecked == false)
                        {
                            ucPermutatePos5.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos5.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos6.CheckBoxChecked == false)
                        {
                            ucPermutatePos6.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos6.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos7.CheckBoxChecked == false)
                        {
                            ucPermutatePos7.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos7.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos8.CheckBoxChecked == false)
                        {
                            ucPermutatePos8.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos8.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos9.CheckBoxChecked == false)
                        {
                            ucPermutatePos9.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos9.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos10.CheckBoxChecked == false)
                        {
                            ucPermutatePos10.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos10.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos11.CheckBoxChecked == false)
                        {
                            ucPermutatePos11.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos11.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos12.CheckBoxChecked == false)
                        {
                            ucPermutatePos12.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos12.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos13.CheckBoxChecked == false)
                        {
                            ucPermutatePos13.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos13.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos14.CheckBoxChecked == false)
                        {
                            ucPermutatePos14.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos14.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos15.CheckBoxChecked == false)
                        {
                            ucPermutatePos15.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos15.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos16.CheckBoxChecked == false)
                        {
                            ucPermutatePos16.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos16.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos17.CheckBoxChecked == false)
                        {
                            ucPermutatePos17.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos17.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos18.CheckBoxChecked == false)
                        {
                            ucPermutatePos18.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos18.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos19.CheckBoxChecked == false)
                        {
                            ucPermutatePos19.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos19.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos20.CheckBoxChecked == false)
                        {
                            ucPermutatePos20.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos20.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos21.CheckBoxChecked == false)
                        {
                            ucPermutatePos21.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos21.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos22.CheckBoxChecked == false)
                        {
                            ucPermutatePos22.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos22.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos23.CheckBoxChecked == false)
                        {
                            ucPermutatePos23.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos23.AminoAcid = "X";
                        }
                        spot++;
                    }
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos24.CheckBoxChecked == false)
                        {
                            ucPermutatePos24.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos24.AminoAcid = "X";
                        }
                        spot++;
                    }
                    // This is the last child. Characters at index 25 and beyond are never read,
                    // even when peptideLength is larger.
                    if (spot < peptideLength)
                    {

                        if (ucPermutatePos25.CheckBoxChecked == false)
                        {
                            ucPermutatePos25.AminoAcid = junk[spot].ToString();
                        }
                        else
                        {
                            ucPermutatePos25.AminoAcid = "X";
                        }
                        spot++;
                    }

                }

            }

            /// <summary>
            /// Call this after changing peptideLength so the visible positions, their Order numbers
            /// and the permutable array match the new length.
            /// </summary>
            public void ResetControls()
            {
                //sets controls to be viewable according to peptide length
                ucPermutatePos1.Visible = false;
                // Every position is hidden first, so shrinking peptideLength also hides positions
                // that an earlier, longer setting had shown.
                ucPermutatePos2.Visible = false;
                ucPermutatePos3.Visible = false;
                ucPermutatePos4.Visible = false;
                ucPermutatePos5.Visible = false;
                ucPermutatePos6.Visible = false;
                ucPermutatePos7.Visible = false;
                ucPermutatePos8.Visible = false;
                ucPermutatePos9.Visible = false;
                ucPermutatePos10.Visible = false;
                ucPermutatePos11.Visible = false;
                ucPermutatePos12.Visible = false;
                ucPermutatePos13.Visible = false;
                ucPermutatePos14.Visible = false;
                ucPermutatePos15.Visible = false;
                ucPermutatePos16.Visible = false;
                ucPermutatePos17.Visible = false;
                ucPermutatePos18.Visible = false;
                ucPermutatePos19.Visible = false;
                ucPermutatePos20.Visible = false;
                ucPermutatePos21.Visible = false;
                ucPermutatePos22.Visible = false;
                ucPermutatePos23.Visible = false;
                ucPermutatePos24.Visible = false;
                ucPermutatePos25.Visible = false;

                int index = 0; //index to count number of txtPermutations set

                // Positions are revealed strictly from the first, so the visible ones are always a
                // contiguous run starting at position 1.
                if (index < peptideLength)
                {
                    ucPermutatePos1.Visible = true;
                    // Order is the 1-based position number. With peptideLength 3, for example,
                    // positions 1–3 get Orders 1, 2 and 3, and positions 4–25 stay hidden without
                    // their Order being touched.
                    ucPermutatePos1.Order = (int)(index + 1);
                    index++;
                }


                if (index < peptideLength)
                {
                    ucPermutatePos2.Visible = true;
                    ucPermutatePos2.Order = (int)(index + 1);
                    index++;
                }
                
                if (index < peptideLength)
                {
                    ucPermutatePos3.Visible = true;
                    ucPermutatePos3.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos4.Visible = true;
                    ucPermutatePos4.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos5.Visible = true;
                    ucPermutatePos5.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos6.Visible = true;
                    ucPermutatePos6.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos7.Visible = true;
                    ucPermutatePos7.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos8.Visible = true;
                    ucPermutatePos8.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos9.Visible = true;
                    ucPermutatePos9.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos10.Visible = true;
                    ucPermutatePos10.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos11.Visible = true;
                    ucPermutatePos11.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos12.Visible = true;
                    ucPermutatePos12.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos13.Visible = true;
                    ucPermutatePos13.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos14.Visible = true;
                    ucPermutatePos14.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos15.Visible = true;
                    ucPermutatePos15.Order = (int)(index + 1);
                    index++;
                }
               
                if (index < peptideLength)
                {
                    ucPermutatePos16.Visible = true;
                    ucPermutatePos16.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos17.Visible = true;
                    ucPermutatePos17.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos18.Visible = true;
                    ucPermutatePos18.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos19.Visible = true;
                    ucPermutatePos19.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos20.Visible = true;
                    ucPermutatePos20.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos21.Visible = true;
                    ucPermutatePos21.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos22.Visible = true;
                    ucPermutatePos22.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos23.Visible = true;
                    ucPermutatePos23.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    ucPermutatePos24.Visible = true;
                    ucPermutatePos24.Order = (int)(index + 1);
                    index++;
                }

                if (index < peptideLength)
                {
                    // This is the last child. Any peptideLength above 25 still shows only 25
                    // positions.
                    ucPermutatePos25.Visible = true;
                    ucPermutatePos25.Order = (int)(index + 1);
                    index++;
                }

                // The loop is bounded by the array's own length, not by peptideLength, so it
                // clears exactly the array that exists. permutable must be non-null by now, which
                // is why Load calls InitializePermutable before this method. Only the array is
                // cleared; the check boxes keep their state.
                for (int i = 0; i < permutable.Length; i++)
                {
                    permutable[i] = false;
                }
            }


            /// <summary>
            /// The cast below assumes the sender is a TextBox, so this handler only fits TextBox
            /// KeyPress events.
            /// </summary>
            private void txtPermutation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
            {

                // isAminoAcid sees the key exactly as typed, before any case conversion, so it
                // must accept both cases for lower-case input to get through.
                if (char.IsLetter(e.KeyChar) && ((util.isAminoAcid(e.KeyChar))))
                {
                    //prevent the letter from going in if the length of the textbox is more than 1

                    if (((TextBox)(sender)).Text.Length > 0)
                    {
                        // A box that already holds any text refuses a further letter, even when
                        // that text is selected. Each box therefore holds at most one letter, and
                        // changing it means deleting with backspace first.
                        e.Handled = true;
                    }
                    else
                    {
                        //if letter is lowercase, convert to upper
                        if (char.IsLower(e.KeyChar))
                        {
                            // Assigning KeyChar changes the character the TextBox inserts, so
                            // stored letters are always upper case.
                            e.KeyChar = char.ToUpper(e.KeyChar);
                        }
                    }
                }
                else if (e.KeyChar == 8) // for the backspace key
                {
                    // do nothing..
                    return;
                }
                else if ((Control.ModifierKeys & Keys.Shift) != 0) // if shift is pressed, allow changes
                {
                    // do nothing..
                    return;
                }
                else
                {
                    // This branch catches digits, punctuation, letters that isAminoAcid rejects
                    // and control keys other than backspace. The Shift test comes after the letter
                    // branch, so holding Shift only lets through keys that the first branch did
                    // not take.
                    e.Handled = true;//prevent the letter from going in if the key pressed is not a Aa
                }
            }

            /// <summary>
            /// The PermutationConstant getter calls this. The result is the children's AminoAcid
            /// values joined in position order for the first peptideLength positions, capped at 25
            /// positions.
            /// </summary>
            public string getPartialPermutation()
            {
                //adds up list of amino acids already set in textboxes
                //will add to list in order of textboxes being set 
                //not necessarily combined in order 
                // ie if txtPermutation1 & 3 are set and 2 is not, no preserved gaps will be in front of amino acids from 3

                string junk = "";

                // index only counts positions visited; it is never used to index the string.
                int index = 0;

                if (index < peptideLength)
                {
                    // Checked positions contribute whatever their AminoAcid holds; after
                    // parseToTextBox that is X.
                    junk += ucPermutatePos1.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos2.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos3.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos4.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos5.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos6.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos7.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos8.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos9.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos10.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos11.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos12.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos13.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos14.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos15.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos16.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos17.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos18.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos19.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos20.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos21.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos22.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos23.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos24.AminoAcid;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk += ucPermutatePos25.AminoAcid;
                    index++;
                }

                // If peptideLength is 0, no block runs and the result is an empty string.
                return junk;
            }

            /// <summary>
            /// This builds the array the Permutable getter returns, with one entry per position
            /// taken from each child's check box.
            /// </summary>
            private bool[] createPermutableArray()
            {
                // The array length follows peptideLength, not the child count. With peptideLength
                // 28, for example, entries 0–24 come from the check boxes and entries 25–27 stay
                // false.
                bool[] junk = new bool[peptideLength];

                int index = 0;

                if (index < peptideLength)
                {
                    // index is both the array slot and the count of positions read, so slot 0
                    // always holds position 1.
                    junk[index] = ucPermutatePos1.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos2.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos3.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos4.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos5.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos6.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos7.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos8.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos9.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos10.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos11.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos12.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos13.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos14.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos15.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos16.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos17.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos18.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos19.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos20.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos21.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos22.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos23.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos24.CheckBoxChecked;
                    index++;
                }
                if (index < peptideLength)
                {
                    junk[index] = ucPermutatePos25.CheckBoxChecked;
                    index++;
                }

                // A new array is returned each time, so callers never share it with the control.
                return junk;
            }

            /// <summary>
            /// Copies the stored permutable array onto the check boxes. Assign Permutable first;
            /// the Permutable getter never reads the stored array back.
            /// </summary>
            public void setPermutableCheckBox()
            {
                int i = 0;
                // The copy limit is the smaller of the array length and peptideLength. Neither an
                // over-long array nor a large peptideLength can read past the array's end.
                int max = permutable.Length;

                if (max > peptideLength)
                {

                    // For example, a 3-entry array with peptideLength 5 sets positions 1–3 and
                    // leaves the check boxes of positions 4 and 5 unchanged.
                    max = peptideLength;
                }

                if (i < max)
                {
                    // Entry 0 maps to position 1, and so on in order.
                    ucPermutatePos1.CheckBoxChecked = permutable[i];
                    i++;
                }
              
                if (i < max)
                {
                    ucPermutatePos2.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos3.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos4.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos5.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos6.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos7.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos8.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos9.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos10.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos11.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos12.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos13.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos14.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos15.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos16.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos17.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos18.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos19.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos20.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos21.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos22.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos23.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos24.CheckBoxChecked = permutable[i];
                    i++;
                }
                if (i < max)
                {
                    ucPermutatePos25.CheckBoxChecked = permutable[i];
                    // This is the last child. Array entries past index 24 are never applied.
                    i++;
                }
                
            }
            

            /// <summary>
            /// The listPermutatedAminoAcids getter calls this. It overwrites the stored list in
            /// place with each visible child's current listPermutatedAminoAcids value.
            /// </summary>
            private void getListAminoAcids()
            {
                //same as above but for the combined list of textboxes
                //list should be category codes like "A,T,G,C,W,S.."
                //textboxcontrols each have aminoacids with corresponding codes

                int index = 0;
                // The limit starts at peptideLength and is cut to the list length below, so the
                // shorter of the two bounds every write.
                int max = peptideLength;

               
                    // With a 10-entry list and peptideLength 6, for example, max becomes 6:
                    // entries 0–5 are replaced and entries 6–9 stay as they were.
                    if (listAminoAcids != null && max > listAminoAcids.Count)
                    {
                        max = listAminoAcids.Count;
                    }


                    // index is both the list slot and the position count, so slot 0 always takes
                    // position 1.
                    if (index < max)
                    {
                        // Removing and then inserting at the same index keeps the list's count and
                        // the indices of every other entry unchanged. It has the same effect as
                        // assigning that one slot.
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos1.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos2.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos3.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos4.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos5.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos6.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos7.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos8.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos9.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos10.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos11.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos12.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos13.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos14.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos15.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos16.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos17.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos18.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos19.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos20.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos21.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos22.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos23.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos24.listPermutatedAminoAcids);
                        index++;
                    }
                    if (index < max)
                    {
                        listAminoAcids.RemoveAt(index);
                        listAminoAcids.Insert(index, ucPermutatePos25.listPermutatedAminoAcids);
                        // This is the last child. List entries past index 24 are never refreshed
                        // from the children.
                        index++;
                    }

            }

            /// <summary>
            /// The listPermutatedAminoAcids setter calls this after storing the list. It hands each
            /// visible child the text of its matching list entry.
            /// </summary>
            private void setListAminoAcids()
            {
                //same as above but for the combined list of textboxes
                //list should be category codes like "A,T,G,C,W,S.."
                //textboxcontrols each have aminoacids with corresponding codes


                int index = 0;
                int max = peptideLength;

                // Using >= instead of > gives the same result, max = min(peptideLength, Count).
                // With 4 entries and peptideLength 6, for example, positions 1–4 are set and
                // positions 5 and 6 keep their earlier values.
                if (listAminoAcids != null && max  >=  listAminoAcids.Count)
                {
                    max = listAminoAcids.Count;
                }

                if (index < max)
                {
                    // Each entry is turned into text with ToString, so any object type is
                    // accepted. The child always receives a string, whatever was stored.
                    ucPermutatePos1.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos2.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos3.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos4.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos5.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos6.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos7.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos8.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos9.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos10.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos11.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos12.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos13.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos14.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos15.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos16.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos17.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos18.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos19.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos20.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos21.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos22.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos23.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos24.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
                if (index < max)
                {
                    ucPermutatePos25.listPermutatedAminoAcids = listAminoAcids[index].ToString();
                    index++;
                }
            }

        //EVENTS

        private void ucPartialPermutation_Load(object sender, System.EventArgs e)
        {
            // peptideLength must already be set when Load fires, because the array is sized from
            // it here.
            this.InitializePermutable();

            // This must come after InitializePermutable: ResetControls clears permutable by its
            // length and needs a non-null array.
            this.ResetControls();
        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose call (disposing true),
			// not from a finalizer. The base call below runs in both cases.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ucPermutatePos1 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos2 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos3 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos4 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos5 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos6 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos7 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos8 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos9 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos10 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos11 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos12 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos13 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos14 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos15 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos16 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos17 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos18 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos19 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos20 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos21 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos22 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos23 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos24 = new ValnoNo.ucPermutatePos();
            this.ucPermutatePos25 = new ValnoNo.ucPermutatePos();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Order";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Permutated sequence";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Permutable";
            // 
            // ucPermutatePos1
            // 
            this.ucPermutatePos1.Location = new System.Drawing.Point(134, 6);
            this.ucPermutatePos1.Name = "ucPermutatePos1";
            this.ucPermutatePos1.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos1.TabIndex = 3;
            // 
            // ucPermutatePos2
            // 
            this.ucPermutatePos2.Location = new System.Drawing.Point(163, 6);
            this.ucPermutatePos2.Name = "ucPermutatePos2";
            this.ucPermutatePos2.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos2.TabIndex = 3;
            // 
            // ucPermutatePos3
            // 
            this.ucPermutatePos3.Location = new System.Drawing.Point(192, 6);
            this.ucPermutatePos3.Name = "ucPermutatePos3";
            this.ucPermutatePos3.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos3.TabIndex = 3;
            // 
            // ucPermutatePos4
            // 
            this.ucPermutatePos4.Location = new System.Drawing.Point(218, 6);
            this.ucPermutatePos4.Name = "ucPermutatePos4";
            this.ucPermutatePos4.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos4.TabIndex = 3;
            // 
            // ucPermutatePos5
            // 
            this.ucPermutatePos5.Location = new System.Drawing.Point(247, 6);
            this.ucPermutatePos5.Name = "ucPermutatePos5";
            this.ucPermutatePos5.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos5.TabIndex = 3;
            // 
            // ucPermutatePos6
            // 
            this.ucPermutatePos6.Location = new System.Drawing.Point(276, 6);
            this.ucPermutatePos6.Name = "ucPermutatePos6";
            this.ucPermutatePos6.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos6.TabIndex = 3;
            // 
            // ucPermutatePos7
            // 
            this.ucPermutatePos7.Location = new System.Drawing.Point(302, 6);
            this.ucPermutatePos7.Name = "ucPermutatePos7";
            this.ucPermutatePos7.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos7.TabIndex = 3;
            // 
            // ucPermutatePos8
            // 
            this.ucPermutatePos8.Location = new System.Drawing.Point(331, 6);
            this.ucPermutatePos8.Name = "ucPermutatePos8";
            this.ucPermutatePos8.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos8.TabIndex = 3;
            // 
            // ucPermutatePos9
            // 
            this.ucPermutatePos9.Location = new System.Drawing.Point(360, 6);
            this.ucPermutatePos9.Name = "ucPermutatePos9";
            this.ucPermutatePos9.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos9.TabIndex = 3;
            // 
            // ucPermutatePos10
            // 
            this.ucPermutatePos10.Location = new System.Drawing.Point(386, 6);
            this.ucPermutatePos10.Name = "ucPermutatePos10";
            this.ucPermutatePos10.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos10.TabIndex = 3;
            // 
            // ucPermutatePos11
            // 
            this.ucPermutatePos11.Location = new System.Drawing.Point(415, 6);
            this.ucPermutatePos11.Name = "ucPermutatePos11";
            this.ucPermutatePos11.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos11.TabIndex = 3;
            // 
            // ucPermutatePos12
            // 
            this.ucPermutatePos12.Location = new System.Drawing.Point(444, 6);
            this.ucPermutatePos12.Name = "ucPermutatePos12";
            this.ucPermutatePos12.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos12.TabIndex = 3;
            // 
            // ucPermutatePos13
            // 
            this.ucPermutatePos13.Location = new System.Drawing.Point(470, 6);
            this.ucPermutatePos13.Name = "ucPermutatePos13";
            this.ucPermutatePos13.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos13.TabIndex = 3;
            // 
            // ucPermutatePos14
            // 
            this.ucPermutatePos14.Location = new System.Drawing.Point(499, 6);
            this.ucPermutatePos14.Name = "ucPermutatePos14";
            this.ucPermutatePos14.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos14.TabIndex = 3;
            // 
            // ucPermutatePos15
            // 
            this.ucPermutatePos15.Location = new System.Drawing.Point(528, 6);
            this.ucPermutatePos15.Name = "ucPermutatePos15";
            this.ucPermutatePos15.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos15.TabIndex = 3;
            // 
            // ucPermutatePos16
            // 
            this.ucPermutatePos16.Location = new System.Drawing.Point(134, 104);
            this.ucPermutatePos16.Name = "ucPermutatePos16";
            this.ucPermutatePos16.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos16.TabIndex = 3;
            // 
            // ucPermutatePos17
            // 
            this.ucPermutatePos17.Location = new System.Drawing.Point(163, 104);
            this.ucPermutatePos17.Name = "ucPermutatePos17";
            this.ucPermutatePos17.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos17.TabIndex = 3;
            // 
            // ucPermutatePos18
            // 
            this.ucPermutatePos18.Location = new System.Drawing.Point(192, 104);
            this.ucPermutatePos18.Name = "ucPermutatePos18";
            this.ucPermutatePos18.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos18.TabIndex = 3;
            // 
            // ucPermutatePos19
            // 
            this.ucPermutatePos19.Location = new System.Drawing.Point(221, 104);
            this.ucPermutatePos19.Name = "ucPermutatePos19";
            this.ucPermutatePos19.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos19.TabIndex = 3;
            // 
            // ucPermutatePos20
            // 
            this.ucPermutatePos20.Location = new System.Drawing.Point(247, 104);
            this.ucPermutatePos20.Name = "ucPermutatePos20";
            this.ucPermutatePos20.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos20.TabIndex = 3;
            // 
            // ucPermutatePos21
            // 
            this.ucPermutatePos21.Location = new System.Drawing.Point(276, 104);
            this.ucPermutatePos21.Name = "ucPermutatePos21";
            this.ucPermutatePos21.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos21.TabIndex = 3;
            // 
            // ucPermutatePos22
            // 
            this.ucPermutatePos22.Location = new System.Drawing.Point(302, 104);
            this.ucPermutatePos22.Name = "ucPermutatePos22";
            this.ucPermutatePos22.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos22.TabIndex = 3;
            // 
            // ucPermutatePos23
            // 
            this.ucPermutatePos23.Location = new System.Drawing.Point(331, 104);
            this.ucPermutatePos23.Name = "ucPermutatePos23";
            this.ucPermutatePos23.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos23.TabIndex = 3;
            // 
            // ucPermutatePos24
            // 
            this.ucPermutatePos24.Location = new System.Drawing.Point(360, 104);
            this.ucPermutatePos24.Name = "ucPermutatePos24";
            this.ucPermutatePos24.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos24.TabIndex = 3;
            // 
            // ucPermutatePos25
            // 
            this.ucPermutatePos25.Location = new System.Drawing.Point(386, 104);
            this.ucPermutatePos25.Name = "ucPermutatePos25";
            this.ucPermutatePos25.Size = new System.Drawing.Size(23, 96);
            this.ucPermutatePos25.TabIndex = 3;
            // 
            // ucPartialPermutation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucPermutatePos15);
            this.Controls.Add(this.ucPermutatePos12);
            this.Controls.Add(this.ucPermutatePos25);
            this.Controls.Add(this.ucPermutatePos9);
            this.Controls.Add(this.ucPermutatePos24);
            this.Controls.Add(this.ucPermutatePos6);
            this.Controls.Add(this.ucPermutatePos23);
            this.Controls.Add(this.ucPermutatePos3);
            this.Controls.Add(this.ucPermutatePos14);
            this.Controls.Add(this.ucPermutatePos13);
            this.Controls.Add(this.ucPermutatePos11);
            this.Controls.Add(this.ucPermutatePos22);
            this.Controls.Add(this.ucPermutatePos10);
            this.Controls.Add(this.ucPermutatePos21);
            this.Controls.Add(this.ucPermutatePos8);
            this.Controls.Add(this.ucPermutatePos20);
            this.Controls.Add(this.ucPermutatePos7);
            this.Controls.Add(this.ucPermutatePos19);
            this.Controls.Add(this.ucPermutatePos18);
            this.Controls.Add(this.ucPermutatePos5);
            this.Controls.Add(this.ucPermutatePos17);
            this.Controls.Add(this.ucPermutatePos4);
            this.Controls.Add(this.ucPermutatePos16);
            this.Controls.Add(this.ucPermutatePos2);
            this.Controls.Add(this.ucPermutatePos1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ucPartialPermutation";
            this.Size = new System.Drawing.Size(560, 203);
            this.Load += new System.EventHandler(this.ucPartialPermutation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// The Dispose override releases this container when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These three labels title the rows of each position column, "Order", "Permutated
        /// sequence" and "Permutable", and sit at the left edge at heights 8, 33 and 58.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Positions 1–15 form the first row at y 6 and positions 16–25 a second row at y 104. Each
        /// child is 23 by 96 pixels and stands about 26–29 pixels from its neighbour.
        /// </summary>
        private ucPermutatePos ucPermutatePos1;
        private ucPermutatePos ucPermutatePos2;
        private ucPermutatePos ucPermutatePos3;
        private ucPermutatePos ucPermutatePos4;
        private ucPermutatePos ucPermutatePos5;
        private ucPermutatePos ucPermutatePos6;
        private ucPermutatePos ucPermutatePos7;
        private ucPermutatePos ucPermutatePos8;
        private ucPermutatePos ucPermutatePos9;
        private ucPermutatePos ucPermutatePos10;
        private ucPermutatePos ucPermutatePos11;
        private ucPermutatePos ucPermutatePos12;
        private ucPermutatePos ucPermutatePos13;
        private ucPermutatePos ucPermutatePos14;
        private ucPermutatePos ucPermutatePos15;
        private ucPermutatePos ucPermutatePos16;
        private ucPermutatePos ucPermutatePos17;
        private ucPermutatePos ucPermutatePos18;
        private ucPermutatePos ucPermutatePos19;
        private ucPermutatePos ucPermutatePos20;
        private ucPermutatePos ucPermutatePos21;
        private ucPermutatePos ucPermutatePos22;
        private ucPermutatePos ucPermutatePos23;
        private ucPermutatePos ucPermutatePos24;
        private ucPermutatePos ucPermutatePos25;
    }
}
