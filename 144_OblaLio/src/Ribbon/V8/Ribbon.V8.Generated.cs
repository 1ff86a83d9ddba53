/*
 * Collects the string constants for the element names, attribute names and attribute values of the
 * ribbon markup in the V8 namespace. The three internal static classes hold only const fields and
 * no logic, so each member is nothing but its literal text. Const values are inlined where they
 * are used at compile time, so code in this assembly sees a changed value only after a rebuild.
 */
using System;

namespace OblaLio.Ribbon.V8
{
  /// <summary>
  /// Attribute names. Label shares its text with ElementName.Label, so "label" alone does not tell
  /// an attribute from an element. TabGroup appears here only as an attribute name.
  /// </summary>
  internal static class AttributeName
  {
    public const string Command = "command";
    public const string CommandAttributes = "commandAttributes";
    public const string Size = "size";
    public const string Id = "id";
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
    public const string ItemSpacing = "itemSpacing";
    public const string VerticalAlign = "verticalAlign";
    public const string HorizontalAlign = "horizontalAlign";
    public const string Popup = "popup";
    public const string Align = "align";
    public const string Position = "position";
    public const string ShowOptionsButton = "showOptionsButton";
    public const string Multiline = "multiline";
    public const string TextEditable = "textEditable";
    public const string ResizeItemsToFit = "resizeItemsToFit";
    public const string AutoExpandOnClick = "autoExpandOnClick";
    public const string InsertBefore = "insertBefore";
    public const string WordWrap = "wordWrap";
    public const string Tag = "tag";
    public const string PaddingHorizontal = "paddingHorizontal";
    public const string TabGroup = "tabGroup";
    public const string ImagePaddingVertical = "imagePaddingVertical";
    public const string ImagePaddingHorizontal = "imagePaddingHorizontal";
    public const string DropDownHeight = "dropDownHeight";
    public const string CanCustomize = "canCustomize";

  }

  /// <summary>
  /// Attribute values. True and False are the lowercase strings "true" and "false", not bool
  /// values, so an ordinal comparison such as string == would not match "True".
  /// </summary>
  internal static class AttributeValue
  {
    public const string True = "true";
    public const string False = "false";
    public const string Large = "large";
    public const string Small = "small";
    public const string Unknown = "unknown";
    public const string Font = "font";
    public const string Default = "default";
    public const string New = "new";
    public const string Open = "open";
    public const string Save = "save";
    public const string Print = "print";
    public const string Close = "close";

  }

  /// <summary>
  /// Element names, from customUI, ribbon and menu through tabs, groups, panels and containers to
  /// single controls such as button and checkBox.
  /// </summary>
  internal static class ElementName
  {
    public const string CustomUI = "customUI";
    public const string Ribbon = "ribbon";
    public const string Menu = "menu";
    public const string Tabs = "tabs";
    public const string Tab = "tab";
    public const string Group = "group";
    public const string Panel = "panel";
    public const string Container = "container";
    public const string Button = "button";
    public const string ColorButton = "colorButton";
    public const string ComboBox = "comboBox";
    public const string TextBox = "textBox";
    public const string Label = "label";
    public const string GalleryContainer = "galleryContainer";
    public const string CheckBox = "checkBox";
    /// <summary>
    /// ComboBoxItem holds the text "item", not "comboBoxItem", so searching for the member name's
    /// wording will not find the element.
    /// </summary>
    public const string ComboBoxItem = "item";

  }

}
