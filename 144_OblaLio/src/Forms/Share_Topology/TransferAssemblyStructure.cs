using System.Drawing;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.Forms.Share_Topology
{
    /// <summary>
    /// Shows the assembly structure the share topology transfer works on: the active design's root
    /// part and its components, each with the share topology type of its part. One instance, made
    /// again once disposed; Refresh reads the active window again.
    /// </summary>
    public class TransferAssemblyStructure : Form
    {
        private static TransferAssemblyStructure instance;

        private readonly TreeView treeView = new TreeView();
        private readonly Button refreshButton = new Button();

        public static void ShowForm(IWin32Window owner)
        {
            if (instance == null || instance.IsDisposed)
                instance = new TransferAssemblyStructure();
            instance.FillTree();
            if (!instance.Visible)
                instance.Show(owner);
            instance.Activate();
        }

        private TransferAssemblyStructure()
        {
            Text = "Transfer Assembly Structure";
            ClientSize = new Size(400, 500);
            refreshButton.Text = "Refresh";
            refreshButton.Dock = DockStyle.Bottom;
            refreshButton.Click += (sender, e) => FillTree();
            treeView.Dock = DockStyle.Fill;
            Controls.Add(treeView);
            Controls.Add(refreshButton);
        }

        private void FillTree()
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IDesignContext context = window != null ? window.GetActiveContext<IDesignContext>() : null;
            IPart rootPart = context != null ? context.RootPart : null;
            if (rootPart != null)
            {
                TreeNode rootNode = CreateNode(rootPart, rootPart);
                treeView.Nodes.Add(rootNode);
                rootNode.ExpandAll();
            }
            treeView.EndUpdate();
        }

        private static TreeNode CreateNode(IEvaluation named, IPart part)
        {
            var node = new TreeNode(string.Format("{0} ({1})", named.GetName(), part.ShareTopology)) { Tag = part };
            foreach (IComponent component in part.Components)
            {
                if (component.IsDeleted || component.Source == null)
                    continue;
                node.Nodes.Add(CreateNode(component, component.Source));
            }
            return node;
        }
    }
}
