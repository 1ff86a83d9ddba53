using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Contains methods to help doing AutoCAD Drawing Import actions
    /// </summary>
    public static class DrawingImportHelper
    {
        /// <summary>
        /// True if the current interaction page supports importing drawings into a drawing sheet
        /// </summary>
        public static bool IsImportIntoDrawingSheetOptionAvailable
        {
            get { return DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow) != null; }
        }

        /// <summary>
        /// This property returns the autocad drawing import option that is valid for
        /// the current interaction page
        /// </summary>
        public static AutocadDrawingImportOptions DrawingImportOption
        {
            get
            {
                // A page counts as a drawing page only when a sheet can be resolved from the
                // active window.
                bool isDrawingPage = IsImportIntoDrawingSheetOptionAvailable;
                // The null check on the active window is needed because RootContext is read from
                // it; with no active window the page has no design context.
                bool hasDesignContext = InteractionWindow.ActiveWindow != null &&
                    DesignContextHelper.HasValidDesignContext(InteractionWindow.ActiveWindow.RootContext);

                //if it's a drawing page but not a design page always import into drawing sheet
                if (isDrawingPage && !hasDesignContext)
                {
                    // With no design context there is nowhere else to put the drawing, so the user
                    // setting is ignored.
                    return AutocadDrawingImportOptions.IntoDrawingSheet;
                }

                //if it's a design page but not a drawing page, always import into design window
                if (!isDrawingPage && hasDesignContext)
                {
                    // Without a sheet on the page, importing into a drawing sheet is impossible,
                    // so the user setting is ignored.
                    return AutocadDrawingImportOptions.IntoDesignWindow;
                }

                //if it's a drawing page and a design page, check the user setting
                return UserSettings.Default.FileSettings.Autocad.DrawingImportOption;

            }
        }
    }
}
