/*
 * Shows an assembly's component files as a tree for the user to pick from, and returns the picks
 * either to an open-file dialog or through two public fields. The load handler builds the tree
 * from root and configNameToData, tagging every node with a two-element string array holding a
 * file path and a configuration name. The selection handler enables Open only for nodes carrying
 * such a tag, and the OK handler reads those tags back. Double-clicking the designer's node runs
 * the same OK logic.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.TranslatorUtilities;
using OblaLio.Properties;
using DevComponents.AdvTree;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Assembly Browser form is launched during Readers only
    /// </summary>
    public partial class AssemblyBrowserForm : UIBaseForm
    {
        /// <summary>
        /// Set by okButton_Click only when no dialog is present and
        /// ApplicationHelper.Instance.IsDisco is true.
        /// </summary>
        public string SelectedFileName;
        public string SelectedConfigName;

        private readonly OpenFileDialogEx dialog;

        /// <summary>
        /// One entry per configuration: the configuration name, which is null or empty when there
        /// is none, and its components. A component's ParentId is -1 at top level; otherwise it is
        /// the index of its parent within the same list.
        /// </summary>
        private IList<Pair<string, List<TranUtil.DataArray>>> configNameToData;
        private string root;
        private readonly List<Node> pendingNodes = new List<Node>();

        private void AssemblyBrowserForm_Load(object sender, EventArgs e)
        {
            AssemblyTree.Nodes.Clear();
            ColumnHeader name = new ColumnHeader("Name");
            name.Width.Relative = 100;
            AssemblyTree.Columns.Add(name);

            AssemblyTree.Enabled = false;
            Node rootNode = new Node(Path.GetFileName(this.root));
            // Tag layout shared by every node: [0] is the file path and [1] is the configuration
            // name or null. okButton_Click reads this layout back.
            rootNode.Tag = new string[2] { this.root, null };

            foreach (Pair<string, List<TranUtil.DataArray>> configNameDataPair in this.configNameToData)
            {
                string configName = configNameDataPair.First;
                List<TranUtil.DataArray> data = configNameDataPair.Second;

                Node configNode = rootNode;
                // Without a configuration name, the components hang directly under the root node.
                if (!string.IsNullOrEmpty(configName))
                {
                    Node config = new Node(string.Format(Resources.Configuration, configName));
                    config.Tag = new string[2] { this.root, configName };
                    rootNode.Nodes.Add(config);
                    configNode = config;
                }
                if (data != null && data.Count != 0)
                {
                    // Creating all child nodes even for the ones without parents as I get an enumeration error here when trying to
                    // change the collection while iterating over all the elements.
                    List<Node> childNodes = new List<Node>();
                    foreach (TranUtil.DataArray dataArray in data)
                    {
                        string childNodeName = Path.GetFileName(dataArray.OriginalFile);
                        if (!string.IsNullOrEmpty(dataArray.ConfigName))
                        {
                            childNodeName = childNodeName + "   (" + dataArray.ConfigName + ")";
                        }
                        Node childNode = new Node(childNodeName);
                        childNode.Tag = new string[2] { dataArray.OriginalFile, dataArray.ConfigName };
                        childNodes.Add(childNode);
                    }
                    // Second pass: each component is attached either under its configuration node
                    // or under childNodes[ParentId]. This works whether the parent appears before
                    // or after the child in the list.
                    int i = 0;
                    foreach (TranUtil.DataArray dataArray in data)
                    {
                        Node childNode = childNodes[i];
                        if (dataArray.ParentId == -1)
                        {
                            configNode.Nodes.Add(childNode);
                        }
                        else
                        {
                            AddChildren(childNodes, ref childNode, dataArray.ParentId);
                        }
                        i++;
                    }
                }
            }
            AssemblyTree.Nodes.Add(rootNode);
            AssemblyTree.ExpandAll();
            AssemblyTree.Enabled = true;
        }

        /// <summary>
        /// Attaches n beneath the node at index parentId. parentId must be a valid index into
        /// nodes, or the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        private void AddChildren(List<Node> nodes, ref Node n, int parentId)
        {
            Node parent = nodes[parentId];
            parent.Nodes.Add(n); 
            nodes[parentId] = parent;
        }

        /// <summary>
        /// For SW-Addon files, both settings SelectedFileName &amp; SelectedConfigName gets set
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            HashSet<String> fileNames = new HashSet<string>();
            Dictionary<string, string> fileNameToConfigName = new Dictionary<string, string>();
            foreach (Node n in AssemblyTree.SelectedNodes)
            {
                string[] names = n.Tag as string[];
                string fileName = names[0];
                if (fileName != null)
                {
                    fileNames.Add(fileName);
                    // When two selected nodes share a file, such as the root and one of its
                    // configuration nodes, the later node's configuration is kept.
                    fileNameToConfigName[fileName] = names[1];
                }
            }

            //Case of SW-Addon
            if (fileNames.Count > 0)
            {
                // With a dialog, every distinct selected file is passed back together with its
                // configuration name. Otherwise only one file and its configuration are kept.
                if (dialog != null)
                {
                    dialog.CloseDialog(true, new Collection<string>(CollectionHelper.ToArray(fileNames)), fileNameToConfigName);
                }
                else if (ApplicationHelper.Instance.IsDisco)
                {
                    if (fileNames.Count > 0)
                    {
                        this.SelectedFileName = fileNames.First();
                        string configName;
                        if (fileNameToConfigName.TryGetValue(this.SelectedFileName, out configName))
                        {
                            this.SelectedConfigName = configName; 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes care of enabling the okay button
        /// </summary>
        private void advTree1_SelectionChanged(object sender, EventArgs e)
        {
            // Every node built in the load handler carries a string[] tag, so this check passes
            // for any of them and fails only when nothing is selected.
            this.okButton.Enabled = this.AssemblyTree.SelectedNode != null && this.AssemblyTree.SelectedNode.Tag is string[];
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {

        }

        private void node1_NodeDoubleClick(object sender, EventArgs e)
        {
            this.okButton_Click(sender, e);
        }
    }
}
