/*
 * Declares only the attribute-name strings for OblaLio.Ribbon.V21, as const members of one static
 * class. Each value is inlined into its callers at compile time, so there is no run-time state.
 * Other namespaces also declare an AttributeName class, so the namespace in scope decides which
 * one a reference binds to.
 */
using System;

namespace OblaLio.Ribbon.V21
{
    /// <summary>
    /// With no access modifier it is internal, and as a static class it cannot be instantiated.
    /// </summary>
    static class AttributeName
	{
		/// <summary>
		/// Comparison of these camelCase values is case-sensitive under ordinal rules, so only this
		/// exact text matches.
		/// </summary>
		public const string Command = "command";
		public const string CommandAttributes = "commandAttributes";
		public const string Size = "size";
		public const string Id = "id";
		/// <summary>
		/// The value "label" carries no marker saying whether it names an attribute or an element,
		/// so the caller must track that itself.
		/// </summary>
		public const string Label = "label";
		public const string LayoutOrientation = "layoutOrientation";
		public const string Width = "width";
		public const string Height = "height";
		public const string MinimumWidth = "minimumWidth";
		public const string MinimumHeight = "minimumHeight";
		public const string Text = "text";
		public const string Type = "type";
		public const string ItemHeight = "itemHeight";
		public const string Style = "style";
		public const string IsGroup = "isGroup";
		public const string StartFromScratch = "startFromScratch";
		/// <summary>
		/// "overwriteExisting" is a separate string from "startFromScratch" above.
		/// </summary>
		public const string OverwriteExisting = "overwriteExisting";
		public const string ItemSpacing = "itemSpacing";
		public const string VerticalAlign = "verticalAlign";
		public const string HorizontalAlign = "horizontalAlign";
		public const string Popup = "popup";
		public const string Align = "align";
		public const string Position = "position";
		public const string ShowOptionsButton = "showOptionsButton";
		public const string Multiline = "multiline";
		public const string TextEditable = "textEditable";
		public const string MinimumValue = "minimumValue";
		public const string MaximumValue = "maximumValue";
		public const string Increment = "increment";
		public const string DecimalPlaces = "decimalPlaces";
		public const string LabelVisible = "labelVisible";
		public const string AnchorRight = "anchorRight";
		public const string ResizeItemsToFit = "resizeItemsToFit";
		public const string AutoExpandOnClick = "autoExpandOnClick";
		/// <summary>
		/// Distinct from "autoExpandOnClick", so a check for one never matches the other.
		/// </summary>
		public const string AutoCollapseOnClick = "autoCollapseOnClick";
		public const string InsertBefore = "insertBefore";
        public const string WordWrap = "wordWrap";
        public const string TabGroup = "tabGroup";
        public const string PaddingLeft = "paddingLeft";
        public const string PaddingRight = "paddingRight";
        public const string PaddingTop = "paddingTop";
        public const string PaddingBottom = "paddingBottom";
        public const string MaximumLength = "maximumLength";
        public const string Orientation = "orientation";
        public const string Tag = "tag";
        public const string PaddingHorizontal = "paddingHorizontal";
        public const string ImagePaddingVertical = "imagePaddingVertical";
        public const string ImagePaddingHorizontal = "imagePaddingHorizontal";
        public const string DropDownHeight = "dropDownHeight";
        public const string CanCustomize = "canCustomize";
        public const string BackColor = "backColor";
	}
}
