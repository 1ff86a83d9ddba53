namespace OblaLio.Ribbon.V16
{
	using System.Xml;
	using System.ComponentModel;
	using DevComponents.DotNetBar;

	public class RadioButtonXml : ItemXml
	{
		/// <summary>
		/// Reads <c>radioButton</c> information into a <see cref="CheckBoxItem"/>.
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
		/// The <see cref="UIObjects.UICommand"/> associated with <paramref name="node"/>'s <c>command</c> attribute
		/// will be used to control the content of the control and whether or not it is
		/// enabled.
		/// </para>
		///
		/// <para>
		/// Though radio buttons <em>can be</em> customized, doing so has no meaning
		/// since they don't actually have a selection state.
		/// </para>
		/// </remarks>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateRadioButton(parentSubItems, node);
		}

		/// <summary>
		/// Creates a radioButton.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <returns>New radioButton.</returns>
		private static CheckBoxItem CreateRadioButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			CheckBoxItem radioButton = DemandComponent<CheckBoxItem>(parentSubItems, node);
			// A CheckBoxItem in radio-button style is used, because the library has no separate
			// radio item.
			radioButton.CheckBoxStyle = eCheckBoxStyle.RadioButton;

			ReadCanCustomizeAttribute(node, radioButton);
			ReadCommandAttributes(node, radioButton);
			return radioButton;
		}

		/// <summary>
		/// Writes <c>radioButton</c> descriptions to an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="component">Component.</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			// The as cast yields null for any other component type, and the Name access below then
			// throws NullReferenceException.
			CheckBoxItem radioItem = component as CheckBoxItem;
			using (new XmlWriteElement(writer, "radioButton"))
			{
				writer.WriteAttributeString("id", radioItem.Name);
				writer.WriteAttributeString("text", radioItem.Text);
				WriteCommandAttributes(writer, radioItem);
			}
		}
	}
}
