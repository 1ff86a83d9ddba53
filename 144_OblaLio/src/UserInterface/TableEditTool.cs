/*
 * Provides an interactive tool for editing annotation tables, plus static helpers that save a
 * table to a file and build or fill a table from spreadsheet clipboard data. Most interaction
 * (selection, cursor, drag state, key handling, aborting) is delegated to the
 * TableEditInteractionHandler handed to the base class. This class wires window and session
 * events, filters keyboard messages, builds property-page proxies, seeds the bill-of-materials
 * parts tree and picks status hints. Enabling the tool suspends selection validation and attaches
 * the event handlers before the base state changes; disabling detaches them and drops the options
 * panel. The paste helper parses the XML clipboard stream into cell coordinates and values, walks
 * the tab-separated clipboard text to confirm or replace those values, and then writes them into a
 * new or existing table.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Xml;
using Message = System.Windows.Forms.Message;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Adds option-panel, property-page and hint support around the handler; the public selection and
  /// drag members pass straight through to it.
  /// </summary>
  internal class TableEditTool : AnnotationsEditTool, IHasToolOptions, IHasToolProperties, ITool, IHasToolHints
  {
    /// <summary>
    /// Rebuilt on every UpdatePropertyPage call and always holds exactly one TablePropertiesProxy.
    /// </summary>
    private DynamicPropertyList[] proxyProperties;
    /// <summary>
    /// Set only by the four-argument constructor, and only when creatingNew is true and the data
    /// source implements IBillOfMaterials; every other constructor leaves it false.
    /// </summary>
    private readonly bool creatingNewBillOfMaterials;
    /// <summary>
    /// True only when created for a new table whose data source implements IHoleTable.
    /// </summary>
    private readonly bool creatingNewHoleTable;
    /// <summary>
    /// True only when created for a new table whose data source implements IMfgCurveTable.
    /// </summary>
    private readonly bool creatingNewMfgCurveTable;
    /// <summary>
    /// Created when the tool is enabled and cleared when it is disabled. The early return on an
    /// unchanged IsEnabled value ensures Clear is only reached after a flag was created.
    /// </summary>
    private SetFlag suspendValidation;
    /// <summary>
    /// Set by SessionUpdated when the handler reports no parent. The abort itself is deferred to
    /// the next PreFilterMessage call, so it does not happen inside the session update.
    /// </summary>
    private bool markedForAbort;
    /// <summary>
    /// Handle of the context menu while it is open, and IntPtr.Zero once it closes;
    /// PreFilterMessage compares against it so that Escape pressed in the menu does not abort the
    /// tool.
    /// </summary>
    private IntPtr menuStripHandle;

    /// <summary>
    /// Same as passing createNewTable false.
    /// </summary>
    public TableEditTool(IInteractionWindow window)
      : this(window, false)
    {
    }

    /// <summary>
    /// The flag only reaches the handler; the three creatingNew fields stay false with this
    /// constructor.
    /// </summary>
    public TableEditTool(IInteractionWindow window, bool createNewTable)
      : base(window, new TableEditInteractionHandler(window, createNewTable))
    {
    }

    /// <summary>
    /// A data source that implements more than one of the three interfaces sets more than one
    /// creating flag.
    /// </summary>
    public TableEditTool(IInteractionWindow window, IEvaluation dataSource, bool creatingNew, BOMTableTemplate template)
      : base(window, new TableEditInteractionHandler(window, dataSource, template))
    {
      this.creatingNewBillOfMaterials = creatingNew && dataSource is IBillOfMaterials;
      this.creatingNewHoleTable = creatingNew && dataSource is IHoleTable;
      this.creatingNewMfgCurveTable = creatingNew && dataSource is IMfgCurveTable;
    }

    /// <summary>
    /// Opens the data source's table without a bill of materials template.
    /// </summary>
    public TableEditTool(IInteractionWindow window, IEvaluation dataSource, bool creatingNew)
      : this(window, dataSource, creatingNew, null)
    {
    }

    /// <summary>
    /// Opens the data source's table as the given data source type (e.g. HoleTable.HoleChartDataSourceType).
    /// </summary>
    public TableEditTool(IInteractionWindow window, IEvaluation dataSource, string dataSourceType)
      : base(window, new TableEditInteractionHandler(window, dataSource, dataSourceType))
    {
    }

    #region Bill Of Materials

    /// <summary>
    /// Exists only between an enabling InitializeToolOptions call for a new bill of materials and
    /// the tool being disabled; it is null at all other times.
    /// </summary>
    private TableEditToolBOMOptionsPanel optionsPanel;

    /// <summary>
    /// Null whenever no bill-of-materials options panel exists.
    /// </summary>
    private DrawingModelSelectionTree PartsTree
    {
      get
      {
        if (this.optionsPanel == null)
          return null;

        return this.optionsPanel.PartsTree;
      }
    }

    /// <summary>
    /// Null when there is no active window or when that window's active tool is some other tool
    /// type.
    /// </summary>
    private static TableEditTool ActiveTool
    {
      get
      {
        var activeWindow = InteractionWindow.ActiveWindow;
        if (activeWindow == null)
          return null;
        return activeWindow.ActiveTool as TableEditTool;
      }
    }

    #region IHasToolOptions Members

    // No WinForms panel: the options come through InitializeToolOptions.
    public System.Windows.Forms.UserControl OptionsPanel
    {
      get { return null; }
    }

    /// <summary>
    /// Uses the bill-of-materials options title only while creating a new bill of materials, and
    /// the generic tool options title otherwise.
    /// </summary>
    public string OptionsPanelName
    {
      get
      {
        if (this.CreatingNewBillOfMaterials)
          return Resources.BOMOptions;
        return Resources.DockingBarToolOptionsTitle;
      }
    }

    public event EventHandler PanelChanged;

    protected virtual void OnPanelChanged()
    {
      if (this.PanelChanged != null)
        this.PanelChanged(this, EventArgs.Empty);
    }

    #endregion

    /// <summary>
    /// Builds the parts-tree panel only when enabling while creating a new bill of materials;
    /// disabling drops the reference. Enabling in any other case leaves the current field
    /// unchanged.
    /// </summary>
    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      if (enable)
      {
        if (this.CreatingNewBillOfMaterials)
          this.optionsPanel = new TableEditToolBOMOptionsPanel(optionsPanel, this);
      }
      else
        this.optionsPanel = null;

    }
    /// <summary>
    /// Constant border width of 1, shared by all instances.
    /// </summary>
    public static float BorderWidth
    {
      get
      {
        return 1;
      }
    }
    #endregion

    #region Interaction code

    /// <summary>
    /// Returns the data source shared by all selected, undeleted tables, or null if none are
    /// selected or if they differ. Tables whose source is not TEvaluation count as null. Example:
    /// tables A and B both using source X give X; A using X and B using Y give null. Each pass
    /// through the loop body returns, so it runs only once.
    /// </summary>
    private TEvaluation GetCommonDataSource<TEvaluation>() where TEvaluation : class, IEvaluation
    {
      do
      {
        var selection = SelectedTables;
        if (selection == null || selection.Length < 1)
          return default(TEvaluation);

        TEvaluation dataSource = default(TEvaluation);
        // if all selected BOMs share common datasource, then get it
        foreach (var table in selection)
        {
          if (table != null && !table.IsDeleted)
          {
            var currentDataSource = table.DataSource as TEvaluation;
            if (dataSource == null)
              dataSource = currentDataSource;
            else if (dataSource != currentDataSource)
              return default(TEvaluation);
          }
        }
        return dataSource;
      } while (true);
    }

    /// <summary>
    /// Prefers the handler's current data source and falls back to the source common to the
    /// selection only when the handler is missing or returns null.
    /// </summary>
    private TEvaluation GetDataSource<TEvaluation>() where TEvaluation : class, IEvaluation
    {
      TEvaluation dataSource = null;

      var handler = this.InteractionHandler;
      if (handler != null)
      {
        dataSource = handler.GetDataSource<TEvaluation>();
        if (dataSource != null)
          return dataSource;
      }

      // if none is curretly selected, search for common datasource
      return this.GetCommonDataSource<TEvaluation>();
    }

    #region Event Handlers

    /// <summary>
    /// The setter runs once per real change. It wires or unwires the event handlers, then sets the
    /// base state, then seeds or detaches the parts tree.
    /// </summary>
    public override bool IsEnabled
    {
      get
      {
        return base.IsEnabled;
      }
      set
      {
        do
        {
          // The command highlight list is cleared on every assignment, even when the value does
          // not change.
          this.Window.ActiveView.ApplyCommandHighlightList.Clear();

          // Repeating the current value stops here, so the validation flag and the event
          // subscriptions are never doubled.
          if (value == this.IsEnabled)
            return;

          // Selection validation stays suspended for as long as the tool is enabled; the SetFlag
          // is held in the field so it can be cleared on disable.
          if (value)
            suspendValidation = new SetFlag(SetSelectionCommand.SuspendValidation, true);
          else
          {
            suspendValidation.Clear();
            suspendValidation = null;
          }

          // BoxSelect does not obey The logic established by SetSelectionCommand.SuspendValidation when the BoxSelect
          //  is begun, causing all sorts of trouble.
          SetSelectionCommand.SuspendValidation.Value = value;

          if (value)
          {
            // The window-change handler is attached on every enable, but the per-window handlers
            // are attached only when both an active window and this tool's window exist.
            InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
            if (InteractionWindow.ActiveWindow != null && Window != null)
            {
              Window.ActiveToolChanged += InteractionWindow_ActiveToolChanged;
              Window.SelectionChanged += SelectionChanged;
              Window.MouseDoubleClick += ProcessLeftButtonDoubleClick;
              Window.Session.Updated += SessionUpdated;
            }
          }
          else if (Window != null)
          {
            // Every handler attached in the enable branch is detached here, provided Window is
            // still set.
            InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
            Window.ActiveToolChanged -= InteractionWindow_ActiveToolChanged;
            Window.SelectionChanged -= SelectionChanged;
            Window.MouseDoubleClick -= ProcessLeftButtonDoubleClick;
            Window.Session.Updated -= SessionUpdated;
          }

          // The base state changes only after the handlers are wired, and the parts tree below is
          // seeded only after the base state is on.
          base.IsEnabled = value;

          if (value)
          {
            // When creating a new bill of materials on a drawing sheet, the parts tree is pointed
            // at the master of the table's parent. This dereferences optionsPanel, so
            // InitializeToolOptions must already have created the panel.
            if (this.CreatingNewBillOfMaterials && DrawingWindowHelper.TryGetSheet(Window) != null)
            {
              var selectedTable = this.GetDataSource<IBillOfMaterials>();
              if (selectedTable != null)
              {
                var selectedPart = Occurrence.GetMaster(selectedTable.Parent);
                var tree = optionsPanel.PartsTree;
                tree.SelectedTagsChanged += tree_SelectedPartChanged;
                tree.SelectedPart = selectedPart;
              }
            }
          }
          else
          {
            // Detaches the tree handler before the panel reference is dropped, so the tree no
            // longer calls back into this tool.
            if (optionsPanel != null)
            {
              var tree = optionsPanel.PartsTree;
              if (tree != null)
                tree.SelectedTagsChanged -= tree_SelectedPartChanged;
            }
            this.optionsPanel = null;
          }

          return;
        } while (true);
      }
    }

    /// <summary>
    /// Null whenever there is no parts tree, which means whenever no bill-of-materials options
    /// panel exists.
    /// </summary>
    internal IPart SelectedPart
    {
      get
      {
        var tree = this.PartsTree;
        if (tree == null)
          return null;

        return tree.SelectedPart;
      }
    }

    /// <summary>
    /// Reentrancy guard: assigning tree.SelectedPart inside the handler raises SelectedTagsChanged
    /// again, and the nested call leaves immediately while this flag is set.
    /// </summary>
    readonly Flag intree_SelectedPartChanged = new Flag();
    /// <summary>
    /// Keeps the tree choice consistent with the bill of materials being edited. It either reverts
    /// the tree to the table's parent or asks the handler to update.
    /// </summary>
    private void tree_SelectedPartChanged(object sender, SubjectEventArgs<ICollection<IPart>> e)
    {
      do
      {
        if (this.intree_SelectedPartChanged)
          break;

        using (new SetFlag(this.intree_SelectedPartChanged, true, true))
        {
          // Continues only when a single, undeleted part comes out of the event subject.
          var part = CollectionHelper.SingleMemberOrDefault(e.Subject);
          if (part != null && !part.IsDeleted)
          {
            part = Occurrence.GetMaster(part);

            var tree = this.PartsTree;
            if (tree != null)
            {
              var bom = this.GetDataSource<IBillOfMaterials>();
              if (bom != null && !bom.IsDeleted)
              {
                bom = Occurrence.GetMaster(bom);

                var bomParent = bom.Parent;
                // When the chosen part is already the parent of the bill of materials, nothing
                // needs to be done.
                if (bomParent != part)
                {
                  // A part from another context is rejected: the tree is put back on the current
                  // parent and the handler is not updated.
                  if (bom.Context != part.Context)
                  {
                    tree.SelectedPart = bomParent;
                    break;
                  }

                  // A part in the same context lets the handler rebuild the table for the new
                  // selection.
                  this.InteractionHandler.Update();
                }
              }
            }
          }
        }
      } while (false);
    }

    #endregion
    #endregion

    /// <summary>
    /// An undo does not end the table interaction.
    /// </summary>
    public override bool UndoCancelsInteraction
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// True only when no tables are selected, so neighbouring paragraph properties are not applied
    /// while a table is being created.
    /// </summary>
    public override bool UseDefaultParagraphProperties
    {
      get
      {
        // disable setting paragraph properties based on neighbour paragraphs, if we are creating new table
        return this.InteractionHandler.SelectedTablesCount == 0;
      }
    }

    /// <summary>
    /// Ends the tool only when the active window really changed, not for other active-window
    /// notifications.
    /// </summary>
    private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
    {
      if (e.WindowChanged)
        this.InteractionHandler.AbortTableEditTool(false);
    }

    /// <summary>
    /// Pushes the tool's selected tables back into the current context whenever the window's active
    /// tool is still a TableEditTool.
    /// </summary>
    private void InteractionWindow_ActiveToolChanged(object sender, EventArgs e)
    {
      if (this.Window.ActiveTool is TableEditTool)
        this.CurrentContext.Selection = this.SelectedTables;
    }

    /// <summary>
    /// Null if the base handler is not a TableEditInteractionHandler; Cursor checks for that case,
    /// while most other members assume a handler is present.
    /// </summary>
    private TableEditInteractionHandler InteractionHandler
    {
      get { return base.InteractionHandler as TableEditInteractionHandler; }
    }

    public override bool IsTextEditingAllowed
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Selection of all objects is replaced by selecting all tables through the handler.
    /// </summary>
    public override void SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
    {
      this.InteractionHandler.SelectAllTables(window, context, selection);
    }

    public ITable[] SelectedTables
    {
      get { return this.InteractionHandler.SelectedTables; }
    }

    public bool CanSelectionBeMerged
    {
      get { return this.InteractionHandler.CanSelectionBeMerged; }
    }

    public bool CanSelectionBeUnmerged
    {
      get { return this.InteractionHandler.CanSelectionBeUnmerged; }
    }

    /// <summary>
    /// Passes through the handler's selected cell range; the result tells whether a range was
    /// returned.
    /// </summary>
    public bool GetSelection(out int firtsColumn, out int firstRow, out int lastColumn, out int lastRow)
    {
      return this.InteractionHandler.GetSelection(out firtsColumn, out firstRow, out lastColumn, out lastRow);
    }

    public bool CreatingNewBillOfMaterials
    {
      get { return this.creatingNewBillOfMaterials; }
    }

    public bool CreatingNewHoleTable
    {
      get
      {
        return this.creatingNewHoleTable;
      }
    }

    public bool CreatingNewMfgCurveTable
    {
      get
      {
        return this.creatingNewMfgCurveTable;
      }
    }

    /// <summary>
    /// Falls back to the default cursor when no handler is present.
    /// </summary>
    public override Cursor Cursor
    {
      get
      {
        if (this.InteractionHandler == null)
          return Cursors.Default;

        return this.InteractionHandler.Cursor;
      }
    }

    /// <summary>
    /// Returns true to swallow the message. It carries out a pending abort first. Messages aimed at
    /// other windows are handled only for Escape; messages to the view have key down, key up and
    /// characters routed to the handler.
    /// </summary>
    public override bool PreFilterMessage(ref Message m)
    {
      do
      {
        bool wasProcessed = false;
        var window = this.Window;

        // Without a live view every message passes through untouched.
        if (window == null || window.ActiveView == null || window.ActiveView.IsDisposed)
          return false;

        // Performs the abort requested by SessionUpdated, then refreshes the scene and raises Idle
        // so idle-time UI updates run at once.
        if (this.markedForAbort)
        {
          this.InteractionHandler.AbortTableEditTool(false);
          window.ActiveView.UpdateScene(UpdateSceneType.SceneOrCursor, false);
          System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
        }

        if (window.ActiveView.Handle != m.HWnd)
        {
          if (m.Msg == (int)Win32.WinMessage.WM_KEYDOWN)
          {
            // For WM_KEYDOWN the WParam carries the virtual key code, which maps directly onto
            // Keys.
            Keys keyData = (Keys)m.WParam.ToInt32();
            if (keyData == Keys.Escape)   // this should happen only when we use resize control and then press escape
            {
              // Escape pressed while the context menu has focus does not abort the tool, and the
              // message is passed on. Escape from any other foreign window aborts the tool and is
              // swallowed.
              if (menuStripHandle != m.HWnd)
              {
                // it is allowed to press escape on layer listview
                this.InteractionHandler.AbortTableEditTool(true);
                wasProcessed = true;
              }
              window.ActiveView.UpdateScene(UpdateSceneType.SceneOrCursor, false);
              System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);

              // The Escape key-down is journalled whether or not the tool was aborted.
              Session.WriteKeyUpKeyDown(true, m.WParam.ToInt32(), InteractionWindow.ActiveWindow.ActiveView.NameToJournal);
            }
          }
          // Any other message to a foreign window is left alone.
          return wasProcessed;
        }

        switch (m.Msg)
        {
          case (int)Win32.WinMessage.WM_KEYDOWN:
            Keys keyData = (Keys)m.WParam.ToInt32();
            // Key-down and key-up events are journalled only when the handler consumed them, so
            // replay repeats just the keystrokes that had an effect.
            wasProcessed = this.InteractionHandler.ProcessKeyDown(new KeyEventArgs(keyData));
            if (wasProcessed)
              Session.WriteKeyUpKeyDown(true, m.WParam.ToInt32(), InteractionWindow.ActiveWindow.ActiveView.NameToJournal);
            break;

          case (int)Win32.WinMessage.WM_KEYUP:
            keyData = (Keys)m.WParam.ToInt32();
            wasProcessed = this.InteractionHandler.ProcessKeyUp(new KeyEventArgs(keyData));
            if (wasProcessed)
              Session.WriteKeyUpKeyDown(false, m.WParam.ToInt32(), InteractionWindow.ActiveWindow.ActiveView.NameToJournal);
            break;
          case (int)Win32.WinMessage.WM_CHAR:
            wasProcessed = this.InteractionHandler.ProcessKeyPress(new KeyPressEventArgs((char)m.WParam));
            // Character messages are always swallowed, whatever the handler returns.
            return true;
        }

        // After a consumed key, pending messages are pumped when a message loop is running, so the
        // view redraws before the next key arrives.
        if (wasProcessed)
        {
          if (System.Windows.Forms.Application.MessageLoop)
            System.Windows.Forms.Application.DoEvents();
        }

        return wasProcessed;

      } while (true);
    }

    public override MiniToolbarBase MiniToolbarInstance
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Shown on selection only while the handler is dragging.
    /// </summary>
    public override bool DisplayedOnSelection(object selectedObject)
    {
      if (this.InteractionHandler.IsDragMode)
        return true;

      return false;
    }

    /// <summary>
    /// Decides whether a target may be preselected or selected. A curve point hands its result to
    /// the handler; a table that is already selected is refused; other objects are accepted.
    /// </summary>
    public override bool IsValid(IEvaluation target, bool preselection)
    {
      do
      {
        // The preselected curve point is reset on every call, so a stale point never survives a
        // move to a different target.
        this.InteractionHandler.SetPreselectedCurvePoint(null);
        if (this.InteractionHandler.Prehighlight)
          return true;

        if (target == null)
          return false;

        // Outside dynamic datum mode, datums and nominal faces and edges are refused.
        if (!this.DynamicDatumMode)
        {
          // datum selection is processed by DynamicTablePlacementTool if needed
          if (target is IDatum || target is INominalFace || target is INominalEdge)
            return false;
        }

        var table = target as ITable;

        if (table == null && target is ICurvePoint)
          return this.InteractionHandler.SetPreselectedCurvePoint(target as ICurvePoint);

        // An already selected table is refused so that it is not picked twice. Any other target,
        // including non-table objects, falls through to true.
        foreach (ITable selTable in this.SelectedTables)
        {
          if (table == selTable)
            return false;
        }

        return true;

      } while (true);
    }

    /// <summary>
    /// SyncSelection is true only when the context selection has exactly as many items as there are
    /// selected tables. Example: three selected objects and two tables set it to false.
    /// </summary>
    private void SelectionChanged(object sender, SelectionEventArgs e)
    {
      do
      {
        if (this.CurrentContext.Selection.Count != this.SelectedTables.Length)
          this.InteractionHandler.SyncSelection = false;
        else
          this.InteractionHandler.SyncSelection = true;

        // The proxies are rebuilt before listeners are told, so handlers reading Properties see
        // the new selection.
        this.UpdatePropertyPage();
        this.OnPropertiesChanged(EventArgs.Empty);

        return;
      } while (false);
    }

    private void ProcessLeftButtonDoubleClick(object sender, EventArgs e)
    {
      this.InteractionHandler.ProcessLeftButtonDoubleClick();
    }

    /// <summary>
    /// On every session update the property page is refreshed. If the handler can no longer find
    /// the table's parent, the tool is flagged for abort.
    /// </summary>
    private void SessionUpdated(object sender, EventArgs eventArgs)
    {
      do
      {
        if (this.Window == null)
          break;

        this.UpdatePropertyPage();
        this.OnPropertiesChanged(EventArgs.Empty);

        IDatum datum;
        bool isParentFound = false;
        this.InteractionHandler.GetParent(out datum, out isParentFound);
        if (!isParentFound)
          this.markedForAbort = true;

        return;
      } while (false);
    }

    /// <summary>
    /// Collects the tables the window's tool has selected and wraps them in one proxy. GetSelection
    /// is passed so the proxy can read the current cell range.
    /// </summary>
    private void UpdatePropertyPage()
    {
      do
      {
        var proxyList = new List<DynamicPropertyList>();

        var tables = new List<ITable>();
        foreach (ITable table in AnnotationHelper.GetSelectedTablesFromTool(this.Window))
          tables.Add(table);

        proxyList.Add(new TablePropertiesProxy(tables.ToArray(), true, GetSelection));

        this.proxyProperties = proxyList.ToArray();
        return;

      } while (false);
    }

    /// <summary>
    /// Each read rebuilds the proxies, so the returned array is never older than the current
    /// selection.
    /// </summary>
    public DynamicPropertyList[] Properties
    {
      get
      {
        this.UpdatePropertyPage();
        return this.proxyProperties;
      }
    }

    public event EventHandler PropertiesChanged;

    /// <summary>
    /// Raises the <see cref="PropertiesChanged" /> event.
    /// </summary>
    /// <param name="e">Empty event arguments as no known data is passed.</param>
    public virtual void OnPropertiesChanged(EventArgs e)
    {
      if (this.PropertiesChanged != null)
        this.PropertiesChanged(this, e);
    }

    public bool Ignore
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Returns false, so property changes are handled by the proxies and not by the tool.
    /// </summary>
    public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
    {
      return false;
    }

    #region Plane Shifting

    /// <summary>
    /// Reacts only to the Shift key going down while in dynamic datum mode. It sets the plane and
    /// lets the user escape the plane selection.
    /// </summary>
    public bool SetPlaneInDynamicDatumMode(KeyEventArgs e)
    {
      if (this.DynamicDatumMode && e.KeyCode == Keys.ShiftKey && e.Shift == true)
      {
        this.SetPlane();
        this.canEscapePlaneSelection = true;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Does nothing when the first selected table is a table occurrence; only the first table is
    /// checked.
    /// </summary>
    public override void SetPlane()
    {
      ITable[] tables = this.SelectedTables;
      bool isTableOnOccurrence = (tables.Length > 0) && (tables[0] as ITableOcc != null);
      if (isTableOnOccurrence)
        return;

      base.SetPlane();
    }

    /// <summary>
    /// The getter reports false for a table occurrence even when the base mode is on; the setter
    /// always writes the base value.
    /// </summary>
    protected override bool DynamicDatumMode
    {
      get
      {
        ITable[] tables = this.SelectedTables;
        bool isTableOnOccurrence = (tables.Length > 0) && (tables[0] as ITableOcc != null);
        if (isTableOnOccurrence)
          return false;

        return base.DynamicDatumMode;
      }
      set
      {
        base.DynamicDatumMode = value;
      }
    }

    #endregion

    /// <summary>
    /// The base context menu is built only outside a drawing sheet context. The menu handle is
    /// always recorded so that PreFilterMessage can recognise Escape in it.
    /// </summary>
    public override void MenuOpening(MenuEventArgs e)
    {
      do
      {
        if (this.Window.GetActiveContext<IDrawingSheetContext>() == null)
          base.MenuOpening(e);

        e.MenuInfo.ContextMenu.Closed += ToolStripDropDownClosedEventHandler;
        this.menuStripHandle = e.MenuInfo.ContextMenu.Handle;
        return;
      } while (false);
    }
    /// <summary>
    /// Clears the recorded handle and unsubscribes itself, so reopening menus does not stack
    /// handlers.
    /// </summary>
    private void ToolStripDropDownClosedEventHandler(object sender, ToolStripDropDownClosedEventArgs e)
    {
      ContextMenuStrip menu = sender as ContextMenuStrip;
      this.menuStripHandle = IntPtr.Zero;
      if (menu != null)
        menu.Closed -= ToolStripDropDownClosedEventHandler;
    }

    /// <summary>
    /// True only when tables are selected and every one of them is an IImplicitReferenceTable.
    /// Example: one implicit-reference table plus one ordinary table gives false.
    /// </summary>
    public override bool FontCommandsUIDisabled
    {
      get
      {
        do
        {
          if (this.SelectedTables.Length == 0)
            return false;

          bool fontCommandsUIDisabled = true;
          foreach (var Table in this.InteractionHandler.SelectedTables)
          {
            if (!(Table is IImplicitReferenceTable))
            {
              fontCommandsUIDisabled = false;
              break;
            }
          }

          return fontCommandsUIDisabled;

        } while (false);
      }
    }

    public override bool IsDragMode
    {
      get { return this.InteractionHandler.IsDragMode; }
    }

    #region IHasToolHints Members
    /// <summary>
    /// Checked in priority order: dynamic datum hunting, table creation, a dead table, new hole
    /// table or curve table placement, then the cell under the cursor, and finally dragging versus
    /// editing.
    /// </summary>
    string IHasToolHints.Hint
    {
      get
      {
        do
        {
          if (this.DynamicDatumMode) // for Shift key that invokes "Dynamic Datum Hunting" states
            return HintResources.DynamicDatumHunting;

          if (this.SelectedTables.Length == 0)
            return HintResources.TableCreation;

          if (!this.SelectedTables[0].IsAlive())
            return null;

          if (this.CreatingNewHoleTable)
            return HintResources.HoleTablePlacement;

          if (this.CreatingNewMfgCurveTable)
            return HintResources.MfgCurveTablePlacement;

          // A hint about the cell under the cursor takes precedence over the generic drag or edit
          // hint.
          string hint = GetTableHint(this.SelectedTables[0], this.Window);
          if (hint != null)
            return hint;

          hint = this.InteractionHandler.IsDragMode ? HintResources.TableDragging : HintResources.TableEditing;
          return hint;
        } while (false);
      }
    }

    /// <summary>
    /// Gives a hint only when the cursor is over a cell. A non-blank hyperlink produces the link
    /// followed by the follow-link text; without a link, a held Ctrl key produces the
    /// add-to-selection hint; otherwise null is returned.
    /// </summary>
    public static string GetTableHint(object target, IInteractionWindow window)
    {
      do
      {
        var table = target as ITable;
        if (!table.IsAlive())
          return null;

        TableCell cell;
        if (table.TryGetTableCellUnderCursor(window, out cell))
        {
          string hyperlink = cell.Text.Properties.Hyperlink;
          if (!string.IsNullOrWhiteSpace(hyperlink))
            return hyperlink + " -- " + HintResources.FollowLink;

          if (ModifierKeyHelper.IsPressed(Keys.Control))
            return HintResources.SelectAddPreselectedTable;
        }
      } while (false);

      return null;
    }

    #endregion

    /// <summary>
    /// Saves the table that is the single selection, or that contains it; any missing window,
    /// context, selection or table ends the call silently.
    /// </summary>
    public static void TrySaveTableFromCurrentSelection(IInteractionWindow window, bool isJournalReplay, string journalledFilename)
    {
      if (window == null)
        return;

      if (window.RootContext == null)
        return;

      var selectedObject = window.RootContext.SingleSelection;
      if (selectedObject == null)
        return;

      var table = selectedObject.GetParentOrSelf<ITable>();
      if (table != null)
        SaveTableAs(table, isJournalReplay, journalledFilename);
    }

    /// <summary>
    /// During journal replay the given filename is used and no dialog opens. Otherwise a save
    /// dialog is shown, and its template panel can make the saved file the default
    /// bill-of-materials template.
    /// </summary>
    public static void SaveTableAs(ITable table, bool isJournalReplay, string journalledFilename)
    {
      do
      {
        string filename = null;
        bool isBom = false;

        BomTemplateControl bomTemplateControl = null;
        if (isJournalReplay)
          filename = journalledFilename;
        else
        {
          string initialDirectory = null;
          // Initial folder priority: the user's default save location when that option is on and
          // the folder exists, then the command-line save directory, and last the dialog's
          // remembered folder.
          if (UserSettings.Default.UseDefaultSave && !string.IsNullOrEmpty(UserSettings.Default.DefaultSaveLocation) && Directory.Exists(UserSettings.Default.DefaultSaveLocation))
            initialDirectory = UserSettings.Default.DefaultSaveLocation;
          else if (!string.IsNullOrEmpty(CommandLine.Instance.DefaultSaveDirectory))
            initialDirectory = CommandLine.Instance.DefaultSaveDirectory;
          else
            initialDirectory = UserSettings.Default.FileSaveDialogInitialDirectory;

          string dialogOutput;
          filename = FileHelper.InvokeSaveFileDialog<SaveFileDialogEx>(string.Empty, delegate(SaveFileDialogEx dialog)
          {
            FileDialogHelper.SetInitialDirectory(dialog, initialDirectory);

            // The bill-of-materials filter and isBom are set only inside this callback, so during
            // replay isBom stays false.
            if (table.HasDataSource && (table.DataSource is IBillOfMaterials))
            {
              dialog.Filter = Resources.FileFilterBomTable;
              isBom = true;
            }
            else
              dialog.Filter = Resources.FileFilterTable;

            dialog.DefaultExt = "htm";
            // The same template control is added through both panel calls; its SetAsDefault state
            // is read after saving.
            bomTemplateControl = new BomTemplateControl(dialog);
            dialog.AddPanel(bomTemplateControl);
            dialog.AddUserPanel(bomTemplateControl);
          }, true, out dialogOutput, FileHelper.FileSaveType.Normal);
        }

        OblaLio.Commands.SaveTableCommand.Execute(InteractionWindow.ActiveWindow, filename, table, isBom);

        // update default table template settings
        if (bomTemplateControl != null && bomTemplateControl.SetAsDefault && File.Exists(filename))
        {
          // Reached only through the dialog path, since the control is null during replay, and
          // only when the file was actually written.
          UserSettings.Default.UseBomTemplateFile = true;
          UserSettings.Default.BomTemplateFileLocation = filename;
        }

        return;
      } while (false);
    }

    #region Rs Methods

    /// <summary>
    /// Rs method for save as CSV and open with the default application
    /// </summary>
    public static void RsSaveTableAsCsvFromCurrentSelection(IInteractionWindow window, bool isJournalReplay, string journalledFilename)
    {
      // Looks up the target table the same way as TrySaveTableFromCurrentSelection and returns
      // silently on any missing step.
      if (window == null)
        return;

      if (window.RootContext == null)
        return;

      var selectedObject = window.RootContext.SingleSelection;
      if (selectedObject == null)
        return;

      var table = selectedObject.GetParentOrSelf<ITable>();
      if (table != null)
        RsSaveTableAsCvs(table, isJournalReplay, journalledFilename);
    }

    /// <summary>
    /// Writes the table as CSV and opens the result. The path comes from the journal during replay.
    /// Otherwise it is the active document's folder, or %TEMP% for an unsaved document, plus the
    /// document name with a .csv extension. Example: a document named Bracket in folder D gives
    /// D\Bracket.csv.
    /// </summary>
    public static void RsSaveTableAsCvs(ITable table, bool isJournalReplay, string journalledFilename)
    {
      do
      {
        // The document comes from the root part of the active window's design context.
        IDocument document = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart.Context.Document;

        string filepath = null;
        if (isJournalReplay)
          filepath = journalledFilename;
        else
        {
          string dir;
          string docFullPath = DocManager.Instance.GetDocumentPath(document);
          if (!string.IsNullOrEmpty(docFullPath))
          {
            dir = Path.GetDirectoryName(docFullPath);
          }
          else
          {
            dir = Environment.ExpandEnvironmentVariables("%TEMP%");
          }

          string filename = Path.GetFileNameWithoutExtension(DocManager.Instance.GetDocumentName(document)) + ".csv";
          filepath = Path.Combine(dir, filename);
        }

        // Passes true as the final argument. The file is opened only when the save reports success
        // and the file exists.
        if (OblaLio.Commands.SaveTableCommand.Execute(InteractionWindow.ActiveWindow, filepath, table, true))
        {
          if (File.Exists(filepath))
          {
            System.Diagnostics.ProcessStartInfo p = new System.Diagnostics.ProcessStartInfo();
            p.FileName = filepath;
            try
            {
              // The file path is launched directly, and any exception from the launch is discarded
              // so a missing file association does not fail the command.
              System.Diagnostics.Process.Start(p);
            }
            catch (Exception)
            {
            }
          }
        }

        return;

      } while (false);
    }
    #endregion

    #region Excel Clipboard paste methods

    /// <summary>
    /// True for a null list or a list with no nodes.
    /// </summary>
    static bool IsEmptyOrNull(XmlNodeList list)
    {
      return list == null || list.Count < 1;
    }

    /// <summary>
    /// Pastes into a new table placed at the cursor: no target table and position -1 for both
    /// column and row.
    /// </summary>
    public static bool PasteFromExcelClipboard(IInteractionWindow window, object clipboardData, string clipboardText, out ICollection<IEvaluation> newObjects)
    {
      return PasteFromExcelClipboard(window, clipboardData, clipboardText, out newObjects, null, -1, -1);
    }

    /// <summary>
    /// Builds a table from the spreadsheet XML clipboard stream and confirms each value against the
    /// tab-separated text clipboard. It fills a new table, or the given table starting at firstCol
    /// and firstRow. Any inconsistency returns false with an empty result.
    /// </summary>
    public static bool PasteFromExcelClipboard(IInteractionWindow window, object clipboardData, string clipboardText, out ICollection<IEvaluation> newObjects, ITable table, int firstCol, int firstRow)
    {
      do
      {
        // Set first, so every false return leaves an empty collection.
        newObjects = EmptyCollection<IEvaluation>.Default;

        IPlanarEvaluation originalParentAsPlanar;
        IPlanarEvaluation owner = DynamicDatumTool.GetAnnotationParentAsPlanar(window, out originalParentAsPlanar);
        // Requires a planar owner, and refuses when the original parent is an occurrence.
        if (owner == null || originalParentAsPlanar == null || (originalParentAsPlanar is IOccurrence))
          return false;

        Stream dataStream = clipboardData as Stream;
        if (dataStream == null)
          return false;

        // we have to  get row and columns counts our selves
        int rowCount = -1;
        // Row and column counts come from the Table element's ExpandedRowCount and
        // ExpandedColumnCount; -1 means not yet seen. cellCount tracks the highest cell id, so ids
        // added later do not collide.
        int colCount = -1;
        int cellCount = 0;

        int actualRowCount = -1;
        int actualColCount = -1;

        //now query the data structures
        Dictionary<int, int> rowOrder = new Dictionary<int, int>();
        // < cellId, < Cell Index in Row, Row Index > >
        Association<int, Pair<int, int>> cellCoord = new Association<int, Pair<int, int>>();
        // < cellId, ValueType, Value >
        Dictionary<int, Pair<string, string>> cellValue = new Dictionary<int, Pair<string, string>>();

        // source: table.cs : BuildTableFromXmlGridNode
        GC.KeepAlive(clipboardText);

        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, loading does not fetch any external resource. Malformed XML throws
        // from Load, which sits outside the try block.
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(dataStream);

        // Excel adds valid cell comments and they end up as valid xml tags in its clipboard. They are not parsed by dataset properly, 
        // so I am removing them prior to further processing.

        // For further detail see Documentation in http://msdn.microsoft.com/en-us/library/ms762649(v=office.12).aspx
        XmlReader xmlReader = null;

        try
        {
          // Only a local prefix bound to the spreadsheet namespace for the XPath query; any prefix
          // name would select the same nodes.
          const string nsPrefix = "someDamnNamespace";
          try
          {
            // Selects every Comment element under any Cell of any Row in the worksheet tables.
            const string commentPath = "/" + nsPrefix + ":Workbook/" + nsPrefix + ":Worksheet/" + nsPrefix + ":Table/" + nsPrefix + ":Row//" + nsPrefix + ":Cell/" + nsPrefix + ":Comment";
            var nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace(nsPrefix, "urn:schemas-microsoft-com:office:spreadsheet");

            var commentNodes = xmlDoc.SelectNodes(commentPath, nsmgr);
            if (commentNodes != null)
            {
              // Failures while removing are caught below, and the document is then used as loaded.
              foreach (XmlNode curNode in commentNodes)
                curNode.ParentNode.RemoveChild(curNode);
            }
          }
          catch (Exception)
          {
            // currently we just go with the file as it is
          }
          xmlReader = new XmlNodeReader(xmlDoc);
          DataSet dataSet = new DataSet("dataSet");
          // DataSet inference turns each repeated element into a DataTable and attributes into
          // string columns. It links nested elements through generated integer columns named after
          // the parent table, which is why Index is parsed from a string while Row_Id and Cell_Id
          // are cast.
          dataSet.ReadXml(xmlReader);

          foreach (DataTable data in dataSet.Tables)
          {
            var tableName = data.TableName;
            // Maps each Row_Id to a zero-based row position. An explicit Index is one-based and
            // jumps there; rows without it follow the previous row. Example: three rows, the
            // second with Index 5, get positions 0, 4 and 5.
            if (tableName == "Row")
            {
              int lastRealRowIdx = -1;
              foreach (DataRow row in data.Rows)
              {
                int? rowIdx = null;
                int rowId = -1;
                foreach (DataColumn col in data.Columns)
                {
                  if (col.ColumnName == "Index" && !(row[col] is DBNull))
                  {
                    rowIdx = int.Parse(row[col] as string);
                  }
                  else if (col.ColumnName == "Row_Id" && !(row[col] is DBNull))
                  {
                    rowId = (int)row[col];
                  }
                }

                // A row without an id, or with an id that was already seen, fails the paste.
                if (rowId < 0 || rowOrder.ContainsKey(rowId))
                  return false;

                // c.2: if we have explicit Row Index, use it
                if (!rowIdx.HasValue)
                  lastRealRowIdx = ++lastRealRowIdx;
                else
                  lastRealRowIdx = (int)rowIdx - 1;

                rowOrder[rowId] = lastRealRowIdx;
              }
            }
            else if (tableName == "Cell")
            {
              // Gives each cell a zero-based column position within its row. The counter restarts
              // when Row_Id changes, so cells are expected grouped by row. Example: a cell with
              // Index 3 followed by one without Index lands at columns 2 and 3.
              int lastRealCellIdx = -1;
              int lastRowId = -1;
              foreach (DataRow row in data.Rows)
              {
                int? cellIdx = null;
                int rowId = -1;
                int cellId = -1;
                foreach (DataColumn col in data.Columns)
                {
                  if (col.ColumnName == "Index" && !(row[col] is DBNull))
                  {
                    cellIdx = int.Parse(row[col] as string);
                  }
                  else if (col.ColumnName == "Row_Id" && !(row[col] is DBNull))
                  {
                    rowId = (int)row[col];
                  }
                  else if (col.ColumnName == "Cell_Id" && !(row[col] is DBNull))
                  {
                    cellId = (int)row[col];
                  }
                }
                // Fails on a missing or duplicate cell id, or on a cell whose row was not seen in
                // the Row table.
                if (cellId < 0 || cellCoord.ContainsKey(cellId) || rowId < -1 || !rowOrder.ContainsKey(rowId))
                  return false;

                if (lastRowId != rowId)
                {
                  //reset
                  lastRowId = rowId;
                  lastRealCellIdx = -1;
                }

                if (!cellIdx.HasValue)
                  lastRealCellIdx = ++lastRealCellIdx;
                else
                  lastRealCellIdx = (int)cellIdx - 1;

                if (cellId > cellCount)
                  cellCount = cellId;

                // refactroing of actual table dimentions to single point
                int realRowIdx = rowOrder[rowId];
                // The actual dimensions grow to one past the largest row and column positions
                // seen. Example: a cell at row 4, column 2 makes them at least 5 by 3.
                if (actualRowCount <= realRowIdx)
                  actualRowCount = realRowIdx + 1;
                if (actualColCount <= lastRealCellIdx)
                  actualColCount = lastRealCellIdx + 1;

                cellCoord.Add(cellId, new Pair<int, int>(realRowIdx, lastRealCellIdx));
              }
            }
            else if (tableName == "Table")
            {
              // Only the first Table row is read. A dimension that is missing, non-numeric, less
              // than 1 or given twice fails the paste.
              foreach (DataRow row in data.Rows)
              {
                foreach (DataColumn col in data.Columns)
                {
                  if (col.ColumnName == "ExpandedColumnCount")
                  {
                    string val = row[col] as string;
                    if (val == null || colCount > -1 || !int.TryParse(val, out colCount) || colCount < 1)
                      return false;
                  }
                  else if (col.ColumnName == "ExpandedRowCount")
                  {
                    string val = row[col] as string;
                    if (val == null || rowCount > -1 || !int.TryParse(val, out rowCount) || rowCount < 1)
                      return false;
                  }
                }
                break;
              }
            }
            else if (tableName == "Data")
            {
              // Each Data element needs its Type, its text and an owning cell that has a
              // coordinate; otherwise the paste fails. A later value for the same cell replaces an
              // earlier one.
              foreach (DataRow row in data.Rows)
              {
                string type = null, text = null;
                int ofCell = -1;
                foreach (DataColumn col in data.Columns)
                {
                  if (col.ColumnName == "Type" && !(row[col] is DBNull))
                  {
                    type = row[col] as string;
                  }
                  else if (col.ColumnName == "Data_Text" && !(row[col] is DBNull))
                  {
                    text = row[col] as string;
                  }
                  else if (col.ColumnName == "Cell_Id" && !(row[col] is DBNull))
                  {
                    ofCell = (int)row[col];
                  }
                }

                if (type == null || text == null || ofCell == -1 || !cellCoord.ContainsKey(ofCell))
                  return false;

                if (ofCell > cellCount)
                  cellCount = ofCell;

                cellValue[ofCell] = new Pair<string, string>(type, text);
              }
            }
            else
            {
              foreach (DataRow row in data.Rows)
              {
                string rowStr = string.Empty;
                foreach (DataColumn col in data.Columns)
                {
                  rowStr += ((row[col] is DBNull) ? "DBNull" : row[col].ToString()) + "(" + col.ColumnName + ")\t";
                }
              }
            }
          }
          //test for excel conventions
          //1: tables must have dimentions set
          //2: we must have some data
          if (colCount < 1 || rowCount < 1 || cellValue.Count == 0)
            return false;

          //now populate cell text and build a index of rows and colums
          int actualColCountFromCells = 0;
          // These count the rows and columns actually visited while walking the text clipboard;
          // they size a new table.
          int actualRowCountFromCells = 0;
          // Walks cells in row-major order, consuming clipboardText from the front, and stops
          // early once the text is used up.
          for (int row = 0; row < actualRowCount && !string.IsNullOrEmpty(clipboardText); row++)
          {
            if (actualRowCountFromCells < row + 1)
              actualRowCountFromCells = row + 1;
            for (int column = 0; column < actualColCount && !string.IsNullOrEmpty(clipboardText); column++)
            {
              int cellId = -1;
              string valType = null;
              string cellText = null;
              Pair<string, string> val = new Pair<string, string>(string.Empty, string.Empty);

              if (actualColCountFromCells < column + 1)
                actualColCountFromCells = column + 1;

              Pair<int, int> key = new Pair<int, int>(row, column);
              // Finds the cell id stored for this coordinate; cells with no coordinate keep the id
              // -1 and an empty value.
              if (cellCoord.TryGetKey(key, out cellId))
              {
                Pair<string, string> cellPair;
                if (cellValue.TryGetValue(cellId, out cellPair))
                {
                  val = cellPair;
                  valType = val.First;
                  cellText = val.Second;
                }
              }
              else
                cellId = -1;

              // is it valid cell AND not the last cell in the row?
              if (column < (actualColCount - 1))
              {
                int indexOf;
                string tst;
                // Non-string cells end at the next tab or carriage return. For typed cells, the
                // text before that character replaces the XML value. Example: XML text 0.5 with
                // clipboard text beginning 50%\t stores 50%.
                if (valType == null || valType != "String")
                {
                  // cells that containt regular values (number, boolean etc) separated with '\t'
                  indexOf = clipboardText.IndexOfAny(new char[] { '\t', '\r' });
                  if (indexOf < 0)
                    return false;

                  if (valType != null)
                  {
                    tst = clipboardText.Substring(0, indexOf);
                    val.Second = tst;
                    if (cellId == -1)
                    {
                      cellId = ++cellCount;
                      cellCoord.Add(cellId, key);
                    }
                    cellValue[cellId] = val;
                  }

                  // A tab moves to the next cell, a CRLF ends the row early, and anything else
                  // fails the paste.
                  if (clipboardText[indexOf] == '\t')
                    clipboardText = clipboardText.Substring(indexOf + 1);
                  else if (clipboardText[indexOf] == '\r' && clipboardText[indexOf + 1] == '\n')
                    break;
                  else
                    return false;
                }
                else
                {
                  // if cells are strings they end also with "quote" '\t'
                  tst = cellText + "\t";
                  // String cells must match at the very start of the remaining text: first the
                  // plain text followed by a tab, then the quoted form, then each form followed by
                  // a carriage return.
                  indexOf = clipboardText.IndexOf(tst);
                  if (indexOf != 0)
                  {
                    tst = "\"" + cellText + "\"\t";
                    indexOf = clipboardText.IndexOf(tst);
                  }
                  if (indexOf != 0)
                  {
                    tst = cellText + "\r";
                    indexOf = clipboardText.IndexOf(tst);
                    if (indexOf != 0)
                    {
                      tst = "\"" + cellText + "\"\r";
                      indexOf = clipboardText.IndexOf(tst);
                    }
                  }

                  // if we did not succeed till this point
                  if (indexOf != 0)
                  {
                    // then we may have erroneus text with odd characters, we have been informed
                    // that such thing is possible (tm) due to free handling of Excel files
                    if (string.IsNullOrEmpty(cellText))
                    {
                      // An unmatched empty string is accepted by skipping to the next tab; an
                      // unmatched non-empty string fails the paste.
                      tst = "\t";
                      indexOf = clipboardText.IndexOf(tst);

                      // invalid cell
                      if (indexOf < 0)
                        return false;
                    }
                    else
                    {
                      // it's weird indeed. we could not match the string
                      return false;
                    }
                  }

                  // Points at the separator that closed the match. Example: cell text ab matched
                  // as ab\t at 0 gives newStart 2, a tab, and the text continues from index 3.
                  int newStart = indexOf + tst.Length - 1;
                  if (clipboardText[newStart] == '\t')
                    clipboardText = clipboardText.Substring(newStart + 1);
                  else if (clipboardText[newStart] == '\r' && clipboardText[newStart + 1] == '\n')
                    break;
                  else
                    return false;
                }

                // for whatever, reset per-cell variables
                valType = null;
                cellText = null;
              }
              else // is the last cell in a table
              {
                if (valType == null || valType != "String")
                {
                  // The last non-string cell takes everything up to CRLF, and the CRLF is consumed
                  // as well. The value is stored only for a cell that has an id.
                  int indexOf = clipboardText.IndexOf("\r\n");
                  if (indexOf < 0)
                    return false;

                  if (valType != null)
                  {
                    string tst = clipboardText.Substring(0, indexOf);
                    val.Second = tst;
                    if (cellId != -1)
                      cellValue[cellId] = val;
                  }

                  clipboardText = clipboardText.Substring(indexOf + 2);
                }
                else
                {
                  // start at 0, just in case
                  int indexOf = 0;
                  // For the last string cell, the cell text is skipped if found, then the next
                  // CRLF. The value from the XML is kept unchanged.
                  int temp = clipboardText.IndexOf(cellText);
                  if (temp >= 0)
                    indexOf = temp + cellText.Length;
                  temp = clipboardText.IndexOf("\r\n", indexOf);
                  if (temp > 0)
                    indexOf = temp + 2;

                  clipboardText = clipboardText.Substring(indexOf);
                }
              }
            } // dim 2
          }// dim 1

          // Fails when nothing was walked, or when there are more values than cells in the walked
          // grid. Example: a 2 by 3 walk with 7 values fails.
          if (actualColCountFromCells < 1 || actualRowCountFromCells < 1 || (actualRowCountFromCells * actualColCountFromCells) < cellValue.Count)
          {
            return false;

          }

          if (table == null)
          {
            // xml: read the cell values to table
            // xml: row, col order is irrelevant
            // xml: cell text-> Data_Type
            // xml: {String, Number, Boolean}
            // xml: MergeAcross attribute -> colspan
            // xml: Row: < Cell > inside < Row >
            // xml: Column: SpaceBefore after the < Cell >

            //Okay, we have table, let's populate it
            Point3D point;
            // A new table is placed where the cursor ray meets the owner's plane, in a free frame,
            // sized to the walked row and column counts.
            owner.Plane.TryGetPointInPlane(window.ActiveView.CursorRay.Ray, out point);

            IEvaluatedAnnotationFrame annotationFrame = AnnotationFrameFactory.CreateFreeFrame(owner, point);
            table = Table.Create(owner, annotationFrame, actualColCountFromCells, actualRowCountFromCells, 0, 0);
          }

          if (firstCol < 0)
            firstCol = 0;

          if (firstRow < 0)
            firstRow = 0;

          // Layout updates are held back during both passes; the single UpdateAnnotationLayout
          // call below applies them.
          using (new Table.DisabledLayoutUpdate(table))
          {
            TableGrid grid = table.Grid as TableGrid;
            // Copies source cell (r, c) to grid cell (r + firstRow, c + firstCol) up to the grid's
            // edge. Cells without a value are left untouched, and columns widen to fit but never
            // narrow.
            for (int curRow = firstRow; curRow < grid.Rows.Count; curRow++)
            {
              for (int curCol = firstCol; curCol < grid.Columns.Count; curCol++)
              {
                TableColumn col = grid.Columns[curCol];
                double w = col.Width;

                TableCell cell;
                grid.TryGetTableCell(curCol, curRow, out cell);
                IText text = cell.Text;

                var position = new Pair<int, int>(curRow - firstRow, curCol - firstCol);
                int valIndex;
                Pair<string, string> cellVal;
                if (cellCoord.TryGetKey(position, out valIndex) && cellValue.TryGetValue(valIndex, out cellVal))
                {
                  // Without a fit limit the text takes its natural width, so Width below measures
                  // the content.
                  text.TextToFit = BBoxLimits.None;
                  text.DeleteAll();
                  text.InsertText(text.TextLength, cellVal.Second);
                  text.UpdateLayout();
                  // Margins scale with the baseline offset. Example: an offset of 2 gives left and
                  // right margins of 2, space before 3 and space after 1.
                  double offset = text.NominalBaseLineOffset;
                  text.Properties.LeftMargin = text.Properties.RightMargin = offset;
                  text.Properties.SpaceBefore = 1.5 * offset;
                  text.Properties.SpaceAfter = 0.5 * offset;
                  double neededWidth = text.Width;
                  if (w < neededWidth)
                  {
                    col.Width = neededWidth;
                  }
                }
              }
            }
            // Runs after all widening, so each cell gets its column's final width and snaps its
            // height to the wrapped text.
            for (int curCol = 0; curCol < grid.Columns.Count; curCol++)
            {
              TableColumn col = grid.Columns[curCol];
              for (int curRow = 0; curRow < grid.Rows.Count; curRow++)
              {
                TableCell cell;
                grid.TryGetTableCell(curCol, curRow, out cell);
                IText text = cell.Text;
                text.TextToFit = BBoxLimits.SnapHeight;
                text.Width = col.Width;
              }
            }
          } //using
          table.UpdateAnnotationLayout();
          // The table goes on the current layer when there is one; an existing target table is
          // returned as the new object as well.
          if (window.RootContext.CurrentLayer != null)
            AppearanceHelper.SetLayer(table, window.RootContext.CurrentLayer);

          newObjects = new IEvaluation[] { table };
          return true;

        }
        finally
        {
          // The node reader is disposed on every exit after it was created, including the early
          // false returns.
          if (xmlReader != null)
            xmlReader.Dispose();
        }

      } while (false);
    }
    #endregion
  } // class
}
