/*
 * Defines two tables of string constants for the V21 ribbon namespace: AttributeValue holds
 * attribute value text and ElementName holds element tag names. Each member is a const, so every
 * use compiles to its literal string. Every string is the member's name with a lowercase first
 * letter, except ElementName.ComboBoxItem. Ordinal or == comparison is case-sensitive, so "Tab"
 * does not equal ElementName.Tab.
 */
using System.Drawing;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using DevComponents.Dock;

namespace OblaLio.Ribbon.V21
{
    /// <summary>
    /// Value strings, grouped by blank lines into booleans, sizes, file actions and orientations.
    /// </summary>
    internal static class AttributeValue
    {
        /// <summary>
        /// These are the strings "true" and "false", not bool values. bool.ToString() yields
        /// "True", which differs from this constant under ordinal comparison.
        /// </summary>
        public const string True = "true";
        public const string False = "false";

        public const string Large = "large";
        public const string Small = "small";
        public const string Unknown = "unknown";
        public const string Font = "font";

        public const string Default = "default";
        /// <summary>
        /// New, Save and SaveAs each have plain, Button, Start and End forms. Open, Share, Print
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
        /// Vertical and Horizontal are plain strings with no link to any other constant.
        /// </summary>
        public const string Vertical = "vertical";
        public const string Horizontal = "horizontal";
    }

    /// <summary>
    /// Element tag names. Each one is the member name in camel case, except ComboBoxItem.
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
        /// The text is "item", not "comboBoxItem". A lookup by the string "item" finds this member,
        /// and one by "comboBoxItem" finds nothing here.
        /// </summary>
        public const string ComboBoxItem = "item";
        public const string SpinBox = "spinBox";
        public const string Slider = "slider";
        public const string Separator = "separator";
        public const string Spacer = "spacer";
    }
}
