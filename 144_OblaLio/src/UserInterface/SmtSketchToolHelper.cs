/*
 * Finds the sheet thickness to use for sketch tools. It takes the thickness from the sheet-metal
 * behavior of the active design context's current part, and falls back to the user's default
 * sheet-metal thickness when there is no design context or the part has no behavior.
 */
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal static class SmtSketchToolHelper
    {
        public static double GetThickness(IInteractionWindow window)
        {
            var sheetMetalBehavior = GetSheetMetalBehavior(window);
            if (sheetMetalBehavior == null)
            {
                return UserSettings.Default.SheetMetalSettings.DefaultThickness;
            }
            return sheetMetalBehavior.Thickness;
        }
        /// <summary>
        /// Returns sheet metal behavior of active context or null.
        /// </summary>
        private static ISheetMetalBehavior GetSheetMetalBehavior(IInteractionWindow window)
        {
            var designContext = window.GetActiveContext<IDesignContext>();
            if (designContext != null)
            {
                // A design context whose current part has no behavior also ends in null, which
                // makes GetThickness use the default thickness.
                var behavior = SheetMetalBehavior.GetBehavior(designContext.CurrentPart);
                if (behavior != null)
                {
                    return behavior;
                }
            }
            return null;
        }
    }
}
