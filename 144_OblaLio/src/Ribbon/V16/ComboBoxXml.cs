namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Linq;
	using System.Xml;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using OblaLio.UICommands;

	public class ComboBoxXml : ItemXml
	{
		/// <summary>
		/// Reads comboBox information to a <see cref="DevComponents.DotNetBar.ComboBoxItem"/>.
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
		/// Optional attributes are <c>command</c>, <c>command2</c>, <c>width</c> and <c>anchorRight</c>. The
		/// <c>width</c> attribute is the value that will be used for the width of the
		/// main drop-down portion of the combo box; the dropDown part of the combo box
		/// will display at the default width. If <c>anchorRight</c> is true, the drop-down
		/// part will be anchored to the right of the combo box, so that it will expand and
		/// contract with the combo box. By default, the drop down comes from the left side
		/// of the combo box.
		/// </para>
		///
		/// <para>
		/// The <see cref="UICommand"/> associated with <paramref name="node"/>'s <c>command</c> attribute
		/// will be used to control the content of the control and whether or not it is
		/// enabled.
		/// </para>
		///
		/// <para>
		/// If <paramref name="node"/> has a <c>command2</c> attribute, the control that gets creates
		/// will be dropped into a <see cref="ControlContainerItem"/> and the command with the <c>command2</c>
		/// command name will be assigned to that <see cref="ControlContainerItem"/> rather than the
		/// combo box control itself.
		/// </para>
		///
		/// <para>
		/// If there is no <see cref="UICommand"/> associated with <paramref name="node"/>'s
		/// <c>command</c> or <c>command2</c> attributes, or if that <see cref="UICommand"/> does
		/// not have a <see cref="ComboBoxStateInternal"/>, then the content of the control will be
		/// created from the child <c>item</c> nodes. Otherwise the child <c>item</c> nodes will be
		/// ignored and the content will be provided by the <see cref="ComboBoxStateInternal"/>,
		/// allowing the content of the control to be data-driven.
		/// </para>
		///
		/// <para>
		/// If <c>command</c>'s <see cref="ComboBoxStateInternal"/> has already been initialized by a previous
		/// <see cref="ItemXml.Read(DevComponents.DotNetBar.SubItemsCollection, System.Xml.XmlNode)"/>,
		/// then it won't be re-initialized. This allows for two <c>comboBox</c> controls to share the same
		/// <see cref="ComboBoxStateInternal"/>, which may necessary if one <c>comboBox</c> displays a text string,
		/// while a second <c>comboBox</c> has a popup of list items.
		/// </para>
		/// </remarks>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			// An existing component with the same id is reused, so every setting below overwrites
			// whatever a previous read left on it.
			AutoSizeComboBoxItem comboBox = DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
			comboBox.IsStandalone = true;

			string widthAttr = ReadAttribute(node, "width");
			if (!String.IsNullOrEmpty(widthAttr))
			{
				// Convert.ToInt32 throws FormatException on a non-numeric width and
				// OverflowException on one outside the Int32 range, which aborts the whole read.
				comboBox.ComboWidth = Convert.ToInt32(widthAttr);
				// The preferred width is kept equal to the combo width so that auto-sizing does
				// not shrink the box below the width the markup asked for.
				comboBox.PreferredWidth = comboBox.ComboWidth;
			}

			comboBox.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

			// Item height
			var itemHeight = ReadAttribute(node, "itemHeight");
			if (!String.IsNullOrEmpty(itemHeight))
			{
				comboBox.ItemHeight = Convert.ToInt32(itemHeight);
			}

			// Font combo boxes show fonts, rather than plain-text options.
			var comboType = ReadAttribute(node, "type");
			if (!String.IsNullOrEmpty(comboType))
			{
				// Any type other than "font" turns the font display off, including on a reused
				// component; leaving the attribute out keeps the previous setting.
				comboBox.FontCombo = EqualNames(comboType, "font");
			}

			// Text editable boxes allow entry of text in combo-box
			bool textEditable = ReadBooleanAttribute(node, "textEditable");
			// A missing textEditable reads as false, which gives DropDownList, so the user can
			// only pick existing entries.
			comboBox.DropDownStyle = textEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

			// Drop-down height
			int dropDownHeight = ReadSizeAttribute(node, "dropDownHeight", -1);
			// -1 means the attribute was absent, and the control's own drop-down height is then
			// left unchanged.
			if (dropDownHeight != -1)
			{
				comboBox.DropDownHeight = dropDownHeight;
			}

			// Handle ENTER so OblaLio doesn't have a fit.
			comboBox.ComboBoxEx.KeyPress += ComboBox_KeyPress;
			// The handler is removed on dispose so the static handler does not keep a reference to
			// the inner combo box after the item is gone.
			comboBox.Disposed += (a, b) =>
			{
				comboBox.ComboBoxEx.KeyPress -= ComboBox_KeyPress;
			};

			// Get values from commands and prepare menu items
			UICommand command = ReadCommandAttributes(node, comboBox);
			// A command that already has a combo state, or a bound data source, supplies the
			// content, so the child item nodes are skipped and an existing state is not replaced.
			if (command?.ControlStateInternal as ComboBoxStateInternal != null ||
				comboBox.ComboBoxEx.DataSource != null)
			{
				return;
			}

			// Add non-data-driven string items to the Combo Box.
			// E.g. <item label="4x3" command="ratio" choice="4x3"/>
			var items = node.ChildNodes.Cast<XmlNode>()
				.Where((childNode) => EqualNames(childNode.Name, "item"))
				.Select((childNode) => ReadAttribute(childNode, "label"))
				.Where(label => label.IsSignificant())
				.ToArray();

			// Only labels that pass IsSignificant are added, so an item node without a usable
			// label adds no empty row.
			comboBox.Items.Clear();
			comboBox.Items.AddRange(items);

			// For an editable box the state starts from the command's text; otherwise the first
			// item is selected, or -1 (no selection) when there are no items.
			if (command != null)
			{
				// This command's control state is dependent on a ComboBoxStateInternal with
				// lists of strings that have already been created from child nodes, or lists of
				// strings that come from somewhere else data driven elsewhere.
				command.ControlStateInternal = textEditable ?
					new ComboBoxStateInternal(items, command.Text) :
					new ComboBoxStateInternal(items, items.Length == 0 ? -1 : 0);
			}
		}

		#region Event Handling

		/// <summary>
		/// Handle ENTER key since OblaLio has a fit if that key gets handled.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private static void ComboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only Enter is swallowed; every other key passes through to the combo box.
			if (e.KeyChar == (char)Keys.Enter)
			{
				e.Handled = true;
			}
		}

		#endregion

		/// <summary>
		/// Writes <c>comboBox</c> descriptions to an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="component">Component.</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			ComboBoxItem comboBox = (ComboBoxItem)component;
			using (new XmlWriteElement(writer, "comboBox"))
			{
				writer.WriteAttributeString("id", comboBox.Name);
				// This writes ComboWidth but not PreferredWidth, anchorRight, textEditable or
				// dropDownHeight.
				writer.WriteAttributeString("width", comboBox.ComboWidth.ToString());
				writer.WriteAttributeString("itemHeight", comboBox.ItemHeight.ToString());
				writer.WriteAttributeString("type", comboBox.FontCombo ? "font" : "default");

				WriteCommandAttributes(writer, comboBox);
			}
		}
	}
}
