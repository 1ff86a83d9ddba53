using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16
{
	/// <summary>
	/// Information about the context of a command's execution, as V19's.
	/// </summary>
	public class ExecutionContext
	{
		internal ExecutionContext(bool replay, bool nested)
		{
			IsReplay = replay;
			IsNested = nested;
		}

		/// <summary>
		/// Gets whether the command was executed in replay.
		/// </summary>
		public bool IsReplay { get; private set; }

		/// <summary>
		/// Gets whether the command was nested in another command.
		/// </summary>
		public bool IsNested { get; private set; }
	}

	/// <summary>
	/// Execution event data.
	/// </summary>
	public class CommandExecutingEventArgs : EventArgs
	{
		internal CommandExecutingEventArgs(ExecutionContext context, Rectangle buttonRectangle)
		{
			Context = context;
			ButtonRectangle = buttonRectangle;
		}

		public ExecutionContext Context { get; private set; }

		/// <summary>
		/// Gets the image location in window coordinates; empty for a keyboard shortcut or a script.
		/// </summary>
		public Rectangle ButtonRectangle { get; private set; }
	}

	/// <summary>
	/// An operation in the application, the item shown in the ribbon, menu or toolbar: the API
	/// counterpart of a program command, as V19's is written, with the members the V16 add-ins call.
	/// </summary>
	public class Command : IEquatable<Command>
	{
		private readonly UICommand subject;

		// The program-side handler made for each client handler, so that removing one finds it.
		private static readonly Dictionary<Tuple<UICommand, Delegate>, Delegate> forwarders = new Dictionary<Tuple<UICommand, Delegate>, Delegate>();

		private Command(UICommand subject)
		{
			this.subject = subject;
		}

		internal static Command Wrap(UICommand subject)
		{
			return (object)subject == null ? null : new Command(subject);
		}

		public static bool operator ==(Command a, Command b)
		{
			if (((object)a) == ((object)b))
				return true;
			if (((object)a) == null || ((object)b) == null)
				return false;
			return a.subject == b.subject;
		}

		public static bool operator !=(Command a, Command b) { return !(a == b); }

		public bool Equals(Command other) { return this == other; }

		public override bool Equals(object other) { return this == other as Command; }

		public override int GetHashCode() { return subject.GetHashCode(); }

		private static T OnMainThread<T>(Func<T> get)
		{
			return InvokeHelper.InvokeRequired ? (T)InvokeHelper.Invoke(get) : get();
		}

		private static void OnMainThread(Action action)
		{
			if (InvokeHelper.InvokeRequired)
				InvokeHelper.Invoke(action);
			else
				action();
		}

		/// <summary>
		/// Creates a command; the name must be new.
		/// </summary>
		public static Command Create(string name)
		{
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);
			if (GetCommand(name) != null)
				throw new ArgumentException(string.Format("A command already exists with the name {0}.", StringHelper.Quote(name)), "name");
			return OnMainThread(delegate
			{
				// New API commands sync their text, are not journaled, run inside a write block when
				// executed and refresh only as needed.
				UICommand command = UICommandHelper.AddCommand(name, String.Empty);
				command.SynchronizeText = true;
				command.Journal = false;
				command.IsWriteBlock = true;
				command.IsApiCommand = true;
				command.UsesUpdateState = true;
				return Wrap(command);
			});
		}

		/// <summary>
		/// The command of that name, or null when there is none (or it is disposed).
		/// </summary>
		public static Command GetCommand(string name)
		{
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);
			UICommand command = UICommandManager.Instance.GetUICommand(name);
			if ((object)command == null || command.IsDisposed)
				return null;
			return Wrap(command);
		}

		/// <summary>
		/// Executes the command of that name.
		/// </summary>
		public static void Execute(string commandName)
		{
			Argument.StringIsNotEmpty("commandName", commandName);
			Argument.StringIsNotTrimmable("commandName", commandName);
			Command command = GetCommand(commandName);
			if (command == null)
				throw new ArgumentException("Command not found.", "commandName");
			command.Execute();
		}

		public void Execute()
		{
			// A viewer may run only commands marked as API commands.
			if (OblaLio.License.Instance.IsViewer && !subject.IsApiCommand)
				throw new InvalidOperationException("This copy of OblaLio is not licensed for the specified operation.");
			OnMainThread(delegate
			{
				subject.Tag = null;
				subject.OnExecuteFromTheApi();
			});
		}

		public string Text
		{
			get { return OnMainThread(() => subject.Text); }
			set
			{
				OnMainThread(delegate
				{
					if (subject.Text != value)
					{
						subject.Text = value;
						subject.ForceRibbonRefresh();
					}
				});
			}
		}

		public string Hint
		{
			get { return OnMainThread(() => subject.Hint); }
			set { OnMainThread(delegate { subject.Hint = value; }); }
		}

		public Image Image
		{
			get { return OnMainThread(() => subject.Image); }
			set { OnMainThread(delegate { subject.Image = value; }); }
		}

		public bool IsEnabled
		{
			get { return OnMainThread(() => subject.Enabled); }
			set { OnMainThread(delegate { subject.Enabled = value; }); }
		}

		/// <summary>
		/// Whether executing the command runs its handlers in a write block (one undo step named by its text).
		/// </summary>
		public bool IsWriteBlock
		{
			get { return OnMainThread(() => subject.IsWriteBlock); }
			set { OnMainThread(delegate { subject.IsWriteBlock = value; }); }
		}

		/// <summary>
		/// Raised when the command's state is read, so that it can update before it is shown.
		/// </summary>
		public event EventHandler<EventArgs> Updating
		{
			add
			{
				EventHandler forward = delegate
				{
					UICommand.StartApiCommandUpdate();
					try { value(Wrap(subject), EventArgs.Empty); }
					finally { UICommand.EndApiCommandUpdate(); }
				};
				forwarders[Tuple.Create(subject, (Delegate)value)] = forward;
				subject.Update += forward;
			}
			remove
			{
				Delegate forward;
				if (forwarders.TryGetValue(Tuple.Create(subject, (Delegate)value), out forward))
				{
					subject.Update -= (EventHandler)forward;
					forwarders.Remove(Tuple.Create(subject, (Delegate)value));
				}
			}
		}

		/// <summary>
		/// Raised when the command is about to be executed.
		/// </summary>
		public event EventHandler<CommandExecutingEventArgs> Executing
		{
			add
			{
				UICommandEventHandler forward = delegate(object sender, UICommandEventArgs args)
				{
					Command command = Wrap(subject);
					// Read before the write block starts, so the context tells whether an API command
					// was already running when this one was triggered.
					bool isNested = ((ISessionCore)OblaLio.UserInterface.Session.Current).ApiCommandIsInProgress;
					var context = new ExecutionContext(JournalManager.Instance.IsJournalRunning, isNested);
					Task run = () => value(command, new CommandExecutingEventArgs(context, args.ButtonRectangle));
					if (subject.IsWriteBlock)
						WriteBlock.ExecuteTask(subject.Text, run);
					else
						run();
				};
				forwarders[Tuple.Create(subject, (Delegate)value)] = forward;
				subject.Execute += forward;
			}
			remove
			{
				Delegate forward;
				if (forwarders.TryGetValue(Tuple.Create(subject, (Delegate)value), out forward))
				{
					subject.Execute -= (UICommandEventHandler)forward;
					forwarders.Remove(Tuple.Create(subject, (Delegate)value));
				}
			}
		}
	}
}
