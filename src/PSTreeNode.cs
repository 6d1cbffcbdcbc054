/*
 * A tree node carrying two integer tags, Type and ID, alongside its display text; each constructor
 * sets whichever of them it is given and leaves the rest at zero.
 */
using System;
using System.Windows.Forms;

namespace ValnoNo
{
    public class PSTreeNode : TreeNode
    {
        public int ID;
        public int Type;

        public PSTreeNode(String name)
        {
            this.Text = name;
        }
        public PSTreeNode(String name, int type)
        {
            this.Type = type;
            this.Text = name;
        }
        public PSTreeNode(String name, int type, int id)
        {
            this.Type = type;
            this.ID = id;
            this.Text = name;
        }
    }
}
