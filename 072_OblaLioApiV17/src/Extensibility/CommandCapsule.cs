using System.Reflection;

namespace OblaLio.Api.V17.Extensibility
{
	/// <summary>
	/// Defines one command by name, applying text, image and hint and wiring handlers only for the
	/// callbacks a subclass overrides.
	/// </summary>
	public class CommandCapsule
	{
		private readonly string name;

		private readonly string text;

		private readonly string hint;

		private readonly global::System.Drawing.Image image;

		public Command Command
		{
			get
			{
				return global::OblaLio.Api.V17.Command.GetCommand(name);
			}
		}

		public CommandCapsule(string name)
			: this(name, null, null, null)
		{
		}

		public CommandCapsule(string name, string text)
			: this(name, text, null, null)
		{
		}

		public CommandCapsule(string name, string text, global::System.Drawing.Image image, string hint)
		{
			// The name must be non-empty and have no leading or trailing whitespace, since it is
			// the key for Command.GetCommand.
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);
			this.name = name;
			this.image = image;
			this.text = text;
			this.hint = hint;
		}

		/// <summary>
		/// Creates the command, so call it once per name before reading the Command property.
		/// </summary>
		public void Initialize()
		{
			Command command = Command.Create(name);
			// Null image and null or empty text and hint leave the command's existing values
			// unchanged.
			if (image != null)
			{
				command.Image = image;
			}
			if (!string.IsNullOrEmpty(text))
			{
				command.Text = text;
			}
			if (!string.IsNullOrEmpty(hint))
			{
				command.Hint = hint;
			}
			// Handlers are attached only when overridden, so a subclass without OnUpdate adds no
			// per-update cost.
			if (MethodIsOverridden("OnUpdate"))
			{
				command.Updating += command_Updating;
			}
			if (MethodIsOverridden("OnExecute"))
			{
				command.Executing += command_Executing;
			}
			// Runs last, after all defaults and handlers are set, so a subclass can override them.
			OnInitialize(command);
		}

		private bool MethodIsOverridden(string name)
		{
			// Looks up non-public instance methods by name, so it finds the protected virtual
			// hooks.
			MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
			if (method == null)
			{
				return false;
			}
			// True only when a subclass, not CommandCapsule itself, declares the method.
			return method.DeclaringType != typeof(CommandCapsule);
		}

		private void command_Updating(object sender, global::System.EventArgs e)
		{
			OnUpdate((Command)sender);
		}

		private void command_Executing(object sender, CommandExecutingEventArgs e)
		{
			OnExecute((Command)sender, e.Context, e.ButtonRectangle);
		}

		protected virtual void OnInitialize(Command command)
		{
		}

		protected virtual void OnUpdate(Command command)
		{
		}

		protected virtual void OnExecute(Command command, ExecutionContext context, global::System.Drawing.Rectangle buttonRect)
		{
		}
	}
}
