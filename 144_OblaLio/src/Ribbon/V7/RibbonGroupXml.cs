/*
 * Reads and writes a ribbon group, a RibbonBar placed on a RibbonPanel, as a "group" element.
 * CreateGroup looks the id up with FindRibbonItem and builds a new RibbonBar only when none is
 * found. A new bar gets its label, launcher flag, panel placement and fixed look. Command
 * attributes, minimum width, spacing and orientation are applied whether the bar is new or found.
 * Read then hands each child node to ReadControl under the group's items. The static groupIndex
 * counter is shared by all new groups for their tab order and starting location.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using DevComponents.DotNetBar;
using OblaLio.Ribbon.V8;

namespace OblaLio.Ribbon.V7
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonGroupXml : ItemXml
    {
        #region Read

        public void Read(RibbonPanel panel, XmlNode node)
        {
            SubItemsCollection subItems = CreateGroup(panel, node).Items;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subItems, child);
            }
        }

        static RibbonBar CreateGroup(RibbonPanel panel, XmlNode node)
        {
            string name = ReadAttribute(node, "id");
            // A group that already exists keeps its label and launcher setting; only the settings
            // after this block are applied to it again. An item with that name that is not a
            // RibbonBar gives null from the as cast, so a new group is built.
            RibbonBar group = FindRibbonItem(name) as RibbonBar;
            if (group == null)
            {
                group = new RibbonBar();
                group.Name = name;
                group.Text = ReadAttribute(node, "label");
                string showLauncher = ReadAttribute(node, "showOptionsButton");
                if (!string.IsNullOrEmpty(showLauncher))
                {
                    group.DialogLauncherVisible = EqualNames(showLauncher, "true");
                }

                // A null panel is accepted: the group is built but placed on no panel.
                if (panel != null)
                {
                    panel.Controls.Add(group);
                }

                // The current counter sets the x position and the incremented counter sets the tab
                // order. With groupIndex at 2, the group sits at x 1002 with TabIndex 3, and the
                // counter becomes 3.
                group.Location = new Point(groupIndex + 1000, 0);
                group.TabIndex = ++groupIndex;
                group.Name = name;
                group.Style = eDotNetBarStyle.Office2010;
                group.AutoOverflowEnabled = true;
                group.BackColor = Color.Transparent;
                group.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                group.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left));
                group.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
                group.UseSpecKeyTipsPositioning = true;
            }

            ReadCommandAttributes(node, group);

            int minWidth = ReadSizeAttribute(node, "minimumWidth");
            // Only the width is constrained. A minimum height of 0 sets no height limit.
            if (minWidth > 0)
            {
                group.MinimumSize = new Size(minWidth, 0);
            }
            string itemSpacing = ReadAttribute(node, "itemSpacing");
            if (!string.IsNullOrEmpty(itemSpacing))
            {
                // Unlike minimumWidth, this value goes straight to Convert.ToInt32, so non-numeric
                // text throws FormatException.
                group.ItemSpacing = Convert.ToInt32(itemSpacing);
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

        #endregion

        #region Write

        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonBar group = (RibbonBar)component;

            using (new XmlWriteElement(writer, "group"))
            {
                writer.WriteAttributeString("id", group.Name);
                writer.WriteAttributeString("label", group.Text);
                writer.WriteAttributeString("showOptionsButton", group.DialogLauncherVisible.ToString().ToLower());
                writer.WriteAttributeString("layoutOrientation", group.LayoutOrientation.ToString().ToLower());
                // Minimum width is written only when positive, and spacing only when it differs
                // from defaultGroupItemSpacing (7).
                if (group.MinimumSize.Width > 0)
                {
                    writer.WriteAttributeString("minimumWidth", group.MinimumSize.Width.ToString());
                }
                if (group.ItemSpacing != defaultGroupItemSpacing)
                {
                    writer.WriteAttributeString("itemSpacing", group.ItemSpacing.ToString());
                }

                WriteCommandAttributes(writer, group);

                foreach (BaseItem item in group.Items)
                {
                    WriteControl(writer, item);
                }
            }
        }

        #endregion

        private static int groupIndex;
        /// <summary>
        /// Exposes the shared counter. Setting it changes the location and tab index that the next
        /// new group in CreateGroup receives.
        /// </summary>
        public static int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; }
        }

        private const int defaultGroupItemSpacing = 7;
    }
}
