using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace PSTSplitter
{
    /// <summary>
    /// One folder of the source store and the tree node whose check box decides whether it is copied.
    /// </summary>
    public class PSTFolderInfo
    {
        public FolderInfo folderInfo;
        public TreeNode treeNode;
    }
}
