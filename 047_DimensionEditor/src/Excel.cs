/*
 * Ties the OblaLio groups of each open document to a worksheet of named Excel cells: each group
 * has cells for its current value, target value and units. Excel sheet-change and sheet-calculate
 * events are mapped to a document's state by FindDocInfoForSheet. When auto update is on, they
 * push the target values into the model through UpdateOblaLioGroups. DoFullExcelUpdate does the
 * same for every group of the active window, and UpdateCurrentValue writes model values back into
 * the current and units cells. The shared updateFlag marks writes made by this class, so the event
 * handlers return early instead of reacting to them. A missing cell name is rebuilt by
 * RecreateCellName from a row name and a column name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using ExcelInterop = Microsoft.Office.Interop.Excel;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using System.Resources;
using DimensionEditor.Properties;
using DimensionEditor;

namespace DimensionEditor
{
  public static partial class Excel
  {

    /// <summary>
    /// Limits number of recalculate events in a period.
    /// </summary>
    private static int recalculateCounter = 0;

    // The limit for number of events in a period
    private const int RecalculateCountLimit = 5;

    // The period in milliseconds.
    private const int RecalculateTimeLimitMs = 1000;

    // The timestamp of the last recalculate event
    private static DateTime lastCalculate = DateTime.MinValue;


    /// <summary>
    /// The one Excel instance for the whole process. It is null until Start succeeds and again
    /// after Stop, and IsRunning and App only read it.
    /// </summary>
    private static ExcelInterop.Application excelApp = null;

    /// <summary>
    /// Holds one entry per document. GetDocInfo creates entries on first use, and only
    /// RemoveDocInfo deletes them.
    /// </summary>
    private static Dictionary<OblaLio.Api.V23.Document, ExcelPerDocInfo> perDocInfo = new Dictionary<OblaLio.Api.V23.Document, ExcelPerDocInfo>();

    /// <summary>
    /// Runs on every sheet activation and checks each document's worksheet. If touching the
    /// worksheet throws, that document's sheet state is reset. If the document is the active one,
    /// the update and auto-update commands are also disabled.
    /// </summary>
    static void Workbook_SheetActivate(object sheetObject)
    {
      foreach (var kvp in perDocInfo)
      {
        ExcelPerDocInfo docInfo = kvp.Value;
        try
        {
          // The range is not used. Reading it and the name only proves the worksheet is still
          // reachable, and refreshes the stored name as a side effect.
          ExcelInterop.Range range = docInfo.Worksheet.Range["A1"] as ExcelInterop.Range;
          docInfo.WorksheetName = docInfo.Worksheet.Name;
        }
        catch (Exception)
        {
          docInfo.ResetWorksheet();
          if (OblaLio.Api.V23.Window.ActiveWindow.Document == kvp.Key)
          {
            UpdateCapsule.Enable(false);
            AutoUpdateCapsule.Enable(false);
          }
        }
      }
    }

    /// <summary>
    /// Returns early while a sheet is being created and while this class is writing cells itself
    /// (InUpdate). Without this, its own writes would feed back into the model.
    /// </summary>
    static void OnSheetChange(object sheetObject, ExcelInterop.Range targetRange)
    {
      if (CreateSheetCapsule.InCreate)
        return;

      // Sheet::Change(ByVal Target As Range)

      if (InUpdate)
        return;

      // Sheets that belong to no known document are ignored.
      ExcelPerDocInfo docInfo = FindDocInfoForSheet(sheetObject as ExcelInterop.Worksheet);
      if (docInfo == null)
        return;

      if (docInfo.AutoUpdate)
        UpdateOblaLioGroups(docInfo);

      // The command states are refreshed even when auto update is off, so they follow the sheet's
      // new contents.
      UpdateCapsule.DoUpdate();
      AutoUpdateCapsule.DoUpdate();
      OpenCapsule.DoUpdate();
      CreateSheetCapsule.DoUpdate();
    }

    /// <summary>
    /// Fires for recalculation of any sheet in the application, not just one workbook. Unlike
    /// OnSheetChange it has no sheet-creation check.
    /// </summary>
    static void OnSheetCalculate(object sheetObject)
    {
      // Sheet::Calculate()
      if (InUpdate)
        return;

      ExcelPerDocInfo docInfo = FindDocInfoForSheet(sheetObject as ExcelInterop.Worksheet);
      if (docInfo == null)
        return;

      if (docInfo.AutoUpdate)
        UpdateOblaLioGroups(docInfo);

      UpdateCapsule.DoUpdate();
      AutoUpdateCapsule.DoUpdate();
      OpenCapsule.DoUpdate();
      CreateSheetCapsule.DoUpdate();
    }

    public static bool IsRunning { get { return excelApp != null; } }

    public static ExcelInterop.Application App { get { return excelApp; } }

    /// <summary>
    /// Needs a running instance. Setting Interactive off and back on succeeds normally; a throw
    /// from that toggle is taken to mean a cell is being edited. A non-interactive application
    /// counts as not editing.
    /// </summary>
    public static bool InEditMode
    {
      get
      {
        if (!excelApp.Interactive)
          return false;

        try
        {
          excelApp.Interactive = false;
          excelApp.Interactive = true;
          return false;
        }
        catch (Exception)
        {
          return true;
        }
      }
    }

    /// <summary>
    /// Set to true around every cell or model write made by this class, through SetFlag scopes. The
    /// event handlers read it through InUpdate to ignore those writes.
    /// </summary>
    private static Flag updateFlag = new Flag(false);

    public static bool InUpdate
    {
      get { return updateFlag.Value; }
    }


    public static bool Start()
    {

      try
      {
        if (excelApp == null)
        {
          // Only the first successful call creates the instance, and later calls reuse it. Any
          // failure leaves the field null, so the method returns false.
          excelApp = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"))) as ExcelInterop.Application;
        }
      }
      catch (Exception)
      {
        excelApp = null;
      }

      return excelApp != null;
    }

    public static void Stop()
    {
      if (excelApp != null)
      {
        // After Quit, the runtime wrapper is released until its count reaches zero. The collection
        // and finalizer wait then clean up any other wrappers still holding the application.
        excelApp.Quit();
        while (Marshal.ReleaseComObject(excelApp) != 0) ;
        excelApp = null;
        GC.Collect();
        GC.WaitForPendingFinalizers();
      }
    }

    /// <summary>
    /// Returns null when there is no window or no document. Otherwise it creates the entry just as
    /// the document overload does.
    /// </summary>
    public static ExcelPerDocInfo GetDocInfo(OblaLio.Api.V23.Window window)
    {
      if (window == null || window.Document == null)
        return null;
      return GetDocInfo(window.Document);
    }

    /// <summary>
    /// The sheet state of the document; the first call for a document makes its entry.
    /// </summary>
    public static ExcelPerDocInfo GetDocInfo(OblaLio.Api.V23.Document doc)
    {
      if (doc == null)
        return null;
      ExcelPerDocInfo docInfo;
      if (!perDocInfo.TryGetValue(doc, out docInfo))
      {
        docInfo = new ExcelPerDocInfo(doc);
        perDocInfo.Add(doc, docInfo);
      }
      return docInfo;
    }

    /// <summary>
    /// Has a side effect: it creates an entry for the document if none exists, and then reports
    /// whether that entry's sheet is valid.
    /// </summary>
    public static bool DoesWorksheetExist(OblaLio.Api.V23.Document doc)
    {
      ExcelPerDocInfo docInfo = GetDocInfo(doc);
      return docInfo != null && docInfo.IsValid;
    }

    /// <summary>
    /// The workbook is cast to Workbook because that interface exposes the events. Each call adds
    /// another subscription, so calling twice makes the handler run twice.
    /// </summary>
    public static void HandleSheetActivate(ExcelInterop._Workbook workbook)
    {
      ((ExcelInterop.Workbook)workbook).SheetActivate += Workbook_SheetActivate;
    }

    public static void HandleSheetChange(ExcelInterop._Workbook workbook)
    {
      ((ExcelInterop.Workbook)workbook).SheetChange += OnSheetChange;
    }

    public static void UnhandleSheetChange(ExcelInterop.Workbook workbook)
    {
      workbook.SheetChange -= OnSheetChange;
    }

    /// <summary>
    /// Needs Start to have succeeded, because excelApp is used without a null check.
    /// </summary>
    public static void HandleSheetCalculate()
    {
      excelApp.SheetCalculate += OnSheetCalculate;
    }

    public static void UnhandleSheetCalculate()
    {
      excelApp.SheetCalculate -= OnSheetCalculate;
    }

    public static void RemoveDocInfo(OblaLio.Api.V23.Document doc)
    {
      if (doc != null)
        perDocInfo.Remove(doc);
    }

    /// <summary>
    /// Refuses to run while a cell is being edited, because writing to Excel would fail then. The
    /// en-US culture makes the cell text parse with a dot as the decimal separator. Only groups
    /// with a dimension type already recorded in DimensionTypes are updated.
    /// </summary>
    public static void DoFullExcelUpdate()
    {
      if (InEditMode)
      {
        Application.ReportStatus(Resources.StatusInEdit, StatusMessageType.Warning);
        return;
      }

      using (new SetCulture(Thread.CurrentThread.CurrentCulture, "en-US"))
      {
        ExcelPerDocInfo docInfo = GetDocInfo(Window.ActiveWindow);

        foreach (var group in Window.ActiveWindow.Groups)
        {
          DimensionType dimensionType;
          if (docInfo.DimensionTypes.TryGetValue(group, out dimensionType))
            UpdateGroupFromExcel(docInfo, group, dimensionType);
        }
      }
    }

    /// <summary>
    /// Reads the group's target and units cells and parses them into a value in the active window's
    /// units. If that differs from the group's current dimension, it sets the group and mirrors the
    /// result back into the sheet. An empty target cell, an unreadable value or a missing group
    /// dimension does nothing.
    /// </summary>
    public static void UpdateGroupFromExcel(ExcelPerDocInfo docInfo, OblaLio.Api.V23.Group group, DimensionType dimensionType)
    {
      string groupName = ExcelHelpers.PrepareName(group.Name);

      ExcelInterop.Range targetRange;
      try
      {
        // A missing name makes the range lookup throw a COMException. The name is then rebuilt
        // from the group's row, and if that fails the update stops.
        targetRange = docInfo.Worksheet.Range[ExcelHelpers.GetTargetName(groupName)] as ExcelInterop.Range;
      }
      catch (System.Runtime.InteropServices.COMException)
      {
        if (!RecreateCellName(docInfo, group.Name, ColumnType.Target, out targetRange))
          return;
      }

      ExcelInterop.Range unitsRange;
      try
      {
        unitsRange = docInfo.Worksheet.Range[ExcelHelpers.GetUnitsName(groupName)] as ExcelInterop.Range;
      }
      catch (System.Runtime.InteropServices.COMException)
      {
        if (!RecreateCellName(docInfo, group.Name, ColumnType.Units, out unitsRange))
          return;
      }

      if (targetRange == null || unitsRange == null)
        return;

      object targetObject = targetRange.Value;
      if (targetObject == null)
        return;

      // Cell values can come back as non-strings, for example doubles, so they are turned into
      // text before parsing.
      string value = targetObject.ToString();

      string units = string.Empty;
      if (unitsRange.Value != null)
        units = unitsRange.Value.ToString();

      if (string.IsNullOrEmpty(value))
        return;

      double targetValue;
      MeasurementUnit measurementUnit;
      // Picks the window's unit for the dimension kind. Count has no unit and takes the plain
      // numeric branch below.
      switch (dimensionType)
      {
        case DimensionType.Length:
        case DimensionType.Distance:
        case DimensionType.Radius:
        case DimensionType.Diameter:
          measurementUnit = OblaLio.Api.V23.Window.ActiveWindow.Units.Length;
          break;
        case DimensionType.Angle:
          measurementUnit = OblaLio.Api.V23.Window.ActiveWindow.Units.Angle;
          break;
        case DimensionType.Area:
          measurementUnit = OblaLio.Api.V23.Window.ActiveWindow.Units.Area;
          break;
        case DimensionType.Volume:
          measurementUnit = OblaLio.Api.V23.Window.ActiveWindow.Units.Volume;
          break;
        case DimensionType.Mass:
          measurementUnit = OblaLio.Api.V23.Window.ActiveWindow.Units.Mass;
          break;
        case DimensionType.Count:
          measurementUnit = null;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }

      if (measurementUnit != null)
      {
        // The unit text is appended to the number before parsing. For example, target 12.5 with
        // units "mm" is parsed as "12.5mm".
        if (measurementUnit.TryParse(value + units, out targetValue))
        {
          double currentValue;
          DimensionType type;
          if (group.TryGetDimensionValue(out currentValue, out type))
          {
            bool equal = false;
            switch (dimensionType)
            {
              case DimensionType.Length:
              case DimensionType.Distance:
              case DimensionType.Radius:
              case DimensionType.Diameter:
                equal = Accuracy.EqualLengths(currentValue, targetValue);
                break;
              case DimensionType.Angle:
                equal = Accuracy.EqualAngles(currentValue, targetValue);
                break;
              case DimensionType.Area:
              case DimensionType.Mass:
                equal = Accuracy.EqualAreas(currentValue, targetValue);
                break;
              case DimensionType.Volume:
                equal = Accuracy.EqualVolumes(currentValue, targetValue);
                break;
              case DimensionType.Count:
                equal = (int)currentValue == (int)targetValue;
                break;
            }

            if (equal == false)
            {
              // The flag stays set while the model and sheet are changed, so the Excel events
              // these writes raise are ignored. Errors are reported to the status bar rather than
              // thrown.
              using (var flag = new SetFlag(updateFlag, true, true))
              {
                try
                {
                  group.SetDimensionValue(targetValue);
                  UpdateCurrentValue(group, targetValue, dimensionType, docInfo);
                }
                catch (Exception e)
                {
                  Application.ReportStatus(e.Message, StatusMessageType.Error);
                }
              }
            }
          }
        }
      }
      else if (double.TryParse(value, out targetValue))
      {
        // Used only for Count. The values are compared exactly, with no tolerance.
        try
        {
          double currentValue;
          DimensionType type;
          if (group.TryGetDimensionValue(out currentValue, out type))
          {
            if (currentValue != targetValue)
            {
              using (var flag = new SetFlag(updateFlag, true, true))
              {
                group.SetDimensionValue(targetValue);
                UpdateCurrentValue(group, targetValue, dimensionType, docInfo);
              }
            }
          }
        }
        catch (Exception e)
        {
          Application.ReportStatus(e.Message, StatusMessageType.Error);
        }
      }
    }

    /// <summary>
    /// Records the group's dimension type so later full updates include it. It then writes the
    /// converted value and unit text into the group's current and units cells. If either name
    /// cannot be found or rebuilt, nothing is written.
    /// </summary>
    public static void UpdateCurrentValue(OblaLio.Api.V23.Group group, double value, DimensionType dimensionType, ExcelPerDocInfo docInfo)
    {
      docInfo.DimensionTypes[group] = dimensionType;

      string units;
      // Converts the raw model value into the window's display units and returns the matching unit
      // text through units.
      double convertedCurrentValue = OblaLioHelpers.ConvertGroupValue(Window.ActiveWindow, value, dimensionType, out units);

      ExcelInterop.Range currentRange;
      ExcelInterop.Range unitsRange;
      string groupName = ExcelHelpers.PrepareName(group.Name);

      try
      {
        currentRange = docInfo.Worksheet.Range[ExcelHelpers.GetCurrentName(groupName)] as ExcelInterop.Range;
      }
      catch (System.Runtime.InteropServices.COMException)
      {
        if (!RecreateCellName(docInfo, group.Name, ColumnType.Current, out currentRange))
          return;
      }

      try
      {
        unitsRange = docInfo.Worksheet.Range[ExcelHelpers.GetUnitsName(groupName)] as ExcelInterop.Range;
      }
      catch (System.Runtime.InteropServices.COMException)
      {
        if (!RecreateCellName(docInfo, group.Name, ColumnType.Units, out unitsRange))
          return;
      }

      if (currentRange != null)
      {
        // True when the cell already holds the value within tolerance. In that case the cell is
        // not rewritten, which avoids needless change events.
        bool notUsed;
        switch (dimensionType)
        {
          case DimensionType.Angle:
            notUsed = Accuracy.EqualAngles(convertedCurrentValue, currentRange.Value);
            break;
          case DimensionType.Area:
            notUsed = Accuracy.EqualAreas(convertedCurrentValue, currentRange.Value);
            break;
          case DimensionType.Count:
            notUsed = (convertedCurrentValue == currentRange.Value);
            break;
          case DimensionType.Length:
          case DimensionType.Distance:
          case DimensionType.Radius:
          case DimensionType.Diameter:
            notUsed = Accuracy.EqualLengths(convertedCurrentValue, currentRange.Value);
            break;
          case DimensionType.Volume:
          case DimensionType.Mass:
            notUsed = Accuracy.EqualVolumes(convertedCurrentValue, currentRange.Value);
            break;
          default:
            notUsed = false;
            break;
        }

        using (new SetFlag(updateFlag, true, true))
        {
          if (!notUsed)
          {
            // Formatted with the current culture. The callers that wrap it in the en-US scope
            // therefore write a dot decimal separator.
            currentRange.Value = convertedCurrentValue.ToString(NumberFormatInfo.CurrentInfo);
          }

          if (unitsRange != null)
          {
            if (unitsRange.Value != units)
              unitsRange.Value = units;
          }
        }
      }
    }

    /// <summary>
    /// Adds a workbook-level name for the cell at row and col on the active document's sheet. An
    /// empty value leaves the cell contents as they are. The locked flag only takes effect when the
    /// sheet is protected.
    /// </summary>
    public static void CreateNamedCell(string name, string value, int row, int col, bool locked)
    {
      ExcelPerDocInfo docInfo = GetDocInfo(Window.ActiveWindow);

      docInfo.Workbook.Names.Add(name, docInfo.Worksheet.Cells[row, col]);
      ExcelInterop.Range range = docInfo.Worksheet.Range[name];

      if (!string.IsNullOrEmpty(value))
        range.Value = value;
      range.Locked = locked;
    }

    /// <summary>
    /// Writes the document name into the cell named "Document" only when it differs, so unchanged
    /// names raise no change event. Any failure, such as a missing cell, is silently ignored.
    /// </summary>
    public static void UpdateDocumentName(string docName)
    {
      using (new SetCulture(Thread.CurrentThread.CurrentCulture, "en-US"))
      {
        ExcelPerDocInfo docInfo = Excel.GetDocInfo(Window.ActiveWindow);
        if (docInfo != null)
        {
          if (docInfo.Worksheet != null)
          {
            if (Window.ActiveWindow != null)
            {
              try
              {
                ExcelInterop.Range targetRange = docInfo.Worksheet.Range[ExcelHelpers.PrepareName("Document")] as ExcelInterop.Range;
                if (targetRange.Value.ToString() != docName)
                {
                  using (new SetFlag(updateFlag, true, true))
                  {
                    targetRange.Value = docName;
                  }
                }
              }
              catch (Exception)
              {
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Matches by COM identity: two wrappers for the same sheet share an IUnknown pointer even when
    /// the objects are not reference-equal. Each pointer obtained is released so the reference
    /// counts stay balanced, including on early return.
    /// </summary>
    public static ExcelPerDocInfo FindDocInfoForSheet(ExcelInterop.Worksheet worksheet)
    {
      IntPtr ptr = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(worksheet);

      try
      {
        foreach (var kvp in perDocInfo)
        {
          IntPtr other = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(kvp.Value.Worksheet);
          bool same = ptr == other;
          System.Runtime.InteropServices.Marshal.Release(other);
          if (same)
            return perDocInfo[kvp.Key];
        }
      }
      finally
      {
        System.Runtime.InteropServices.Marshal.Release(ptr);
      }
      return null;
    }

    /// <summary>
    /// Selects which column RecreateCellName uses. Group has no per-cell name, so rebuilding it
    /// always fails.
    /// </summary>
    private enum ColumnType
    {
      Group,
      Current,
      Target,
      Units
    }

    /// <summary>
    /// Applies the sheet's target values to the model inside a WriteBlock task, with en-US parsing.
    /// It targets the window that shows the document, which need not be the active one.
    /// </summary>
    private static void UpdateOblaLioGroups(ExcelPerDocInfo docInfo)
    {
      using (new SetCulture(Thread.CurrentThread.CurrentCulture, "en-US"))
      {
        WriteBlock.ExecuteTask(Resources.TaskUpdateFromExcel,
          () => OblaLioHelpers.UpdateOblaLioFromExcelTarget(docInfo, OblaLioHelpers.FindDocumentWindow(docInfo.Document)));
      }
    }

    /// <summary>
    /// Rebuilds a lost cell name at the point where the group's named row crosses the named column.
    /// For example, a row name on row 7 and a target column at column 3 bind the target name to
    /// Cells[7, 3]. It returns false if any lookup throws or if the column has no per-cell name.
    /// </summary>
    private static bool RecreateCellName(ExcelPerDocInfo docInfo, string groupName, ColumnType columnType, out ExcelInterop.Range range)
    {
      range = null;

      ExcelInterop.Range columnRange;
      string columnName;
      string cellName;

      string name = ExcelHelpers.PrepareName(groupName);
      ExcelInterop.Range rowRange;
      try
      {
        switch (columnType)
        {
          case ColumnType.Group:
            columnName = ExcelHelpers.GetGroupColumnName();
            cellName = String.Empty;
            break;
          case ColumnType.Current:
            columnName = ExcelHelpers.GetCurrentColumnName();
            cellName = ExcelHelpers.GetCurrentName(name);
            break;
          case ColumnType.Target:
            columnName = ExcelHelpers.GetTargetColumnName();
            cellName = ExcelHelpers.GetTargetName(name);
            break;
          case ColumnType.Units:
            columnName = ExcelHelpers.GetUnitsColumnName();
            cellName = ExcelHelpers.GetUnitsName(name);
            break;
          default:
            return false;
        }

        columnRange = docInfo.Worksheet.Range[columnName] as ExcelInterop.Range;

        rowRange = docInfo.Worksheet.Range[ExcelHelpers.GetRowName(name)] as ExcelInterop.Range;
      }
      catch (System.Runtime.InteropServices.COMException)
      {
        return false;
      }

      int row = rowRange.Row;
      int column = columnRange.Column;

      // The Group case reaches this point after its lookups succeed, and stops here.
      if (String.IsNullOrEmpty(cellName))
        return false;

      docInfo.Workbook.Names.Add(cellName, docInfo.Worksheet.Cells[row, column]);

      range = docInfo.Worksheet.Range[cellName] as ExcelInterop.Range;
      // Only target cells stay editable; the current, units and group cells are locked against
      // user input.
      range.Locked = columnType != ColumnType.Target;
      return true;
    }

  }
}
