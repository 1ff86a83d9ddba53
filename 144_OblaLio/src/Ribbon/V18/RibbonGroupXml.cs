/*
 * Builds and saves ribbon groups, which are RibbonBar controls inside a ribbon panel. Read looks a
 * group up by id and either extends the existing one, optionally clearing it first, or creates a
 * new bar placed from the positions of sibling groups. Node attributes are then applied and each
 * child node is read into the group's Items. A static counter shared by all instances numbers the
 * tab order of newly created groups. Write emits the group element with its attributes and
 * recurses into its items.
 */
using System;
using System.Xml;

namespace OblaLio.Ribbon.V18
{
    using DevComponents.DotNetBar;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class RibbonGroupXml : ItemXml
    {
        /// <summary>
        /// This is the item spacing Write treats as the default; spacing equal to it is left out of
        /// the output.
        /// </summary>
        private const int defaultGroupItemSpacing = 7;

        public void Read(RibbonPanel panel, System.Xml.XmlNode node)
        {
            bool existing;
            RibbonBar group = CreateGroup(panel, node, out existing);
            // Clearing happens only for a group that already existed and only when
            // overwriteExisting is true. Without that attribute, XML for an existing id appends to
            // the group's items.
            if(existing && EqualNames(ReadAttribute(node, "overwriteExisting"), "true"))
            {
                group.Items.Clear();    
            }
            SubItemsCollection subItems = group.Items;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subItems, child);
            }
            // The panel is refitted only when items were added to an existing group; newly created
            // groups skip this call.
            if(existing)
            {
                RibbonManager.Instance.ResizeRibbonPanelToFitContents(panel);
            }
        }

        private static RibbonBar CreateGroup(RibbonPanel panel, System.Xml.XmlNode node, out bool existing)
        {
            string id = ReadAttribute(node, "id");
            // A match from FindRibbonItem that is not a RibbonBar becomes null here, so a new
            // group is created instead.
            RibbonBar group = FindRibbonItem(id) as RibbonBar;
            if (group != null)
            {
                existing = true;
            }
            else
            {
                existing = false;
                string insertBefore = ReadAttribute(node, "insertBefore");
                // maxRight ends just left of the new group's spot. It stays 0 when the panel is
                // null or holds no RibbonBar, which puts the group at X 1.
                int maxRight = 0;
                if (panel != null)
                {
                    foreach (Control obj in panel.Controls)
                    {
                        RibbonBar otherGroup = obj as RibbonBar;
                        if (otherGroup != null)
                        {
                            // Groups are checked in panel.Controls order. With groups at X 0, 120
                            // and 250 and insertBefore naming the one at 120, maxRight becomes 119
                            // and the loop stops, so the new group goes to X 120. With no match,
                            // maxRight is the largest X, 250, and the group goes to 251.
                            if (otherGroup.Name == insertBefore)
                            {
                                maxRight = otherGroup.Location.X - 1;
                                break;
                            }
                            else
                            {
                                maxRight = Math.Max(otherGroup.Location.X, maxRight);
                            }
                        }
                    }
                }

                group = new RibbonBar();
                group.Name = id;
                group.Text = ReadAttribute(node, "label");

                string showOptionsButtonString = ReadAttribute(node, "showOptionsButton");
                if (!String.IsNullOrEmpty(showOptionsButtonString))
                {
                    // Any non-empty value other than true hides the dialog launcher; an absent
                    // attribute leaves the RibbonBar's own setting.
                    group.DialogLauncherVisible = EqualNames(showOptionsButtonString, "true");
                }
                if (panel != null)
                {
                    panel.Controls.Add(group);
                }
                group.Location = new Point(maxRight + 1, 0);
                // Pre-increment: the first group created after GroupIndex is reset to 0 gets
                // TabIndex 1.
                group.TabIndex = ++groupIndex;
                group.Name = id;
                group.Style = eDotNetBarStyle.OfficeMobile2014;
                group.AutoOverflowEnabled = true;
                group.BackColor = Color.Transparent;
                group.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                group.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top;
                group.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
                group.UseSpecKeyTipsPositioning = true;
            }

            // From here on, settings apply to both new and existing groups. So XML for an existing
            // id can still change alignment, spacing and orientation, but not its label or dialog
            // launcher.
            ReadCommandAttributes(node, group);

            string verticalAlignString = ReadAttribute(node, "verticalAlign");
            if (!String.IsNullOrEmpty(verticalAlignString))
            {
                if (EqualNames(verticalAlignString, eVerticalItemsAlignment.Bottom))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
                else if (EqualNames(verticalAlignString, eVerticalItemsAlignment.Middle))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
                else if (EqualNames(verticalAlignString, eVerticalItemsAlignment.Top))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
            }

            // Sets the minimum width in pixels of group when a minimum size is needed.
            int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            if (minimumWidth > 0)
            {
                // A height of 0 in MinimumSize means no minimum height in Windows Forms, so only
                // the width is constrained.
                group.MinimumSize = new Size(minimumWidth, 0);
            }

            string itemSpacingString = ReadAttribute(node, "itemSpacing");
            if (!String.IsNullOrEmpty(itemSpacingString))
            {
                // Convert.ToInt32 throws FormatException for non-numeric text.
                group.ItemSpacing = Convert.ToInt32(itemSpacingString);
            }

            string layoutOrientationString = ReadAttribute(node, "layoutOrientation");
            if (!String.IsNullOrEmpty(layoutOrientationString))
            {
                // Orientation text that matches neither name is ignored.
                if (EqualNames(layoutOrientationString, eOrientation.Vertical))
                {
                    group.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientationString, eOrientation.Horizontal))
                {
                    group.LayoutOrientation = eOrientation.Horizontal;
                }
            }

            return group;
        }

        public void Write(System.Xml.XmlWriter writer, System.ComponentModel.IComponent component)
        {
            RibbonBar item = (RibbonBar)component;

            using (new XmlWriteElement(writer, "group"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("label", item.Text);
                writer.WriteAttributeString("showOptionsButton", item.DialogLauncherVisible.ToString().ToLower());
                writer.WriteAttributeString("layoutOrientation", item.LayoutOrientation.ToString().ToLower());
                // Spacing of 7 is left out of the output; any other value is written.
                if(item.ItemSpacing != defaultGroupItemSpacing)
                {
                    writer.WriteAttributeString("itemSpacing", item.ItemSpacing.ToString());
                }
                WriteCommandAttributes(writer, item);

                foreach (BaseItem child in item.Items)
                {
                    WriteControl(writer, child);
                }
            }
        }

        /// <summary>
        /// Shared across all RibbonGroupXml instances and advanced only by CreateGroup. GroupIndex
        /// lets callers read the count or reset it.
        /// </summary>
        private static int groupIndex;
        public static int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; }
        }
    }
}
