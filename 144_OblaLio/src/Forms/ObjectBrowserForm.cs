using System.Drawing;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.Forms
{
    /// <summary>
    /// Debug window that browses the object tree of the active window's object: each node an object
    /// (its kind), its children shown when it is expanded. One instance, made again once disposed;
    /// Refresh reads the active window again.
    /// </summary>
    public class ObjectBrowserForm : Form
    {
        private static ObjectBrowserForm instance;

        private readonly TreeView treeView = new TreeView();
        private readonly Button refreshButton = new Button();

        public static void ShowForm(IWin32Window owner)
        {
            if (instance == null || instance.IsDisposed)
                instance = new ObjectBrowserForm();
            instance.FillTree();
            if (!instance.Visible)
                instance.Show(owner);
            instance.Activate();
        }

        private ObjectBrowserForm()
        {
            Text = "Object Browser";
            ClientSize = new Size(400, 500);
            refreshButton.Text = "Refresh";
            refreshButton.Dock = DockStyle.Bottom;
            refreshButton.Click += (sender, e) => FillTree();
            treeView.Dock = DockStyle.Fill;
            treeView.BeforeExpand += treeView_BeforeExpand;
            Controls.Add(treeView);
            Controls.Add(refreshButton);
        }

        private void FillTree()
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IEvaluation root = window == null ? null : window.Object;
            if (root != null)
                treeView.Nodes.Add(CreateNode(root));
            treeView.EndUpdate();
        }

        private static TreeNode CreateNode(IEvaluation eval)
        {
            var node = new TreeNode(eval.GetType().Name) { Tag = eval };
            // A placeholder child lets the node expand; its children are read when it does.
            node.Nodes.Add(new TreeNode());
            return node;
        }

        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            var eval = e.Node.Tag as IEvaluation;
            if (eval == null || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
                return;
            e.Node.Nodes.Clear();
            foreach (IEvaluation child in eval.GetChildren<IEvaluation>())
            {
                if (!child.IsDeleted)
                    e.Node.Nodes.Add(CreateNode(child));
            }
        }
    }
}
