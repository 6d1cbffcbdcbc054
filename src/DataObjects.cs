/*
 * Holds three untyped lists of frames, slides and sequences. Add appends only to ListFrames, the
 * other two lists are reached through their public fields, and Clear empties all three together.
 */
using System.Collections;

/*
  This class manages: frames, slides, and sequences.
*/

namespace ValnoNo
{
    public class DataObjects
    {
        public ArrayList ListFrames;
        public ArrayList ListSlides;
        public ArrayList ListSequences;

        public DataObjects()
        {
            ListFrames = new ArrayList();
            ListSlides = new ArrayList();
            ListSequences = new ArrayList();
        }

        public void Add(DrawingObject frame)
        {
            ListFrames.Add(frame);
        }

        public void Clear()
        {
            ListFrames.Clear();
            ListSlides.Clear();
            ListSequences.Clear();
        }		
    }
}
