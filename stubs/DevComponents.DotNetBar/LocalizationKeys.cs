// Stand-in for DevComponents.DotNetBar.LocalizationKeys (ribbon suite, no registry serves it): the keys of the suite's
// own strings, and the event through which the program supplies their text.
namespace DevComponents.DotNetBar
{
    public class LocalizationKeys
    {
        public const string BarAutoHideButtonTooltip = "barsys_autohide_tooltip";
        public const string BarCloseButtonTooltip = "barsys_close_tooltip";
        public const string BarCustomizeButtonTooltip = "barsys_customize_tooltip";
        public const string ColorPickerCaption = "colorpickerdialog_caption";
        public const string ColorPickerDialogBlueLabel = "colorpickerdialog_bluelabel";
        public const string ColorPickerDialogCancelButton = "colorpickerdialog_cancelbutton";
        public const string ColorPickerDialogColorModelLabel = "colorpickerdialog_colormodellabel";
        public const string ColorPickerDialogCurrentColorLabel = "colorpickerdialog_currentcolorlabel";
        public const string ColorPickerDialogCustomColorsLabel = "colorpickerdialog_customcolorslabel";
        public const string ColorPickerDialogGreenLabel = "colorpickerdialog_greenlabel";
        public const string ColorPickerDialogNewColorLabel = "colorpickerdialog_newcolorlabel";
        public const string ColorPickerDialogOKButton = "colorpickerdialog_okbutton";
        public const string ColorPickerDialogRedLabel = "colorpickerdialog_redlabel";
        public const string ColorPickerDialogRgbLabel = "colorpickerdialog_rgblabel";
        public const string ColorPickerDialogStandardColorsLabel = "colorpickerdialog_standardcolorslabel";
        public const string ColorPickerMoreColorsMenuItem = "colorpicker_morecolors";
        public const string ColorPickerStandardColorsLabel = "colorpicker_standardcolorslabel";
        public const string ColorPickerTabCustom = "colorpickerdialog_tabcustom";
        public const string ColorPickerTabStandard = "colorpickerdialog_tabstandard";
        public const string ColorPickerThemeColorsLabel = "colorpicker_themecolorslabel";

        /// <summary>Raised for each of the suite's strings before it is shown.</summary>
        public static event DotNetBarManager.LocalizeStringEventHandler LocalizeString;

        /// <summary>The text for a key: what a LocalizeString handler supplies, else the default text.</summary>
        public static string Localize(string key, string defaultValue)
        {
            var e = new LocalizeEventArgs(key, defaultValue);
            LocalizeString?.Invoke(null, e);
            return e.Handled ? e.LocalizedValue : defaultValue;
        }
    }
}
