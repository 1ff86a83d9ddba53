using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using OblaLio.Api.V13.Display;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using DrawingColor = System.Drawing.Color;
using Rectangle = System.Drawing.Rectangle;
using Image = System.Drawing.Image;

namespace OblaLio.Api.V13
{
  public class ExecutionContext : RemoteObject
  {
    readonly UICommand command;

    /// <summary>
    /// replay is taken as given and exposed through IsReplay.
    /// </summary>
    internal ExecutionContext(UICommand command, bool replay)
    {
      this.command = command;
      IsReplay = replay;
    }

    /// <summary>
    /// Stored in the UICommand's Tag. If Tag holds something other than a string, this reads as
    /// null.
    /// </summary>
    public string Data
    {
      get { return command.Tag as string; }
      set { command.Tag = value; }
    }

    public bool IsReplay { get; internal set; }
  }

  [Serializable]
  public class CommandExecutingEventArgs : EventArgs
  {
    internal CommandExecutingEventArgs(ExecutionContext context, Rectangle buttonRectangle)
    {
      // Keeps the context alive with its args, since the handler may run in another domain after
      // this constructor returns.
      Api.KeepAlive(context ,true);
      Context = context;
      ButtonRectangle = buttonRectangle;
    }

    public ExecutionContext Context { get; private set; }

    public Rectangle ButtonRectangle { get; private set; }
  }

  /// <summary>
  /// Serializable wrapper passed by value across domains. It forwards everything to the
  /// InnerCommand it holds.
  /// </summary>
  [Serializable]
  public class Command : IEquatable<Command>, IDeletable, IKeepAliveWrapper, IKeepAliveObject
  {
    readonly InnerCommand innerWrapper;

    #region Type management
    /// <summary>
    /// Counts nested Execute calls. IsWriteBlock reads it while client code is running.
    /// </summary>
    internal static int NestingLevel;
    static CommandStatic factory;
    #endregion

    /// <summary>
    /// Occurs when a Command is executing.
    /// </summary>
    public event EventHandler<CommandExecutingEventArgs> Executing
    {
      // A new shim is made for each add and remove, so removal only works if the shim compares
      // equal by the handler it wraps.
      add { InnerWrapper.Add_Executing(new CommandExecutingEventHandlerShim(value)); }
      remove { InnerWrapper.Remove_Executing(new CommandExecutingEventHandlerShim(value)); }
    }
    public event EventHandler<EventArgs> Executed
    {
      add { InnerWrapper.Add_Executed(new EventHandlerShim<EventArgs>(value)); }
      remove { InnerWrapper.Remove_Executed(new EventHandlerShim<EventArgs>(value)); }
    }
    /// <summary>
    /// Occurs when a Command is executed.
    /// </summary>
    public static event EventHandler<SubjectEventArgs<Command>> CommandExecuted
    {
      add { Static.Add_CommandExecuted(new EventHandlerShim<SubjectEventArgs<Command>>(value)); }
      remove { Static.Remove_CommandExecuted(new EventHandlerShim<SubjectEventArgs<Command>>(value)); }
    }
    /// <summary>
    /// Occurs when a Command is about to update its state.
    /// </summary>
    /// <remarks>
    /// <para>This event is invoked when a Command,
    /// tests to see if it's visible, disabled or checked.</para>
    /// <para><b>Warning: the event will often be called multiple times;
    /// ensure that your handler is quick and non-blocking.</b></para>
    /// </remarks>
    public event EventHandler<EventArgs> Updating
    {
      add { InnerWrapper.Add_Updating(new EventHandlerShim<EventArgs>(value)); }
      remove { InnerWrapper.Remove_Updating(new EventHandlerShim<EventArgs>(value)); }
    }
    public event EventHandler<CommandTextChangedEventArgs> TextChanged
    {
      add { InnerWrapper.Add_TextChanged(new EventHandlerShim<CommandTextChangedEventArgs>(value)); }
      remove { InnerWrapper.Remove_TextChanged(new EventHandlerShim<CommandTextChangedEventArgs>(value)); }
    }

    Command(InnerCommand innerWrapper)
    {
      this.innerWrapper = innerWrapper;
    }

    InnerCommand InnerWrapper
    {
      get { return innerWrapper; }
    }

    #region Wrap and unwrap
    internal static Command Wrap(UICommand subject)
    {
      InnerCommand inner = InnerCommand.Wrap(subject);
      // Returns null, not a wrapper around null, when the inner wrap yields nothing.
      return inner == null ? null : new Command(inner);
    }

    internal static ICollection<Command> Wrap(ICollection<UICommand> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<Command> Wrap(IList<UICommand> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static UICommand Unwrap(string argName, Command wrapper)
    {
      return wrapper == null ? null : InnerCommand.Unwrap(argName, wrapper.InnerWrapper);
    }

    internal static ICollection<UICommand> Unwrap(string argName, ICollection<Command> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<UICommand> Unwrap(string argName, IList<Command> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }
    #endregion

    #region Operators
    public static bool operator ==(Command a, Command b)
    {
      if (ReferenceEquals(a, b))
        return true;
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        return false;
      // Compares the inner wrappers, so two Command instances for one inner command are equal.
      return a.InnerWrapper == b.InnerWrapper;
    }

    public static bool operator !=(Command a, Command b)
    {
      return !(a == b);
    }
    #endregion

    #region System.IEquatable<Command> Members
    public bool Equals(Command other)
    {
      return this == other;
    }
    #endregion

    #region System.Object Members
    public override bool Equals(object other)
    {
      return this == other as Command;
    }

    public override int GetHashCode()
    {
      return InnerWrapper.GetHashCode();
    }
    #endregion

    #region Execute
    internal static bool IsWriteBlock
    {
      get { return OblaLio.UserInterface.Session.Current.ApiCommandIsInProgress || NestingLevel > 0; }
    }

    internal static T Result<T>(GetValue<T> getResult)
    {
      T result = default(T);
      // The lambda captures result. If the task never runs, default(T) is returned.
      Execute(new Task(()=>result = getResult()));
      return result;
    }

    /// <summary>
    /// The decrement is in finally so the count comes back down even if client code throws.
    /// Otherwise IsWriteBlock would stay true.
    /// </summary>
    internal static void Execute(Task task)
    {
      ++NestingLevel;
      try
      {
        CommandStatic.ExecuteClientCode(task);
      }
      finally
      {
        --NestingLevel;
      }
    }
    #endregion

    internal static CommandStatic Static
    {
      // Created lazily on first use and then reused. This is not synchronized, so racing first
      // calls may each create one.
      get { return factory ?? (factory = SingleCall.Create<CommandStatic>()); }
    }

    public static Command Create(string name)
    {
      return Static.Create(name);
    }

    public void Execute()
    {
      InnerWrapper.Execute(null);
    }

    public void ExecuteWithData(string data)
    {
      InnerWrapper.Execute(data);
    }

    public static void Execute(string commandName)
    {
      Static.Execute(commandName);
    }

    /// <summary>
    /// A null task does nothing instead of throwing.
    /// </summary>
    public static void ExecuteTask(string commandText, Task task)
    {
      if (task == null)
        return;
      Static.ExecuteTask(commandText, new TaskShim(task), false);
    }

    public static ICollection<Command> AllCommands
    {
      get { return Static.AllCommands; }
    }

    public static Command GetCommand(string name)
    {
      return Static.GetCommand(name);
    }

    public static Command GetCommand(Keys shortcut)
    {
      return Static.GetCommand(shortcut);
    }

    public string Name
    {
      get { return InnerWrapper.Name; }
    }

    public string Text
    {
      get { return InnerWrapper.Text; }
      set { InnerWrapper.Text = value; }
    }

    public string Hint
    {
      get { return InnerWrapper.Hint; }
      set { InnerWrapper.Hint = value; }
    }

    public string DisabledHint
    {
      get { return InnerWrapper.DisabledHint; }
      set { InnerWrapper.DisabledHint = value; }
    }

    public System.Drawing.Image Image
    {
      get { return ImageHelper.FromStream(InnerWrapper.Image); }
      set { InnerWrapper.Image = ImageHelper.ToStream(value); }
    }

    public System.Drawing.Image HintImage
    {
      get { return ImageHelper.FromStream(InnerWrapper.HintImage); }
      set { InnerWrapper.HintImage = ImageHelper.ToStream(value); }
    }

    public bool IsVisible
    {
      get { return InnerWrapper.IsVisible; }
      set { InnerWrapper.IsVisible = value; }
    }

    public bool IsEnabled
    {
      get { return InnerWrapper.IsEnabled; }
      set { InnerWrapper.IsEnabled = value; }
    }

    public bool IsChecked
    {
      get { return InnerWrapper.IsChecked; }
      set { InnerWrapper.IsChecked = value; }
    }

    public ICollection<Keys> Shortcuts
    {
      get { return InnerWrapper.Shortcuts; }
      set { InnerWrapper.Shortcuts = value; }
    }

    public char ShortcutMnemonic
    {
      get { return InnerWrapper.ShortcutMnemonic; }
      set { InnerWrapper.ShortcutMnemonic = value; }
    }

    public string KeyTip
    {
      get { return InnerWrapper.KeyTip; }
      set { InnerWrapper.KeyTip = value; }
    }

    /// <summary>
    /// Stored as "path|id" when a file was resolved. The getter hands back only the part after the
    /// first '|'.
    /// </summary>
    public string HelpId
    {
      get
      {
        string helpId = InnerWrapper.HelpId;
        if (!string.IsNullOrEmpty(helpId))
        {
          string[] parts = helpId.Split('|');
          if (parts.Length > 1)
            helpId = parts[1];
        }
        return helpId;
      }
      // A three-part "a::b::c" value takes the merge path. Otherwise the part before the first
      // "::" must name a file beside the calling assembly, or ArgumentException is thrown.
      set
      {
        string helpId = value;
        if (!string.IsNullOrEmpty(helpId))
        {
          if (TryParseMergeHelp(helpId, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetCallingAssembly().Location)))
            return;
          string[] parts = value.Split(new[] { "::" }, 2, StringSplitOptions.None);
          // GetCallingAssembly is read inside this setter, so it gives the assembly that called
          // the setter.
          string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetCallingAssembly().Location), parts[0]);
          if (!System.IO.File.Exists(path))
            throw new ArgumentException("Could not find help file.");
          helpId = string.Format("{0}|{1}", path, value);
        }
        InnerWrapper.HelpId = helpId;
      }
    }

    /// <summary>
    /// Handles only three-part ids. The id is stored with a "path|" prefix when the file exists,
    /// and unchanged otherwise.
    /// </summary>
    bool TryParseMergeHelp(string helpId, string directory)
    {
      if (string.IsNullOrEmpty(helpId))
        return false;
      string[] parts = helpId.Split(new[] { "::" }, StringSplitOptions.None);
      if (parts.Length != 3)
        return false;
      string path;
      if (TryGetChmFilePath(directory, parts[0], out path))
        helpId = string.Format("{0}|{1}", path, helpId);
      InnerWrapper.HelpId = helpId;
      return true;
    }

    static bool TryGetChmFilePath(string directory, string filename, out string path)
    {
      if (string.IsNullOrEmpty(filename))
        return TryGetHelper.Failed<string>(out path);
      // The directory is taken from the assembly that called the HelpId setter.
      path = System.IO.Path.Combine(directory, filename);
      // If the file is missing, path is reset through Failed, so the caller sees both false and
      // the failed value.
      return System.IO.File.Exists(path) || TryGetHelper.Failed<string>(out path);
    }

    public void Delete()
    {
      InnerWrapper.Delete();
    }

    public bool IsDeleted
    {
      get { return InnerWrapper.IsDeleted; }
    }

    IKeepAliveObject IKeepAliveWrapper.Subject
    {
      get { return InnerWrapper; }
    }

    public ILease LifetimeLease
    {
      get { return InnerWrapper.LifetimeLease; }
    }
  }
}
