namespace OblaLio.Api.V23
{
    using OblaLio.Collections;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Remoting.Lifetime;
    using System.Security;
    using System.Windows.Forms;
    using OblaLio;
    using OblaLio.UserInterface;

    /// <summary>
    /// Information about the context of a command's execution.
    /// </summary>
    public class ExecutionContext : RemoteObject
    {
        readonly OblaLio.UICommands.UICommand command;

        internal ExecutionContext(OblaLio.UICommands.UICommand command, bool replay, bool nested)
        {
            this.command = command;
            this.IsReplay = replay;
            this.IsNested = nested;
        }

        /// <summary>
        /// Gets or sets the data returned by executing a command.
        /// </summary>
        /// <remarks>If <see cref="IsReplay"/> is false, then this getter returns the data
        /// sent when executing the command is returned. If <see cref="IsReplay"/> is true,
        /// then the data used when recording the replay is returned. Behavior undefined
        /// if this property is written.</remarks>
        public string Data
        {
            // Any Tag that is not a string reads as null.
            get { return command.Tag as string; }
            set { command.Tag = value; }
        }

        /// <summary>
        /// Gets whether the command was executed in replay.
        /// </summary>
        public bool IsReplay { get; internal set; }

        /// <summary>
        /// Gets whether the command was nested in another command.
        /// </summary>
        public bool IsNested { get; internal set; }
    }

    /// <summary>
    /// Execution event data.
    /// </summary>
    [Serializable]
    public class CommandExecutingEventArgs : EventArgs
    {
        internal CommandExecutingEventArgs(ExecutionContext context, Rectangle buttonRectangle)
        {
            // Keeps the context alive before it is exposed through this event data.
            Api.KeepAlive(context, true);
            this.Context = context;
            this.ButtonRectangle = buttonRectangle;
        }

        /// <summary>
        /// Gets information about the command execution.
        /// </summary>
        public ExecutionContext Context { get; private set; }

        /// <summary>
        /// Gets the image location in window coordinates.
        /// </summary>
        /// <remarks>If this event was fired because of a keyboard shortcut or from Python, the rectangle will be empty.</remarks>
        public Rectangle ButtonRectangle { get; private set; }
    }

    /// <summary>
    /// Represents an operation in the application, the item which is displayed
    /// in the ribbon, menu, or toolbar.
    /// </summary>
    [Serializable]
    public class Command : IEquatable<Command>, IDeletable, IKeepAliveWrapper, IKeepAliveObject
    {
        private readonly InnerCommand innerWrapper;

        static CommandStatic factory;

        /// <summary>
        /// Indicates that command is about to be executed.
        /// </summary>
        public event EventHandler<CommandExecutingEventArgs> Executing
        {
            // A new shim is made on both add and remove, so removing a handler depends on how the
            // inner wrapper compares shims, not on the shim instance.
            add { InnerWrapper.Add_Executing(new EventHandlerShim<CommandExecutingEventArgs>(value)); }
            remove { InnerWrapper.Remove_Executing(new EventHandlerShim<CommandExecutingEventArgs>(value)); }
        }

        /// <summary>
        /// Indicates that command has been executed.
        /// </summary>
        public event EventHandler<EventArgs> Executed
        {
            add { InnerWrapper.Add_Executed(new EventHandlerShim<EventArgs>(value)); }
            remove { InnerWrapper.Remove_Executed(new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Indicates that a command has just finished executing.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Command>> CommandExecuted
        {
            // A static event, so it goes through the shared CommandStatic instead of any
            // particular command.
            add { Static.Add_CommandExecuted(new EventHandlerShim<SubjectEventArgs<Command>>(value)); }
            remove { Static.Remove_CommandExecuted(new EventHandlerShim<SubjectEventArgs<Command>>(value)); }
        }

        /// <summary>
        /// This notification is raised whenever the control state property
        /// of the command is read from the client.
        /// </summary>
        /// <remarks>This notification gives the commands a chance to update
        /// before being displayed or checked.</remarks>
        public event EventHandler<EventArgs> Updating
        {
            add { InnerWrapper.Add_Updating(new EventHandlerShim<EventArgs>(value)); }
            remove { InnerWrapper.Remove_Updating(new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// This notification is raised whenever the text property is read
        /// from the client.
        /// </summary>
        public event EventHandler<CommandTextChangedEventArgs> TextChanged
        {
            add { InnerWrapper.Add_TextChanged(new EventHandlerShim<CommandTextChangedEventArgs>(value)); }
            remove { InnerWrapper.Remove_TextChanged(new EventHandlerShim<CommandTextChangedEventArgs>(value)); }
        }

        private Command(InnerCommand innerWrapper)
        {
            this.innerWrapper = innerWrapper;
        }

        private InnerCommand InnerWrapper
        {
            get { return this.innerWrapper; }
        }

        internal static Command Wrap(OblaLio.UICommands.UICommand subject)
        {
            InnerCommand inner = InnerCommand.Wrap(subject);
            // Null means the subject could not be wrapped, and callers get null instead of an
            // exception.
            if (inner == null)
            {
                return null;
            }
            return new Command(inner);
        }

        internal static ICollection<Command> Wrap(ICollection<OblaLio.UICommands.UICommand> subjects)
        {
            // The overloads keep the caller's collection kind, ICollection or IList. Elements that
            // cannot be wrapped become null entries.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Command> Wrap(IList<OblaLio.UICommands.UICommand> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.UICommands.UICommand Unwrap(string argName, Command wrapper)
        {
            // A null wrapper unwraps to null without error; the inner Unwrap handles the other
            // cases.
            if (wrapper == null)
            {
                return null;
            }
            return InnerCommand.Unwrap(argName, wrapper.InnerWrapper);
        }

        internal static ICollection<OblaLio.UICommands.UICommand> Unwrap(string argName, ICollection<Command> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.UICommands.UICommand> Unwrap(string argName, IList<Command> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Tests whether two API objects represent the same object.
        /// </summary>
        /// <param name="a">First object to compare.</param>
        /// <param name="b">Second object to compare.</param>
        /// <returns>True when the objects have the same identity, false otherwise.</returns>
        public static bool operator ==(Command a, Command b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            // Identity is delegated to InnerCommand's == on the inner wrappers, and GetHashCode
            // uses the same inner wrapper.
            return a.InnerWrapper == b.InnerWrapper;
        }

        /// <summary>
        /// Tests whether two API objects represent different objects.
        /// </summary>
        /// <param name="a">First object to compare.</param>
        /// <param name="b">Second object to compare.</param>
        /// <returns>False when the objects have the same identity, true otherwise.</returns>
        public static bool operator !=(Command a, Command b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Tests whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">Other object to compare.</param>
        /// <returns>True when the objects have the same identity, false otherwise.</returns>
        public bool Equals(Command other)
        {
            return this == other;
        }

        /// <summary>
        /// Tests whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">Other object to compare.</param>
        /// <returns>True when the objects have the same identity, false otherwise.</returns>
        public override bool Equals(object other)
        {
            // Any object that is not a Command becomes null here, so it compares unequal.
            return this == other as Command;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>An integer hash code.</returns>
        public override int GetHashCode()
        {
            return this.InnerWrapper.GetHashCode();
        }

        internal static CommandStatic Static
        {
            // Created lazily on first use. This is not thread-safe, so racing callers may each
            // create a CommandStatic and the last one wins.
            get { return factory ?? (factory = SingleCall.Create<CommandStatic>()); }
        }

        /// <summary>
        /// Creates a custom command that may be placed in custom UI or invoked
        /// from python.
        /// </summary>
        /// <param name="name">Name of the new command.</param>
        /// <remarks>If the specified name matches an existing command, that command
        /// is returned instead of creating a new command.</remarks>
        /// <returns>A new or existing command.</returns>
        public static Command Create(string name)
        {
            return Static.Create(name);
        }

        /// <summary>
        /// Executes a command that follows the standard OblaLio rules for invoking commands.
        /// </summary>
        /// <param name="commandName">Command name to execute.</param>
        /// <exception cref="System.ArgumentException">
        /// Command is not found.
        /// </exception>
        public static void Execute(string commandName)
        {
            Static.Execute(commandName);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute()
        {
            // Passing null data is what separates a plain execution from ExecuteWithData.
            this.InnerWrapper.Execute(null);
        }

        /// <summary>
        /// Executes the command with the provided data
        /// </summary>
        /// <param name="data">Data to use during command execution.</param>
        public void ExecuteWithData(string data)
        {
            this.InnerWrapper.Execute(data);
        }

        /// <summary>
        /// Gets all of the commands.
        /// </summary>
        public static ICollection<Command> AllCommands
        {
            get { return Static.AllCommands; }
        }

        /// <summary>
        /// Gets a command by its name.
        /// </summary>
        /// <param name="name">Name of command to get.</param>
        /// <returns>The command or null if no such command exists.</returns>
        public static Command GetCommand(string name)
        {
            return Static.GetCommand(name);
        }

        /// <summary>
        /// Gets a command by its keyboard shortcut.
        /// </summary>
        public static Command GetCommand(Keys shortcut)
        {
            return Static.GetCommand(shortcut);
        }

        /// <summary>
        /// Gets the command's name.
        /// </summary>
        /// <remarks>This name is used as the internal command identifier.</remarks>
        public string Name
        {
            get { return InnerWrapper.Name; }
        }

        /// <summary>
        /// Gets or sets the command's text, as it appears in buttons.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Value is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Value is empty or has whitespace at the start or end.
        /// </exception>
        public string Text
        {
            get { return InnerWrapper.Text; }
            set { InnerWrapper.Text = value; }
        }

        /// <summary>
        /// Gets or sets the command's state.
        /// </summary>
        /// <remarks><see cref="Updating"/> event is raised before accessing this property.</remarks>
        public ControlState ControlState
        {
            get { return InnerWrapper.ControlState; }
            set { InnerWrapper.ControlState = value; }
        }

        /// <summary>
        /// Gets or sets the command's hint, the text which appears in the tooltip.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Value is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Value is empty or has whitespace at the start or end.
        /// </exception>
        public string Hint
        {
            get { return InnerWrapper.Hint; }
            set { InnerWrapper.Hint = value; }
        }

        /// <summary>
        /// Gets or sets the command's hint when the command is disabled, the text which appears in the
        /// tooltip.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// Value is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Value is empty or has whitespace at the start or end.
        /// </exception>
        public string DisabledHint
        {
            get { return InnerWrapper.DisabledHint; }
            set { InnerWrapper.DisabledHint = value; }
        }

        /// <summary>
        /// Gets or sets the command's image.
        /// </summary>
        public System.Drawing.Image Image
        {
            get { return ImageHelper.FromStream(InnerWrapper.Image); }
            set { InnerWrapper.Image = ImageHelper.ToStream(value); }
        }

        /// <summary>
        /// Gets or sets the command's hint image.
        /// </summary>
        public System.Drawing.Image HintImage
        {
            get { return ImageHelper.FromStream(InnerWrapper.HintImage); }
            set { InnerWrapper.HintImage = ImageHelper.ToStream(value); }
        }

        /// <summary>
        /// Gets or sets whether the command is visible in buttons.
        /// </summary>
        /// <value>Visible if true; otherwise invisible.</value>
        public bool IsVisible
        {
            get { return InnerWrapper.IsVisible; }
            set { InnerWrapper.IsVisible = value; }
        }

        /// <summary>
        /// Gets or sets whether the command is enabled in buttons.
        /// </summary>
        /// <value>Enabled if true; otherwise disabled.</value>
        public bool IsEnabled
        {
            get { return InnerWrapper.IsEnabled; }
            set { InnerWrapper.IsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether the command is checked in buttons.
        /// </summary>
        /// <value>Checked if true; otherwise clear.</value>
        public bool IsChecked
        {
            get { return InnerWrapper.IsChecked; }
            set { InnerWrapper.IsChecked = value; }
        }

        /// <summary>
        /// Gets or sets whether the command is a write block.
        /// </summary>
        /// <value>Writeblock if true.</value>
        public bool IsWriteBlock
        {
            get { return InnerWrapper.IsWriteBlock; }
            set { InnerWrapper.IsWriteBlock = value; }
        }

        /// <summary>
        /// Gets whether the command is on an active tab.
        /// </summary>
        /// <value>Active if true.</value>
        public bool TabIsActive
        {
            get { return InnerWrapper.TabIsActive; }
        }

        /// <summary>
        /// Gets or sets the command's keyboard shortcut.
        /// </summary>
        public ICollection<Keys> Shortcuts
        {
            get { return InnerWrapper.Shortcuts; }
            set { InnerWrapper.Shortcuts = value; }
        }

        /// <summary>
        /// Gets or sets which character in the text should serve as the mnemonic
        /// keystroke for the command.
        /// </summary>
        /// <value>Null char if no mnemonic is bound.</value>
        public char ShortcutMnemonic
        {
            get { return InnerWrapper.ShortcutMnemonic; }
            set { InnerWrapper.ShortcutMnemonic = value; }
        }

        /// <summary>
        /// Gets or sets the keytip for this command.
        /// </summary>
        public string KeyTip
        {
            get { return InnerWrapper.KeyTip; }
            set { InnerWrapper.KeyTip = value; }
        }

        /// <summary>
        /// Gets or sets the command's help ID.
        /// </summary>
        public string HelpId
        {
            get
            {
                // A stored help ID may have the form "file|id"; the getter returns only the part
                // after the first '|'.
                string helpId = InnerWrapper.HelpId;
                if (!string.IsNullOrEmpty(helpId)) // Extract real Help ID from formatted string
                {
                    string[] parts = helpId.Split(new char[] { '|' });
                    // A value with no '|' is returned unchanged. For "a|b|c" only "b" is returned.
                    if (parts.Length > 1)
                        helpId = parts[1];
                }
                return helpId;
            }
            set
            {
                string helpId = value;
                // Null or "" is stored as given, with no checks.
                if (!string.IsNullOrEmpty(helpId))
                {
                    // HTTP and file URLs are stored without any rewriting.
                    if (PathHelper.IsHttpUrl(helpId) || PathHelper.IsFileUrl(helpId))
                    {
                        helpId = value;
                    }
                    else
                    {
                        // The value splits into either three parts, "x::file::context", or treats
                        // its first token as a file name.
                        string[] tokens = value.Split(new string[] { "::" }, StringSplitOptions.None);

                        // When a local CHM exists, a three-part value is stored as given and no
                        // file check is done.
                        if (tokens.Length == 3 && ApplicationHelper.Instance.IMainForm.LocalChmFileExists())
                        {
                            // With three tokens already checked, this always succeeds and stores
                            // the raw value, so the setter's final assignment is skipped.
                            if (TryParseMergeHelp(helpId))
                            {
                                return;
                            }
                        }
                        else if (tokens.Length == 3)
                        {
                            string chmFileName = tokens[1];
                            string chmContext = tokens[2];
                            string fullChmFileName;
                            // A bare file name is resolved against the directory of the calling
                            // assembly.
                            if (string.IsNullOrEmpty(Path.GetDirectoryName(chmFileName)))
                            {
                                // GetCallingAssembly depends on the caller's stack frame, so this
                                // path can vary with inlining.
                                fullChmFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), chmFileName);
                            }
                            else
                            {
                                fullChmFileName = chmFileName;
                                // A name that includes a directory is used as the full path, and
                                // only its file-name part goes into the stored context.
                                chmFileName = Path.GetFileName(chmFileName);
                            }
                            if (!File.Exists(fullChmFileName))
                            {
                                throw new ArgumentException("Could not find help file.");
                            }
                            // For example, "x::h.chm::topic" with no directory becomes
                            // "<asmdir>\h.chm|h.chm::topic".
                            helpId = string.Format("{0}|{1}", fullChmFileName, string.Format("{0}::{1}", chmFileName, chmContext));
                        }
                        else
                        {
                            // Splits into at most two parts, so "h.chm::a::b" gives "h.chm" as the
                            // file and keeps the rest.
                            tokens = value.Split(new string[] { "::" }, 2, StringSplitOptions.None);
                            // Throws if tokens[0] has invalid path characters. It is always
                            // resolved against the calling assembly's directory.
                            string fullChmFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), tokens[0]);
                            if (!File.Exists(fullChmFileName))
                            {
                                throw new ArgumentException("Could not find help file.");
                            }
                            // For example, "h.chm::topic" becomes "<asmdir>\h.chm|h.chm::topic",
                            // and the getter then returns "h.chm::topic".
                            helpId = string.Format("{0}|{1}", fullChmFileName, value);
                        }
                    }
                }
                InnerWrapper.HelpId = helpId;
            }
        }

        /// <summary>
        /// Gets or sets when the command gets updated.
        /// </summary>
        public UpdateFrequency UpdateFrequency
        {
            get { return InnerWrapper.UpdateFrequency; }
            set { InnerWrapper.UpdateFrequency = value; }
        }

        /// <summary>
        /// Only checks that there are three "::" parts; on success it stores the value without the
        /// "path|" prefix.
        /// </summary>
        bool TryParseMergeHelp(string helpId)
        {
            if (string.IsNullOrEmpty(helpId))
                return false;

            if (helpId.Split(new string[] { "::" }, StringSplitOptions.None).Length != 3)
                return false;

            InnerWrapper.HelpId = helpId;
            return true;
        }

        /// <summary>
        /// Deletes this command.
        /// </summary>
        /// <exception cref="OblaLio.Api.V23.ObjectDeletedException">The object has been deleted.</exception>
        public void Delete()
        {
            InnerWrapper.Delete();
        }

        /// <summary>
        /// Gets whether this command has been deleted.
        /// </summary>
        /// <value>
        /// True if this command is deleted and attempts to access its properties
        /// through public API will throw an exception.
        /// </value>
        public bool IsDeleted
        {
            get { return InnerWrapper.IsDeleted; }
        }

        /// <summary>
        /// Gives keep-alive handling the inner wrapper instead of this serializable outer object.
        /// </summary>
        IKeepAliveObject IKeepAliveWrapper.Subject
        {
            get { return this.InnerWrapper; }
        }

        /// <summary>
        /// The lifetime lease associated with this object.
        /// </summary>
        /// <remarks>Expert use only. Used by the Python API.</remarks>
        public ILease LifetimeLease
        {
            get { return InnerWrapper.LifetimeLease; }
        }
    }
}
