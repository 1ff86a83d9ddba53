using System.Windows.Forms;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;

namespace DimensionEditor {
    using System.Linq;
    using System.Threading;


    /// <summary>
    /// Helpers outside the Excel add-in to work with the OblaLio document.
    /// </summary>
    public static class OblaLioHelpers {
        #region methods
        /// <summary>
        /// Get the active user document.
        /// It is not known how to get this from the API.
        /// See https://www.oblalio.com/en/OblaLio-Breeze/post/Do-You-Want-to-Save-Your-Document.aspx
        /// </summary>
        /// <returns>Active document</returns>
        public static Document GetActiveDocument() {
            // Returns null when no window is active, or when the active window has no document.
            if (Window.ActiveWindow != null &&
                Window.ActiveWindow.Document != null) {
                return Window.ActiveWindow.Document;
            }
            return null;
        }


        /// <summary>
        /// Get name of document in Excel group
        /// </summary>
        /// <param name="document">Document</param>
        /// <returns>Document name</returns>
        public static string GetDocumentName(
            Document                    document) {
            // A document that has never been saved has an empty Path. It is labelled with the
            // NewDocumentFormat resource and the main part's display name instead.
            return string.IsNullOrWhiteSpace(document.Path)
                                        ? string.Format(Properties.Resources.NewDocumentFormat,
                                            document.MainPart.DisplayName)
                                        : document.Path;
        }


        /// <summary>
        /// Convert a OblaLio value to a displayed with correct units.
        /// Eight derived units from the OblaLio API:
        /// Angle, Area, Dimensionless, Length, Mass, Speed, Time, Volume.
        /// Only 6/7 show up in a group's dimension, leaving off Area.
        /// http://www.oblalio.com/en/Custom-API-Documentation/Change-Units-in-Mass-Properties.aspx
        /// http://www.oblalio.com/en/Custom-API-Documentation/Get-or-Set-Dimension-of-a-Selected-Group.aspx
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="value">Value to display</param>
        /// <param name="dimensionType">Dimension type</param>
        /// <param name="unitSymbol">Resulting unit symbol to display</param>
        /// <returns>Value converted for display</returns>
        public static double ConvertGroupValue(
            Window window,
            double value,
            DimensionType dimensionType,
            out string unitSymbol) {
            // Speed, Time, Length and any other type not listed fall through to the default case
            // and use Length units. The conversion reads the units of the window parameter.
            switch (dimensionType) {
                case DimensionType.Angle: {
                    var convertedValue              = value * window.Units.Angle.ConversionFactor;
                    unitSymbol                      = window.Units.Angle.Symbol;
                    return convertedValue;
                }
                case DimensionType.Area: {
                    var convertedValue              = value * window.Units.Area.ConversionFactor;
                    unitSymbol                      = window.Units.Area.Symbol;
                    return convertedValue;
                }
                case DimensionType.Dimensionless: {
                    // Dimensionless values pass through unchanged, and the unit symbol is empty.
                    var convertedValue              = value;
                    unitSymbol                      = string.Empty;
                    return convertedValue;
                }
                case DimensionType.Mass: {
                    var convertedValue              = value * window.Units.Mass.ConversionFactor;
                    unitSymbol                      = window.Units.Mass.Symbol;
                    return convertedValue;
                }
                case DimensionType.Volume: {
                    var convertedValue              = value * window.Units.Volume.ConversionFactor;
                    unitSymbol                      = window.Units.Volume.Symbol;
                    return convertedValue;
                }
                default: {
                    var convertedValue              = value * window.Units.Length.ConversionFactor;
                    unitSymbol                      = window.Units.Length.Symbol;
                    return convertedValue;
                }
            }
        }


        /// <summary>
        /// This actually will activate an open visible window for a document.
        /// API didn't provide anything like this, I found the below solution on the forum.
        /// http://www.oblalio.com/en/OblaLio-Breeze/post/Bring-Document-Window-to-Top.aspx
        /// </summary>
        /// <param name="doc">Document</param>
        public static void ActivateDocumentWindow(
            Document doc) {
            // Only a visible window is activated. If the document has no visible window, nothing
            // changes.
            foreach (var w in Window.AllWindows) {
                if (w.Document == doc && w.IsVisible) {
                    Window.ActiveWindow = w;
                    break;
                }
            }
        }


        /// <summary>
        /// Full document update from OblaLio, to Excel "current" cells,
        /// then from Excel "target" cells, back to OblaLio.
        /// </summary>
        /// <param name="doc">Document</param>
        public static void DoFullUpdate(
            Document                doc) {
            // Order matters here: the Excel handlers are detached, the current cells are written,
            // the targets are applied in a write task, and then the handlers are reattached.
            // Without the detach, the sheet writes would fire the workbook's change handlers
            // again.
            var docInfo = Excel.GetDocInfo(doc);
            if (docInfo == null) {
                return; // no info structure yet for this document
            }

            var docWindow = OblaLioHelpers.FindDocumentWindow(doc); // well established in calling code that this document HAS a window 
            if (docWindow == null) {
                return; // not found; this doc has no window
            }

            // turn off Excel event handlers temporarily so background changes don't trigger them
            Excel.UnhandleSheetCalculate();
            // The stored _Workbook is cast to Workbook for the handler methods. A Workbook that is
            // null or of a different type makes this step fail.
            Excel.UnhandleSheetChange((Microsoft.Office.Interop.Excel.Workbook)docInfo.Workbook);

            // The thread culture is set to en-US while values move between the design and the
            // sheet. This keeps the number format fixed no matter what the user's culture is.
            try {
            using (new SetCulture(Thread.CurrentThread.CurrentCulture, "en-US", true)) {
                UpdateExcelCurrent(docInfo, docWindow); // updates Excel 'current' with OblaLio
                WriteBlock.ExecuteTask(Properties.Resources.TaskUpdateFromExcel,
                    new Task(() => {
                        // update OblaLio from Excel 'target'
                        UpdateOblaLioFromExcelTarget(docInfo, docWindow);
                        return;
                    }));
            }

            } finally {
            // turn Excel event handlers back on
            Excel.HandleSheetCalculate();
            Excel.HandleSheetChange((Microsoft.Office.Interop.Excel.Workbook)docInfo.Workbook);
            }
        }


        /// <summary>
        /// Find the document's window, if possible.
        /// This should not be necessary, but cannot find another way to find this out.
        /// </summary>
        /// <param name="doc">Document</param>
        /// <returns>Window, or null if not found</returns>
        public static Window FindDocumentWindow(
            Document doc) {
            // Returns the first window whose document matches, whether or not it is visible.
            foreach (var w in Window.AllWindows) {
                if (w.Document == doc) {
                    return w;
                }
            }
            return null;
        }


        /// <summary>
        /// Update OblaLio from Excel
        /// </summary>
        /// <param name="docInfo">Document info object that contains the worksheet, rows, and dimension type</param>
        /// <param name="docWindow">Document window</param>
        public static void UpdateOblaLioFromExcelTarget(
            ExcelPerDocInfo docInfo,
            Window docWindow) {
            foreach (var g in docWindow.Groups) {
                // Only groups recorded in DimensionTypes are updated. Groups added after the map
                // was filled are skipped.
                if (docInfo.DimensionTypes.TryGetValue(g, out var dimensionType)) {
                    Excel.UpdateGroupFromExcel(docInfo, g, dimensionType);
                }
            }
        }


        /// <summary>
        /// Determine if the window has any groups with dimensions
        /// </summary>
        /// <param name="window">Window</param>
        /// <returns>True if window has groups with dimensions</returns>
        public static bool HasGroupsWithDimensions(
            Window                      window) {
            return window.Groups.Any(
                group => group.HasDimension);
        }


        /// <summary>
        /// Update Excel current cells from OblaLio
        /// </summary>
        /// <param name="docInfo">Document info object that contains the worksheet, rows, and dimension type</param>
        /// <param name="docWindow">Document window</param>
        private static void UpdateExcelCurrent(
            ExcelPerDocInfo docInfo,
            Window docWindow) {
            foreach (var g in docWindow.Groups) {
                // Groups that have no dimension are skipped, because TryGetDimensionValue returns
                // false for them.
                if (g.TryGetDimensionValue(out var targetValue, out var dimensionType)) {
                    Excel.UpdateCurrentValue(g, targetValue, dimensionType, docInfo);
                }
            }
        }
        #endregion
    }
}
