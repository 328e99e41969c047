/*
 * Tree node that records whether its child folder nodes have been loaded, so the form fills each
 * node at most once.
 */
using System.Windows.Forms;

namespace FolderSizeExplorer
{
    public class CTreeNodeEx : TreeNode
    {
        private bool isSubFoldersAdded = false;
        public CTreeNodeEx(string text) : base(text)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            isSubFoldersAdded = false;
        }

        public bool SubFoldersAdded {
			get { return this.isSubFoldersAdded; }
			set { this.isSubFoldersAdded = value; }
		}
    }
}
