/*
 * Reads and writes ribbon groups, each a RibbonBar inside a RibbonPanel. Read finds a bar by id,
 * or creates and positions a new one, and applies the layout attributes to either kind. It then
 * fills the bar's items from the child nodes. For a bar that already existed, it can clear the old
 * items first and resizes the panel afterwards. Write emits the matching "group" element with the
 * bar's items. A static counter shared by all readers numbers the tab order of new bars.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
namespace OblaLio.Ribbon.V21
{
	using IComponent = System.ComponentModel.IComponent;
	public class RibbonGroupXml : ItemXml
	{
		private const int defaultGroupItemSpacing = 7;

		/// <summary>
		/// Incremented once for each newly created bar and not reset in this class; the setter lets
		/// callers restart the numbering.
		/// </summary>
		private static int groupIndex;

		public static int GroupIndex
		{
			get
			{
				return groupIndex;
			}
			set
			{
				groupIndex = value;
			}
		}

		public void Read(RibbonPanel panel, XmlNode node)
		{
			RibbonBar ribbonBar = CreateGroup(panel, node, out bool existing);
			// Items are cleared only when the bar already existed and overwriteExisting equals
			// "true"; otherwise the new children are appended after the existing items.
			if (existing && EqualNames(ReadAttribute(node, "overwriteExisting"), "true"))
			{
				ribbonBar.Items.Clear();
			}
			SubItemsCollection items = ribbonBar.Items;
			XmlNode xmlNode;
			foreach (XmlNode item in node.ChildNodes)
			{
				xmlNode = item;
				ItemXml.ReadControl(items, xmlNode);
			}
			// Only a reused bar triggers the resize; a new bar is placed by CreateGroup.
			if (existing)
			{
				RibbonManager.Instance.ResizeRibbonPanelToFitContents(panel);
			}
		}

		private static RibbonBar CreateGroup(RibbonPanel panel, XmlNode node, out bool existing)
		{
			string controlName = ReadAttribute(node, "id");
			RibbonBar ribbonBar = FindRibbonItem(controlName) as RibbonBar;
			if (ribbonBar != null)
			{
				existing = true;
			}
			else
			{
				existing = false;
				string element = ReadAttribute(node, "insertBefore");
				// The loop decides where a new bar goes. A bar named by insertBefore wins and
				// stops the loop; otherwise insertX ends as the largest X seen. With bars at X 0
				// and 120 and insertBefore naming the second, insertX is 119 and the new bar lands
				// at 120. With no match, insertX is 120 and the bar lands at 121. With no panel,
				// the bar lands at 1.
				int insertX = 0;
				if (panel != null)
				{
					foreach (Control control in panel.Controls)
					{
						if (control is RibbonBar ribbonBar2)
						{
							if (ribbonBar2.Name == element)
							{
								insertX = ribbonBar2.Location.X - 1;
								break;
							}
							insertX = Math.Max(ribbonBar2.Location.X, insertX);
						}
					}
				}
				ribbonBar = new RibbonBar();
				ribbonBar.Name = controlName;
				ribbonBar.Text = ReadAttribute(node, "label");
				string text = ReadAttribute(node, "showOptionsButton");
				if (!string.IsNullOrEmpty(text))
				{
					// Any non-empty value other than "true" hides the launcher; an absent
					// attribute leaves the default.
					ribbonBar.DialogLauncherVisible = EqualNames(text, "true");
				}
				if (panel != null)
				{
					panel.Controls.Add(ribbonBar);
				}
				ribbonBar.Location = new Point(insertX + 1, 0);
				ribbonBar.TabIndex = ++groupIndex;
				ribbonBar.Name = controlName;
				ribbonBar.Style = eDotNetBarStyle.Office2010;
				ribbonBar.AutoOverflowEnabled = true;
				ribbonBar.BackColor = Color.Transparent;
				ribbonBar.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
				ribbonBar.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				ribbonBar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Top);
				ribbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
				ribbonBar.UseSpecKeyTipsPositioning = true;
			}
			// Everything from here on applies to existing and new bars alike, so a later
			// definition can retune a bar it did not create.
			ItemXml.ReadCommandAttributes(node, ribbonBar);
			string verticalAlignValue = ReadAttribute(node, "verticalAlign");
			if (!string.IsNullOrEmpty(verticalAlignValue))
			{
				if (EqualNames(verticalAlignValue, eVerticalItemsAlignment.Middle))
				{
					ribbonBar.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				}
				else if (EqualNames(verticalAlignValue, eVerticalItemsAlignment.Top))
				{
					ribbonBar.VerticalItemAlignment = eVerticalItemsAlignment.Top;
				}
				else if (EqualNames(verticalAlignValue, eVerticalItemsAlignment.Bottom))
				{
					ribbonBar.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
			}
			int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
			// The -1 default and any non-positive value leave MinimumSize untouched.
			if (minimumWidth > 0)
			{
				ribbonBar.MinimumSize = new Size(minimumWidth, 0);
			}
			string itemSpacingValue = ReadAttribute(node, "itemSpacing");
			if (!string.IsNullOrEmpty(itemSpacingValue))
			{
				// Convert.ToInt32 throws FormatException for a non-numeric value, and the
				// exception propagates out of Read.
				ribbonBar.ItemSpacing = Convert.ToInt32(itemSpacingValue);
			}
			string layoutOrientationValue = ReadAttribute(node, "layoutOrientation");
			if (!string.IsNullOrEmpty(layoutOrientationValue))
			{
				if (EqualNames(layoutOrientationValue, eOrientation.Horizontal))
				{
					ribbonBar.LayoutOrientation = eOrientation.Horizontal;
				}
				else if (EqualNames(layoutOrientationValue, eOrientation.Vertical))
				{
					ribbonBar.LayoutOrientation = eOrientation.Vertical;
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
				XmlWriter xmlWriter = writer;
				bool dialogLauncherVisible = ribbonBar.DialogLauncherVisible;
				// Booleans and the orientation are written in lowercase, for example "true" and
				// "horizontal".
				xmlWriter.WriteAttributeString("showOptionsButton", dialogLauncherVisible.ToString().ToLower());
				XmlWriter xmlWriter2 = writer;
				eOrientation layoutOrientation = ribbonBar.LayoutOrientation;
				xmlWriter2.WriteAttributeString("layoutOrientation", layoutOrientation.ToString().ToLower());
				// The spacing is written only when it differs from 7, the value held in
				// defaultGroupItemSpacing; when the attribute is absent, reading leaves the bar's
				// spacing as it is.
				if (ribbonBar.ItemSpacing != 7)
				{
					XmlWriter xmlWriter3 = writer;
					string name = "itemSpacing";
					int itemSpacing = ribbonBar.ItemSpacing;
					xmlWriter3.WriteAttributeString(name, itemSpacing.ToString());
				}
				ItemXml.WriteCommandAttributes(writer, ribbonBar);
				foreach (BaseItem item in ribbonBar.Items)
				{
					ItemXml.WriteControl(writer, item);
				}
			}
		}
	}
}
