namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Xml;
	using DevComponents.DotNetBar;

	public class SpacerXml : ItemXml
	{
		private const int minWidth = 1;
		private const int defaultWidth = 3;

		/// <summary>
		/// Reads <c>spacer</c> information into a <see cref="LabelItem"/>.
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
		/// Optional attributes is <c>width</c>, where width corresponds
		/// to the pixel width of the spacer.
		/// </para>
		/// </remarks>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			Create(parentSubItems, node);
		}

		/// <summary>
		/// Creates a spacer, based on configurations from the <paramref name="node"/>.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <returns>Configured spacer.</returns>
		private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
		{
			LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);
			// A spacer never begins a group, so it adds blank space with no line.
			label.BeginGroup = false;

			// Spacers default to 3 and are clamped to at least 1, and the label is made square.
			// For example, width="8" gives 8x8.
			int size = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
			label.Width = size;
			label.Height = size;

			return label;
		}

		// There's nothing to do for writing a component without attributes.
	}
}
