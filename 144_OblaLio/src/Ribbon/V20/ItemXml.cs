/*
 * Base class for the ribbon item readers and writers: it holds the shared XML attribute helpers
 * and the dispatch by element name and by type. ReadControl maps an element name to a reader class
 * and calls its Read. Readers for nested elements call ReadControl again, so the tree is parsed
 * recursively, and WriteControl does the reverse by runtime type. Attribute readers return an
 * empty string, -1, null or a caller default for missing attributes, so callers can leave
 * properties unchanged. Items are looked up by id through RibbonManager before any are created, so
 * reading an existing id updates that item in place.
 */
using System;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.ComponentModel;

namespace OblaLio.Ribbon.V20
{
	using IComponent = System.ComponentModel.IComponent;
	public abstract class ItemXml
	{
		#region Helper Methods

		/// <summary>
		/// Maps the manager's EmptyCommand to null, so callers test for "no command" with a null
		/// check.
		/// </summary>
		protected static UICommand GetCommand(IComponent component)
		{
			UICommand command = UICommandManager.Instance.GetUICommand( component );
			return command != UICommandCollection.EmptyCommand ? command : null;
		}

		protected static string ReadAttribute( XmlNode node, string attributeName )
		{
			// Nodes with no attribute collection, such as text nodes, read the same as a missing
			// attribute.
			if ( node.Attributes == null )
				return string.Empty;

			XmlAttribute attribute = node.Attributes[attributeName];
			return attribute != null ? attribute.Value : string.Empty;
		}

		/// <summary>
		/// A missing or empty attribute returns defaultValue, which is -1 unless given. Text that
		/// is not an integer makes Convert.ToInt32 throw.
		/// </summary>
		protected static int ReadSizeAttribute( XmlNode node, string attributeName, int defaultValue = -1 )
		{
			string value = ReadAttribute( node, attributeName );
			return string.IsNullOrEmpty( value ) ? defaultValue : Convert.ToInt32( value );
		}

		protected static int ReadIntegerAttribute( XmlNode node, string attributeName )
		{
			string value = ReadAttribute( node, attributeName );
			return string.IsNullOrEmpty( value ) ? -1 : Convert.ToInt32( value );
		}

		/// <summary>
		/// Parses with the invariant culture, so "1.5" reads the same under any locale. A missing
		/// attribute gives null.
		/// </summary>
		protected static double? ReadDoubleAttribute( XmlNode node, string attributeName )
		{
			string value = ReadAttribute( node, attributeName );
			return string.IsNullOrEmpty( value ) ? (double?)null : Convert.ToDouble( value, System.Globalization.CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// Only "true", ignoring case, gives true; a missing attribute, "false" or "1" all give
		/// false.
		/// </summary>
		protected static bool ReadBooleanAttribute( XmlNode node, string attributeName )
		{
			string value = ReadAttribute( node, attributeName );
			return EqualNames( value, "true" );
		}

		/// <summary>
		/// A missing or empty attribute keeps defaultValue. Otherwise the result is true only for
		/// "true" ignoring case, so "True" is true and "1" is false.
		/// </summary>
		protected static bool ReadBooleanAttribute( XmlNode node, string attributeName, bool defaultValue )
		{
			string value = ReadAttribute( node, attributeName );
			return string.IsNullOrEmpty( value ) ? defaultValue : EqualNames( value, "true" );
		}

		protected static Color? ReadColorAttribute( XmlNode node, string attributeName )
		{
			string value = ReadAttribute( node, attributeName );
			return !string.IsNullOrEmpty( value ) ? StringHelper.ConvertFromInvariantStringTo<Color>( value ) : (Color?)null;
		}

		protected static void ReadControl( SubItemsCollection parentSubItems, XmlNode node )
		{
			// We basically have to ignore comment nodes.
			if ( node.NodeType == XmlNodeType.Comment )
				return;

			// Names that match no branch are skipped without error.
			string name = node.Name;
			if ( EqualNames( name, "container" ) ) {
				new ContainerXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "controlContainer" ) ) {
				new ControlContainerXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "button" ) ) {
				new ButtonXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "colorButton" ) ) {
				new ColorButtonXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "comboBox" ) ) {
				new ComboBoxXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "textBox" ) ) {
				new TextBoxXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "spinBox" ) ) {
				new SpinBoxXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "slider" ) ) {
				new SliderXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "label" ) ) {
				new LabelXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "separator" ) ) {
				new SeparatorXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "spacer" ) ) {
				new SpacerXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "galleryContainer" ) ) {
				new GalleryContainerXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "checkBox" ) ) {
				new CheckBoxXml().Read( parentSubItems, node );
			}
			else if ( EqualNames( name, "radioButton" ) ) {
				new RadioButtonXml().Read( parentSubItems, node );
			}
		}

		/// <summary>
		/// Compares against the enum member's name; for example, "large" matches eButtonSize.Large.
		/// </summary>
		protected static bool EqualNames( string name, Enum value )
		{
			return EqualNames( name, Enum.GetName( value.GetType(), value ) );
		}

		/// <summary>
		/// Equals is called on nameA, so nameA must not be null. ReadAttribute returns an empty
		/// string rather than null, so attribute values can be passed here.
		/// </summary>
		protected static bool EqualNames( string nameA, string nameB )
		{
			return nameA.Equals( nameB, StringComparison.InvariantCultureIgnoreCase );
		}

		protected static IComponent FindRibbonItem( string name )
		{
			return RibbonManager.Instance.FindRibbonItem( name );
		}

		/// <summary>
		/// A component that matches none of the branches writes nothing.
		/// </summary>
		protected static void WriteControl( XmlWriter writer, IComponent component )
		{
			// Order is important here; the most specific types must come first.
			if ( component is ButtonItem ) {
				new ButtonXml().Write( writer, component );
			}
			else if ( component is GalleryContainer ) {
				new GalleryContainerXml().Write( writer, component );
			}
			else if ( component is ItemContainer ) {
				new ContainerXml().Write( writer, component );
			}
			else if	( component is ComboBoxItem ) {
				new ComboBoxXml().Write( writer, component );
			}
			else if ( component is TextBoxItem ) {
				new TextBoxXml().Write( writer, component );
			}
			else if ( component is ControlContainerItem && ((ControlContainerItem)component).Control is DevComponents.DotNetBar.Controls.TextBoxX ) {
				new TextBoxXml().Write( writer, ((ControlContainerItem)component).Control );
			}
			else if ( component is ControlContainerItem ) {
				new ControlContainerXml().Write( writer, component );
			}
			else if ( component is LabelItem ) {
				new LabelXml().Write( writer, component );
			}
			else if ( component is CheckBoxItem ) {
				CheckBoxItem checkBox = (CheckBoxItem)component;
				// Radio buttons are CheckBoxItems with the RadioButton style, so the style decides
				// the element name.
				if ( checkBox.CheckBoxStyle == eCheckBoxStyle.RadioButton ) {
					new RadioButtonXml().Write( writer, component );
				}
				else {
					new CheckBoxXml().Write( writer, component );
				} 
			}
		}

		/// <summary>
		/// Writes the bound command's name. The item's Tag is written as commandAttributes only
		/// when it is a non-empty string.
		/// </summary>
		protected static void WriteCommandAttributes( XmlWriter writer, IComponent component )
		{
			UICommand command = GetCommand(component);
			if ( command != null ) {
				writer.WriteAttributeString( "command", command.CommandName );
			}
			BaseItem item = component as BaseItem;
			if ( item != null ) {
				string commandAttributes = item.Tag as string;
				if ( !string.IsNullOrEmpty( commandAttributes ) )
					writer.WriteAttributeString( "commandAttributes", commandAttributes );
			}
		}

		protected static UICommand ReadCommandAttributes( XmlNode node, IComponent component )
		{
			return ReadCommandAttributes(node, component, string.Empty);
		}

		/// <summary>
		/// Stores the combined attribute string in Tag and binds the named command. When no command
		/// results, it applies the label or text instead.
		/// </summary>
		protected static UICommand ReadCommandAttributes( XmlNode node, IComponent component, string defaultAttributes )
		{
			BaseItem item = component as BaseItem;
			if( item != null)
			{
				string attributes = ReadAttribute(node, "commandAttributes");

				// For example, commandAttributes "bold" with default "large" gives "bold large".
				// With no commandAttributes, Trim removes the leading space and leaves "large".
				if( StringHelper.IsSignificant(defaultAttributes) )
				{
					attributes += " " + defaultAttributes;
					attributes = attributes.Trim();
				}
				// Tag is left as it was when there is nothing significant to store.
				if( StringHelper.IsSignificant(attributes))
					item.Tag = attributes;
			}
			
			string commandName = ReadAttribute( node, "command" );
			// A command already bound to the component is reused; otherwise SetUICommand binds one
			// by name. With no command attribute the result is null, even if a command is already
			// bound.
			UICommand command = !string.IsNullOrEmpty( commandName ) ? (GetCommand(component) ?? UICommandManager.Instance.SetUICommand(component, commandName)) : null;

			// Label takes precedence over text, and either is applied only when no command was
			// returned.
			if (item != null && command == null )
			{
				string text = ReadAttribute(node, "label");
				if(string.IsNullOrEmpty(text))
					text = ReadAttribute( node, "text");
				if( StringHelper.IsSignificant(text))
					item.Text = text;
			}
			return command;
		}

		/// <summary>
		/// A missing canCustomize keeps the item's current value.
		/// </summary>
		protected static void ReadCanCustomizeAttribute( XmlNode node, IComponent component )
		{
			BaseItem item = component as BaseItem;
			if ( item != null )
				item.CanCustomize = ReadBooleanAttribute( node, "canCustomize", item.CanCustomize );
		}

		/// <summary>
		/// Reuses the item with this id only if it already has type TBaseItem. Otherwise a new item
		/// named by the id is appended to parentSubItems.
		/// </summary>
		protected static TBaseItem DemandComponent<TBaseItem>( SubItemsCollection parentSubItems, XmlNode node )
			where TBaseItem : BaseItem, new()
		{
			string id = ReadAttribute( node, "id" );
			TBaseItem item = FindRibbonItem( id ) as TBaseItem;
			if ( item == null ) {
				item = new TBaseItem { Name = id };
				parentSubItems.Add( item );
			}
			return item;
		}

		#endregion
	}
}
