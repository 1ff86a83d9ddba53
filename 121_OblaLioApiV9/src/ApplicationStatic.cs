/*
 * Exposes application-wide services to API callers: video recording of a window, the application
 * or the screen, undo and redo, remote TCP access, UI extension points, window and title state,
 * and forwarding of internal application events. Most members wrap their work in
 * RemoteObject.Result or RemoteObject.Execute, naming an access level and a thread, with
 * UseThread.Main for work that touches windows, undo or the title bar. Each event group pairs
 * Add_/Remove_ methods with a lazily created static forwarder that subscribes to one internal
 * event. Video recording keeps its state in the session's AviController, so StartVideo must
 * succeed before StopVideo has anything to close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Internal;
using OblaLio.Avi;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
  internal class ApplicationStatic : RemoteStatic
  {
    #region Video
    /// <summary>
    /// Each installed codec entry maps a codec code to text holding the display name and the
    /// description, split at the first newline; the key becomes VideoCodec.Codec.
    /// </summary>
    public ICollection<VideoCodec> VideoCodecs
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate()
          {
            return OblaLio.UserInterface.Session.Current.AviController.GetInstalledVideoCodecs()
              .Select(entry =>
              {
                var parts = entry.Value.Split('\n');
                return new VideoCodec { Codec = entry.Key, Name = parts[0], Description = parts[1] };
              })
              .ToArray();
          });
      }
    }

    /// <summary>
    /// Checks run in order: path validity, no recording already open, then codec installed. Each
    /// failure throws before any capture target is chosen or memory is allocated.
    /// </summary>
    public void StartVideo(string path, VideoCapture capture, int codec, PixelDepth pixelDepth, bool compressed)
    {
      Argument.PathIsValid("path", path);

      var controller = OblaLio.UserInterface.Session.Current.AviController;
      if (controller.IsOpen) throw new InvalidOperationException(
        "A video recording is already in progress.");
      if (!controller.GetInstalledVideoCodecs().Keys.Contains(codec)) throw new InvalidOperationException(
        "The specified video codec was not found.");

      Record capturePart;
      GraphicsScene captureScene;
      // The default section sits between the Window and Screen cases so Window can fall into it.
      // With no active interaction window, Window capture records the whole application instead,
      // with no scene.
      switch (capture)
      {
        case VideoCapture.Window:
          if (InteractionWindow.ActiveWindow is { } window)
          {
            capturePart = Record.ActiveWindow;
            captureScene = window.ActiveView;
            break;
          }
          goto default;

        default:
          capturePart = Record.Application;
          captureScene = null;
          break;

        case VideoCapture.Screen:
          capturePart = Record.FullScreen;
          captureScene = null;
          break;
      }

      // The extension is always forced to avi, so "clip.mp4" becomes "clip.avi" and "clip" becomes
      // "clip.avi".
      path = Path.ChangeExtension(path, "avi");
      int bitDepth;
      // PixelDepth values other than the three named ones fall back to 16 bits, the same as
      // Depth16.
      switch (pixelDepth)
      {
        default: bitDepth = 16; break;
        case PixelDepth.Depth16: bitDepth = 16; break;
        case PixelDepth.Depth24: bitDepth = 24; break;
        case PixelDepth.Depth32: bitDepth = 32; break;
      }
      bool success;
      // TSCC goes through the OpenAvi overload that takes no codec code or compression options.
      // Every other codec uses the longer overload below.
      if (codec == (int)AviController.FourCC.TSCC)
      {
        success = controller.OpenAvi(path, true, capturePart, captureScene?.Host.Control, 10, bitDepth);
      }
      else
      {
        IntPtr options;
        // Only compressed recording gets a native AVICOMPRESSOPTIONS block. It names the video
        // stream type and the chosen codec and leaves every other field zero.
        if (compressed)
        {
          options = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(AVICOMPRESSOPTIONS)));
          // fDeleteOld is false because the block was just allocated and holds nothing to release.
          Marshal.StructureToPtr(
            new AVICOMPRESSOPTIONS
            {
              fccType = (uint)AviController.FourCC.VIDS,
              fccHandler = (uint)codec,
              dwKeyFrameEvery = 0,
              dwQuality = 0,
              dwFlags = 0,
              dwBytesPerSecond = 0,
              lpFormat = IntPtr.Zero,
              cbFormat = 0,
              lpParms = IntPtr.Zero,
              cbParms = 0,
              dwInterleaveEvery = 0,
            },
            options,
            false);
        }
        else
        {
          options = IntPtr.Zero;
        }

        success = controller.OpenAvi(path, true, capturePart, captureScene?.Host.Control, 10, 1.0, bitDepth, codec, options);
        // Runs whether or not OpenAvi succeeded, so the native block is freed before any failure
        // is thrown; FreeHGlobal does nothing for IntPtr.Zero in the uncompressed case.
        Marshal.FreeHGlobal(options);
      }

      if (!success) throw new InvalidOperationException(
        "Failed to start video recording.");
    }

    /// <summary>
    /// Marshalled by position into native memory, so field order and types must stay as they are;
    /// reordering would shift every value seen by the native side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct AVICOMPRESSOPTIONS
    {
      public uint fccType;
      public uint fccHandler;
      public uint dwKeyFrameEvery;
      public uint dwQuality;
      public uint dwBytesPerSecond;
      public uint dwFlags;
      public IntPtr lpFormat;
      public uint cbFormat;
      public IntPtr lpParms;
      public uint cbParms;
      public uint dwInterleaveEvery;
    }

    /// <summary>
    /// Closes whatever recording the shared AviController holds, the one StartVideo opened.
    /// </summary>
    public void StopVideo()
    {
      OblaLio.UserInterface.Session.Current.AviController.CloseAvi();
    }
    #endregion

    #region Events
    public void Add_Exiting(EventHandlerShim<EventArgs> handler)
    {
      Exiting.AddShim(handler);
    }

    public void Remove_Exiting(EventHandlerShim<EventArgs> handler)
    {
      Exiting.RemoveShim(handler);
    }

    /// <summary>
    /// Relays the internal LegacyApplicationExitAgreed event. The sender becomes
    /// typeof(Application) and the arguments EventArgs.Empty, so subscribers never see the internal
    /// source object.
    /// </summary>
    private class ExitingForwarder : EventForwarder<object, EventArgs>
    {
      protected override void AddHandler()
      {
        ApplicationManager.Application.LegacyApplicationExitAgreed += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        ApplicationManager.Application.LegacyApplicationExitAgreed -= HandleEvent;
      }

      private void HandleEvent(object sender, EventArgs args)
      {
        ForwardEvent(typeof(Application), EventArgs.Empty);
      }
    }
    
    static ExitingForwarder exitingForwarder;
    /// <summary>
    /// Created on first use and kept for the rest of the process; Add_Exiting and Remove_Exiting
    /// share this one instance.
    /// </summary>
    static ExitingForwarder Exiting
    {
      get { return exitingForwarder ?? (exitingForwarder = new ExitingForwarder()); }
    }

    public void Add_ContextMenuOpening(EventHandlerShim<ContextMenuEventArgs> handler)
    {
      ContextMenuOpening.AddShim(handler);
    }

    public void Remove_ContextMenuOpening(EventHandlerShim<ContextMenuEventArgs> handler)
    {
      ContextMenuOpening.RemoveShim(handler);
    }

    /// <summary>
    /// Relays context-menu initialization, wrapping the internal MenuEventArgs in the API
    /// ContextMenuEventArgs before forwarding.
    /// </summary>
    private class ContextMenuOpeningForwarder : EventForwarder<object, ContextMenuEventArgs>
    {
      protected override void AddHandler()
      {
        MenuManager.Instance.ContextMenuInitialized += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        MenuManager.Instance.ContextMenuInitialized -= HandleEvent;
      }

      private void HandleEvent(object sender, MenuEventArgs args)
      {
        ForwardEvent(typeof(Application), new ContextMenuEventArgs(args));
      }
    }

    static ContextMenuOpeningForwarder contextMenuOpeningForwarder;
    static ContextMenuOpeningForwarder ContextMenuOpening
    {
      get { return contextMenuOpeningForwarder ?? (contextMenuOpeningForwarder = new ContextMenuOpeningForwarder()); }
    }

    public void Add_RadialMenuOpening(EventHandlerShim<RadialMenuEventArgs> handler)
    {
      RadialMenuOpening.AddShim(handler);
    }

    public void Remove_RadialMenuOpening(EventHandlerShim<RadialMenuEventArgs> handler)
    {
      RadialMenuOpening.RemoveShim(handler);
    }

    /// <summary>
    /// Same pattern as the context-menu forwarder, but driven by RadialMenuManager and producing
    /// RadialMenuEventArgs.
    /// </summary>
    private class RadialMenuOpeningForwarder : EventForwarder<object, RadialMenuEventArgs>
    {
      protected override void AddHandler()
      {
        RadialMenuManager.Instance.RadialMenuOpening += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        RadialMenuManager.Instance.RadialMenuOpening -= HandleEvent;
      }

      private void HandleEvent(object sender, MenuEventArgs args)
      {
        ForwardEvent(typeof(Application), new RadialMenuEventArgs(args));
      }
    }

    static RadialMenuOpeningForwarder radialMenuOpeningForwarder;
    static RadialMenuOpeningForwarder RadialMenuOpening
    {
      get { return radialMenuOpeningForwarder ?? (radialMenuOpeningForwarder = new RadialMenuOpeningForwarder()); }
    }

    public void Add_SessionRolled(EventHandlerShim<EventArgs> handler)
    {
      SessionRolled.AddShim(handler);
    }

    public void Remove_SessionRolled(EventHandlerShim<EventArgs> handler)
    {
      SessionRolled.RemoveShim(handler);
    }

    /// <summary>
    /// AddHandler and RemoveHandler each read Session.Current at the moment they run, so
    /// subscription binds to the session current at that moment.
    /// </summary>
    private class SessionRolledForwarder : EventForwarder<object, EventArgs>
    {
      protected override void AddHandler()
      {
        OblaLio.UserInterface.Session.Current.Rolled += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        OblaLio.UserInterface.Session.Current.Rolled -= HandleEvent;
      }

      private void HandleEvent(object sender, EventArgs args)
      {
        ForwardEvent(typeof(Application), EventArgs.Empty);
      }
    }

    static SessionRolledForwarder sessionRolledForwarder;
    static SessionRolledForwarder SessionRolled
    {
      get { return sessionRolledForwarder ?? (sessionRolledForwarder = new SessionRolledForwarder()); }
    }

    public void Add_SessionChanged(EventHandlerShim<SessionChangedEventArgs> handler)
    {
      SessionChanged.AddShim(handler);
    }

    public void Remove_SessionChanged(EventHandlerShim<SessionChangedEventArgs> handler)
    {
      SessionChanged.RemoveShim(handler);
    }

    private class SessionChangedForwarder : EventForwarder<object, SessionChangedEventArgs>
    {
      protected override void AddHandler()
      {
        OblaLio.UserInterface.Session.Current.CommandCompleted += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        OblaLio.UserInterface.Session.Current.CommandCompleted -= HandleEvent;
      }

      /// <summary>
      /// Commands that did not succeed are dropped. A successful one is reported with its name and
      /// whether it added an undo step.
      /// </summary>
      private void HandleEvent(object sender, CommandCommittedEventArgs args)
      {
        if (args.Succeeded)
          ForwardEvent(typeof(Application), new SessionChangedEventArgs
          {
            Name = args.Name,
            UndoStepAdded = args.UndoStepAdded,
          });
      }
    }

    static SessionChangedForwarder sessionChangedForwarder;
    static SessionChangedForwarder SessionChanged
    {
      get { return sessionChangedForwarder ?? (sessionChangedForwarder = new SessionChangedForwarder()); }
    }
    #endregion

    static ApplicationStatic instance;
    public static ApplicationStatic Instance
    {
      // Created once through SingleCall.Create and cached in the static field for later calls.
      get { return instance ?? (instance = SingleCall.Create<ApplicationStatic>()); }
    }

    static IApplication Subject
    {
      get { return ApplicationManager.Application; }
    }

    /// <summary>
    /// Remote access is on exactly when a server channel is registered.
    /// </summary>
    public bool AllowRemoteAccess
    {
      get { return TcpHelper.GetServerChannel() != null; }
      // Idempotent. Enabling registers a channel and starts the session manager only when no
      // channel exists. Disabling unregisters only an existing channel, so a second call in either
      // direction does nothing.
      set
      {
        var channel = TcpHelper.GetServerChannel();
        if (value)
        {
          if (channel == null)
          {
            TcpHelper.RegisterServerChannel();
            Internal.SessionManager.StartSessionManager();
          }
        }
        else
        {
          if (channel != null)
            System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(channel);
        }
      }
    }

    /// <summary>
    /// Returns 0 when remote access is off; otherwise the port of the registered channel.
    /// </summary>
    public int TcpPort
    {
      get
      {
        var channel = TcpHelper.GetServerChannel();
        if (channel == null)
          return 0;
        return TcpHelper.GetPortNumber(channel);
      }
    }

    public IList<string> UndoSteps
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate { return UndoManagerBase.Instance.UndoSteps; });
      }
    }

    public IList<string> RedoSteps
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate { return UndoManagerBase.Instance.RedoSteps; });
      }
    }

    /// <summary>
    /// Zero does nothing and a negative count is handed to Redo, so Undo(-2) runs Redo(2).
    /// </summary>
    public void Undo(int nSteps)
    {
      if (nSteps == 0)
        return;
      if (nSteps < 0)
      {
        Redo(-nSteps);
        return;
      }
      // Valid counts run from 0 up to the current number of undo steps. The range check and the
      // nesting check both happen on the calling thread, before the undo is sent to the main
      // thread.
      Argument.CountIsInRange("nSteps", nSteps, 0, UndoManagerBase.Instance.UndoSteps.Count);
      CheckNotNested();
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
        delegate { ApplicationManager.Application.Undo(nSteps); });
    }

    /// <summary>
    /// Mirror of Undo: Redo(-3) becomes Undo(3), and the count is checked against the redo-step
    /// list.
    /// </summary>
    public void Redo(int nSteps)
    {
      if (nSteps == 0)
        return;
      if (nSteps < 0)
      {
        Undo(-nSteps);
        return;
      }
      Argument.CountIsInRange("nSteps", nSteps, 0, UndoManagerBase.Instance.RedoSteps.Count);
      CheckNotNested();
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
        delegate { ApplicationManager.Application.Redo(nSteps); });
    }

    /// <summary>
    /// A nesting level above zero means a command is still executing; undo and redo are refused
    /// until it finishes.
    /// </summary>
    static void CheckNotNested()
    {
      if (OblaLio.UserInterface.Session.Current.NestingLevel > 0)
        throw new InvalidOperationException("Cannot undo or redo when a command is being executed.");
    }

    /// <summary>
    /// The four Add methods check for null, then register a forwarder that wraps the API object in
    /// the application's matching custom collection.
    /// </summary>
    public void AddPropertyDisplay(PropertyDisplay display)
    {
      Argument.ObjectIsNotNull("display", display);

      Subject.CustomProperties.Add(new CustomPropertyForwarder(display));
    }

    public void AddOptionsPage(OptionsPage page)
    {
      Argument.ObjectIsNotNull("page", page);

      Subject.CustomOptionsPages.Add(new CustomOptionsPageForwarder(page));
    }

    public void AddFileHandler(FileOpenHandler handler)
    {
      Argument.ObjectIsNotNull("handler", handler);

      Subject.CustomFileOpenHandlers.Add(new CustomFileOpenForwarder(handler));
    }

    public void AddFileHandler(FileSaveHandler handler)
    {
      Argument.ObjectIsNotNull("handler", handler);

      Subject.CustomFileSaveHandlers.Add(new CustomFileSaveForwarder(handler));
    }

    public IWin32Window MainWindow
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return new Win32Window(Subject.MainWindow); }); }
    }

    public void BringToFront()
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { Subject.BringToFront(); });
    }

    public bool IsVisible
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return Subject.IsVisible; }); }
      set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { Subject.IsVisible = value; }); }
    }

    /// <summary>
    /// The shim goes to Api.KeepAlive before its Execute method is wrapped as the task the status
    /// report can run.
    /// </summary>
    public void ReportStatus(string message, StatusMessageType messageType, TaskShim shim)
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
        delegate
        {
          Api.KeepAlive(shim, true);
          Subject.ReportStatus(message, StatusMessageTypeHelper.GetInternalType(messageType), new OblaLio.Task(shim.Execute));
        });
    }

    public bool CheckLicense(string name)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.CheckLicense(name); });
    }
    
    /// <summary>
    /// The major version is the constant 20; only the service pack comes from the build.
    /// </summary>
    public ApplicationVersion Version
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return new ApplicationVersion(20, BuildVersion.Instance.ServicePack); }); }
    }

    /// <summary>
    /// The getter builds a new Options from the default user settings on each read. The setter
    /// checks for null, then applies the given options on the main thread with Write access instead
    /// of PermittedWrite.
    /// </summary>
    public Options UserOptions
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate { return new Options(UserSettings.Default); });
      }
      set
      {
        Argument.ObjectIsNotNull("value", value);

        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
          delegate { value.Apply(UserSettings.Default); });
      }
    }

    public string TitleBarPrefix
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return ApplicationManager.Application.AppTitlePrefix; }); }
      set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { ApplicationManager.Application.AppTitlePrefix = value; }); }
    }

    public string TitleBarSuffix
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate { return ApplicationManager.Application.AppTitleSuffix; }); }
      set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { ApplicationManager.Application.AppTitleSuffix = value; }); }
    }

    public Options CreateOptions()
    {
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate { return new Options(); });
    }

    public ImportOptions CreateImportOptions()
    {
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate { return new ImportOptions(); });
    }

    public ExportOptions CreateExportOptions()
    {
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate { return new ExportOptions(); });
    }

    /// <summary>
    /// The command is unwrapped inside the delegate, so argument errors surface on the main thread
    /// during Execute.
    /// </summary>
    public void AddCustomPanel(Command command, Internal.ControlCaddy caddy, Panel companionPanel)
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
        delegate { Subject.CreateCustomPanel(Command.Unwrap("command", command), Internal.ControlCaddyHelper.ToControl(caddy), PanelHelper.ToInternal(companionPanel)); });
    }

    /// <summary>
    /// Unlike AddCustomPanel, no companion panel is passed; the third argument is null.
    /// </summary>
    public void AddCustomWindow(Command command, Internal.ControlCaddy caddy)
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
        delegate { Subject.CreateCustomWindow(Command.Unwrap("command", command), Internal.ControlCaddyHelper.ToControl(caddy), null); });
    }
  }
}
