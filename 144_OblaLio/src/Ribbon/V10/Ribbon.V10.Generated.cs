/*
 * Collects the string constants for the element names, attribute names and attribute values of the
 * ribbon markup in the V10 namespace. The three static classes hold only const fields and no
 * logic, so each member is just the literal text it stands for. Const values are inlined at
 * compile time, and the classes are internal. A changed value therefore takes effect only inside
 * this assembly, and only once it is rebuilt.
 */
using System;

namespace OblaLio.Ribbon.V10
{
  /// <summary>
  /// Attribute names. Label and TabGroup carry the same text as the ElementName members of the same
  /// name, so these strings alone do not tell an element from an attribute.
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
    public const string LabelVisible = "labelVisible";
    public const string AnchorRight = "anchorRight";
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
  /// Enumerated attribute values. True and False are the lowercase strings "true" and "false", not
  /// bool values, so an ordinal comparison such as string == treats "True" as a different value.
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
    public const string Print = "print";
    public const string Close = "close";

  }

  /// <summary>
  /// Element names, listed from customUI, ribbon and menu through tab, group and container names
  /// down to single controls such as button, checkBox and slider.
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
    public const string Button = "button";
    public const string ColorButton = "colorButton";
    public const string ComboBox = "comboBox";
    public const string TextBox = "textBox";
    public const string Label = "label";
    public const string GalleryContainer = "galleryContainer";
    public const string CheckBox = "checkBox";
    public const string RadioButton = "radioButton";
    /// <summary>
    /// The member name ComboBoxItem maps to the text "item", so the element is written without any
    /// comboBox prefix.
    /// </summary>
    public const string ComboBoxItem = "item";
    public const string SpinBox = "spinBox";
    public const string Slider = "slider";

  }

}
