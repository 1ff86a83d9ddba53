/*
 * Runs the interactive tool that creates and edits notes, and hands most of the work to a
 * NotesEditInteractionHandler built in the constructor. Enabling the tool subscribes window,
 * session and input-context events and holds a SetFlag that suspends selection validation;
 * disabling undoes both. PreFilterMessage intercepts raw keyboard and mouse-leave messages for the
 * active view, routes them to the handler, journals consumed keys, and builds a character from Alt
 * plus numpad digits. Selection and session updates rebuild a one-entry property-proxy list and
 * raise PropertiesChanged, and can set markedForAbort so the next filtered message aborts editing.
 * Static members build a font face and size option group whose combos forward changes to font
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// The base is given the NotesEditInteractionHandler created in the constructor, and the private
  /// InteractionHandler property gets it back with an as-cast, so almost every member here simply
  /// forwards to that handler.
  /// </summary>
  internal class NotesEditTool : AnnotationsEditTool, IHasToolProperties, ITool, IHasToolHints, INotesEditTool, IHasHudViewModelInfo, IHasToolOptions
  {
    #region Construction / Disposal

    /// <summary>
    /// The tool mode is stored only in the handler; ToolMode reads it back from there.
    /// </summary>
    public NotesEditTool( IInteractionWindow window, NotesEditToolMode notesEditToolMode ) :
    base( window, new NotesEditInteractionHandler( window, notesEditToolMode ) )
    {
    }

    #endregion

    #region Properties

    public static float BorderWidth
    {
      get { return 1; }
    }

    public override bool IsEnabled
    {
      set
      {
        // Returning early on an unchanged value keeps the event handlers from being subscribed
        // twice, and keeps Clear from being called on a null suspendValidation when a disabled
        // tool is disabled again.
        if(value == IsEnabled)
          return;

        // Passes the new enabled state together with the execute and update handlers for the
        // DetachFromDimension command, which MenuOpening offers when dimension reference text runs
        // are selected.
        UICommandHelper.SetCommandHandlers("DetachFromDimension",
                                           detachFromDimensionCommand_Execute,
                                           detachFromDimensionCommand_Update,
                                           value);

        // The note draw methods are fetched so the drawing code can be told below whether a GTOL
        // or datum-symbol creation mode is active.
        NoteDrawMethods drawMethods = (object)DrawMethods.Manager.GetExtension( typeof( INote ) ) as NoteDrawMethods;

        // The SetFlag on SetSelectionCommand.SuspendValidation is held for the whole enabled
        // period; on disable it is cleared before the reference is dropped, so the field is
        // non-null only while the tool is enabled.
        if(value)
          suspendValidation = new SetFlag( SetSelectionCommand.SuspendValidation, true, false );
        else
        {
          suspendValidation.Clear();
          suspendValidation = null;
        }

        if(value)
        {
          InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;

          // The window-level subscriptions need both an active window and this tool's Window,
          // because they reach through Window.Session and Window.ActiveView.HostWindow.
          if(InteractionWindow.ActiveWindow != null && Window != null)
          {
            Window.ActiveToolChanged += InteractionWindow_ActiveToolChanged;
            Window.SelectionChanged += SelectionChanged;
            Window.MouseDoubleClick += ProcessLeftButtonDoubleClick;
            Window.Session.Updated += SessionUpdated;
            Window.ActiveView.HostWindow.InputContextActivated += InputContextActivated;
          }

          // True only for the CreateAndEditGTOL and CreateAndEditDatumSymbol modes; every other
          // mode stores false.
          drawMethods.IsActiveToolCreateAndEditGtolOrDatumSymbol = (ToolMode == NotesEditToolMode.CreateAndEditGTOL || ToolMode == NotesEditToolMode.CreateAndEditDatumSymbol);
        }
        else
        {
          if(Window != null)
          {
            InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
            Window.ActiveToolChanged -= InteractionWindow_ActiveToolChanged;
            Window.SelectionChanged -= SelectionChanged;
            Window.MouseDoubleClick -= ProcessLeftButtonDoubleClick;
            Window.Session.Updated -= SessionUpdated;
            Window.ActiveView.HostWindow.InputContextActivated -= InputContextActivated;
          }

          drawMethods.IsActiveToolCreateAndEditGtolOrDatumSymbol = false;
        }

        // The base value is set last, so the IsEnabled comparison at the top of the setter sees
        // the old state.
        base.IsEnabled = value;
      }

      get
      {
        return base.IsEnabled;
      }
    }

    public override bool UseDefaultParagraphProperties
    {
      get
      {
        // With no selected notes, default paragraph properties apply.
        return InteractionHandler.SelectedNotesCount == 0;
      }
    }

    private void InteractionWindow_ActiveWindowChanged( object sender, ActiveWindowChangedEventArgs e )
    {
      // Switching to another window aborts any note editing in progress.
      if(e.WindowChanged)
        InteractionHandler.AbortNotesEditTool( false );
    }

    private void InteractionWindow_ActiveToolChanged( object sender, ToolChangedEventArgs e )
    {
      // When this tool becomes the active tool, the handler's context selection is reset to the
      // notes it currently holds as selected.
      if(Window.ActiveTool is NotesEditTool)
        InteractionHandler.CurrentContextSelection = InteractionHandler.SelectedNotes;
    }

    private void InputContextActivated( bool active )
    {
      // On activation the view control takes focus, the tool aborts if notes were deleted while
      // dragging, and only otherwise is the caret resumed; on deactivation the caret is suspended
      // so it stops while input is elsewhere.
      if(active)
      {
        if(!Window.Control.ContainsFocus)
          Window.Control.Focus();

        if(InteractionHandler.AbortIfNotesDeletedInDragMode())
          return;
        InteractionHandler.ResumeCaret();
      }
      else
      {
        InteractionHandler.SuspendCaret();
      }
    }

    private NotesEditInteractionHandler InteractionHandler
    {
      get { return base.InteractionHandler as NotesEditInteractionHandler; }
    }

    public NotesEditToolMode ToolMode
    {
      get { return InteractionHandler.ToolMode; }
    }

    public override bool IsTextEditingAllowed
    {
      // Text editing and drag mode exclude each other: typing is allowed only while the handler is
      // not dragging.
      get { return !InteractionHandler.IsDragMode; }
    }

    public override void SelectAll( IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection )
    {
      InteractionHandler.SelectAllNotes(window, context, selection, this);
    }

    public override Cursor Cursor
    {
      get
      {
        // The as-cast in InteractionHandler can yield null, in which case the default cursor is
        // used.
        if(InteractionHandler == null)
          return Cursors.Default;

        return InteractionHandler.Cursor;
      }
    }

    public INote[] SelectedNotes
    {
      get { return InteractionHandler.SelectedNotes; }
    }

    public void InsertSymbol( char symbol )
    {
      InteractionHandler.InsertSymbol( symbol );
    }

    public void DontRemoveLastCreatedNote()
    {
      InteractionHandler.DontRemoveLastCreatedNote();
    }

    public void ClearEditStack()
    {
      // Acts only when exactly one note is selected; with none or several it does nothing.
      // EditSelectedDimensionNoteName below follows the same rule.
      if(InteractionHandler.SelectedNotesCount == 1)
        InteractionHandler.FirstSelectedNote.ClearEditStack();
    }

    public void EditSelectedDimensionNoteName()
    {
      if(InteractionHandler.SelectedNotesCount == 1)
        InteractionHandler.FirstSelectedNote.EditDimensionNameText();
    }

    /// <summary>
    /// SelectionChanged and SessionUpdated set this flag; PreFilterMessage acts on it at the next
    /// message it sees.
    /// </summary>
    internal bool MarkedForAbort
    {
      get { return markedForAbort; }
      set { markedForAbort = value; }
    }

    /// <summary>
    /// Returning true consumes the message, and false lets it continue to its target. The checks
    /// run in a fixed order: a usable active view, then a pending abort, then messages for other
    /// windows, and last the active view's own messages.
    /// </summary>
    public override bool PreFilterMessage( ref Message m )
    {
      bool processed = false;

      IInteractionWindow window = Window;
      // Without a live active view nothing can be edited, so the message passes through unchanged.
      if(window == null || window.ActiveView == null || window.ActiveView.IsDisposed)
        return false;

      if(markedForAbort)
      {
        // A pending abort is carried out here, the scene is repainted at once and Idle is raised
        // so idle-time UI updates run straight away; the triggering message still passes through.
        InteractionHandler.AbortNotesEditTool( false ); window.ActiveView.UpdateScene(UpdateSceneType.Immediate);
        System.Windows.Forms.Application.RaiseIdle( ForcedIdleEventArgs.Empty );
        return false;
      }

      // For messages aimed at any other window only an Escape key-down matters, and the message
      // always passes on so that window still receives it.
      if(window.ActiveView.Handle != m.HWnd)
      {
        if(m.Msg == keyDown)
        {
          Keys keyCode = (Keys)m.WParam.ToInt32();
          if(keyCode == Keys.Escape)
          {
            // An Escape sent to the open context menu only closes the menu; Escape anywhere else
            // aborts editing.
            if(menuStripHandle != m.HWnd)
            {
              InteractionHandler.AbortNotesEditTool( false );
            }
            window.ActiveView.UpdateScene( UpdateSceneType.Immediate );
            System.Windows.Forms.Application.RaiseIdle( ForcedIdleEventArgs.Empty );
            // The Escape is journaled as a key-down under the active view's journal name.
            Session.WriteKeyUpKeyDown( true, m.WParam.ToInt32(), InteractionWindow.ActiveWindow.ActiveView.NameToJournal );
          }
        }
        return false;
      }

      switch(m.Msg)
      {
        case keyDown:
          {
            Keys keyCode = (Keys)m.WParam.ToInt32();
            // Key-downs go to the handler and are journaled only when the handler consumed them.
            processed = InteractionHandler.ProcessKeyDown( new KeyEventArgs( keyCode ) );
            if(processed)
              Session.WriteKeyUpKeyDown( true, m.WParam.ToInt32(), InteractionWindow.ActiveWindow.ActiveView.NameToJournal );
          }
          break;
        case keyUp:
          {
            Keys keyCode = (Keys)m.WParam.ToInt32();
            // Keys.Menu is Alt. Releasing Alt turns the digits gathered during WM_SYSKEYDOWN into
            // a character: holding Alt and typing NumPad6 then NumPad5 builds altCode 6, then 65,
            // and releasing Alt inserts 'A'.
            if(keyCode == Keys.Menu)
            {
              // A zero code, meaning no digits were typed, inserts nothing, and codes above 0xFFFF
              // are skipped because Convert.ToChar would throw on them.
              if(altCode > Convert.ToInt32( '\0' ) && altCode <= Convert.ToInt32( '\uffff' ))
              {
                char symbol = Convert.ToChar( altCode );
                InteractionHandler.InsertChar( symbol );
              }
              // The code is reset after every Alt release, whether or not a character was
              // inserted, and the release itself is consumed.
              altCode = 0;
              processed = true;
            }
            else
              processed = InteractionHandler.ProcessKeyUp( new KeyEventArgs( keyCode ) );
            if(processed)
              Session.WriteKeyUpKeyDown( false, m.WParam.ToInt32(), InteractionWindow.ActiveWindow.ActiveView.NameToJournal );
          }
          break;
        case keyPress:
          // For WM_CHAR, WParam holds the character. This case returns at once, so it skips the
          // DoEvents call at the end.
          processed = InteractionHandler.ProcessKeyPress( new KeyPressEventArgs( (char)(int)m.WParam ) );
          return processed;
        case syskeyDown:
          {
            Keys keyCode = (Keys)m.WParam.ToInt32();
            if(keyCode == Keys.Menu)
            {
              // Bit 24 of LParam is the Win32 extended-key flag. Only the non-extended (left) Alt
              // starts a new code and is consumed; the extended (right) Alt is left unprocessed.
              if((m.LParam.ToInt32() & 0x1000000) == 0)
              {
                altCode = 0;
                processed = true;
              }
            }
            else
            {
              // Any other system key is consumed while Alt is held, digit or not, so Alt shortcuts
              // do not reach the view. Numpad digits are appended as decimal digits.
              int i = ProcessNumPadCode( keyCode );
              if(i > -1)
                altCode = ( 10 * altCode ) + i;
              processed = true;
            }
            if(processed)
              Session.WriteKeyUpKeyDown( true, m.WParam.ToInt32(), InteractionWindow.ActiveWindow.ActiveView.NameToJournal );
          }
          break;
        case syskeyUp:
          if(processed)
            Session.WriteKeyUpKeyDown( false, m.WParam.ToInt32(), InteractionWindow.ActiveWindow.ActiveView.NameToJournal );
          break;
        case wmMouseLeave:
          // Leaving the view with the mouse drops any pending attach-datum-symbol-to-dimension
          // command.
          if(InteractionHandler.AttachDatumSymbolToDimensionCommand != null)
          {
            InteractionHandler.AttachDatumSymbolToDimensionCommand = null;
          }
          break;
        case wmDeadChar:
          break;
      }

      // After a consumed message the queue is pumped at once when a message loop is running.
      if(processed && System.Windows.Forms.Application.MessageLoop)
        System.Windows.Forms.Application.DoEvents();
      return processed;
    }

    /// <summary>
    /// Only NumPad0 to NumPad9 map to digits; the top-row digit keys and every other key return -1,
    /// which PreFilterMessage ignores.
    /// </summary>
    public static int ProcessNumPadCode( Keys keyCode )
    {
      switch(keyCode)
      {
        case Keys.NumPad0:
          return 0;
        case Keys.NumPad1:
          return 1;
        case Keys.NumPad2:
          return 2;
        case Keys.NumPad3:
          return 3;
        case Keys.NumPad4:
          return 4;
        case Keys.NumPad5:
          return 5;
        case Keys.NumPad6:
          return 6;
        case Keys.NumPad7:
          return 7;
        case Keys.NumPad8:
          return 8;
        case Keys.NumPad9:
          return 9;
        default:
          return -1;
      }
    }

    public override MiniToolbarBase MiniToolbarInstance
    {
      get
      {
        // No mini toolbar is shown for an empty selection; otherwise a new toolbar is built for
        // the selected notes on each read.
        if(InteractionHandler.SelectedNotes.Length == 0) return null;

        return new NoteMiniToolbar( InteractionHandler.SelectedNotes );
      }
    }

    #endregion

    public override bool DisplayedOnSelection( object selectedObject )
    {
      // The selected object is not examined; the tool counts as shown on selection only while
      // dragging.
      return InteractionHandler.IsDragMode;
    }

    private void SelectionChanged( object sender, SelectionEventArgs e )
    {
      // In legacy mode the handler is told only whether its note list still matches the context
      // selection count. Otherwise the handler processes the change itself, and a false result
      // marks the tool for abort.
      if(LegacyBehavior.IsLegacy(1.29))
      {
        if(CurrentContext.Selection.Count != InteractionHandler.SelectedNotes.Length)
        {
          InteractionHandler.SyncSelection = false;
        }
        else
        {
          InteractionHandler.SyncSelection = true;
        }
      }
      else
      {
        markedForAbort = !InteractionHandler.SelectionChanged(sender, e);
      }

      // In both branches the property page is then rebuilt and listeners are notified.
      UpdatePropertyPage();
      OnPropertiesChanged( EventArgs.Empty );
    }

    private void ProcessLeftButtonDoubleClick( object sender, EventArgs e )
    {
      InteractionHandler.ProcessLeftButtonDoubleClick();
    }

    private void SessionUpdated( object sender, EventArgs eventArgs )
    {
      UpdatePropertyPage();
      OnPropertiesChanged( EventArgs.Empty );
      foreach(NotesEditInteractionHandler.SelectedNote selectedNote in InteractionHandler.Notes)
      {
        INote note = selectedNote.Note;
        IImplicitNote note2 = note as IImplicitNote;
        // Implicit notes are flagged as session-updated unless font commands are disabled or the
        // note is a datum symbol. If a command other than EditNoteCommand is running, the original
        // is refreshed and an undo mark is queued for the next key press.
        if(note2 != null && !FontCommandsDisabled && !note.IsDatumSymbol)
        {
          note2.SessionUpdated = true;
          if(Session.Current.CurrentCommand != null && !(Session.Current.CurrentCommand is EditNoteCommand))
          {
            note2.UpdateOriginal();
            InteractionHandler.AddUndoMarkWhenNextKeyPressed();
          }
        }

        // force drag mode when the circular text radius or type has been changed
        IText text = note.NoteText;
        if(text != null)
        {
          ICircularTextProperties circleProperties = text.Properties.CircularTextProperties;
          if(InteractionHandler.Mode == NotesEditInteractionHandler.EditMode.Edit) // leave drag mode alone
          {
            if(circleProperties.Type != CircularTextType.None)
            {
              // A change is detected against the values saved on the last update: with a stored
              // radius of 10 and a current radius of 12, the handler switches to Drag and the text
              // is unflattened; with both unchanged, the text stays flat.
              if(selectedNote.LastCircularTextType != circleProperties.Type || selectedNote.LastCircularTextRadius != circleProperties.Radius)
              {
                InteractionHandler.Mode = NotesEditInteractionHandler.EditMode.Drag;
                circleProperties.Flat = false;
              }
              else
              {
                circleProperties.Flat = true;
              }
            }
          }
          else // always remove flat property otherwise circular text won't work properly
          {
            circleProperties.Flat = false;
          }
          // The type and radius are saved on every update in both modes, so the next comparison
          // uses the latest values.
          selectedNote.LastCircularTextType = circleProperties.Type;
          selectedNote.LastCircularTextRadius = circleProperties.Radius;
        }
      }
      // if we're not in a creation mode the note may have been deleted
      IDatum parent;
      bool notesParentIsIHasDatums;
      // If the handler finds no parent that holds datums, the tool is only marked for abort here;
      // the abort runs at the next filtered message.
      InteractionHandler.GetParent( out parent, out notesParentIsIHasDatums );
      if(!notesParentIsIHasDatums)
        markedForAbort = true;
    }

    /// <summary>
    /// Builds exactly one proxy, chosen in priority order: surface finish, then block instance,
    /// then published cross section, then dimension presentation, then plain notes. Selecting one
    /// note under a surface finish and one dimension note yields only a
    /// SurfaceFinishPropertiesProxy. With nothing selected, a NotePropertiesProxy over an empty
    /// array is built.
    /// </summary>
    private void UpdatePropertyPage()
    {
      List<DynamicPropertyList> proxyPropertyList = new List<DynamicPropertyList>();

      List<INote> notesList = new List<INote>();
      List<IDimensionPresentation> dimPresents = new List<IDimensionPresentation>();
      List<ISurfaceFinish> surfaceFinishList = new List<ISurfaceFinish>();
      List<IBlockInstance> blocksList = new List<IBlockInstance>();
      List<IPublishedPlanarCrossSection> publishViewList = new List<IPublishedPlanarCrossSection>();

      foreach(INote note in AnnotationHelper.GetSelectedNotesFromTool(Window))
      {
        notesList.Add(note);

        INote master = Occurrence.GetMaster(note);
        // Only notes that have a master feed the four specialised lists. The dimension
        // presentation comes from the master, but the parent checks use the note's own Parent.
        if(master != null)
        {
          IDimensionPresentation dimPresent = DimensionTextHelper.GetPresentationFromNote(master);
          if(dimPresent != null)
          {
            dimPresents.Add(dimPresent);
          }

          ISurfaceFinish surfaceFinish = note.Parent as ISurfaceFinish;
          if(surfaceFinish != null)
          {
            surfaceFinishList.Add(surfaceFinish);
          }

          IBlockInstance block = note.Parent as IBlockInstance;
          if(block != null)
          {
            blocksList.Add(block);
          }

          IPublishedPlanarCrossSection view = note.Parent as IPublishedPlanarCrossSection;
          if(view != null)
          {
            publishViewList.Add(view);
          }
        }
      }

      if(surfaceFinishList.Count > 0)
      {
        proxyPropertyList.Add(new SurfaceFinishPropertiesProxy(surfaceFinishList.ToArray(), true));
      }
      else if(blocksList.Count > 0)
      {
        proxyPropertyList.Add(new BlockInstancePropertiesProxy(blocksList.ToArray(), true));
      }
      else if(publishViewList.Count > 0)
      {
        proxyPropertyList.Add(new PlanarCrossSectionPropertiesProxy(publishViewList.ToArray(), true));
      }
      else if(dimPresents.Count > 0)
      {
        proxyPropertyList.Add(new DimensionPropertiesProxy(dimPresents.ToArray(), false, true));
      }
      else
      {
        proxyPropertyList.Add(new NotePropertiesProxy(notesList.ToArray(), true));
      }

      proxyProperties = proxyPropertyList.ToArray();
    }

    /// <summary>
    /// Holds the most recently built proxy list; it is rebuilt by UpdatePropertyPage on selection
    /// change, on session update and on every read of Properties.
    /// </summary>
    private DynamicPropertyList[] proxyProperties;
    SetFlag suspendValidation;

    /// <summary>
    /// Every read rebuilds the proxies first, so callers always get the current selection's proxy.
    /// </summary>
    public DynamicPropertyList[] Properties
    {
      get
      {
        UpdatePropertyPage();
        return proxyProperties;
      }
    }


    public bool Ignore { get { return false; } }

    public event EventHandler PropertiesChanged;
    public virtual void OnPropertiesChanged( EventArgs e )
    {
      if(PropertiesChanged != null)
        PropertiesChanged( this, e );
    }

    /// <summary>
    /// Never handles the property changes itself; it always returns false.
    /// </summary>
    public bool HandlePropertiesChanged( IList<Pair<PropertyData, object>> delegateList )
    {
      return false;
    }

    public bool SetPlaneInDynamicDatumMode(KeyEventArgs e)
    {
      // In dynamic datum mode, pressing Shift fixes the plane and allows escaping the plane
      // selection later; the key is then reported as handled.
      if (DynamicDatumMode && e.KeyCode == Keys.ShiftKey && e.Shift)
      {
        SetPlane();
        canEscapePlaneSelection = true;
        return true;
      }

      return false;
    }

    public void DestroyCaret()
    {
      InteractionHandler.DestroyCaret();
    }

    public bool ShowGeometricToleranceRibbonTab
    {
      get
      {
        return InteractionHandler.GetGeometricToleranceTextReference;
      }
    }

    public IGeometricTolerancePresentation GeometricTolerancePresentation
    {
      get
      {
        return InteractionHandler.GeometricTolerancePresentation;
      }
    }

    public void GeometricToleranceFeatureControlFrameChanged( int frameIndex, int compartment, string text )
    {
      InteractionHandler.GeometricToleranceFeatureControlFrameChanged( frameIndex, compartment, text );
    }

    public void GeometricToleranceCompositeFrameChanged( bool compositeFrame )
    {
      InteractionHandler.GeometricToleranceCompositeFrameChanged( compositeFrame );
    }

    public void InsertGeometricToleranceAtCurrentPosition()
    {
      InteractionHandler.InsertGeometricToleranceAtCurrentPosition();
    }

    public void InsertDatumSymbolAtCurrentPosition()
    {
      InteractionHandler.InsertDatumSymbolAtCurrentPosition();
    }

    public void FinishGeometricToleranceEditing()
    {
      InteractionHandler.FinishGeometricToleranceEditing();
    }

    public void InsertFieldAtCurrentPosition()
    {
      InteractionHandler.InsertFieldAtCurrentPosition();
    }

    public override void SetPlane()
    {
      INote[] notes = SelectedNotes;

      // Only the first selected note is checked; if it is an occurrence, no plane is set for the
      // whole selection.
      if(notes.Length > 0 && notes[0] is INoteOcc)
        return; // We don't want to allow dynamic datums on note occurrences.

      base.SetPlane();
    }

    public override void OnMouseDown( MouseHandlerEventArgs eventArgs, ICursorRay cursorRay )
    {
      // Records the handler's note count at mouse down; it is 0 when the handler or its Notes
      // collection is null.
      _prevNoteCount = InteractionHandler?.Notes?.Count ?? 0;
    }

    protected override bool DynamicDatumMode
    {
      set
      {
        base.DynamicDatumMode = value;
      }
      get
      {
        // The enum's default tool mode turns dynamic datum mode off whatever the base value is.
        if (ToolMode == default(NotesEditToolMode))
          return false;

        return base.DynamicDatumMode;
      }
    }

    /// <summary>
    /// Base menu items are added only outside a drawing-sheet context. Tool items are inserted from
    /// the top in order: foreshorten, then either detach with a separator, or the table insert,
    /// delete and save items for a single table note.
    /// </summary>
    public override void MenuOpening( MenuEventArgs e )
    {
      if(Window.GetActiveContext<IDrawingSheetContext>() == null)
        base.MenuOpening( e );

      List<Pair<INote, List<IReferenceTextRun>>> referenceTextRuns = InteractionHandler.SelectedDimensionReferenceTextRuns;
      INote[] notes = SelectedNotes;
      int insertPosition = 0;

      ICollection<IDimensionPresentation> dimPresents;
      if (DimensionUIHelper.TryGetForeshortenDimPresentsFromSelection(((IHasRootContext)Window).RootContext.Selection, out dimPresents))
      {
        e.InsertMenuItem(insertPosition++, "ForeshortenDimension");
      }

      if(referenceTextRuns.Count > 0)
      {
        e.InsertMenuItem( insertPosition++, "DetachFromDimension" );
        e.InsertMenuSeparator( insertPosition++ );
      }
      else if(notes.Length == 1 && notes[0] is ITableNote)
      {
        e.InsertSubMenu(insertPosition++, UICommandHelper.MakeSubMenu("InsertSubmenu", "InsertColumnsToLeft", "InsertColumnsToRight", "InsertRowsAbove", "InsertRowsBelow"));
        e.InsertMenuItem(insertPosition++, "DeleteColumns");
        e.InsertMenuItem(insertPosition++, "DeleteRows");
        e.InsertMenuItem(insertPosition++, "TableSaveAs");
        e.InsertMenuSeparator(insertPosition++);
      }

      // The menu handle is stored so that an Escape sent to this menu closes the menu without
      // aborting note editing; the Closed handler clears it again.
      e.MenuInfo.ContextMenu.Closed += new ToolStripDropDownClosedEventHandler(ToolStripDropDownClosedEventHandler);
      menuStripHandle = e.MenuInfo.ContextMenu.Handle;
    }

    private void ToolStripDropDownClosedEventHandler( object sender, ToolStripDropDownClosedEventArgs e )
    {
      ContextMenuStrip cms = sender as ContextMenuStrip;
      // The handle is reset first, then the handler unsubscribes itself; a new delegate over the
      // same method compares equal, so the removal succeeds and subscriptions do not pile up over
      // repeated menu openings.
      menuStripHandle = IntPtr.Zero;
      if(cms != null)
        cms.Closed -= new ToolStripDropDownClosedEventHandler( ToolStripDropDownClosedEventHandler );
    }

    /// <summary>
    /// Static command handler: the tool is found through the active window, and nothing happens
    /// unless the active tool is a NotesEditTool.
    /// </summary>
    private static void detachFromDimensionCommand_Execute( object sender, EventArgs e )
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if(window == null || window.ActiveTool == null)
        return;

      NotesEditTool notesEditTool = window.ActiveTool as NotesEditTool;
      if(notesEditTool == null)
        return;

      notesEditTool.InteractionHandler.DetachSelectedDimensionReferenceTextRunsFromDimensions();
    }

    private static void detachFromDimensionCommand_Update( object sender, EventArgs e )
    {
    }

    public override bool FontCommandsUIDisabled
    {
      get
      {
        // An empty selection leaves font commands enabled. Otherwise they are disabled only when
        // every selected note is an implicit reference note or belongs to an implicit reference
        // table, and one ordinary note enables them.
        if(InteractionHandler.SelectedNotes.Length == 0)
          return false;

        Boolean disableCommands = true;
        foreach(INote note in InteractionHandler.SelectedNotes)
        {
          if(!(note is ImplicitReferenceNote) && !(note.Parent is IImplicitReferenceTable))
          {
            disableCommands = false;
            break;
          }
        }
        return disableCommands;
      }
    }

    public override bool IsDragMode
    {
      get { return InteractionHandler.IsDragMode; }
    }

    public static bool TryGetTableEditTool( out TableEditTool tableEditTool )
    {
      return NotesEditInteractionHandler.TryGetTableEditTool( out tableEditTool );
    }

    public void AbortNotesEditTool()
    {
      InteractionHandler.AbortNotesEditTool( false );
    }

    public void ClearSelection()
    {
      InteractionHandler.RemoveAllSelectedNotes();
    }

    public void UpdateSelection( List<IEvaluation> newSelection )
    {
      InteractionHandler.UpdateSelection( newSelection );
    }


    /// <summary>
    /// Hints are checked in a fixed priority: dynamic datum hunting, the preselected note's hint,
    /// creation when nothing is selected, null when the first selected note is no longer alive,
    /// editing, then dragging with or without rotation. ValdanoMark picks the alternative resource
    /// for each.
    /// </summary>
    string IHasToolHints.Hint
    {
      get
      {
        if(DynamicDatumMode)
          return OblaLio.Properties.HintResources.DynamicDatumHunting;

        string hint = GetNoteHint(Window.PreselectionHit.Target, Window);
        if(hint != null)
          return hint;

        if(SelectedNotes.Length == 0)
          return IncubatorOptions.ValdanoMark ? OblaLio.Properties.HintResources.ValdanoNoteCreation : OblaLio.Properties.HintResources.NoteCreation;

        if(!NominalHelper.IsAlive(SelectedNotes[0]))
          return null;

        if(IsTextEditingAllowed)
          return OblaLio.Properties.HintResources.NoteEditing;

        if(((IAnnotation)SelectedNotes[0]).CanBeRotated)
          return IncubatorOptions.ValdanoMark ? OblaLio.Properties.HintResources.ValdanoNoteDragging : OblaLio.Properties.HintResources.NoteDragging;

        return IncubatorOptions.ValdanoMark ? OblaLio.Properties.HintResources.ValdanoNoteDraggingWithoutRotation : OblaLio.Properties.HintResources.NoteDraggingWithoutRotation;
      }
    }

    public static string GetNoteHint(object target, IInteractionWindow window)
    {
      INote note = target as INote;
      // Targets that are not notes, or are deleted notes, give no hint, so the caller falls
      // through to its other cases.
      if(note == null || note.IsDeleted)
        return null;

      string hyperlink = note.NoteText.Properties.Hyperlink;
      // A hyperlink hint is shown only when nothing is selected; otherwise the hint says whether
      // clicking replaces the selection or, with Ctrl held, adds to it.
      if(!string.IsNullOrWhiteSpace(hyperlink) && window.Selected.Count == 0)
        return hyperlink + " -- " + OblaLio.Properties.HintResources.FollowLink;

      if(ModifierKeyHelper.IsPressed(Keys.Control))
        return OblaLio.Properties.HintResources.SelectAddPreselectedNote;
      return OblaLio.Properties.HintResources.SelectPreselectedNote;
    }

    #region IHasToolOptions

    public string CommandName { get { return "NotesEditTool"; } }

    public string ToolState { get { return string.Empty; } }

    public IList<UICommand> GestureHints { get { return EmptyList<UICommand>.Default; } }

    #endregion  //IHasToolOptions

    #region per-tool editors

    /// <summary>
    /// Handle of the context menu opened in MenuOpening; it is IntPtr.Zero when no menu from this
    /// tool is open.
    /// </summary>
    private IntPtr menuStripHandle = IntPtr.Zero;
    public void InitializeExtendedOptions( IDynamicToolOptionsPanel extended, bool enable )
    {
      InitExtendedOptions( extended, enable );
    }

    /// <summary>
    /// Static, so one option group is shared by every instance. Any existing group is torn down
    /// first, with handlers detached before disposal; the group is rebuilt only when enable is
    /// true, so passing false just removes it.
    /// </summary>
    public static void InitExtendedOptions( IDynamicToolOptionsPanel extended, bool enable )
    {
      if(extendedOptionsGroup != null)
      {
        fontFaceCombo.ValueChanged -= FontFaceComboValue_Changed;
        fontFaceComboBoxItem.ComboBoxTextChanged -= FontFaceComboBoxText_Changed;
        fontSizeCombo.ValueChanged -= FontSizeComboValue_Changed;
        fontSizeComboBoxItem.ComboBoxTextChanged -= FontSizeComboBoxText_Changed;

        extendedOptionsGroup.Dispose();
        extendedOptionsGroup = null;
        fontFaceComboBoxItem.Dispose();
        fontFaceComboBoxItem = null;
        fontSizeComboBoxItem.Dispose();
        fontSizeComboBoxItem = null;
        fontFaceCombo.Dispose();
        fontFaceCombo = null;
        fontSizeCombo.Dispose();
        fontSizeCombo = null;
      }

      if(enable)
      {
        // These combo box items are bound to the Font and FontSize UI commands. Their items and
        // data source supply the option combos' lists, and changes to their text are copied into
        // the combos.
        fontFaceComboBoxItem = new DevComponents.DotNetBar.ComboBoxItem();
        fontFaceComboBoxItem.FontCombo = true;
        fontFaceComboBoxItem.Name = "fontFaceComboBoxItem";
        UICommandManager.Instance.SetUICommand( fontFaceComboBoxItem, "Font" );
        fontSizeComboBoxItem = new DevComponents.DotNetBar.ComboBoxItem();
        fontSizeComboBoxItem.Name = "fontSizeComboBoxItem";
        UICommandManager.Instance.SetUICommand( fontSizeComboBoxItem, "FontSize" );

        extendedOptionsGroup = extended.CreateGroup( true );
        IOptionGroup fontDropDown = extendedOptionsGroup.CreateItemContainer( OptionGroupOrientation.Horizontal, true );
        IOptionGroup fontFaceGroup = extendedOptionsGroup.CreateItemContainer( OptionGroupOrientation.Vertical, true );
        IOptionGroup fontSizeGroup = extendedOptionsGroup.CreateItemContainer( OptionGroupOrientation.Vertical, true );

        IList<string> fontFaceList = new List<string>();
        // Face names are copied from the font combo item's entries in their existing order.
        foreach(DevComponents.Editors.ComboItem item in fontFaceComboBoxItem.Items)
        {
          fontFaceList.Add( item.Text );
        }

        fontFaceCombo =
          extendedOptionsGroup.CreateComboInput( fontFaceGroup.SubItems,
                                                          () =>
                                                          {
                                                            return string.Empty;
                                                          },
                                                          fontFaceList,
                                                          null,
                                                          1 );
        foreach(string fontFace in fontFaceList)
        {
          fontFaceCombo.SetItems( fontFaceList, fontFace );
        }
        fontFaceCombo.Value = string.Empty;
        fontDropDown.SubItems.Add( fontFaceGroup );

        IList<string> fontSizeList = new List<string>();
        // Sizes come from the size combo's data source as doubles and are turned into strings with
        // the current culture.
        foreach(double size in (double[])fontSizeComboBoxItem.ComboBoxEx.DataSource)
        {
          fontSizeList.Add( size.ToString() );
        }

        fontSizeCombo =
          extendedOptionsGroup.CreateComboInput( fontSizeGroup.SubItems,
                                                          () =>
                                                          {
                                                            return string.Empty;
                                                          },
                                                          fontSizeList,
                                                          null,
                                                          2 );
        foreach(string fontSize in fontSizeList)
        {
          fontSizeCombo.SetItems( fontSizeList, fontSize );
        }
        fontSizeCombo.Value = string.Empty;
        fontDropDown.SubItems.Add( fontSizeGroup );

        fontDropDown.SubItems.Add( extendedOptionsGroup.CreateButton( "TextBold", OptionButtonStyle.Toggle, null ) );
        fontDropDown.SubItems.Add( extendedOptionsGroup.CreateButton( "TextItalic", OptionButtonStyle.Toggle, null ) );
        fontDropDown.SubItems.Add( extendedOptionsGroup.CreateButton( "TextUnderline", OptionButtonStyle.Toggle, null ) );
        fontDropDown.SubItems.Add( extendedOptionsGroup.CreateButton( "EditDimensionName", OptionButtonStyle.Toggle, null ) );
        extendedOptionsGroup.SubItems.Add( fontDropDown );

        // Handlers are attached only after the combos are filled and cleared, so the initial empty
        // Value assignments reach no command.
        fontFaceCombo.ValueChanged += FontFaceComboValue_Changed;
        fontFaceComboBoxItem.ComboBoxTextChanged += FontFaceComboBoxText_Changed;
        fontSizeCombo.ValueChanged += FontSizeComboValue_Changed;
        fontSizeComboBoxItem.ComboBoxTextChanged += FontSizeComboBoxText_Changed;
      }
    }

    private static IDynamicToolOptionsPanelGroup extendedOptionsGroup;
    private static DevComponents.DotNetBar.ComboBoxItem fontFaceComboBoxItem;
    private static DevComponents.DotNetBar.ComboBoxItem fontSizeComboBoxItem;
    private static IComboOption<string> fontFaceCombo;
    private static IComboOption<string> fontSizeCombo;

    private static void FontFaceComboValue_Changed( object sender, EventArgs e )
    {
      // A new face value is applied through SetFontFaceCommand.
      SetFontFaceCommand.Execute( fontFaceCombo.Value );
    }

    private static void FontFaceComboBoxText_Changed( object sender, EventArgs e )
    {
        // Text typed into the bound face item is copied into the option combo, whose ValueChanged
        // then applies the font.
        fontFaceCombo.Value = fontFaceComboBoxItem.Text;
    }

    private static void FontSizeComboValue_Changed( object sender, EventArgs e )
    {
        // A size change runs the font size command against the active window.
        FontSizeCommandExecute(fontSizeCombo.Value, InteractionWindow.ActiveWindow);
    }

    private static void FontSizeComboBoxText_Changed( object sender, EventArgs e )
    {
      // The size text is trimmed before it becomes the combo value.
      fontSizeCombo.Value = fontSizeComboBoxItem.Text.Trim();
    }

    public void InitializePrimaryOptions( IDynamicToolOptionsPanel primaryOptionsPanel, bool enable )
    {
    }

    System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel
    {
        get { return null; }
    }

    public string OptionsPanelName
    {
      get { return string.Empty; }
    }

    public void InitializeToolOptions( IDynamicToolOptionsPanel optionsPanel, bool enable )
    {
    }

    public event EventHandler PanelChanged;

    protected virtual void OnPanelChanged()
    {
      var handler = PanelChanged;
      if(handler != null) handler( this, EventArgs.Empty );
    }


    #endregion per-tool editors

    #region Private variables

    /// <summary>
    /// Static and shared by all instances: the decimal Alt-code being built from numpad digits,
    /// reset when Alt is pressed and when it is released.
    /// </summary>
    private static int altCode = 0;
    /// <summary>
    /// Set when a selection or session change means editing cannot go on; PreFilterMessage aborts
    /// while it is set.
    /// </summary>
    private bool markedForAbort;
    private int _prevNoteCount;
    /// <summary>
    /// Win32 message identifiers: WM_KEYDOWN, WM_KEYUP, WM_CHAR, WM_SYSKEYDOWN, WM_SYSKEYUP,
    /// WM_DEADCHAR and WM_MOUSELEAVE.
    /// </summary>
    private const int keyDown = 0x0100;
    private const int keyUp = 0x0101;
    private const int keyPress = 0x0102;
    private const int syskeyDown = 0x0104;
    private const int syskeyUp = 0x0105;
    private const int wmDeadChar = 0x0103;
    private const int wmMouseLeave = 0x02A3;
    #endregion //Private variables
  }
}
