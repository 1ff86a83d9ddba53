/*
 * Configures an AutoSizeComboBoxItem from a comboBox element, and writes a combo item back out.
 * Read gets or adds the item by id, then applies width, alignment, type, editability and dropdown
 * height, and then binds a command. The element's item children fill the list only when the
 * command has no ComboBoxStateInternal yet and no DataSource is set. That list also becomes the
 * command's starting state. Write emits width, itemHeight, type and the command attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V20
{
	public class ComboBoxXml : ItemXml
	{
		public void Read( SubItemsCollection parentSubItems, XmlNode node )
		{
			AutoSizeComboBoxItem comboBox = DemandComponent<AutoSizeComboBoxItem>( parentSubItems, node );

			comboBox.IsStandalone = true;

			// The width sets both ComboWidth and PreferredWidth. Convert.ToInt32 throws on text
			// that is not a number.
			string width = ReadAttribute( node, "width" );
			if ( !string.IsNullOrEmpty( width ) ) {
				comboBox.ComboWidth = Convert.ToInt32( width );
				comboBox.PreferredWidth = comboBox.ComboWidth;
			}
			comboBox.AnchorRight = ReadBooleanAttribute( node, "anchorRight", false );

			string itemHeight = ReadAttribute( node, "itemHeight" );
			if ( !string.IsNullOrEmpty( itemHeight ) ) {
				comboBox.ItemHeight = Convert.ToInt32( itemHeight );
			}

			string type = ReadAttribute( node, "type" );
			if ( !string.IsNullOrEmpty( type ) ) {
				// FontCombo is true only for "font", compared case-insensitively; any other
				// non-empty type clears it.
				comboBox.FontCombo = EqualNames( type, "font" );
			}

			// A missing textEditable reads as false, which gives a DropDownList that cannot be
			// typed into.
			bool textEditable = ReadBooleanAttribute( node, "textEditable" );
			comboBox.DropDownStyle = textEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

			int dropDownHeight = ReadSizeAttribute( node, "dropDownHeight" );
			if ( dropDownHeight != -1 )
				comboBox.DropDownHeight = dropDownHeight;

			// Prevents pressing Enter from selecting the highlighted value
			// (pressing Enter may normally close the dropdown part of the combobox upon pressing Enter)
			comboBox.ComboBoxEx.KeyPress += comboBox_KeyPress;
			// Removes the KeyPress subscription when the item is disposed.
			comboBox.Disposed += ( _, __ ) => {
				comboBox.ComboBoxEx.KeyPress -= comboBox_KeyPress;
			};

			UICommand command = ReadCommandAttributes( node, comboBox );
			// An existing combo state or a bound data source already supplies the list, so the XML
			// items are not read and the current list is kept.
			if ( ( command != null && command.ControlStateInternal as ComboBoxStateInternal != null ) ||
				comboBox.ComboBoxEx.DataSource != null ) {
				return;
			}

			// Takes the label attribute of each child named item, in document order, and drops
			// labels that StringHelper.IsSignificant rejects.
			string[] items = node
				.ChildNodes.Cast<XmlNode>()
				.Where( ( childNode ) => EqualNames( childNode.Name, "item" ) )
				.Select( ( childNode ) => ReadAttribute( childNode, "label" ) )
				.Where( ( label ) => StringHelper.IsSignificant( label ) )
				.ToArray();
			comboBox.Items.Clear();
			comboBox.Items.AddRange( items );

			if ( command != null ) {
				// An editable combo starts with the command's current text. A list-only combo
				// selects index 0, or -1 when there are no items.
				command.ControlStateInternal = textEditable
					? new ComboBoxStateInternal( items, command.Text )
					: new ComboBoxStateInternal( items, items.Length > 0 ? 0 : -1 );
			}
		}

		/// <summary>
		/// Marks Enter ('\r') as handled; all other keys pass through.
		/// </summary>
		private static void comboBox_KeyPress( object sender, KeyPressEventArgs e )
		{
			if ( e.KeyChar == '\r' ) {
				e.Handled = true;
			}
		}

		/// <summary>
		/// Any ComboBoxItem can be written, not only AutoSizeComboBoxItem. The type is written as
		/// font or default, and Read maps both back.
		/// </summary>
		public void Write( XmlWriter writer, System.ComponentModel.IComponent component )
		{
			ComboBoxItem item = (ComboBoxItem)component;
			using ( new XmlWriteElement( writer, "comboBox" ) ) {
				writer.WriteAttributeString( "id", item.Name );
				writer.WriteAttributeString( "width", item.ComboWidth.ToString() );
				writer.WriteAttributeString( "itemHeight", item.ItemHeight.ToString() );
				writer.WriteAttributeString( "type", item.FontCombo ? "font" : "default" );

				WriteCommandAttributes( writer, item );
			}
		}
	}   
}
