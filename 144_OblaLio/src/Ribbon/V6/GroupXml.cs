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
		private const int defaultGroupItemSpacing = 7;
		/// <summary>
		/// Shared by all groups and advanced once per newly created bar. Callers can reset it
		/// through GroupIndex before a load.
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
			string text = ItemXml.ReadAttribute(node, "id");
			RibbonBar ribbonBar = ItemXml.FindRibbonItem(text) as RibbonBar;
			// Label, options button, panel placement and styling are applied only to a newly
			// created bar; a bar found by id keeps its own.
			bool flag = ribbonBar == null;
			if (flag)
			{
				ribbonBar = new RibbonBar();
				ribbonBar.Name = text;
				ribbonBar.Text = ItemXml.ReadAttribute(node, "label");
				string text2 = ItemXml.ReadAttribute(node, "showOptionsButton");
				bool flag2 = !string.IsNullOrEmpty(text2);
				if (flag2)
				{
					ribbonBar.DialogLauncherVisible = ItemXml.EqualNames(text2, "true");
				}
				// Without a panel the bar is created but not parented.
				bool flag3 = panel != null;
				if (flag3)
				{
					panel.Controls.Add(ribbonBar);
				}
				// Uses the index before it is incremented: with index 0, Location is (1000, 0),
				// TabIndex becomes 1 and the index becomes 1.
				ribbonBar.Location = new System.Drawing.Point(GroupXml.groupIndex + 1000, 0);
				ribbonBar.TabIndex = GroupXml.groupIndex = GroupXml.groupIndex + 1;
				ribbonBar.Name = text;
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
			int num = ItemXml.ReadSizeAttribute(node, "minimumWidth");
			bool flag4 = num > 0;
			if (flag4)
			{
				// Only the width is constrained. A missing or non-positive value leaves
				// MinimumSize unchanged.
				ribbonBar.MinimumSize = new Size(num, 0);
			}
			string text3 = ItemXml.ReadAttribute(node, "itemSpacing");
			bool flag5 = !string.IsNullOrEmpty(text3);
			if (flag5)
			{
				// Write omits itemSpacing at 7. Non-numeric text throws FormatException.
				ribbonBar.ItemSpacing = Convert.ToInt32(text3);
			}
			string text4 = ItemXml.ReadAttribute(node, "layoutOrientation");
			bool flag6 = !string.IsNullOrEmpty(text4);
			if (flag6)
			{
				bool flag7 = ItemXml.EqualNames(text4, eOrientation.Vertical);
				if (flag7)
				{
					ribbonBar.LayoutOrientation = eOrientation.Vertical;
				}
				else
				{
					bool flag8 = ItemXml.EqualNames(text4, eOrientation.Horizontal);
					if (flag8)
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
				Boolean flag = ribbonBar.DialogLauncherVisible;
				writer.WriteAttributeString("showOptionsButton", flag.ToString().ToLower());
				writer.WriteAttributeString("layoutOrientation", ribbonBar.LayoutOrientation.ToString().ToLower());
				bool flag2 = ribbonBar.ItemSpacing != 7;
				if (flag2)
				{
					int num = ribbonBar.ItemSpacing;
					writer.WriteAttributeString("itemSpacing", num.ToString());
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
