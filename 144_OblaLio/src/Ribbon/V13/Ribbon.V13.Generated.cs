/*
 * Collects the string constants for the element names, attribute names and attribute values of the
 * ribbon markup in the V13 namespace. The three internal static classes hold const fields only, so
 * every member is exactly its literal text. Const values are embedded at compile time into the
 * code that reads them, so an edit takes effect in this assembly only after a rebuild.
 */
using System;

namespace OblaLio.Ribbon.V13
{
  /// <summary>
  /// Attribute names. Label and TabGroup repeat the text of ElementName.Label and
  /// ElementName.TabGroup, so a bare string cannot tell which kind of name it is.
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
    public const string MinimumValue = "minimumValue";
    public const string MaximumValue = "maximumValue";
    public const string Increment = "increment";
    public const string DecimalPlaces = "decimalPlaces";
    public const string LabelVisible = "labelVisible";
    public const string AnchorRight = "anchorRight";
    public const string ResizeItemsToFit = "resizeItemsToFit";
    public const string AutoExpandOnClick = "autoExpandOnClick";
    public const string InsertBefore = "insertBefore";
    public const string WordWrap = "wordWrap";
    public const string TabGroup = "tabGroup";
    /// <summary>
    /// PaddingLeft, PaddingRight, PaddingTop and PaddingBottom each name one side.
    /// PaddingHorizontal, ImagePaddingVertical and ImagePaddingHorizontal below are separate
    /// attribute names with their own distinct texts.
    /// </summary>
    public const string PaddingLeft = "paddingLeft";
    public const string PaddingRight = "paddingRight";
    public const string PaddingTop = "paddingTop";
    public const string PaddingBottom = "paddingBottom";
    public const string MaximumLength = "maximumLength";
    public const string Tag = "tag";
    public const string PaddingHorizontal = "paddingHorizontal";
    public const string ImagePaddingVertical = "imagePaddingVertical";
    public const string ImagePaddingHorizontal = "imagePaddingHorizontal";
    public const string DropDownHeight = "dropDownHeight";
    public const string CanCustomize = "canCustomize";
    public const string BackColor = "backColor";

  }

  /// <summary>
  /// Attribute values. True and False are the strings "true" and "false", not bool values, and
  /// string == is case-sensitive, so "True" does not equal True.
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
    public const string NewStart = "newStart";
    public const string NewEnd = "newEnd";
    public const string Open = "open";
    public const string Save = "save";
    /// <summary>
    /// SaveStart, SaveEnd, SaveAs, SaveAsStart and SaveAsEnd follow the same base, Start and End
    /// pattern as New, NewStart and NewEnd.
    /// </summary>
    public const string SaveStart = "saveStart";
    public const string SaveEnd = "saveEnd";
    public const string SaveAs = "saveAs";
    public const string SaveAsStart = "saveAsStart";
    public const string SaveAsEnd = "saveAsEnd";
    public const string Print = "print";
    public const string Close = "close";

  }

  /// <summary>
  /// Element names, from customUI, ribbon and menu through containers to single controls, plus the
  /// layout elements separator and spacer.
  /// </summary>
  internal static class ElementName
  {
    public const string CustomUI = "customUI";
    public const string Ribbon = "ribbon";
    public const string Menu = "menu";
    public const string TabGroups = "tabGroups";
    public const string TabGroup = "tabGroup";
    public const string Tabs = "tabs";
    public const string Tab = "tab";
    public const string Group = "group";
    public const string Panel = "panel";
    public const string MiniToolbar = "miniToolbar";
    public const string Container = "container";
    /// <summary>
    /// The texts "controlContainer" and "container" differ only by a prefix, so under an exact
    /// comparison neither one matches the other.
    /// </summary>
    public const string ControlContainer = "controlContainer";
    public const string Button = "button";
    public const string ColorButton = "colorButton";
    public const string ComboBox = "comboBox";
    public const string TextBox = "textBox";
    public const string Label = "label";
    public const string GalleryContainer = "galleryContainer";
    public const string CheckBox = "checkBox";
    public const string RadioButton = "radioButton";
    /// <summary>
    /// ComboBoxItem maps to the text "item", without any comboBox prefix.
    /// </summary>
    public const string ComboBoxItem = "item";
    public const string SpinBox = "spinBox";
    public const string Slider = "slider";
    public const string Separator = "separator";
    public const string Spacer = "spacer";

  }

}
