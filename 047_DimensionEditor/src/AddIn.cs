/*
 * Links the dimension groups of a host document to an Excel worksheet. The add-in starts Excel on
 * connect and, once the host is initialized, subscribes to the host's session-changed, exit, save
 * and close events. Four command capsules drive the user actions: creating a new sheet from the
 * document's groups, opening an existing workbook, running a full update, and toggling automatic
 * updates. Per-document state (workbook, worksheet, row count, dimension types, auto-update flag)
 * lives in ExcelPerDocInfo objects obtained through Excel.GetDocInfo. Each capsule's OnUpdate also
 * switches the other capsules on or off, so their enabled states depend on one another.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Extensibility;
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using DimensionEditor.Properties;

using _Worksheet = Microsoft.Office.Interop.Excel._Worksheet;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;

namespace DimensionEditor
{
	public class DimensionEditorAddIn : AddIn, IExtensibility, ICommandExtensibility, IRibbonExtensibility
	{
		public bool Connect()
		{
			// The host treats the add-in as connected only when Excel.Start reports success.
			return Excel.Start();
		}

		public void Disconnect()
		{
			// Handlers are attached in OnInitialized only while Excel is running, so they are
			// detached under the same condition, in the reverse order of subscription.
			if (!Excel.IsRunning)
				return;
			UnhandleDocumentClosed();
			UnhandleDocumentSaved();
			UnhandleExitAgreed();
			UnhandleSessionChanged();
		}

		/// <summary>
		/// Constructing these capsules is what fills each capsule class's static capsule field. The
		/// static DoUpdate methods dereference that field, so they must not be called before this
		/// array exists.
		/// </summary>
		readonly CommandCapsule[] capsules =
		{
			new OpenCapsule(),
			new CreateSheetCapsule(),
			new UpdateCapsule(),
			new AutoUpdateCapsule()
		};

		public void Initialize()
		{
			// With an invisible host application, Excel is stopped and the method returns before
			// any capsule or sheet-calculate handling is initialized.
			if (!Application.IsVisible)
			{
				Excel.Stop();
				return;
			}
			foreach (CommandCapsule command in capsules)
				command.Initialize();
			InitializeExcel();
		}

		protected override void OnInitialized()
		{
			if (!Excel.IsRunning)
				return;
			HandleSessionChanged();
			HandleExitAgreed();
			HandleDocumentSaved();
			HandleDocumentClosed();
		}

		public string GetCustomUI()
		{
			// A different ribbon definition is returned when Excel is not running, so the add-in's
			// normal ribbon is shown only with a live Excel instance.
			if (!Excel.IsRunning)
				return Resources.NoRibbon;
			return Resources.Ribbon;
		}

		static void HandleSessionChanged()
		{
			Application.SessionChanged += OnSessionChanged;
		}

		static void UnhandleSessionChanged()
		{
			Application.SessionChanged -= OnSessionChanged;
		}

		static void OnSessionChanged(object sender, SessionChangedEventArgs e)
		{
			// Changes made while Excel.InUpdate is set are ignored, so an update already in
			// progress does not start another one.
			if (Excel.InUpdate)
				return;

			Document doc = OblaLioHelpers.GetActiveDocument();
			ExcelPerDocInfo docInfo = Excel.GetDocInfo(doc);
			// A full update runs only when every one of these holds: the change is not the
			// TaskUpdateFromExcel step itself, it added an undo step, the document has valid info,
			// and AutoUpdate is on. A KeyNotFoundException thrown during the update is caught and
			// discarded, so the event handler still returns normally.
			if (e.Name != Resources.TaskUpdateFromExcel && e.UndoStepAdded)
			{
				if (docInfo != null && docInfo.IsValid)
				{
					try
					{
						if (docInfo.AutoUpdate)
							OblaLioHelpers.DoFullUpdate(doc);
					}
					catch (System.Collections.Generic.KeyNotFoundException)
					{
					}
				}
			}
		}

		static void HandleExitAgreed()
		{
			Application.ExitAgreed += OnExitAgreed;
		}

		static void UnhandleExitAgreed()
		{
			Application.ExitAgreed -= OnExitAgreed;
		}

		static void OnExitAgreed(object sender, EventArgs e)
		{
			// Excel is stopped as soon as the host has agreed to exit.
			Excel.Stop();
		}

		static void HandleDocumentSaved()
		{
			Document.DocumentSaved += OnDocumentSaved;
		}

		static void UnhandleDocumentSaved()
		{
			Document.DocumentSaved -= OnDocumentSaved;
		}

		static void OnDocumentSaved(object sender, SaveDocumentEventArgs e)
		{
			// The saved file's path is passed to Excel so its stored document name can follow the
			// save.
			Excel.UpdateDocumentName(e.Path);
		}
        static void HandleDocumentClosed()
        {
            Document.DocumentClosed += OnDocumentClosed;
        }

        static void UnhandleDocumentClosed()
        {
            Document.DocumentClosed -= OnDocumentClosed;
        }

        static void OnDocumentClosed(object sender, SubjectEventArgs<Document> e)
        {
            // The closed document's per-document info is dropped, so no state is kept for
            // documents that are no longer open.
            Excel.RemoveDocInfo(e.Subject);
        }
        static void InitializeExcel()
		{
			Excel.HandleSheetCalculate();
		}
    }

	class AutoUpdateCapsule : CommandCapsule
	{
		public const string CommandName = "DimensionEditor.V12.AutoUpdate";
		static AutoUpdateCapsule capsule;

		public AutoUpdateCapsule()
		: base(CommandName, Resources.AutoUpdateExcelCommandText, null, Resources.AutoUpdateExcelCommandHint)
		{
			// The most recently constructed instance becomes the target of DoUpdate.
			capsule = this;
		}

		public static void Enable(bool enable)
		{
			Command command = Command.GetCommand(CommandName);
			command.IsEnabled = enable;
        }

        public static void DoUpdate()
		{
			// Re-runs the enable and check logic against the registered command. This lets other
			// code refresh the button without waiting for the host.
			capsule.OnUpdate(Command.GetCommand(CommandName));
		}

		protected override void OnUpdate(Command command)
		{
			// Auto-update is available only for an active document that already has a worksheet,
			// and only when Excel is not in edit mode.
			command.IsEnabled = Window.ActiveWindow != null &&
				Window.ActiveWindow.Document != null &&
				Excel.DoesWorksheetExist(Window.ActiveWindow.Document) &&
				!Excel.InEditMode;
			if (!command.IsEnabled)
			{
				// Without a worksheet, Update is switched off too. Create and Open are switched on
				// unless Excel is in edit mode, although their own OnUpdate may switch them off
				// again.
				UpdateCapsule.Enable(false);
				if (!Excel.InEditMode)
				{
					CreateSheetCapsule.Enable(true);
					OpenCapsule.Enable(true);
				}
			}
			else
			{
				ExcelPerDocInfo docInfo = Excel.GetDocInfo(Window.ActiveWindow);
				if (docInfo != null)
					command.IsChecked = docInfo.AutoUpdate;
			}
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			ExcelPerDocInfo docInfo = Excel.GetDocInfo(Window.ActiveWindow);
			if (docInfo == null)
				return;
			// Clicking toggles the flag. Turning it on also runs DoFullExcelUpdate immediately, so
			// the sheet and document start out in step.
			if (command.IsChecked)
				docInfo.AutoUpdate = false;
			else
			{
				docInfo.AutoUpdate = true;
				Excel.DoFullExcelUpdate();
			}
		}
	}

	public class CreateSheetCapsule : CommandCapsule
	{
		/// <summary>
		/// Reports true only while the SetFlag scope in OnExecute is open, that is, while cells are
		/// being written.
		/// </summary>
		public static bool InCreate { get { return (bool)creationFlag; } }
		public const string CommandName = "DimensionEditor.V12.CreateExcelFields";
		private static Flag creationFlag = new Flag(false);
		static CreateSheetCapsule capsule = null;

		public CreateSheetCapsule()
		: base(CommandName, Resources.CreateExcelFieldsCommandText,
				Resources.DimensionsToExcel32, Resources.CreateExcelFieldsCommandHint)
		{
			capsule = this;
		}

		public static void Enable(bool enable)
		{
			Command command = Command.GetCommand(CommandName);
			command.IsEnabled = enable;
        }

        public static void DoUpdate()
		{
			capsule.OnUpdate(Command.GetCommand(CommandName));
		}

		protected override void OnUpdate(Command command)
		{
			// Creation needs an active document, a running Excel application, no edit mode, and at
			// least one group that has a dimension.
			command.IsEnabled = Window.ActiveWindow != null &&
				Window.ActiveWindow.Document != null &&
				Excel.App != null &&
				!Excel.InEditMode &&
				OblaLioHelpers.HasGroupsWithDimensions(Window.ActiveWindow);
			if (command.IsEnabled)
			{
				ExcelPerDocInfo docInfo = Excel.GetDocInfo(Window.ActiveWindow);
				// Creation is blocked once a worksheet name is recorded, so each document gets at
				// most one created sheet.
				if (docInfo != null && !String.IsNullOrEmpty(docInfo.WorksheetName))
					command.IsEnabled = false;
			}

		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			Excel.App.Visible = true;
			// The sheet is built inside a SetCulture scope naming en-US. The current values below
			// are formatted with NumberFormatInfo.CurrentInfo while that scope is active.
			using (new SetCulture(System.Threading.Thread.CurrentThread.CurrentCulture, "en-US", true))
			{
				Window window = Window.ActiveWindow;
				ExcelPerDocInfo docInfo = Excel.GetDocInfo(window);
				if (docInfo != null)
				{
					// A workbook is added only when the document has none. In that case its active
					// sheet is renamed, its names are recorded, and activate and change handlers
					// are attached. An existing workbook is reused as it is.
					if (docInfo.Workbook == null)
					{
						docInfo.Workbook = Excel.App.Workbooks.Add(Missing.Value);
						docInfo.Worksheet = (_Worksheet)docInfo.Workbook.ActiveSheet;
						docInfo.Worksheet.Name = "OblaLio";
						docInfo.WorkbookName = docInfo.Workbook.Name;
						docInfo.WorksheetName = docInfo.Worksheet.Name;
						docInfo.Initialized = true;
						Workbook wb = (Workbook)docInfo.Workbook;
						Excel.HandleSheetActivate(wb);
						Excel.HandleSheetChange(wb);
					}
					using (new SetFlag(creationFlag, true, true))
					{
						// The four column headings go in row 3, columns 1 to 4. Data rows start at
						// row 4.
						Excel.CreateNamedCell(ExcelHelpers.GetGroupColumnName(), Resources.TitleGroup, 3, 1, true);
						Excel.CreateNamedCell(ExcelHelpers.GetCurrentColumnName(), Resources.TitleCurrent, 3, 2, true);
						Excel.CreateNamedCell(ExcelHelpers.GetTargetColumnName(), Resources.TitleTarget, 3, 3, true);
						Excel.CreateNamedCell(ExcelHelpers.GetUnitsColumnName(), Resources.TitleUnits, 3, 4, true);

						docInfo.Worksheet.Range[ExcelHelpers.GetGroupColumnName()].Font.Underline = true;
						docInfo.Worksheet.Range[ExcelHelpers.GetCurrentColumnName()].Font.Underline = true;
						docInfo.Worksheet.Range[ExcelHelpers.GetTargetColumnName()].Font.Underline = true;
						docInfo.Worksheet.Range[ExcelHelpers.GetUnitsColumnName()].Font.Underline = true;

						// Rows from an earlier run are cleared first. For example, with NumRows of
						// 5 the range A4:D8 is cleared, and the count is then reset to 0.
						if (docInfo.NumRows > 0)
							docInfo.Worksheet.Range[
								String.Format("A4:D{0}", 4 + docInfo.NumRows - 1), Missing.Value].Clear();
						docInfo.Worksheet.Range["A1"].Clear();
						docInfo.NumRows = 0;
						int i = 4;
						// Each group that yields a dimension value gets one row with its name,
						// converted value, an empty target cell and its units. The target cell is
						// the only one created with a false final argument. Its dimension type is
						// also recorded. Groups without a dimension are skipped and use no row, so
						// i and NumRows grow together.
						foreach (Group group in window.Groups)
						{
							double dimValue;
							DimensionType dimType;

							if (group.TryGetDimensionValue(out dimValue, out dimType))
							{
								docInfo.DimensionTypes[group] = dimType;
								string groupNameEx = ExcelHelpers.PrepareName(group.Name);

								Excel.CreateNamedCell(ExcelHelpers.GetRowName(groupNameEx), group.Name, i, 1, true);
								string units;
								double value = OblaLioHelpers.ConvertGroupValue(window, dimValue, dimType, out units);
								Excel.CreateNamedCell(ExcelHelpers.GetCurrentName(groupNameEx), value.ToString(NumberFormatInfo.CurrentInfo), i, 2, true);
								Excel.CreateNamedCell(ExcelHelpers.GetTargetName(groupNameEx), "", i, 3, false);
								Excel.CreateNamedCell(ExcelHelpers.GetUnitsName(groupNameEx), units, i, 4, true);
								++i;
								++docInfo.NumRows;
							}
						}
						docInfo.Worksheet.Range["A:D"].Columns.AutoFit();

						// The document name is written at row 1, column 1, which is cell A1
						// cleared above.
						Excel.CreateNamedCell(ExcelHelpers.PrepareName("Document"), OblaLioHelpers.GetDocumentName(window.Document),
							1, 1, true);
					}
				}
			}
			// After creation, the Update command is switched on.
			UpdateCapsule.Enable(true);
		}

	}

	public class OpenCapsule : CommandCapsule
	{
		public const string CommandName = "DimensionEditor.V12.OpenExcel";
		static OpenCapsule capsule;

		public OpenCapsule()
		: base(CommandName, Resources.OpenExcelCommandText, Resources.DimensionsOpenExcel32,
				Resources.OpenExcelCommandHint)
		{
			capsule = this;
		}

		public static void Enable(bool enable)
		{
			Command command = Command.GetCommand(CommandName);
			command.IsEnabled = enable;
        }

        public static void DoUpdate()
		{
			capsule.OnUpdate(Command.GetCommand(CommandName));
		}

		protected override void OnUpdate(Command command)
		{
			command.IsEnabled = Window.ActiveWindow != null &&
				Window.ActiveWindow.Document != null &&
				Excel.App != null &&
				!Excel.InEditMode &&
				OblaLioHelpers.HasGroupsWithDimensions(Window.ActiveWindow);
			if (command.IsEnabled)
			{
				ExcelPerDocInfo docInfo = Excel.GetDocInfo(Window.ActiveWindow);
				if (docInfo != null && !String.IsNullOrEmpty(docInfo.WorksheetName))
					command.IsEnabled = false;
			}
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog()
			{
				Filter = "Excel Files (*.xlsx;*.xls)|*.xlsx;*.xls"
			};
			// If the dialog is cancelled, the method returns before Excel is made visible or any
			// state is touched.
			if (dialog.ShowDialog(Application.MainWindow) != System.Windows.Forms.DialogResult.OK)
				return;
			string fileName = dialog.FileName;

			Excel.App.Visible = true;

			ExcelPerDocInfo docInfo = Excel.GetDocInfo(Window.ActiveWindow);
			if (docInfo == null)
				return;
			try
			{
				docInfo.Workbook = Excel.App.Workbooks.Open(fileName, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value);
				docInfo.WorkbookName = docInfo.Workbook.Name;
			}
			catch (Exception)
			{
				// If opening fails, the workbook state is reset, so the worksheet step below is
				// skipped.
				docInfo.ResetWorkbook();
			}
			if (docInfo.Workbook != null)
			{
				try
				{
					// The worksheet is looked up by Resources.WorksheetName. If the lookup or any
					// following step fails, the worksheet state is reset.
					docInfo.Worksheet = (_Worksheet)docInfo.Workbook.Worksheets[Resources.WorksheetName];
					docInfo.WorksheetName = docInfo.Worksheet.Name;
					docInfo.Worksheet.Activate();
					Excel.HandleSheetActivate(docInfo.Workbook);
					Excel.HandleSheetChange(docInfo.Workbook);
					// Dimension types are recorded here in the same way as during sheet creation,
					// but no cells are written.
					foreach (Group group in Window.ActiveWindow.Groups)
					{
						double dimValue;
						DimensionType dimType;

						if (group.TryGetDimensionValue(out dimValue, out dimType))
						{
							docInfo.DimensionTypes[group] = dimType;
						}
					}
					docInfo.Initialized = true;
				}
				catch (Exception)
				{
					docInfo.ResetWorksheet();
				}
			}
			// The full update runs whether or not the workbook and worksheet were attached.
			OblaLioHelpers.DoFullUpdate(docInfo.Document);

			// The active selection is cleared after the update.
			Window.ActiveWindow.ActiveContext.SingleSelection = null;
		}
	}


	public class UpdateCapsule : CommandCapsule
	{
		public const string CommandName = "DimensionEditor.V12.UpdateFromExcel";
		static UpdateCapsule capsule;

		public UpdateCapsule()
		: base(CommandName, Resources.UpdateFromExcelCommandText, Resources.DimensionsFromExcel32, Resources.UpdateFromExcelCommandHint)
		{
			capsule = this;
		}

		public static void Enable(bool enable)
		{
			Command command = Command.GetCommand(CommandName);
			command.IsEnabled = enable;
        }

        public static void DoUpdate()
		{
			capsule.OnUpdate(Command.GetCommand(CommandName));
		}

		protected override void OnInitialize(Command command)
		{
		}

		protected override void OnUpdate(Command command)
		{
			// Uses the same enable condition as AutoUpdateCapsule. Each of the two switches the
			// other off when that condition fails.
			command.IsEnabled = Window.ActiveWindow != null &&
				Window.ActiveWindow.Document != null &&
				Excel.DoesWorksheetExist(Window.ActiveWindow.Document) &&
				!Excel.InEditMode;
			if (!command.IsEnabled)
			{
				AutoUpdateCapsule.Enable(false);
				if (!Excel.InEditMode)
				{
					CreateSheetCapsule.Enable(true);
					OpenCapsule.Enable(true);
				}
			}
		}

		protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
		{
			// Runs the full update for the active window's document without checking the
			// auto-update flag.
			OblaLioHelpers.DoFullUpdate(Window.ActiveWindow.Document);

		}

	}

}
