/*
 * Pairs a tree node with a string key so both travel as one object.
 */
using System.Windows.Forms;

namespace Trees
{
    public class NodeTag
    {
        public TreeNode Node;
        public string Key;

        public NodeTag(TreeNode node, string key)
        {
            Node = node;
            Key = key;
        }
    }
}
