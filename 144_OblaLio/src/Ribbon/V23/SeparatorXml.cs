using System;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V23
{
	/// <summary>
	/// This class defines how to read/write in XML a LabelItem instance through SeparatorXml XML
	/// </summary>
	public class SeparatorXml : ItemXml
	{
		#region IItemXml Members

		private const int minWidth = 1;
		private const int defaultWidth = 1;

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			Create(parentSubItems, node);
		}

		static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
		{
			LabelItem labelItem = DemandComponent<LabelItem>(parentSubItems, node);

			// BeginGroup is always true, so the separator starts a new group.
			labelItem.BeginGroup = true;

			// Set width and height key to the same value
			int pixelSize = Math.Max(1, ReadSizeAttribute(node, "width", defaultWidth));
			labelItem.Width = pixelSize;
			labelItem.Height = pixelSize;

			// Never has a command attribute

			return labelItem;
		}

		#endregion
	}
}
