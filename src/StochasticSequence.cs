/*
 * Holds a named text sequence placed on a grid by a start cell, a width, and start and end spots.
 * It reads from XML and copies the same way ImportSequence does, but has no hit test of its own.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Xml;

namespace ValnoNo
{
	public class StochasticSequence : DrawingObject
	{
		public string Name;
		public string Sequence;
		public int StartRow;
		public int StartColumn;
		public int Width;
		public Spot StartSpot;
		public Spot EndSpot;

		public StochasticSequence()
		{
		}

		/// <summary>
		/// Rebuilds both spots with Spot.Clone, so StartSpot and EndSpot must be set first; the
		/// other fields and cBuffer are assigned as they are.
		/// </summary>
		public StochasticSequence Clone()
		{
			StochasticSequence new_sequence = new StochasticSequence();

			new_sequence.Name = Name;
			new_sequence.Sequence = Sequence;
			new_sequence.StartColumn = StartColumn;
			new_sequence.StartRow = StartRow;
			new_sequence.Width = Width;
			new_sequence.StartSpot = StartSpot.Clone();
			new_sequence.EndSpot = EndSpot.Clone();
            new_sequence.cBuffer = cBuffer;

			return new_sequence;
		}
        
        /// <summary>
        /// The element must carry every attribute read here and a seq_text child. A missing one
        /// ends in NullReferenceException, and a non-numeric value ends in FormatException.
        /// </summary>
        public void ReadXML(XmlNode node)
        {
            Name = node.Attributes["name"].Value;
            StartRow = Convert.ToInt32(node.Attributes["start_row"].Value);
            StartColumn = Convert.ToInt32(node.Attributes["start_col"].Value);
            Width = Convert.ToInt32(node.Attributes["width"].Value);
            StartSpot = new Spot(Convert.ToInt32(node.Attributes["startspot_row"].Value), Convert.ToInt32(node.Attributes["startspot_col"].Value));
            EndSpot = new Spot(Convert.ToInt32(node.Attributes["endspot_row"].Value), Convert.ToInt32(node.Attributes["endspot_col"].Value));
            Sequence = node["seq_text"].InnerText;
        }
	}
}
