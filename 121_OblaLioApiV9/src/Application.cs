using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using System.Windows.Forms;
using OblaLio.Api.V9.Internal;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// The Application class represents the top-level of the OblaLio Application. It contains the methods
  /// and properties specifically for this application.
  /// </summary>
  public static class Application
  {
    /// <summary>
    /// Returns all available video formats.
    /// </summary>
    public static ICollection<VideoCodec> VideoCodecs
    {
      // Each call delegates to the static instance; no result is cached here.
      get { return Static.VideoCodecs; }
    }

    /// <summary>
    /// A method to start a video recording.
    /// </summary>
    /// <param name="path">The path where the file should be saved.</param>
    /// <param name="capture">A window for creating the view that will be captured. All visible floating
    /// and docked windows will be included in the video capture. If you pass the defined
    /// <see cref="VideoCapture.View"/> value for this parameter, then the window that is active when
    /// this method is called will be used.</param>
    /// <param name="codec">A value representing one of the available formats for saving video. You can retrieve the
    /// list of available formats using the getter of the <see cref="Application.VideoCodecs"/> property.</param>
    /// <param name="pixelDepth">The pixel depth of the video recording.</param>
    /// <param name="compressed">True to minimize file size, false to maximize image quality.</param>
    /// <exception cref="System.InvalidOperationException">
    /// Video recording is already in progress; <c>Application.StartVideo()</c> was called after a
    /// previous call to <c>Application.StartVideo()</c> and before the corresponding call to <c>Application.StopVideo()</c>; or recording 
    /// to a video file is not supported.
    /// </exception>
    public static void StartVideo(string path, VideoCapture capture, int codec, PixelDepth pixelDepth, bool compressed)
    {
      Static.StartVideo(path, capture, codec, pixelDepth, compressed);
    }

    /// <summary>
    /// A method to end a video recording.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">
    /// <c>Application.StopVideo()</c> was called without a preceding call to
    /// <c>Application.StartVideo()</c>; or recording to a video file is not supported.
    /// </exception>
    public static void StopVideo()
    {
      Static.StopVideo();
    }

    /// <summary>
    /// Raised when the application is exiting.
    /// </summary>
    public static event EventHandler<EventArgs> Exiting
    {
      // Every add and remove builds a new shim around the delegate, so removal depends on the
      // static side matching shims by the handler they wrap.
      add { Static.Add_Exiting(new EventHandlerShim<EventArgs>(value)); }
      remove { Static.Remove_Exiting(new EventHandlerShim<EventArgs>(value)); }
    }

    /// <summary>
    /// Raised when the context menu is about to open.
    /// </summary>
    public static event EventHandler<ContextMenuEventArgs> ContextMenuOpening
    {
      add { Static.Add_ContextMenuOpening(new EventHandlerShim<ContextMenuEventArgs>(value)); }
      remove { Static.Remove_ContextMenuOpening(new EventHandlerShim<ContextMenuEventArgs>(value)); }
    }

    /// <summary>
    /// Raised when the radial menu is about to open.
    /// </summary>
    public static event EventHandler<RadialMenuEventArgs> RadialMenuOpening
    {
      add { Static.Add_RadialMenuOpening(new EventHandlerShim<RadialMenuEventArgs>(value)); }
      remove { Static.Remove_RadialMenuOpening(new EventHandlerShim<RadialMenuEventArgs>(value)); }
    }

    /// <summary>
    /// Raised at the end of Roll Back Session.
    /// </summary>
    public static event EventHandler<EventArgs> SessionRolled
    {
      add { Static.Add_SessionRolled(new EventHandlerShim<EventArgs>(value)); }
      remove { Static.Remove_SessionRolled(new EventHandlerShim<EventArgs>(value)); }
    }

    /// <summary>
    /// Raised when the session changes.
    /// </summary>
    public static event EventHandler<SessionChangedEventArgs> SessionChanged
    {
      add { Static.Add_SessionChanged(new EventHandlerShim<SessionChangedEventArgs>(value)); }
      remove { Static.Remove_SessionChanged(new EventHandlerShim<SessionChangedEventArgs>(value)); }
    }

    #region static state

    /// <summary>
    /// All the members below delegate to this single shared instance.
    /// </summary>
    private static ApplicationStatic Static
    {
      get { return ApplicationStatic.Instance; }
    }
    #endregion static state

    #region generated methods
    /// <summary>
    /// Gets or sets whether or not remote API access is allowed.
    /// </summary>
    /// <remarks>NOTE: Only effects new connections.</remarks>
    public static bool AllowRemoteAccess
    {
      // Setting this affects only connections made afterwards.
      get { return Static.AllowRemoteAccess; }
      set { Static.AllowRemoteAccess = value; }
    }

    /// <summary>
    /// Returns the TCP port the server is connected to.
    /// </summary>
    internal static int TcpPort
    {
      get { return Static.TcpPort; }
    }
    #endregion methods

    #region generated methods
    /// <summary>
    /// A list of the steps stored in the undo buffer, sorted with the most recent changes first if any were made during the API session.
    /// </summary>
    /// <returns>
    /// A collection of the steps stored in the undo buffer, sorted with the most recent changes first if any were made during the API session. 
    /// </returns>
    public static IList<string> UndoSteps
    {
      get { return Static.UndoSteps; }
    }

    /// <summary>
    /// A list of the steps stored in the redo buffer, sorted with the most recent changes first if any were made during the API session.
    /// </summary>
    /// <returns>
    /// A collection of the steps stored in the redo buffer, sorted with the next user action first if any were made during the API session. 
    /// </returns>
    public static IList<string> RedoSteps
    {
      get { return Static.RedoSteps; }
    }

    /// <summary>
    /// Reverts changes made to the design when an API method or plugin is called.
    /// </summary>
    /// <param name="nSteps">The number of API calls whose effects are undone.</param>
    /// <remarks>
    /// If <c>Application.Undo()</c> is called repeatedly without any design changes, it sometimes returns instead to the API state. Use the <c>Redo</c> method to return to the state before <c>Application.Undo()</c> was called.
    /// 
    /// Design changes that can be undone must take place after SelectionManager closes.
    /// 
    /// If the model is modified outside the SelectionManager and not undone, its undo state is cleared.
    /// </remarks>
    public static void Undo(int nSteps)
    {
      Static.Undo(nSteps);
    }

    /// <summary>
    /// Restores changes made to the design during an API session.
    /// </summary>
    /// <param name="nSteps">The number of API calls that are restored.</param>
    /// <exception cref="System.ArgumentOutOfRangeException">
    /// <paramref name="nSteps" /> is less than or equal to zero.
    /// </exception>
    public static void Redo(int nSteps)
    {
      Static.Redo(nSteps);
    }

    /// <summary>
    /// Closes the application.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">
    /// An unsaved modal window opted to cancel the command. Or a plug-in window opted to cancel the command instead
    /// of stopping.
    /// </exception>
    public static void Exit()
    {
      // Exit does nothing when there is no session. Otherwise it stops the session rather than
      // closing windows directly.
      var session = Api.Session;
      if (session != null)
        session.Stop();
    }

    /// <summary>
    /// The main application window.
    /// </summary>
    public static IWin32Window MainWindow
    {
      get { return Static.MainWindow; }
    }

    /// <summary>
    /// Brings the main window to the front of the Z order.
    /// </summary>
    public static void BringToFront()
    {
      Static.BringToFront();
    }

    /// <summary>
    /// Indicates whether the main application window is visible. True shows the main window. False hides it.
    /// </summary>
    public static bool IsVisible
    {
      get { return Static.IsVisible; }
      set { Static.IsVisible = value; }
    }

    /// <summary>
    /// Reports a status message.
    /// </summary>
    /// <param name="message">The text to appear in the status bar.</param>
    /// <param name="messageType">An enumerated value that identifies the type of message being reported.</param>
    /// <param name="messageHandler">A delegate for invoking a method if the status is clicked.</param>
    public static void ReportStatus(string message, StatusMessageType messageType, Task messageHandler)
    {
      // A null handler is replaced with an empty task, so the static side always receives a task
      // to invoke.
      Static.ReportStatus(message, messageType, new TaskShim(messageHandler ?? new Task(OblaLio.SessionCore.EmptyTask.Default)));
    }

    /// <summary>
    /// Indicates whether the user has a license for a specified module.
    /// </summary>
    /// <param name="name">The name of the module.</param>
    /// <returns>True, if a license is available. False, if a license is not available.</returns>
    public static bool CheckLicense(string name)
    {
      return Static.CheckLicense(name);
    }

    /// <summary>
    /// Holds detailed version information.
    /// </summary>
    /// <remarks>Expected version format: [year]_[quarter].[major].[minor].[service-pack].[extra], for example, 2008_1.8483.16.0.SBD</remarks>
    public static ApplicationVersion Version
    {
      get { return Static.Version; }
    }

    /// <summary>
    /// Holds user options.
    /// </summary>
    public static Options UserOptions
    {
      get { return Static.UserOptions; }
      set { Static.UserOptions = value; }
    }

    /// <summary>
    /// Holds the text that is inserted before the document name on the title bar.
    /// </summary>
    public static string TitleBarPrefix
    {
      get { return Static.TitleBarPrefix; }
      set { Static.TitleBarPrefix = value; }
    }

    /// <summary>
    /// Holds the text that is inserted after the application name on the title bar.
    /// </summary>
    public static string TitleBarSuffix
    {
      get { return Static.TitleBarSuffix; }
      set { Static.TitleBarSuffix = value; }
    }

    /// <summary>
    /// Add a control to the application, using the custom control panel infrastructure of the API.
    /// </summary>
    /// <param name="command">A command that you define to create the custom control panel and to control its visiblity.</param>
    /// <param name="control">A user control that specifies the custom control panel.</param>
    /// <param name="companionPanel">The default command panel of the application; or null, if setting the control as a standalone panel. If null, ignores any DockTop or DockLeft hints specified by the control.</param>
    public static void AddCustomPanel(Command command, Control control, Panel companionPanel)
    {
      // Both arguments are checked here before the control is wrapped; companionPanel may be null
      // to make the control a standalone panel.
      Argument.ObjectIsNotNull("command", command);
      Argument.ObjectIsNotNull("control", control);
      // The control is wrapped in a caddy before it is passed on, rather than passed directly.
      Static.AddCustomPanel(command, ControlCaddy.FromControl(control), companionPanel);
    }

    /// <summary>
    /// Add a control to the application, using the custom control panel infrastructure of the API.
    /// </summary>
    /// <param name="command">A command that you define to create the custom control panel and to control its visiblity.</param>
    /// <param name="control">A user control that specifies the custom control panel.</param>
    public static void AddCustomWindow(Command command, Control control)
    {
      Argument.ObjectIsNotNull("command", command);
      Argument.ObjectIsNotNull("control", control);
      Static.AddCustomWindow(command, ControlCaddy.FromControl(control));
    }

    /// <summary>
    /// Add a property display to the application.
    /// </summary>
    /// <param name="display">An object that specifies the property display configuration.</param>
    /// <exception cref="System.ArgumentNullException">
    /// The <paramref name="display" /> argument is a null reference (Nothing in Visual Basic).
    /// </exception>
    /// <exception cref="System.Runtime.Remoting.RemotingException">
    /// The remote call failed because the process disconnected.
    /// </exception>
    public static void AddPropertyDisplay(PropertyDisplay display)
    {
      // No null check is made here; the documented ArgumentNullException must come from the static
      // side.
      Static.AddPropertyDisplay(display);
    }

    /// <summary>
    /// Add an options page to the application.
    /// </summary>
    /// <param name="page">An object that specifies the options page configuration.</param>
    /// <exception cref="System.ArgumentNullException">
    /// The <paramref name="page" /> argument is a null reference (Nothing in Visual Basic).
    /// </exception>
    /// <exception cref="System.Runtime.Remoting.RemotingException">
    /// The remote call failed because the process disconnected.
    /// </exception>
    public static void AddOptionsPage(OptionsPage page)
    {
      Static.AddOptionsPage(page);
    }

    /// <summary>
    /// Add a file open handler to the application, to enable loading documents in a custom file format.
    /// </summary>
    /// <param name="handler">An object that specifies the file open handler configuration.</param>
    /// <exception cref="System.ArgumentNullException">
    /// The <paramref name="handler" /> argument is a null reference (Nothing in Visual Basic).
    /// </exception>
    /// <exception cref="System.Runtime.Remoting.RemotingException">
    /// The remote call failed because the process disconnected.
    /// </exception>
    public static void AddFileHandler(FileOpenHandler handler)
    {
      Static.AddFileHandler(handler);
    }

    /// <summary>
    /// Add a file save handler to the application, to enable saving documents in a custom file format.
    /// </summary>
    /// <param name="handler">An object that specifies the file save handler configuration.</param>
    /// <exception cref="System.ArgumentNullException">
    /// The <paramref name="handler" /> argument is a null reference (Nothing in Visual Basic).
    /// </exception>
    /// <exception cref="System.Runtime.Remoting.RemotingException">
    /// The remote call failed because the process disconnected.
    /// </exception>
    public static void AddFileHandler(FileSaveHandler handler)
    {
      // Save handlers share the AddFileHandler name with open handlers, and the overload is picked
      // by the argument type.
      Static.AddFileHandler(handler);
    }
    #endregion methods
  }
}
