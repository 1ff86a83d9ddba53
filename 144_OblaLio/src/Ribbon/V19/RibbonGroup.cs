/*
 * Reads ribbon layout XML into DotNetBar items for mini toolbars, tool-options panels, ribbon
 * groups and ribbon tab groups, and writes ribbon groups and tab groups back to XML. The
 * panel-group, ribbon-group and tab-group readers look up an existing item by id and reuse it,
 * creating and styling a new one only when none is found, then apply command attributes and pass
 * child nodes to the base class ReadControl. PanelXml hands each group child to a new
 * PanelGroupXml. RibbonGroupXml keeps a static counter, shared by every reader, that numbers the
 * tab order of newly created groups.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using DevComponents.DotNetBar;
#endregion

namespace OblaLio.Ribbon.V19
{
    using IComponent = System.ComponentModel.IComponent;
    internal class MiniToolbarXml : ItemXml
    {
        /// <summary>
        /// Only the values matching Vertical or Horizontal change the container's orientation; a
        /// missing or unrecognized value keeps the current one, and every child node is then read
        /// into the container's sub-items.
        /// </summary>
        public void Read(UserInterface.XmlMiniToolbar miniToolbar, XmlNode node)
        {
            string layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Vertical;
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Horizontal;
            }
            SubItemsCollection list = miniToolbar.ItemContainer.SubItems;
            foreach (XmlNode control in node.ChildNodes)
                ReadControl(list, control);
        }
    }

    internal class PanelGroupXml : ItemXml
    {
        public void Read(UserInterface.XmlToolOptionsPanel panel, XmlNode node)
        {
            UserInterface.DynamicToolOptionsPanelGroup group = CreateGroupControl(panel, node);
            SubItemsCollection list = group.SubItems;
            foreach (XmlNode control in node.ChildNodes)
                ReadControl(list, control);
        }

        static UserInterface.DynamicToolOptionsPanelGroup CreateGroupControl(UserInterface.XmlToolOptionsPanel panel, XmlNode node)
        {
            string id = ReadAttribute(node, "id");
            // A group with this id is reused, so two nodes with the same id put their children
            // into one group instead of creating a duplicate.
            UserInterface.DynamicToolOptionsPanelGroup group = panel.FindGroup(id);
            if (group == null)
            {
                group = new UserInterface.XmlToolOptionsPanelGroup();
                group.Name = id;
                panel.AddGroup(group);
            }
            // Command attributes are applied to reused groups as well, so a later node can change
            // an existing group's command settings.
            ReadCommandAttributes(node, group);
            return group;
        }
    }

    internal class PanelXml : ItemXml
    {
        public void Read(UserInterface.XmlToolOptionsPanel panel, XmlNode node)
        {
            foreach (XmlNode control in node.ChildNodes)
                ReadGroup(panel, control);
        }

        static void ReadGroup(UserInterface.XmlToolOptionsPanel panel, XmlNode node)
        {
            // Only children named "group" are read; comments, text and any other element are
            // skipped.
            if (EqualNames(node.Name, "group"))
            {
                PanelGroupXml xml = new PanelGroupXml();
                xml.Read(panel, node);
            }
        }
    }

    public class RibbonGroupXml : ItemXml
    {
        /// <summary>
        /// Static, so the count continues across all RibbonGroupXml instances and all layout reads
        /// until reset through GroupIndex.
        /// </summary>
        static int groupIndex = 0;

        /// <summary>
        /// Write leaves out itemSpacing when it equals this value.
        /// </summary>
        private const int defaultGroupItemSpacing = 7;

        public static int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; }
        }

        public void Read(RibbonPanel panel, XmlNode node)
        {
            bool existing;
            RibbonBar group = CreateGroup(panel, node, out existing);
            // overwriteExisting only matters for a group that already existed; its items are
            // cleared before the new children are read, otherwise the children are appended to the
            // current items.
            if (existing && EqualNames(ReadAttribute(node, "overwriteExisting"), "true"))
                group.Items.Clear();
            SubItemsCollection list = group.Items;
            foreach (XmlNode control in node.ChildNodes)
                ReadControl(list, control);
            // Only reused groups trigger a resize of the panel here; newly created groups are not
            // resized by this method.
            if (existing)
                RibbonManager.Instance.ResizeRibbonPanelToFitContents(panel);
        }

        static RibbonBar CreateGroup(RibbonPanel panel, XmlNode node, out bool existing)
        {
            string id = ReadAttribute(node, "id");
            // A found group keeps its location, name, label, styling and panel; only the command,
            // alignment, width, spacing and orientation attributes below are reapplied.
            RibbonBar group = FindRibbonItem(id) as RibbonBar;
            if (group != null)
                existing = true;
            else
            {
                existing = false;
                string insertBeforeId = ReadAttribute(node, "insertBefore");
                // lastGroupColumn ends one less than the X of the insertBefore group, or the
                // largest X seen before it; with no match, groups at X 0 and 150 give 150 and the
                // new group is placed at X 151.
                int lastGroupColumn = 0;
                if (panel != null)
                {
                    foreach (Control item in panel.Controls)
                    {
                        RibbonBar ribbonBar = item as RibbonBar;
                        if (ribbonBar != null)
                        {
                            if (ribbonBar.Name == insertBeforeId)
                            {
                                // For example an insertBefore group at X 200 gives 199, so the new
                                // group is placed at X 200, the same column as that group.
                                lastGroupColumn = ribbonBar.Location.X - 1;
                                break;
                            }
                            lastGroupColumn = Math.Max(ribbonBar.Location.X, lastGroupColumn);
                        }
                    }
                }
                group = new RibbonBar();
                group.Name = id;
                group.Text = ReadAttribute(node, "label");
                string showOptionsButton = ReadAttribute(node, "showOptionsButton");
                if (!string.IsNullOrEmpty(showOptionsButton))
                    group.DialogLauncherVisible = EqualNames(showOptionsButton, "true");
                // With a null panel the group is still created and configured but not added to any
                // control.
                if (panel != null)
                    panel.Controls.Add(group);
                group.Location = new Point(lastGroupColumn + 1, 0);
                // The shared counter is incremented before use, so with the counter at 0 the first
                // new group gets TabIndex 1.
                group.TabIndex = groupIndex = groupIndex + 1;
                group.Name = id;
                group.Style = eDotNetBarStyle.OfficeMobile2014;
                group.AutoOverflowEnabled = true;
                group.BackColor = Color.Transparent;
                group.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                // We want the items to be centered by default,
                // but we must be allowed to disable the centering for the
                // right tab (Files)
                group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                // Anchoring to top and bottom lets the group follow the panel's height while
                // keeping its left position.
                group.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                group.LicenseKey = "<DOTNETBAR_LICENSE_KEY>";
                // Fixes keytips positions which were pushed in to the next column.
                group.UseSpecKeyTipsPositioning = true;
            }
            ReadCommandAttributes(node, group);
            // A recognized verticalAlign replaces the Middle default set for new groups; a missing
            // or unrecognized value leaves the current alignment.
            string verticalAlign = ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
            }
            // Only a positive minimumWidth is applied, since a missing attribute yields -1; the
            // height part stays 0.
            int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            if (minimumWidth > 0)
                group.MinimumSize = new Size(minimumWidth, 0);
            string itemSpacing = ReadAttribute(node, "itemSpacing");
            // Convert.ToInt32 throws a FormatException for text that is not an integer, for
            // example "7px".
            if (!string.IsNullOrEmpty(itemSpacing))
                group.ItemSpacing = Convert.ToInt32(itemSpacing);
            string layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                    group.LayoutOrientation = eOrientation.Vertical;
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                    group.LayoutOrientation = eOrientation.Horizontal;
            }
            return group;
        }

        /// <summary>
        /// The component must be a RibbonBar; any other type throws an InvalidCastException at the
        /// cast.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonBar group = (RibbonBar)component;
            using (XmlWriteElement writeGroup = new XmlWriteElement(writer, "group"))
            {
                writer.WriteAttributeString("id", group.Name);
                writer.WriteAttributeString("label", group.Text);
                // Written in lower case, for example "true" or "false".
                writer.WriteAttributeString("showOptionsButton",
                                            group.DialogLauncherVisible.ToString().ToLower());
                // The enum name is lower-cased, for example "vertical" for eOrientation.Vertical.
                writer.WriteAttributeString("layoutOrientation",
                                            group.LayoutOrientation.ToString().ToLower());
                if (group.ItemSpacing != defaultGroupItemSpacing)
                {
                    writer.WriteAttributeString("itemSpacing",
                                                group.ItemSpacing.ToString());
                }
                
                WriteCommandAttributes(writer, group);
                // Each item of the group is written as a child element after the group's own
                // attributes.
                foreach (BaseItem item in group.Items)
                    WriteControl(writer, item);
            }
        }
    }

    public class RibbonTabGroupXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            CreateTabGroup(node);
        }

        static RibbonTabItemGroup CreateTabGroup(XmlNode node)
        {
            string id = ReadAttribute(node, "id");
            // The styling and the addition to the ribbon's TabGroups happen only when no tab group
            // with this id exists, so a repeated read does not add it twice.
            RibbonTabItemGroup tabGroup = FindRibbonItem(id) as RibbonTabItemGroup;
            if (tabGroup == null)
            {
                tabGroup = new RibbonTabItemGroup();
                tabGroup.Name = id;
                #region Dot Net Bar Stuff
				tabGroup.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(109)))), ((int)(((byte)(148)))));
				tabGroup.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))));
				tabGroup.Style.BackColorGradientAngle = 90;
				tabGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
				tabGroup.Style.BorderBottomWidth = 1;
				tabGroup.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(58)))), ((int)(((byte)(59)))));
				tabGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
				tabGroup.Style.BorderLeftWidth = 1;
				tabGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
				tabGroup.Style.BorderRightWidth = 1;
				tabGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
				tabGroup.Style.BorderTopWidth = 1;
				tabGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
				tabGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
				tabGroup.Style.TextColor = System.Drawing.Color.White;
				tabGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
				tabGroup.Style.TextShadowColor = System.Drawing.Color.Black;
				tabGroup.Style.TextShadowOffset = new System.Drawing.Point(1, 1);
                #endregion
                RibbonManager.Instance.RibbonControl.TabGroups.Add(tabGroup);
            }
            // The title and command attributes are applied on every read, so a later node with the
            // same id overwrites the label of an existing tab group.
            tabGroup.GroupTitle = ReadAttribute(node, "label");
            ReadCommandAttributes(node, tabGroup);
            return tabGroup;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            // The component must be a RibbonTabItemGroup, otherwise the cast throws an
            // InvalidCastException.
            RibbonTabItemGroup group = (RibbonTabItemGroup) component;
            // The id, label and command attributes are written; the styling is not.
            using (XmlWriteElement writeGroup = new XmlWriteElement(writer, "tabGroup"))
            {
                writer.WriteAttributeString("id", group.Name);
                writer.WriteAttributeString("label", group.GroupTitle);
                WriteCommandAttributes(writer, group);
            }
        }
    }
}
