/*
 * Creates or reuses an ItemContainer for a container element, applies layout attributes, then
 * reads child nodes into its SubItems through ReadControl. Alignment and orientation values are
 * matched case-insensitively against enum member names, and unknown values leave the current
 * setting. Write emits layoutOrientation, isGroup and verticalAlign in every case, writes
 * itemSpacing only when it differs from the default, and then recurses into sub-items. Leaving
 * itemSpacing out on write round-trips, because a missing itemSpacing reads back as that same
 * default.
 */
using System;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V20
{
	public class ContainerXml : ItemXml
	{
		#region Constants

		/// <summary>
		/// Spacing used when itemSpacing is missing or negative. Write omits itemSpacing when it
		/// equals this value.
		/// </summary>
		private const int defaultItemSpacing = 1;

		#endregion

		#region Constructor And Methods

		public void Read( SubItemsCollection parentSubItems, XmlNode node )
		{
			DevComponents.DotNetBar.SubItemsCollection subItems = CreateContainer( parentSubItems, node ).SubItems;
			foreach ( XmlNode childNode in node.ChildNodes ) {
				ReadControl( subItems, childNode );
			}
		}

		private static ItemContainer CreateContainer( SubItemsCollection parentSubItems, XmlNode node )
		{
			ItemContainer container = DemandComponent<ItemContainer>( parentSubItems, node );

			string isGroup = ReadAttribute( node, "isGroup" );
			// A missing isGroup reads as an empty string, which does not equal "true", so
			// BeginGroup becomes false even on a reused container.
			container.BeginGroup = EqualNames( isGroup, "true" );

			// Note that we can't be stretchy with this one!
			int itemSpacing = ReadSizeAttribute( node, "itemSpacing" );
			// ReadSizeAttribute returns -1 when the attribute is missing. So no attribute gives 1,
			// itemSpacing="0" gives 0, and itemSpacing="4" gives 4.
			container.ItemSpacing = (itemSpacing >= 0) ? itemSpacing : defaultItemSpacing;

			string verticalAlign = ReadAttribute( node, "verticalAlign" );
			if ( !string.IsNullOrEmpty( verticalAlign ) ) {
				if ( EqualNames( verticalAlign, eVerticalItemsAlignment.Middle ) ) {
					container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				}
				else if ( EqualNames( verticalAlign, eVerticalItemsAlignment.Bottom ) ) {
					container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
				else if ( EqualNames( verticalAlign, eVerticalItemsAlignment.Top ) ) {
					container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
				}
			}

			string horizontalAlign = ReadAttribute( node, "horizontalAlign" );
			if ( !string.IsNullOrEmpty( horizontalAlign ) ) {
				if ( EqualNames( horizontalAlign, eHorizontalItemsAlignment.Center ) ) {
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
				}
				else if ( EqualNames( horizontalAlign, eHorizontalItemsAlignment.Left ) ) {
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
				}
				else if ( EqualNames( horizontalAlign, eHorizontalItemsAlignment.Right ) ) {
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
				}
			}

			string layoutOrientation = ReadAttribute( node, "layoutOrientation" );
			if ( !string.IsNullOrEmpty( layoutOrientation ) ) {
				if ( EqualNames( layoutOrientation, eOrientation.Vertical ) ) {
					container.LayoutOrientation = eOrientation.Vertical;
				}
				else if ( EqualNames( layoutOrientation, eOrientation.Horizontal ) ) {
					container.LayoutOrientation = eOrientation.Horizontal;
				}
			}

			// A missing resizeItemsToFit keeps the container's current value.
			container.ResizeItemsToFit = ReadBooleanAttribute( node, "resizeItemsToFit", container.ResizeItemsToFit );

			// StringHelper parses the color from its invariant string form. BackColor changes only
			// when the attribute is present.
			Color? backColor = ReadColorAttribute( node, "backColor" );
			if ( backColor.HasValue ) {
				container.BackgroundStyle.BackColor = backColor.Value;
			}

			int minimumWidth = ReadSizeAttribute( node, "minimumWidth" );
			int minimumHeight = ReadSizeAttribute( node, "minimumHeight" );
			// Each dimension that is missing or not positive becomes 0. For example,
			// minimumWidth="50" alone gives Size(50, 0). When neither is positive, MinimumSize is
			// left untouched.
			if ( minimumWidth > 0 || minimumHeight > 0 ) {
				container.MinimumSize = new Size( minimumWidth > 0 ? minimumWidth : 0, minimumHeight > 0 ? minimumHeight : 0 );
			}

			return container;
		}

		/// <summary>
		/// Only id, layoutOrientation, isGroup, verticalAlign and itemSpacing are written.
		/// Horizontal alignment, resizeItemsToFit, backColor and the minimum sizes are not emitted.
		/// </summary>
		public void Write( System.Xml.XmlWriter writer, System.ComponentModel.IComponent component )
		{
			ItemContainer item = (ItemContainer)component;
			using ( new XmlWriteElement( writer, "container" ) ) {
				writer.WriteAttributeString( "id", item.Name );
				writer.WriteAttributeString( "layoutOrientation", item.LayoutOrientation.ToString().ToLower() );
				writer.WriteAttributeString( "isGroup", item.BeginGroup.ToString().ToLower() );
				// Enum names are written in lower case; EqualNames compares case-insensitively
				// when they are read back.
				writer.WriteAttributeString( "verticalAlign", item.VerticalItemAlignment.ToString().ToLower() ); // This will happen to work

				if ( item.ItemSpacing != defaultItemSpacing ) {
					writer.WriteAttributeString( "itemSpacing", item.ItemSpacing.ToString().ToLower() );
				}

				foreach ( BaseItem subItem in item.SubItems ) {
					WriteControl( writer, subItem );
				}
			}
		}

		#endregion
	}
}
