namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Xml;
	using DevComponents.DotNetBar;

	public class SeparatorXml : ItemXml
	{
		private const int minWidth = 1;
		private const int defaultWidth = 1;

		/// <summary>
		/// Reads <c>separator</c> information into a <see cref="LabelItem"/>.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <remarks>
		/// <para>
		/// An <c>id</c> is required. If there is an existing component
		/// with that <c>id</c>, it will be used, otherwise a new one will be created.
		/// </para>
		///
		/// <para>
		/// Optional attributes are <c>width</c>, where width corresponds
		/// to the pixel width of the separator.
		/// </para>
		/// </remarks>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			Create(parentSubItems, node);
		}

		/// <summary>
		/// Creates a label, based on configurations from the <paramref name="node"/>.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <returns>Configured label.</returns>
		private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
		{
			LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);
			// A separator always begins a group, which draws the separating line in front of it.
			label.BeginGroup = true;

			// The width is at least 1. For example, width="0" gives a 1x1 separator. The label is
			// made square.
			int size = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
			label.Width = size;
			label.Height = size;

			return label;
		}

		// There's nothing to do for writing a component without attributes.
	}
}
