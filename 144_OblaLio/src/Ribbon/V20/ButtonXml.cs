/*
 * Builds or updates a ribbon button from a button XML element, and writes a button back out as
 * XML. Read gets the button from CreateButton and then passes each child node to ReadControl, so
 * nested elements become items in the button's SubItems. CreateButton first looks the id up
 * through FindRibbonItem and reuses a ButtonItem it finds. Otherwise it creates one and places it
 * with InsertItem. It then applies the element's attributes to the item. Write emits id and label,
 * adds style, group and size only when they differ from the plain case, then recurses into
 * sub-items through WriteControl.
 */
using System;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.ComponentModel;

namespace OblaLio.Ribbon.V20
{
	public class ButtonXml : ItemXml
	{
		public void Read( SubItemsCollection parentSubItems, XmlNode node ) 
		{
			DevComponents.DotNetBar.SubItemsCollection subItems = CreateButton( parentSubItems, node ).SubItems;
			foreach ( XmlNode childNode in node.ChildNodes ) {
				ReadControl( subItems, childNode );
			}
		}

		/// <summary>
		/// Places a new button before the sibling button whose Name equals the insertBefore
		/// attribute, and the first match wins. Only ButtonItem siblings are compared. When the
		/// attribute is missing or nothing matches, indexOfInsertPos stays -1 and the button is
		/// appended.
		/// </summary>
		private static void InsertItem( SubItemsCollection parentSubItems, XmlNode node, ButtonItem button )
		{
			int indexOfInsertPos = -1;
			string insertPos = ReadAttribute( node, "insertBefore");
			if( ! string.IsNullOrEmpty(insertPos) )
			{
				for( int index = 0; index < parentSubItems.Count; ++index )
				{
					ButtonItem subButton = parentSubItems[index] as ButtonItem;
					if( subButton != null && subButton.Name == insertPos )
					{
						indexOfInsertPos = index;
						break;
					}
				}
			}

			if( indexOfInsertPos == -1 )
				parentSubItems.Add( button );
			else
				parentSubItems.Insert(indexOfInsertPos, button);

		}
		/// <summary>
		/// A found button is not inserted again; the attribute handling below is applied to it in
		/// place.
		/// </summary>
		private static ButtonItem CreateButton( SubItemsCollection parentSubItems, XmlNode node )
		{
			string id = ReadAttribute( node, "id" );
			ButtonItem item = FindRibbonItem( id ) as ButtonItem;
			if ( item == null ) {
				// ReadIntegerAttribute returns -1 when the attribute is missing, so only a
				// positive value picks the truncating type. For example, maximumLength="20" gives
				// a TruncatedButtonItem with MaxTextLength 20, while "0" or no attribute gives a
				// plain ButtonItem.
				int maximumLength = ReadIntegerAttribute( node, "maximumLength" );
				if ( maximumLength > 0 ) {
					item = new TruncatedButtonItem { Name = id };
					((TruncatedButtonItem)item).MaxTextLength = maximumLength;
				}
				else {
					item = new ButtonItem { Name = id };
				}
				InsertItem(parentSubItems, node, item);
			}

			string size = ReadAttribute( node, "size" );
			if ( !string.IsNullOrEmpty( size ) ) {
				// Size names are matched case-insensitively against the enum member names. Any
				// other value leaves ImagePosition and Tag as they were.
				if ( EqualNames( size, eButtonSize.Large ) ) {
					item.ImagePosition = eImagePosition.Top;
					item.Tag = UICommandFormatAttributes.LargeImage;
				}
				else if ( EqualNames( size, eButtonSize.Small ) ) {
					item.ImagePosition = eImagePosition.Left;
				}
			}

			// This comes after the size branch, so an explicit tag replaces the large-image Tag.
			// ReadCommandAttributes can then overwrite Tag again when commandAttributes is
			// present.
			string tag = ReadAttribute(node, "tag");
			if ( !string.IsNullOrEmpty( tag ) ) {
				item.Tag = tag;
			}
			ReadCanCustomizeAttribute( node, item );
			// The label or text attribute is applied here only when no command ends up bound.
			ReadCommandAttributes( node, item );

			string style = ReadAttribute( node, "style" );
			if ( !string.IsNullOrEmpty( style ) ) {
				// Only these three styles are recognized; any other value leaves ButtonStyle
				// unchanged.
				if ( EqualNames( style, DevComponents.DotNetBar.eButtonStyle.Default ) ) {
					item.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.Default;
				}
				else if ( EqualNames( style, DevComponents.DotNetBar.eButtonStyle.ImageAndText ) ) {
					item.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
				}
				else if ( EqualNames( style, DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways ) ) {
					item.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways;
				}
			} 

			// isGroup falls back to false, so a reused button loses BeginGroup unless the
			// attribute is given. wordWrap and the expand and collapse flags fall back to the
			// item's current value instead.
			item.BeginGroup = ReadBooleanAttribute( node, "isGroup", false );
			item.RibbonWordWrap = ReadBooleanAttribute( node, "wordWrap", item.RibbonWordWrap );

			// ReadSizeAttribute returns -1 for a missing attribute, so padding changes only when
			// it is given.
			int imagePaddingVertical = ReadSizeAttribute( node, "imagePaddingVertical" );
			if( imagePaddingVertical != -1 ) {
				item.ImagePaddingVertical = imagePaddingVertical;
			}
			int imagePaddingHorizontal = ReadSizeAttribute( node, "imagePaddingHorizontal" );
			if( imagePaddingHorizontal != -1 ) {
				item.ImagePaddingHorizontal = imagePaddingHorizontal;
			}

			item.AutoExpandOnClick = ReadBooleanAttribute( node, "autoExpandOnClick", item.AutoExpandOnClick );
			item.AutoCollapseOnClick = ReadBooleanAttribute( node, "autoCollapseOnClick", item.AutoCollapseOnClick );

			return item;
		}

		/// <summary>
		/// The cast has no type check, so component must be a ButtonItem. Size comes from the image
		/// width: under 32 writes small, exactly 32 writes large, and wider images write no size.
		/// </summary>
		public void Write( System.Xml.XmlWriter writer, System.ComponentModel.IComponent component )
		{
			ButtonItem item = (ButtonItem)component;
			using ( new XmlWriteElement( writer, "button" ) ) {
				writer.WriteAttributeString( "id", item.Name );
				writer.WriteAttributeString( "label", item.Text );

				if ( item.ButtonStyle != DevComponents.DotNetBar.eButtonStyle.Default ) {
					writer.WriteAttributeString( "style", item.ButtonStyle.ToString().ToLower() );
				}
				if ( item.BeginGroup ) {
					writer.WriteAttributeString( "isGroup", "true" );
				}
				if ( item.Image != null ) {
					if ( item.Image.Width < 32 ) {
						writer.WriteAttributeString( "size", eButtonSize.Small.ToString().ToLower() );
					}
					else if ( item.Image.Width == 32 ) {
						writer.WriteAttributeString( "size", eButtonSize.Large.ToString().ToLower() );
					}
				}
					
				WriteCommandAttributes( writer, item );
				foreach ( BaseItem subItem in item.SubItems ) {
					WriteControl( writer, subItem );
				}
			}
		}
	}
}
