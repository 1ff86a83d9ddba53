/*
 * Reads and writes ribbon groups, each of which is a RibbonBar hosted in a RibbonPanel. Read first
 * calls CreateGroup, which either finds an existing bar by id or creates, positions and styles a
 * new one, and then applies attributes to both kinds. Read then optionally clears an existing
 * group and appends controls for each child node. For an existing group only, it asks
 * RibbonManager to resize the panel. The static group index is shared by all instances and gives
 * each new group the next TabIndex. Write emits a "group" element and recurses into the items
 * through WriteControl.
 */
using System;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Layout;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace OblaLio.Ribbon.V20
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonGroupXml : ItemXml
    {
        /// <summary>
        /// This is the spacing value that Write leaves out of the XML: a group whose ItemSpacing is
        /// 7 gets no itemSpacing attribute.
        /// </summary>
        private const int defaultGroupItemSpacing = 7;
        /// <summary>
        /// Shared by all instances and incremented before use. Starting from 0, the first new group
        /// gets TabIndex 1 and the next gets 2. The GroupIndex property lets callers read or reset
        /// the counter.
        /// </summary>
        static int groupIndex = 0;
        public static int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; }
        }

        public void Read(RibbonPanel panel, XmlNode node)
        {
            bool existing;
            RibbonBar group = CreateGroup(panel, node, out existing);
            string overwriteExisting = ReadAttribute(node,"overwriteExisting");
            // Items are cleared only for a group that already existed and only when
            // overwriteExisting is "true". Otherwise the children below are appended after the
            // group's current items.
            if (existing && EqualNames(overwriteExisting, "true"))
            {
                group.Items.Clear();
            }
            SubItemsCollection subItems = group.Items;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(subItems, childNode);
            }

            // Only a group that already existed triggers a panel resize, after its items have
            // changed; a newly created group skips this call.
            if (existing)
            {
                RibbonManager.Instance.ResizeRibbonPanelToFitContents(panel);
            }
        }

        private static RibbonBar CreateGroup(RibbonPanel panel, XmlNode node, out bool existing)
        {
            string id = ReadAttribute(node, "id");
            // When an item with this id is found and is a RibbonBar, no new bar is built. The
            // attributes read after the if-block are still applied to it.
            RibbonBar group = FindRibbonItem(id) as RibbonBar;
            if (group != null)
            {
                existing = true;
            }
            else
            {
                existing = false;

                string insertBefore = ReadAttribute(node, "insertBefore");

                // x ends up one less than the chosen left edge. Suppose bars sit at X 0, 120 and
                // 250. If insertBefore names the bar at 120, the scan stops with x = 119 and the
                // new group takes X 120. With no match, x becomes 250 and the new group takes X
                // 251. With no panel or no bars, x stays 0, which gives X 1.
                int x = 0;
                if (panel != null)
                {
                    foreach (Control control in panel.Controls)
                    {
                        RibbonBar bar = control as RibbonBar;
                        if (bar != null)
                        {
                            if (bar.Name == insertBefore)
                            {
                                x = bar.Location.X - 1;
                                break;
                            }
                            else
                            {
                                x = Math.Max(bar.Location.X, x);
                            }
                        }
                    }
                }
                group = new RibbonBar();
                group.Name = id;
                // Label and showOptionsButton are read only in this branch, so they have no effect
                // on a group that already exists.
                group.Text = ReadAttribute(node, "label");

                string optionsButtonString;
                optionsButtonString = ReadAttribute(node, "showOptionsButton");
                if (!string.IsNullOrEmpty(optionsButtonString))
                {
                    // Any value that EqualNames does not match with "true" hides the dialog
                    // launcher. An absent attribute leaves the RibbonBar default.
                    group.DialogLauncherVisible = EqualNames(optionsButtonString, "true");
                }

                if (panel != null)
                {
                    panel.Controls.Add(group);
                }
                group.Location = new Point(x + 1, 0);
                group.TabIndex = ++groupIndex;

                group.Name = id;
                group.Style = eDotNetBarStyle.Office2007;
                group.AutoOverflowEnabled = true;
                group.BackColor = Color.Transparent;
                group.HorizontalItemAlignment = eHorizontalItemsAlignment.Near;
                group.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                group.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                group.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
                group.UseSpecKeyTipsPositioning = true;
            }
            // From here on, attributes apply to new and existing groups alike.
            ReadCommandAttributes(node, group);


            string alignString = ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(alignString))
            {
                // A value that matches none of Top, Bottom or Middle leaves the alignment
                // unchanged, which for a new group is the Top set above.
                if (EqualNames(alignString, eVerticalItemsAlignment.Top))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
                else if (EqualNames(alignString, eVerticalItemsAlignment.Bottom))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
                else if (EqualNames(alignString, eVerticalItemsAlignment.Middle))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
            }

            int minWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            if (minWidth > 0)
            {
                // Only the width is constrained; the minimum height is 0.
                group.MinimumSize = new Size(minWidth, 0);
            }

            string itemSpacingString = ReadAttribute(node, "itemSpacing");
            if (!string.IsNullOrEmpty(itemSpacingString))
            {
                // Convert.ToInt32 throws FormatException for a non-numeric value such as "wide".
                group.ItemSpacing = Convert.ToInt32(itemSpacingString);
            }
            string layoutOrientationStr = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientationStr))
            {
                if (EqualNames(layoutOrientationStr, eOrientation.Vertical))
                {
                    group.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientationStr, eOrientation.Horizontal))
                {
                    group.LayoutOrientation = eOrientation.Horizontal;
                }
            }

            return group;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonBar item = (RibbonBar)component;
            using (new XmlWriteElement(writer, "group"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("label", item.Text);
                // Booleans and the orientation are written in lowercase, for example "true" and
                // "vertical".
                writer.WriteAttributeString("showOptionsButton", item.DialogLauncherVisible.ToString().ToLower());
                writer.WriteAttributeString("layoutOrientation", item.LayoutOrientation.ToString().ToLower());

                if (item.ItemSpacing != defaultGroupItemSpacing)
                {
                    writer.WriteAttributeString("itemSpacing",item.ItemSpacing.ToString());
                }

                
                WriteCommandAttributes(writer, item);

                foreach (BaseItem subItem in item.Items)
                {
                    WriteControl(writer, subItem);
                }
            }
        }
    }
}
