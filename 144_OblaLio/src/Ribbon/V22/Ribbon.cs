/*
 * Holds three tables of string constants for the V22 ribbon namespace: AttributeName lists
 * attribute keys, AttributeValue lists attribute values and ElementName lists element tag names.
 * Each member is a const, so every use compiles to its literal text, and callers pick up a changed
 * string only after they are rebuilt. The strings are camel case, and ordinal or == comparison is
 * case-sensitive. The same class names exist in the V21 and V23 namespaces, so code that imports
 * two of those namespaces must qualify the class it means.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using DevComponents.Dock;

namespace OblaLio.Ribbon.V22
{
    /// <summary>
    /// Attribute keys, one const per key. Every string is the member name with a lowercase first
    /// letter.
    /// </summary>
    internal static class AttributeName 
    {
        public const string Command = "command";
        public const string CommandAttributes = "commandAttributes";
        public const string Size = "size";
        public const string Id = "id";
        /// <summary>
        /// Label has the same text as ElementName.Label, so the string "label" equals both
        /// constants.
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
        public const string AutoCollapseOnClick = "autoCollapseOnClick";
        public const string InsertBefore = "insertBefore";
        public const string WordWrap = "wordWrap";
        /// <summary>
        /// TabGroup has the same text as ElementName.TabGroup, so the word alone does not tell
        /// which table it came from.
        /// </summary>
        public const string TabGroup = "tabGroup";
        /// <summary>
        /// There are four per-side padding keys. PaddingHorizontal further down is a separate key
        /// with its own string and is not built from PaddingLeft or PaddingRight.
        /// </summary>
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

    /// <summary>
    /// Value strings, grouped by blank lines into booleans, sizes, file actions and orientations.
    /// </summary>
    internal static class AttributeValue
    {
        /// <summary>
        /// These are lowercase strings, not bools. bool.ToString() gives "True", which fails an
        /// ordinal match against this constant.
        /// </summary>
        public const string True = "true";
        public const string False = "false";

        public const string Large = "large";
        public const string Small = "small";
        public const string Unknown = "unknown";
        public const string Font = "font";

        public const string Default = "default";
        /// <summary>
        /// New, Save and SaveAs each come in plain, Button, Start and End forms. Open, Share, Print
        /// and Close have only plain and Button forms.
        /// </summary>
        public const string New = "new";
        public const string NewButton = "newButton";
        public const string NewStart = "newStart";
        public const string NewEnd = "newEnd";
        public const string Open = "open";
        public const string OpenButton = "openButton";
        public const string Save = "save";
        public const string SaveButton = "saveButton";
        public const string SaveStart = "saveStart";
        public const string SaveEnd = "saveEnd";
        public const string SaveAs = "saveAs";
        public const string SaveAsButton = "saveAsButton";
        public const string SaveAsStart = "saveAsStart";
        public const string SaveAsEnd = "saveAsEnd";
        public const string Share = "share";
        public const string ShareButton = "shareButton";
        public const string Print = "print";
        public const string PrintButton = "printButton";
        public const string Close = "close";
        public const string CloseButton = "closeButton";

        /// <summary>
        /// These are plain strings. Nothing in this file binds them to the LayoutOrientation or
        /// Orientation keys.
        /// </summary>
        public const string Vertical = "vertical";
        public const string Horizontal = "horizontal";
    }

    /// <summary>
    /// Element tag names. Every entry but ComboBoxItem has text equal to its name with a lowercase
    /// first letter.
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
        /// The text is "item". Searching for "comboBoxItem" will not find this member.
        /// </summary>
        public const string ComboBoxItem = "item";
        public const string SpinBox = "spinBox";
        public const string Slider = "slider";
        public const string Separator = "separator";
        public const string Spacer = "spacer";
    }
}
