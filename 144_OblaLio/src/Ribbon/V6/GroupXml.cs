/*
 * Maps ribbon groups, which are RibbonBar controls inside a RibbonPanel, to "group" elements. Read
 * reuses a bar registered under the same id, or creates and styles a new one on the panel. It then
 * applies the command, width, spacing and orientation attributes and reads each child through
 * ItemXml.ReadControl into the bar's Items. A static counter shared by all reads orders newly
 * created bars. Write emits the group's attributes and recurses over its items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Xml;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	public class GroupXml : ItemXml
	{
		/// <summary>
		/// Write treats this spacing as the default and omits it. When the attribute is missing,
		/// Read leaves ItemSpacing untouched.
		/// </summary>
		private const int defaultGroupItemSpacing = 7;
		/// <summary>
		/// Counts the bars created since the counter was last set through GroupIndex. Because it is
		/// static, it carries over across panels and across reads.
		/// </summary>
		private static int groupIndex;
		public static int GroupIndex
		{
			get
			{
				return GroupXml.groupIndex;
			}
			set
			{
				GroupXml.groupIndex = value;
			}
		}
		public void Read(RibbonPanel panel, XmlNode node)
		{
			SubItemsCollection items = GroupXml.CreateGroup(panel, node).Items;
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				ItemXml.ReadControl(items, xmlNode);
			}
		}
		private static RibbonBar CreateGroup(RibbonPanel panel, XmlNode node)
		{
			string idValue = ItemXml.ReadAttribute(node, "id");
			RibbonBar ribbonBar = ItemXml.FindRibbonItem(idValue) as RibbonBar;
			bool notFound = ribbonBar == null;
			if (notFound)
			{
				ribbonBar = new RibbonBar();
				ribbonBar.Name = idValue;
				ribbonBar.Text = ItemXml.ReadAttribute(node, "label");
				string showOptionsButtonValue = ItemXml.ReadAttribute(node, "showOptionsButton");
				bool hasShowOptionsButton = !string.IsNullOrEmpty(showOptionsButtonValue);
				if (hasShowOptionsButton)
				{
					ribbonBar.DialogLauncherVisible = ItemXml.EqualNames(showOptionsButtonValue, "true");
				}
				// With a null panel, the bar is still created but is not added to any control
				// collection.
				bool hasPanel = panel != null;
				if (hasPanel)
				{
					panel.Controls.Add(ribbonBar);
				}
				// Each new bar gets X = counter + 1000 and takes the incremented counter as its
				// TabIndex. For example, with the counter at 2, X is 1002, TabIndex becomes 3 and
				// the counter is left at 3.
				ribbonBar.Location = new System.Drawing.Point(GroupXml.groupIndex + 1000, 0);
				ribbonBar.TabIndex = GroupXml.groupIndex = GroupXml.groupIndex + 1;
				ribbonBar.Name = idValue;
				ribbonBar.Style = eDotNetBarStyle.Office2013;
				ribbonBar.AutoOverflowEnabled = true;
				ribbonBar.BackColor = Color.Transparent;
				ribbonBar.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
				ribbonBar.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				ribbonBar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top);
				ribbonBar.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
				ribbonBar.UseSpecKeyTipsPositioning = true;
			}
			ItemXml.ReadCommandAttributes(node, ribbonBar);
			// Only a positive minimumWidth is applied, and it is paired with a minimum height of
			// zero.
			int minimumWidth = ItemXml.ReadSizeAttribute(node, "minimumWidth");
			bool hasMinimumWidth = minimumWidth > 0;
			if (hasMinimumWidth)
			{
				ribbonBar.MinimumSize = new Size(minimumWidth, 0);
			}
			string itemSpacingValue = ItemXml.ReadAttribute(node, "itemSpacing");
			bool hasItemSpacing = !string.IsNullOrEmpty(itemSpacingValue);
			if (hasItemSpacing)
			{
				// A non-numeric itemSpacing makes Convert.ToInt32 throw a FormatException.
				ribbonBar.ItemSpacing = Convert.ToInt32(itemSpacingValue);
			}
			string layoutOrientationValue = ItemXml.ReadAttribute(node, "layoutOrientation");
			bool hasLayoutOrientation = !string.IsNullOrEmpty(layoutOrientationValue);
			if (hasLayoutOrientation)
			{
				// Values are matched case-insensitively against the enum member names. Unknown
				// values keep the current orientation.
				bool isVertical = ItemXml.EqualNames(layoutOrientationValue, eOrientation.Vertical);
				if (isVertical)
				{
					ribbonBar.LayoutOrientation = eOrientation.Vertical;
				}
				else
				{
					bool isHorizontal = ItemXml.EqualNames(layoutOrientationValue, eOrientation.Horizontal);
					if (isHorizontal)
					{
						ribbonBar.LayoutOrientation = eOrientation.Horizontal;
					}
				}
			}
			return ribbonBar;
		}
		public void Write(XmlWriter writer, IComponent component)
		{
			RibbonBar ribbonBar = (RibbonBar)component;
			using (new XmlWriteElement(writer, "group"))
			{
				writer.WriteAttributeString("id", ribbonBar.Name);
				writer.WriteAttributeString("label", ribbonBar.Text);
				Boolean launcherVisible = ribbonBar.DialogLauncherVisible;
				// The flag is written lowercased, and only "true" in any case reads back as
				// visible.
				writer.WriteAttributeString("showOptionsButton", launcherVisible.ToString().ToLower());
				writer.WriteAttributeString("layoutOrientation", ribbonBar.LayoutOrientation.ToString().ToLower());
				bool nonDefaultSpacing = ribbonBar.ItemSpacing != 7;
				if (nonDefaultSpacing)
				{
					int itemSpacing = ribbonBar.ItemSpacing;
					writer.WriteAttributeString("itemSpacing", itemSpacing.ToString());
				}
				ItemXml.WriteCommandAttributes(writer, ribbonBar);
				foreach (BaseItem component2 in (System.Collections.CollectionBase)ribbonBar.Items)
				{
					ItemXml.WriteControl(writer, component2);
				}
			}
		}
	}
}
