/*
 * Holds the colors for styled special-results controls as static fields filled once by the static
 * constructor. The form background and controls use fixed RGB greys (50 and 60 per channel),
 * disabled states use named colors, and text comes from MinimalColors.
 */
using System.Drawing;

namespace OblaLio
{
    internal class SpecialResultsStyledControlColors
    {
        public static Color FormBackColor;
        public static Color ControlText;
        public static Color DisabledControlText;
        public static Color DisabledControl;
        public static Color Control;

        static SpecialResultsStyledControlColors()
        {
            SpecialResultsStyledControlColors.FormBackColor = Color.FromArgb(50, 50, 50);
            SpecialResultsStyledControlColors.ControlText = MinimalColors.ControlText;
            SpecialResultsStyledControlColors.DisabledControlText = Color.DimGray;
            SpecialResultsStyledControlColors.DisabledControl = Color.DarkGray;
            SpecialResultsStyledControlColors.Control = Color.FromArgb(60, 60, 60);
        }
    }
}
