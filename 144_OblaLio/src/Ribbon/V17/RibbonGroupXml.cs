/*
 * Reads and writes ribbon groups, each a RibbonBar placed inside a RibbonPanel. Read finds an
 * existing group by id, or creates one placed beside the panel's other groups. When
 * overwriteExisting is "true" it clears an existing group's items, then passes each child node to
 * ReadControl to add items. If the group already existed, the panel is afterwards resized through
 * RibbonManager to fit the new contents. Write emits a group element with its attributes, then
 * each item through WriteControl.
 */
namespace OblaLio.Ribbon.V17
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    /// <summary>
    /// RibbonGroupXml
    /// </summary>
    public class RibbonGroupXml : ItemXml
    {
        /// <summary>
        /// Item spacing value that Write treats as the default and leaves out of the output.
        /// </summary>
        const int defaultGroupItemSpacing = 7;

        /// <summary>
        /// Shared by every instance and call. Each newly created group takes the next value as its
        /// TabIndex, so tab order follows creation order until the counter is set through
        /// GroupIndex.
        /// </summary>
        static int groupIndex;
        /// <summary>
        /// GroupIndex
        /// </summary>
        public static int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; }
        }

        /// <summary>
        /// Read
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="node"></param>
        public void Read(RibbonPanel panel, XmlNode node)
        {
            bool exists;
            RibbonBar group = CreateGroup(panel, node, out exists);

            // Only an attribute equal to "true" by EqualNames clears the group. Without it, an
            // existing group keeps its items and new ones are appended after them.
            bool overwriteExisting = EqualNames(ReadAttribute(node, "overwriteExisting"), "true");
            if (exists && overwriteExisting)
            {
                group.Items.Clear();
            }

            SubItemsCollection contents = group.Items;
            System.Diagnostics.Debug.Assert(contents != null);
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(contents, child);
            }

            // A newly created group does not trigger the resize here; only a group that already
            // existed does.
            if (exists)
            {
                RibbonManager.Instance.ResizeRibbonPanelToFitContents(panel);
            }
        }

        private static RibbonBar CreateGroup(RibbonPanel panel, XmlNode node, out bool existing)
        {
            string id = ReadAttribute(node, "id");
            // The lookup goes through FindRibbonItem rather than the panel. When a group is found,
            // the panel argument plays no part in its placement.
            RibbonBar group = FindRibbonItem(id) as RibbonBar;
            if (group != null)
            {
                existing = true;
            }
            else
            {
                existing = false;

                // insertX tracks the X position after which the new group is placed. Groups are
                // scanned in Controls order, and the largest Location.X seen so far is kept.
                // Meeting the group named by insertBefore sets insertX to that group's X minus one
                // and stops the scan. For example, groups at 0, 120 and 240 with insertBefore
                // naming the one at 120 give insertX 119. With no match, insertX is 240.
                string insertBefore = ReadAttribute(node, "insertBefore");
                int insertX = 0;
                if (panel != null)
                {
                    foreach (Control child in panel.Controls)
                    {
                        RibbonBar childGroup = child as RibbonBar;
                        if (childGroup != null)
                        {
                            if (childGroup.Name == insertBefore)
                            {
                                insertX = childGroup.Location.X - 1;
                                break;
                            }

                            insertX = Math.Max(childGroup.Location.X, insertX);
                        }
                    }
                }

                group = new RibbonBar();
                group.Name = id;
                group.Text = ReadAttribute(node, "label");
                string showOptionsButton = ReadAttribute(node, "showOptionsButton");
                if (!string.IsNullOrEmpty(showOptionsButton))
                {
                    group.DialogLauncherVisible = EqualNames(showOptionsButton, "true");
                }
                if (panel != null)
                {
                    panel.Controls.Add(group);
                }
                // The +1 offsets the -1 above, so a group matched by insertBefore gives exactly
                // that group's X, e.g. 120. With no match it gives 241, and with no groups in the
                // panel the location is (1, 0).
                group.Location = new System.Drawing.Point(insertX + 1, 0);
                // Pre-increment: starting from a counter of 0, the first created group gets
                // TabIndex 1.
                group.TabIndex = ++groupIndex;
                group.Name = id;
                group.Style = eDotNetBarStyle.Office2007;
                group.AutoOverflowEnabled = true;
                group.BackColor = System.Drawing.Color.Transparent;
                group.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                // Anchored top, bottom and left, so the group follows the panel's height while
                // keeping its left position.
                group.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                group.LicenseKey = "DOTNETBAR-LICENSE-KEY";
                group.UseSpecKeyTipsPositioning = true;
            }

            // From here on the attributes apply to both found and new groups, so re-reading an
            // existing id can change its alignment, spacing and orientation.
            ReadCommandAttributes(node, group);

            string verticalAlign = ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                // Text matching none of Middle, Top or Bottom is ignored, leaving the current
                // alignment.
                if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                {
                    group.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
            }

            int minWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            if (minWidth > 0)
            {
                // Only the width is constrained; a height of 0 sets no minimum height.
                group.MinimumSize = new System.Drawing.Size(minWidth, 0);
            }

            string itemSpacing = ReadAttribute(node, "itemSpacing");
            if (!string.IsNullOrEmpty(itemSpacing))
            {
                // Convert.ToInt32 throws FormatException on non-numeric text.
                group.ItemSpacing = System.Convert.ToInt32(itemSpacing);
            }

            string layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                {
                    group.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                {
                    group.LayoutOrientation = eOrientation.Horizontal;
                }
            }

            return group;
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonBar group = (RibbonBar)component;
            using (new XmlWriteElement(writer, "group"))
            {
                writer.WriteAttributeString("id", group.Name);
                writer.WriteAttributeString("label", group.Text);
                // Lower-cased "true" or "false" is what CreateGroup compares against "true" when
                // reading showOptionsButton.
                writer.WriteAttributeString("showOptionsButton", (group.DialogLauncherVisible).ToString().ToLower());
                writer.WriteAttributeString("layoutOrientation", group.LayoutOrientation.ToString().ToLower());
                // A spacing equal to defaultGroupItemSpacing (7) is omitted. Reading that XML back
                // leaves the RibbonBar's own spacing unchanged.
                if (group.ItemSpacing != defaultGroupItemSpacing)
                {
                    writer.WriteAttributeString("itemSpacing", group.ItemSpacing.ToString());
                }
                WriteCommandAttributes(writer, group);

                // Write the sub items
                foreach (BaseItem item in group.Items)
                {
                    WriteControl(writer, item);
                }
            }
        }
    }
}
