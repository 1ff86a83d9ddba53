using Microsoft.Office.Interop.Excel;
using OblaLio.Api.V23;
using System.Collections.Generic;

namespace DimensionEditor {
    /// <summary>
    /// Holds the workbook state for one document. ResetWorkbook clears the workbook fields and the
    /// worksheet fields together, while ResetWorksheet clears only the worksheet.
    /// </summary>
    public class ExcelPerDocInfo {
        /// <summary>
        /// Dictionary of Group/DimensionType
        /// </summary>
        public Dictionary<Group, DimensionType>     DimensionTypes {get; set;}
        /// <summary>
        /// Workbook
        /// </summary>
        public _Workbook                        Workbook { get; set; }
        /// <summary>
        /// Worksheet
        /// </summary>
        public _Worksheet                       Worksheet { get; set; }
        /// <summary>
        /// Workbook file path
        /// </summary>
        public string                           WorkbookName { get; set; }
        /// <summary>
        /// Worksheet name
        /// </summary>
        public string                           WorksheetName { get; set; }
        /// <summary>
        /// Number of rows reserved for group (dimension) data in Excel. Should equal number of OblaLio groups.
        /// </summary>
        public int                              NumRows { get; set; }
        /// <summary>
        /// Automatically send OblaLio dimensions changes to Excel
        /// </summary>
        public bool                             AutoUpdate { get; set; }
        /// <summary>
        /// Initialized
        /// </summary>
        public bool                             Initialized { get; set; }
        /// <summary>
        /// Document
        /// </summary>
        public Document                         Document { get; set; }
        /// <summary>
        /// Validity test
        /// </summary>
        public bool                             IsValid => Initialized && Workbook != null && Worksheet != null;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc">Document</param>
        public ExcelPerDocInfo(
            Document        doc) {
            // WorkbookName and WorksheetName are left null here, but the reset methods set them to
            // string.Empty. Code that reads them should handle both.
            Document        = doc;
            DimensionTypes  = new Dictionary<Group, DimensionType>();
            Workbook        = null;
            Worksheet       = null;
            NumRows         = 0;
            AutoUpdate      = false; // default off
            Initialized     = false; // not yet first-time setup
        }


        /// <summary>
        /// Reset the workbook, also resets the worksheet
        /// </summary>
        public void ResetWorkbook() {
            // Clearing the workbook also sets NumRows to 0 and clears the worksheet, because the
            // rows and the sheet belong to that workbook. Initialized is left unchanged, so
            // IsValid goes false only through the null references.
            Workbook        = null;
            WorkbookName    = string.Empty;
            NumRows         = 0;
            ResetWorksheet();
        }


        /// <summary>
        /// Reset the worksheet
        /// </summary>
        public void ResetWorksheet() {
            Worksheet       = null;
            WorksheetName   = string.Empty;
        }
    }
}
