using System;
using System.Collections.Generic;
using OblaLio.Api.V19.Internal;
using System.Windows.Forms;
using Task = OblaLio.Api.V19.Task;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
  /// <include file='doc.xml' path='doc/class[@name="ApplicationHelper"]/*' />
  public static class Application
  {
    /// <summary>
    /// Gets a collection of the available codecs installed on the computer.
    /// </summary>
    public static System.Collections.Generic.ICollection<VideoCodec> VideoCodecs
    {
      get { return Static.VideoCodecs; }
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.StartVideo(System.String,OblaLio.Api.V19.VideoCapture,System.Int32,OblaLio.Api.V19.PixelDepth,System.Boolean)"]/*' />
    public static void StartVideo(string path, VideoCapture capture, int codec, PixelDepth pixelDepth, bool compressed)
    {
      Static.StartVideo(path, capture, codec, pixelDepth, compressed);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.StopVideo"]/*' />
    public static void StopVideo()
    {
      Static.StopVideo();
    }

    /// <summary>
    /// An event that can be canceled when the application user proposes to exit.
    /// This event is handled on the main thread.
    /// </summary>
    /// <remarks>
    /// Cancel this event to cancel the exit.
    /// </remarks>
    public static event CancelHandler<System.EventArgs> ExitProposed
    {
      // The handler is wrapped in a new shim on both add and remove, so removal relies on the shim
      // comparing equal by its wrapped delegate.
      add { Static.Add_ExitProposed(new CancelHandlerShim<System.EventArgs>(value)); }
      remove { Static.Remove_ExitProposed(new CancelHandlerShim<System.EventArgs>(value)); }
    }

    /// <summary>
    /// Raised when a participant agrees to exit.
    /// This event is handled on the main thread.
    /// </summary>
    /// <remarks>
    /// This event is notified when the application has agreed to exit.
    /// </remarks>
    public static event System.EventHandler<System.EventArgs> ExitAgreed
    {
      // Add and remove each build a fresh shim, so unsubscribing works only if shims compare by
      // the handler they wrap.
      add { Static.Add_ExitAgreed(new EventHandlerShim<System.EventArgs>(value)); }
      remove { Static.Remove_ExitAgreed(new EventHandlerShim<System.EventArgs>(value)); }
    }

    /// <summary>
    /// An event that can be canceled when a context menu is opening.
    /// This event is handled on the main thread.
    /// </summary>
    /// <remarks>
    /// Cancel this event to cancel the context menu opening.
    /// </remarks>
    public static event System.EventHandler<ContextMenuEventArgs> ContextMenuOpening
    {
      add { Static.Add_ContextMenuOpening(new EventHandlerShim<ContextMenuEventArgs>(value)); }
      remove { Static.Remove_ContextMenuOpening(new EventHandlerShim<ContextMenuEventArgs>(value)); }
    }

    /// <summary>
    /// An event that can be canceled when a radial menu is opening.
    /// This event is handled on the main thread.
    /// </summary>
    /// <remarks>
    /// Cancel this event to cancel the radial menu opening.
    /// </remarks>
    public static event System.EventHandler<RadialMenuEventArgs> RadialMenuOpening
    {
      add { Static.Add_RadialMenuOpening(new EventHandlerShim<RadialMenuEventArgs>(value)); }
      remove { Static.Remove_RadialMenuOpening(new EventHandlerShim<RadialMenuEventArgs>(value)); }
    }

    /// <summary>
    /// An event that is sent when the session has been replaced by a new session.
    /// This event is handled on the main thread.
    /// </summary>
    /// <remarks>
    /// You need to update analysis settings and other document data that are
    /// based on the old session.
    /// </remarks>
    /// <see cref="Session.RollNotifier"/>
    public static event System.EventHandler<SessionRolledEventArgs> SessionRolled
    {
      add { Static.Add_SessionRolled(new EventHandlerShim<SessionRolledEventArgs>(value)); }
      remove { Static.Remove_SessionRolled(new EventHandlerShim<SessionRolledEventArgs>(value)); }
    }

    /// <summary>
    /// An event that is sent when the session has been replaced by a new session after an incrementally recordable rollover.
    /// </summary>
    /// <remarks>
    /// The incremental copies will be recorded in history. See <see cref="SessionRolledEventArgs"/> for more information.
    /// </remarks>
    public static event System.EventHandler<SessionRolledEventArgs> SessionRolledIncremental
    {
      add { Static.Add_SessionRolledIncremental(new EventHandlerShim<SessionRolledEventArgs>(value)); }
      remove { Static.Remove_SessionRolledIncremental(new EventHandlerShim<SessionRolledEventArgs>(value)); }
    }

    /// <summary>
    /// An event that is sent after the session has either rolled or been modified.
    /// This event is handled on the main thread.
    /// </summary>
    /// <remarks>
    /// This event occurs just after <see cref="SessionRolled"/>.
    /// You can use this event when listening for for modifications of this session or a roll in the session.
    /// </remarks>
    public static event System.EventHandler<SessionChangedEventArgs> SessionChanged
    {
      add { Static.Add_SessionChanged(new EventHandlerShim<SessionChangedEventArgs>(value)); }
      remove { Static.Remove_SessionChanged(new EventHandlerShim<SessionChangedEventArgs>(value)); }
    }

    private static ApplicationStatic Static
    {
      get { return ApplicationStatic.Instance; }
    }

    /// <summary>
    /// If true, another application can make a tcp connection
    /// and add the Add-Ins installed for that other application to this application.
    /// This should only be used to allow the same add-in to participate in multiple
    /// applications simultaneously, not to leverage the add-in installed for the other application.
    /// The account running the other application must have read and write
    /// permissions to the <see cref="IApplicationOptions.IPCWorkingDirectory"/>.
    /// This property value is altered by the Application Options
    /// ("Options &gt; [Application Name] &gt; Allow add-ins to work in multiple applications" option.
    /// </summary>
    /// <security action="Demand" permission="Infrastructure"/>
    public static bool AllowRemoteAccess
    {
      get { return Static.AllowRemoteAccess; }
      set { Static.AllowRemoteAccess = value; }
    }

    /// <summary>
    /// Internal only; this is the port used for the remote access enabled by AllowRemoteAccess.
    /// </summary>
    internal static int TcpPort
    {
      get { return Static.TcpPort; }
    }

    /// <summary>
    /// Gets informative messages describing undoable steps.
    /// After calling Undo, all originally undoable steps will be
    /// available in <see cref="RedoSteps"/> instead.
    /// </summary>
    /// <remarks>
    /// There is not necessarily a one-to-one correlation between the items
    /// in this collection and executed commands.  Nor is there necessarily
    /// a one-to-one correlation between the items in this collection and
    /// the results in <see cref="Command.UndoResults"/>.  However, the correlation
    /// between the items in this collection and the results of
    /// <see cref="Command.UndoResults"/> will presumably never be less
    /// than one-to-one.
    /// </remarks>
    public static System.Collections.Generic.IList<string> UndoSteps
    {
      get { return Static.UndoSteps; }
    }

    /// <summary>
    /// Gets informative messages describing redoable steps.
    /// </summary>
    /// <remarks>
    /// Elements of this collection are removed after a new command is executed.
    /// </remarks>
    public static System.Collections.Generic.IList<string> RedoSteps
    {
      get { return Static.RedoSteps; }
    }

    /// <summary>
    /// Undoes one or more steps in the active document.
    /// </summary>
    /// <param name="nSteps">
    /// The number of steps to undo.
    /// </param>
    public static void Undo(int nSteps)
    {
      Static.Undo(nSteps);
    }

    /// <summary>
    /// Redoes one or more steps in the active document.
    /// </summary>
    /// <param name="nSteps">
    /// The number of steps to redo.
    /// </param>
    public static void Redo(int nSteps)
    {
      Static.Redo(nSteps);
    }

    /// <summary>
    /// Purges undo for the document, keeping a specified number of steps.
    /// </summary>
    /// <param name="nStepsToKeep">
    /// The number of steps to keep, from most recently done.
    /// </param>
    public static void PurgeUndo(int nStepsToKeep)
    {
      Static.PurgeUndo(nStepsToKeep);
    }

    /// <summary>
    /// Exits the application, prompting the user to verify.
    /// </summary>
    /// <security action="Demand" permission="UIPermission" quiet="true"/>
    public static void Exit()
    {
      // Goes through Exit2, which prompts the user, so the application may keep running if the
      // user declines or a handler cancels ExitProposed.
      Static.Exit2();
    }

    /// <summary>
    /// Gets the main window for one or more parent IWin32Window windows.
    /// </summary>
    public static System.Windows.Forms.IWin32Window MainWindow
    {
      get { return Static.MainWindow; }
    }

    /// <summary>
    /// Makes the the application the topmost window, if possible.
    /// </summary>
    public static void BringToFront()
    {
      Static.BringToFront();
    }

    /// <summary>
    /// Gets/Sets whether the application window is visible.
    /// </summary>
    public static bool IsVisible
    {
      get
      {
        return Static.IsVisible;
      }
      set
      {
        Static.IsVisible = value;
      }
    }

    /// <summary>
    /// If <see langword="true"/>, the ribbon has been minimized.
    /// </summary>
    public static bool IsRibbonMinimized
    {
      get { return Static.IsRibbonMinimized; }
      // Only assigns when the value differs, so setting the current state does no work in the user
      // interface.
      set { if (Static.IsRibbonMinimized != value) Static.IsRibbonMinimized = value; }
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.ReportStatus(System.String,OblaLio.Api.V19.StatusMessageType,OblaLio.Api.V19.Task)"]/*' />
    public static void ReportStatus(string message, StatusMessageType messageType, Task messageHandler)
    {
      // A null handler is replaced by an empty task, so the shim always wraps a task.
      Static.ReportStatus(message, messageType, new TaskShim(messageHandler ?? new Task(OblaLio.SessionCore.EmptyTask.Default)));
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.CheckLicense(System.String)"]/*' />
    public static bool CheckLicense(string name)
    {
      return Static.CheckLicense(name);
    }

    /// <summary>
    /// Gets the application <see cref="ApplicationVersion"/>.
    /// </summary>
    public static ApplicationVersion Version
    {
      get { return Static.Version; }
    }

    /// <summary>
    /// Gets the application user options.
    /// </summary>
    public static Options UserOptions
    {
      get { return Static.UserOptions; }
      set { Static.UserOptions = value; }
    }

    /// <summary>
    /// Gets or sets the prefix for the title bar used by the application.
    /// </summary>
    public static string TitleBarPrefix
    {
      get { return Static.TitleBarPrefix; }
      set { Static.TitleBarPrefix = value; }
    }

    /// <summary>
    /// Gets or sets the suffix for the title bar.
    /// </summary>
    public static string TitleBarSuffix
    {
      get { return Static.TitleBarSuffix; }
      set { Static.TitleBarSuffix = value; }
    }

    /// <summary>
    /// Adds a <see cref="PropertyDisplay"/> to a <see cref="PropertyPanel"/>
    /// </summary>
    public static void AddPropertyDisplay(PropertyDisplay display)
    {
      Static.AddPropertyDisplay(display);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddPanelContent(OblaLio.Api.V19.Command,System.Windows.Forms.Control,OblaLio.Api.V19.Panel)"]/*' />
    public static void AddPanelContent(Command command, System.Windows.Forms.Control content, Panel panel)
    {
      // Command and content are checked here, while panel is passed on unchecked.
      Argument.ObjectIsNotNull("command", command);
      Argument.ObjectIsNotNull("content", content);
      // The control is passed through a caddy rather than directly.
      Static.AddPanelContent(command, ControlCaddy.FromControl(content), panel);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.ShowPanel(OblaLio.Api.V19.Panel,System.Boolean)"]/*' />
    public static void ShowPanel(Panel panel, bool show)
    {
      // This overload always activates the panel when showing it.
      Static.ShowPanel(panel, show, true);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.ShowPanel(OblaLio.Api.V19.Panel,System.Boolean,System.Boolean)"]/*' />
    public static void ShowPanel(Panel panel, bool show, bool activate)
    {
      Static.ShowPanel(panel, show, activate);
    }

    /// <summary>
    /// Sets whether <paramref name="panel"/> can activate when it is shown.
    /// </summary>
    /// <param name="panel">
    /// The panel to configure.
    /// </param>
    /// <param name="allowActivation">
    /// Whether the panel can activation when it is shown.
    /// </param>
    public static void SetAllowPanelActivation(Panel panel, bool allowActivation)
    {
      Static.SetAllowPanelActivation(panel, allowActivation);
    }

    /// <summary>
    /// Gets whether <paramref name="panel"/> can activate when it is shown.
    /// </summary>
    /// <param name="panel">
    /// The panel to examine.
    /// </param>
    /// <returns>
    /// True if the panel can activate when shown, and false otherwise.
    /// </returns>
    public static bool GetAllowPanelActivation(Panel panel)
    {
      return Static.GetAllowPanelActivation(panel);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.SuppressProperty(System.String)"]/*' />
    public static void SuppressProperty(string propertyName)
    {
      Static.SuppressProperty(propertyName);
    }

    /// <summary>
    /// Adds a page to the OptionsDialog.
    /// </summary>
    /// <param name="page">
    /// The page to add.
    /// </param>
    public static void AddOptionsPage(OptionsPage page)
    {
      Static.AddOptionsPage(page);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddFileHandler(OblaLio.Api.V19.FileOpenHandler)"]/*' />
    public static void AddFileHandler(FileOpenHandler handler)
    {
      Static.AddFileHandler(handler);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddFileHandler(OblaLio.Api.V19.FileSaveHandler)"]/*' />
    public static void AddFileHandler(FileSaveHandler handler)
    {
      Static.AddFileHandler(handler);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddSheetMetalFormHandler(OblaLio.Api.V19.Command,OblaLio.Api.V19.SheetMetalFormHandler)"]/*' />
    public static void AddSheetMetalFormHandler(Command command, SheetMetalFormHandler handler)
    {
      Static.AddSheetMetalFormHandler(command, handler);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddSheetMetalBendHandler(OblaLio.Api.V19.SheetMetalBendHandler)"]/*' />
    public static void AddSheetMetalBendHandler(SheetMetalBendHandler handler)
    {
      Static.AddSheetMetalBendHandler(handler);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddBarcodeToolHandler(OblaLio.Api.V19.BarcodeToolHandler)"]/*' />
    public static void AddBarcodeToolHandler(BarcodeToolHandler handler)
    {
      Static.AddBarcodeToolHandler(handler);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddSelectionHandler``1(OblaLio.Api.V19.SelectionHandler{``0})"]/*' />
    public static void AddSelectionHandler<TDocObject>(SelectionHandler<TDocObject> handler)
      where TDocObject : class, IDocObject
    {
      Static.AddSelectionHandler<TDocObject>(handler);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddFileLoadResolver(OblaLio.Api.V19.FileLoadResolver)"]/*' />
    public static void AddFileLoadResolver(FileLoadResolver resolver)
    {
      Static.AddFileLoadResolver(resolver);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddCommandFilter(OblaLio.Api.V19.NativeCommand,OblaLio.Api.V19.CommandFilter)"]/*' />
    public static void AddCommandFilter(NativeCommand command, CommandFilter filter)
    {
      Static.AddCommandFilter(command, filter);
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.AddRecentFile(System.String)"]/*' />
    public static void AddRecentFile(string path)
    {
      Static.AddRecentFile(path);
    }

    /// <summary>
    /// Execute a task on the main thread asynchronously.
    /// </summary>
    /// <param name="task">The task to execute.</param>
    public static void ExecuteOnMainThread(Task task)
    {
      // Returns at once; the task runs later on the main thread, so its effects are not visible to
      // the caller on return.
      Static.ExecuteOnMainThreadAsynchronously(new TaskShim(task));
    }

    /// <include file='doc.xml' path='doc/member[@name="Application.OpenInKeyShot(System.String)"]/*' />
    public static bool OpenInKeyShot(string bipFilename)
    {
      return Static.OpenInKeyShot(bipFilename);
    }

    /// <summary>
    /// Run a script.
    /// 
    /// </summary>
    /// <param name="filename">The file containing the script to run</param>
    /// <remarks>
    /// The script will be run on the same thread that this method was invoked 
    /// from.  That means that if this method is debugged, the debugger must be
    /// attached to the main thread for the open OblaLio window or user 
    /// interface.  If you attach to a remote managed process, any old process
    /// could be selected.  Make sure it is OblaLio.UserInterface.exe.
    /// </remarks>
    public static bool RunScript(string filename)
    {
      return Static.RunScript(filename);
    }

    /// <summary>
    /// Run a character string as a script.
    /// 
    /// </summary>
    /// <param name="argDictionary">A dictionary of arguments and their values to be 
    /// passed to the script.  The dictionary item <see cref="KeyValuePair{TKey,TValue}.Key"/> is the
    /// argument name and the <see cref="KeyValuePair{TKey,TValue}.Value"/> is the value.</param>
    /// <param name="filename">The file containing the script to run.</param>
    /// <remarks>
    /// The script will be run on the same thread that this method was invoked 
    /// from.  That means that if this method is debugged, the debugger must be
    /// attached to the main thread for the open OblaLio window or user 
    /// interface process.
    /// </remarks>
    public static bool RunScript(string filename, System.Collections.Generic.Dictionary<string, object> argDictionary)
    {
      return Static.RunScript(filename, argDictionary);
    }

    /// <summary>
    /// Run a character string as a script and return the result from the script.
    /// 
    /// </summary>
    /// <param name="argDictionary">A dictionary of arguments and their values to be 
    /// passed to the script.  The dictionary item <see cref="KeyValuePair{TKey,TValue}.Key"/> is the
    /// argument name and the <see cref="KeyValuePair{TKey,TValue}.Value"/> is the value.</param>
    /// <param name="result">The result from the script.</param>
    /// <param name="filename">The file containing the script to run.</param>
    /// <remarks>
    /// The script will be run on the same thread that this method was invoked 
    /// from.  That means that if this method is debugged, the debugger must be
    /// attached to the main thread for the open OblaLio window or user 
    /// interface process.
    /// </remarks>
    public static bool RunScript(string filename, System.Collections.Generic.Dictionary<string, object> argDictionary, out object result)
    {
      return Static.RunScript(filename, argDictionary, out result);
    }

    /// <summary>
    /// Run a performance test using the current Vizmesh Size Settings.
    /// </summary>
    /// <param name="showReport">Whether to show a report of the results when finished.</param>
    /// <param name="numRotations">The number of rotations to perform.</param>
    public static double RunPerformanceTest(bool showReport, int numRotations)
    {
      return Static.RunPerformanceTest(showReport, numRotations);
    }
  }
}
