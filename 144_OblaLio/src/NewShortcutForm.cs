/*
 * Lets the user pick a command from a grouped, filterable drop-down and bind it to a mnemonic or
 * key shortcut typed into the embedded ShortcutKeyControl. On load the ShortcutHelper dictionaries
 * are rebuilt with CustomShortcuts merged in. The drop-down is then bound to rows from
 * GetTreeItems, popular commands first and ribbon commands second. Typing in the filter box
 * rebinds it with matching rows ranked by SortResults, and picking a row shows that command's
 * current binding in lblCurrent. Assign confirms overwrites using that label and the control's
 * UsedByCommandName, and the caller reads CommandName, Mnemonic and Shortcut after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio
{
    public partial class NewShortcutForm : Form
    {
        public NewShortcutForm()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Id of the selected command, or an empty string while nothing is selected (SelectedIndex
        /// of -1).
        /// </summary>
        public string CommandName
        {
            get
            {
                if (cmbCommands.SelectedIndex >= 0)
                {
                    return GetSelectedCommandItem(cmbCommands.SelectedValue).Id;
                }
                return string.Empty;
            }
        }

        public char Mnemonic
        {
            get { return shortcutKeyControl.Mnemonic; }
        }

        public Keys Shortcut
        {
            get { return shortcutKeyControl.Shortcut; }
        }

        /// <summary>
        /// HasMnemonic and HasShortcut come straight from the key control, which never reports both
        /// as true.
        /// </summary>
        public bool HasMnemonic
        {
            get { return shortcutKeyControl.HasMnemonic; }
        }

        public bool HasShortcut
        {
            get { return shortcutKeyControl.HasShortcut; }
        }

        /// <summary>
        /// Custom bindings merged into the command dictionaries by the Load handler, which reads
        /// this property once, so it must be set before the form is shown.
        /// </summary>
        public ShortcutList CustomShortcuts { get; set; }

        #endregion Properties

        #region Event Handlers

        private void NewShortcutForm_Load(object sender, EventArgs e)
        {
            // The dictionaries are rebuilt first because ResetComboTree reads the command arrays
            // from them, and the key control and the Search calls look keys up in them.
            ShortcutHelper.InitializeCommandDictionaries();
            ShortcutHelper.AddCustomShortcutsToCommandDictionaries(CustomShortcuts);

            ResetComboTree();

            // These handlers hide and refresh the tooltip for the drop-down's inner tree.
            cmbCommands.PopupClose += cmbCommands_PopupClose;
            cmbCommands.AdvTree.NodeMouseHover += AdvTree_NodeMouseHover;
            
            lblCurrent.Text = string.Empty;
            // Assign starts disabled unless the key control already holds a value;
            // shortcutKeyControl_ShortcutKeysChanged keeps it in step afterwards.
            btnAssign.Enabled = shortcutKeyControl.HasMnemonic || shortcutKeyControl.HasShortcut;
            DoubleBuffered = true;
            shortcutKeyControl.ShortcutKeysChanged += shortcutKeyControl_ShortcutKeysChanged;
        }

        /// <summary>
        /// Rebinds the full, unfiltered list: every popular command followed by every ribbon
        /// command.
        /// </summary>
        private void ResetComboTree()
        {
            // get the tree items in sorted order
            IEnumerable<ComboTreeItem> treeItems = GetTreeItems(ShortcutHelper.PopularCommandArray, ShortcutHelper.CommandArray);
            // set the combo tree control data/settings from the data
            InitializeComboTreeData(treeItems);
        }

        /// <summary>
        /// Binding grouped by GroupingNode makes the control create one header node per TreeGroup,
        /// with the rows as its children. Header text comes from nodeTextDict through the group of
        /// each header's first child. A header whose group has no entry, or whose first child is
        /// not a ComboTreeItem, throws.
        /// </summary>
        private void InitializeComboTreeData(IEnumerable<ComboTreeItem> treeItems)
        {
            // initialize the combo tree control with data
            cmbCommands.GroupingMembers = "GroupingNode";
            cmbCommands.DisplayMembers = "Image,DisplayName";
            cmbCommands.ValueMember = "CommandItem";
            cmbCommands.DataSource = treeItems;
            cmbCommands.ColumnsVisible = false;
            cmbCommands.GridColumnLines = false;
            cmbCommands.ButtonDropDown.Visible = true;

            // set up a bold font for the combotree group nodes
            Font oldGroupNodeFont = groupNodeFont;
            // A new bold font is made on each rebind, and the previous one is disposed only after
            // the new style holds the replacement.
            groupNodeFont = new Font(cmbCommands.Font, FontStyle.Bold);
            cmbCommands.GroupNodeStyle = new ElementStyle();
            cmbCommands.GroupNodeStyle.Font = groupNodeFont;
            if (oldGroupNodeFont != null)
            {
                oldGroupNodeFont.Dispose();
            }
            // Only nodes with children are group headers; leaf rows keep their bound text.
            for (int i = 0; i < cmbCommands.Nodes.Count; i++)
            {
                if (cmbCommands.Nodes[i].HasChildNodes)
                {
                    ComboTreeItem childItem = cmbCommands.Nodes[i].Nodes[0].DataKey as ComboTreeItem;
                    if (childItem != null)
                    {
                        string groupText;
                        if (nodeTextDict.TryGetValue(childItem.GroupingNode, out groupText))
                        {
                            cmbCommands.Nodes[i].Text = groupText;
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException(string.Format("No node text for node with grouping of {0}", childItem.GroupingNode));
                        }
                    }
                    else
                    {
                        throw new NullReferenceException(string.Format("Node {0} is not a ComboTreeItem", i));
                    }
                }
            }

            // Column 0 shows Image and column 1 shows DisplayName, in the order given in
            // DisplayMembers.
            cmbCommands.Columns[0].Width.AutoSize = true;
            cmbCommands.Columns[1].Width.AutoSize = true;
        }

        /// <summary>
        /// Clearing lastTipItem makes the first command hover after reopening show its tip again.
        /// </summary>
        private void cmbCommands_PopupClose(object sender, EventArgs e)
        {
            tipComboItem.Hide(cmbCommands);
            lastTipItem = null;
        }

        /// <summary>
        /// Last command row whose tip was shown, so repeated hover events on the same row do not
        /// show it again.
        /// </summary>
        private ComboTreeItem lastTipItem = null;
        /// <summary>
        /// Set after a group header tip is shown, forcing the next command hover to show its own
        /// tip.
        /// </summary>
        private bool needTip = false;
        /// <summary>
        /// Bold font for header nodes, owned by this form and replaced on each rebind.
        /// </summary>
        private Font groupNodeFont = null;
        /// <summary>
        /// Header captions by group; a missing entry makes InitializeComboTreeData throw.
        /// </summary>
        private Dictionary<TreeGroup, string> nodeTextDict = new Dictionary<TreeGroup, string>
        {
            { TreeGroup.Popular, Properties.Resources.NewShortcutFormOptionsPopularCommandsText },
            { TreeGroup.Ribbon, Properties.Resources.NewShortcutFormOptionsRibbonCommandsText },
        };
        /// <summary>
        /// Tooltip bodies for group headers, looked up in AdvTree_NodeMouseHover.
        /// </summary>
        private Dictionary<TreeGroup, string> nodeHintDict = new Dictionary<TreeGroup, string>
        {
            { TreeGroup.Popular, Properties.Resources.NewShortcutFormPopularCommandsHint },
            { TreeGroup.Ribbon, Properties.Resources.NewShortcutFormRibbonCommandsHint },
        };
        private void AdvTree_NodeMouseHover(object sender, TreeNodeMouseEventArgs e)
        {
            Node nodeHover = e.Node;
            if (nodeHover == null)
            {
                return;
            }

            // The tip sits below and to the right of the pointer: with a 32 by 32 cursor, a hover
            // at (100, 40) places it at (116, 88).
            Point location = new Point
            {
                X = e.X + (Cursor.Size.Width / 2),
                Y = e.Y + Cursor.Size.Height + (Cursor.Size.Height / 2),
            };

            // if the node has no data key then the hover is not on a command
            ComboTreeItem tip = nodeHover.DataKey as ComboTreeItem;
            // A node with no DataKey is a group header. Its hint comes from nodeHintDict through
            // the group of its first child; a header without one shows an empty tip.
            if (tip == null)
            {
                // the combo tree does not offer a property to give the text if the parent node is highlighted
                // if no text is provided then the arrow will be placed approximately in the center of the destination node.
                // that wouldn't be as easy see so we will override the tool tip text
                string commandName = string.Empty;
                string tipText = string.Empty;
                ComboTreeItem groupChild = nodeHover.HasChildNodes ? nodeHover.Nodes[0].DataKey as ComboTreeItem : null;
                string groupHint;
                if (groupChild != null && nodeHintDict.TryGetValue(groupChild.GroupingNode, out groupHint))
                {
                    commandName = nodeHover.Text;
                    tipText = groupHint;
                }

                tipComboItem.ToolTipTitle = commandName;
                tipComboItem.SetToolTip(cmbCommands, tipText);
                tipComboItem.Show(tipText, cmbCommands, location);
                needTip = true;
                lastTipItem = null;
            }
            else
            {
                // A command row shows its path as the title and its hint as the body, but only
                // when the row changed or a header tip was showing before.
                if (tip != lastTipItem || needTip)
                {
                    tipComboItem.ToolTipTitle = tip.CommandItem.Path;
                    tipComboItem.SetToolTip(cmbCommands, tip.CommandItem.Hint);
                    tipComboItem.Show(tip.CommandItem.Hint, cmbCommands, location);
                    lastTipItem = tip;
                    needTip = false;
                }
            }
        }

        private void shortcutKeyControl_ShortcutKeysChanged(object sender, System.EventArgs e)
        {
            btnAssign.Enabled = shortcutKeyControl.HasMnemonic || shortcutKeyControl.HasShortcut;
        }

        /// <summary>
        /// btnAssign has DialogResult OK, so the dialog closes after this handler unless it sets
        /// DialogResult to None. There are two Yes/No prompts, each defaulting to No. The first
        /// appears when the entered key is already bound to another command, the second when the
        /// selected command already has a binding shown in lblCurrent.
        /// </summary>
        private void btnAssign_Click(object sender, EventArgs e)
        {
            CommandItem selectedItem = GetSelectedCommandItem(cmbCommands.SelectedValue);
            if (!string.IsNullOrEmpty(shortcutKeyControl.UsedByCommandName))
            {
                string message = string.Format(Properties.Resources.CustomShortcutsOverwriteShortcutWarning,
                    shortcutKeyControl.UsedByCommandName,
                    selectedItem != null ? selectedItem.FullName : string.Empty);
                if (MessageBox.Show(this, message, Application.Name, MessageBoxButtons.YesNo, 
                    MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // None keeps the dialog open so another key can be entered, and the second
                    // prompt is skipped.
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            // Ask user before overwriting an existing shortcut.
            if (!string.IsNullOrEmpty(lblCurrent.Text))
            {
                string message = string.Format(Properties.Resources.CustomShortcutsReplaceShortcutWarning,
                    ((CommandItem)cmbCommands.SelectedValue).FullName);
                if (MessageBox.Show(this, message, Application.Name, MessageBoxButtons.YesNo,
                    MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    DialogResult = DialogResult.None;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Do nothing.  Let the dialog close.
        }

        /// <summary>
        /// An empty filter restores the full list. Otherwise each command array is filtered by a
        /// case-insensitive substring match on FullName and ranked by SortResults. The drop-down is
        /// rebound even when nothing matches, which leaves it empty.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            string filterText = txtFilter.Text;
            ComboTreeItem[] treeItems = null;
            if (!string.IsNullOrEmpty(filterText))
            {
                // filter the popular commands using a linq query
                IEnumerable<CommandItem> queryPopular = from command in OblaLio.UICommands.ShortcutHelper.PopularCommandArray
                                                        where command.FullName.ToLowerInvariant().Contains(filterText.ToLowerInvariant())
                                                        orderby command.FullName
                                                        select command;
                queryPopular = queryPopular.Distinct();

                // filter the ribbon commands the same way
                IEnumerable<CommandItem> queryRibbons = from command in OblaLio.UICommands.ShortcutHelper.CommandArray
                                                        where command.FullName.ToLowerInvariant().Contains(filterText.ToLowerInvariant())
                                                        orderby command.FullName
                                                        select command;
                queryRibbons = queryRibbons.Distinct();

                // sort the commands by their full name with priority on beginning matches, then contains, then ends with
                CommandItem[] resultsPopular = SortResults(queryPopular, filterText);
                CommandItem[] resultsRibbon = SortResults(queryRibbons, filterText);

                // convert the sorted commands into tree items to be used in the drop down
                treeItems = GetTreeItems(resultsPopular, resultsRibbon).ToArray();
                if (treeItems.Any())
                {
                    // no message needed, we have results
                    InitializeComboTreeData(treeItems);
                    // With matches, the selection is placed at the end of the typed text; with
                    // none, the whole text is selected so the next keystroke replaces it.
                    txtFilter.Select(filterText.Length, 1);
                }
                else
                {
                    InitializeComboTreeData(treeItems);
                    txtFilter.Select(0, txtFilter.TextLength);
                }
            }
            else
            {
                ResetComboTree();
            }
        }

        /// <summary>
        /// The selection may be bound either as a CommandItem or as a whole ComboTreeItem row; the
        /// method returns null if it is neither.
        /// </summary>
        private CommandItem GetSelectedCommandItem(object p)
        {
            CommandItem item = cmbCommands.SelectedValue as CommandItem;
            if (item == null)
            {
                ComboTreeItem treeItem = cmbCommands.SelectedValue as ComboTreeItem;
                if (treeItem != null)
                {
                    item = treeItem.CommandItem;
                }
            }
            return item;
        }

        // this class represents a row in the combo drop down
        class ComboTreeItem
        {
            /// <summary>
            /// GroupingNode picks the header a row falls under, DisplayName and Image fill the two
            /// visible columns, and CommandItem is the bound value.
            /// </summary>
            public TreeGroup GroupingNode { get; set; }
            public string DisplayName { get; set; }
            public Image Image { get; set; }
            public CommandItem CommandItem { get; set; }
        }
        /// <summary>
        /// Header groups; nodeTextDict and nodeHintDict each need an entry for every value.
        /// </summary>
        private enum TreeGroup
        {
            Popular,
            Ribbon,
        }
        /// <summary>
        /// Rows keep input order, popular results before ribbon results, and a command present in
        /// both inputs gets a row in each group.
        /// </summary>
        private static IEnumerable<ComboTreeItem> GetTreeItems(IEnumerable<CommandItem> popularResults, IEnumerable<CommandItem> ribbonResults)
        {
            List<ComboTreeItem> treeItems = new List<ComboTreeItem>();
            foreach (var result in popularResults)
            {
                treeItems.Add(new ComboTreeItem
                {
                    GroupingNode = TreeGroup.Popular,
                    DisplayName = result.FullName,
                    Image = result.Image,
                    CommandItem = result
                });
            }
            foreach (var result in ribbonResults)
            {
                treeItems.Add(new ComboTreeItem
                {
                    GroupingNode = TreeGroup.Ribbon,
                    DisplayName = result.FullName,
                    Image = result.Image,
                    CommandItem = result
                });
            }
            return treeItems;
        }

        /// <summary>
        /// Matches are ranked in three buckets: names starting with the filter, then names
        /// containing it elsewhere, then names ending with it. The ends-with test runs before the
        /// contains test. With filter "copy", "Copy Format" is starts-with, "Paste and Copy" is
        /// ends-with and "Recopy All" is contains, giving Copy Format, Recopy All, Paste and Copy.
        /// A name equal to the filter counts as starts-with, and each bucket keeps the query's
        /// alphabetical order.
        /// </summary>
        private CommandItem[] SortResults(IEnumerable<CommandItem> query, string filterText)
        {
            // any string can contain multiple of our find matches
            // we favor ones that start with the string first, then those that contain, then those that end with
            // make a list for each category
            List<CommandItem> sortedCommandItems = new List<CommandItem>();
            List<CommandItem> startsWithResults = new List<CommandItem>();
            List<CommandItem> containsResults = new List<CommandItem>();
            List<CommandItem> endsWithResults = new List<CommandItem>();

            // sort
            string filterLower = filterText.ToLowerInvariant();
            foreach (var result in query)
            {
                string resultLower = result.FullName.ToLowerInvariant();

                if (resultLower.StartsWith(filterLower))
                {
                    startsWithResults.Add(result);
                }
                else if (resultLower.EndsWith(filterLower))
                {
                    endsWithResults.Add(result);
                }
                else if (resultLower.Contains(filterLower))
                {
                    containsResults.Add(result);
                }
            }

            // combine
            sortedCommandItems.AddRange(startsWithResults);
            sortedCommandItems.AddRange(containsResults);
            sortedCommandItems.AddRange(endsWithResults);

            // return
            return sortedCommandItems.ToArray();
        }

        /// <summary>
        /// Any open tip is cleared first. A null value blanks lblCurrent, and a value that yields
        /// no CommandItem throws.
        /// </summary>
        private void cmbCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            tipComboItem.RemoveAll();
            tipComboItem.Hide(cmbCommands);
            lastTipItem = null;
            if (cmbCommands.SelectedValue == null)
            {
                lblCurrent.Text = string.Empty;
                return;
            }

            CommandItem item = GetSelectedCommandItem(cmbCommands.SelectedValue);
            if (item == null)
            {
                throw new InvalidCastException("Unable to get CommandItem from SelectedValue.");
            }

            string commandName = item.Id;
            if (!string.IsNullOrEmpty(commandName))
            {
                string shortcut = string.Empty;
                //the assumption here is that a shortcut ( not a mnemonic ) can't exist if a mnemonic has been assiged so we can break early
                if (!ShortcutHelper.SearchMnemonics(commandName, out shortcut))
                {
                    ShortcutHelper.SearchShortcuts(commandName, out shortcut);
                }
                // lblCurrent receives the mnemonic if one is found, otherwise whatever
                // SearchShortcuts returns; btnAssign_Click treats any non-empty text as an
                // existing binding.
                lblCurrent.Text = shortcut;
            }
            else
            {
                lblCurrent.Text = string.Empty;
            }
        }

        /// <summary>
        /// Clearing the text fires txtFilter_TextChanged, which restores the full list.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtFilter.Text = string.Empty;
        }

        #endregion Event Handlers
    }
}
