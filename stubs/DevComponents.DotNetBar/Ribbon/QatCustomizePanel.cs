// Stand-in for DevComponents.DotNetBar.Ribbon.QatCustomizePanel (ribbon suite, no registry serves it): the panel that
// customizes the quick access toolbar: a list of categories, the commands of the chosen category, the toolbar's
// items, buttons that add and remove, and the placement check box.
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.Ribbon
{
    public class QatCustomizePanel : UserControl
    {
        public Label labelCategories = new Label { Dock = DockStyle.Top };
        public ComboBoxEx comboCategories = new ComboBoxEx { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        public ItemPanel itemPanelCommands = new ItemPanel { Dock = DockStyle.Left, Width = 200 };
        public ItemPanel itemPanelQat = new ItemPanel { Dock = DockStyle.Right, Width = 200 };
        public ButtonX buttonAddToQat = new ButtonX();
        public ButtonX buttonRemoveFromQat = new ButtonX();
        public CheckBoxX checkQatBelowRibbon = new CheckBoxX { Dock = DockStyle.Bottom };

        private RibbonControl ribbon;

        public QatCustomizePanel()
        {
            itemPanelCommands.LayoutOrientation = eOrientation.Vertical;
            itemPanelQat.LayoutOrientation = eOrientation.Vertical;
            Controls.AddRange(new Control[] { itemPanelCommands, buttonAddToQat, buttonRemoveFromQat, itemPanelQat, checkQatBelowRibbon, comboCategories, labelCategories });
            comboCategories.SelectedIndexChanged += (s, e) => LoadCommands();
            buttonAddToQat.Click += (s, e) => MoveSelected(itemPanelCommands, itemPanelQat, true);
            buttonRemoveFromQat.Click += (s, e) => MoveSelected(itemPanelQat, null, false);
        }

        /// <summary>The two lists share the width left of the add and remove buttons, which stand between them.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            int side = System.Math.Max(0, (ClientSize.Width - buttonAddToQat.Width - 16) / 2);
            itemPanelCommands.Width = itemPanelQat.Width = side;
            base.OnLayout(e);
            buttonAddToQat.Location = new System.Drawing.Point(itemPanelCommands.Right + 8, itemPanelCommands.Top + 8);
            buttonRemoveFromQat.Location = new System.Drawing.Point(buttonAddToQat.Left, buttonAddToQat.Bottom + 6);
        }

        /// <summary>Fills the panel from the ribbon: its tabs as categories, and the toolbar's items.</summary>
        public void LoadItems(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
            comboCategories.Items.Clear();
            foreach (RibbonTabItem tab in ribbon.Items.Cast<BaseItem>().OfType<RibbonTabItem>()) comboCategories.Items.Add(tab);
            itemPanelQat.Items.Clear();
            foreach (BaseItem item in ribbon.QuickToolbarItems)
            {
                if (item != null && !item.SystemItem) itemPanelQat.Items.Add(item.Copy());
            }
            checkQatBelowRibbon.Checked = ribbon.QatPositionedBelowRibbon;
            if (comboCategories.Items.Count > 0) comboCategories.SelectedIndex = 0;
        }

        private void LoadCommands()
        {
            itemPanelCommands.Items.Clear();
            if (!(comboCategories.SelectedItem is RibbonTabItem tab) || tab.Panel == null) return;
            foreach (Control control in tab.Panel.Controls)
            {
                if (!(control is ItemControl bar)) continue;
                foreach (BaseItem item in bar.Items)
                {
                    if (item != null && item.CanCustomize && !string.IsNullOrEmpty(item.Name)) itemPanelCommands.Items.Add(item.Copy());
                }
            }
            itemPanelCommands.RecalcLayout();
        }

        private static void MoveSelected(ItemPanel from, ItemPanel to, bool copy)
        {
            foreach (BaseItem item in from.Items.ToArray())
            {
                if (!(item is ButtonItem b) || !b.Checked) continue;
                if (to != null) to.Items.Add(copy ? item.Copy() : item);
                if (!copy) from.Items.Remove(item);
            }
            from.RecalcLayout();
            to?.RecalcLayout();
        }
    }
}
