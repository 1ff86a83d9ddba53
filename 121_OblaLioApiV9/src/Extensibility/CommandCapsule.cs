/*
 * Holds a command's name with optional text, hint and image. Initialize creates the command,
 * copies the optional values onto it, and hooks its update and execute events only when a subclass
 * overrides the matching handler. It then calls OnInitialize. The Command property looks the
 * command up by name on each call and does not keep a reference to it.
 */
using System;
using System.Drawing;

namespace OblaLio.Api.V9.Extensibility
{
  public class CommandCapsule
  {
    private readonly string name;
    private readonly string text;
    private readonly string hint;
    private readonly System.Drawing.Image image;

    public CommandCapsule(string name)
      : this(name, null, null, null)
    { }

    public CommandCapsule(string name, string text)
      : this(name, text, null, null)
    { }

    public CommandCapsule(string name, string text, System.Drawing.Image image, string hint)
    {
      Argument.StringIsNotEmpty("name", name);
      Argument.StringIsNotTrimmable("name", name);

      this.name = name;
      this.image = image;
      this.text = text;
      this.hint = hint;
    }

    public Command Command
    {
      get { return OblaLio.Api.V9.Command.GetCommand(name); }
    }

    public void Initialize()
    {
      Command command = OblaLio.Api.V9.Command.Create(name);

      // A null image, or empty text or hint, leaves the value the new command already has.
      if (image != null)
        command.Image = image;
      
      if (!string.IsNullOrEmpty(text))
        command.Text = text;
      
      if (!string.IsNullOrEmpty(hint))
        command.Hint = hint;

      // Events are hooked only for overridden handlers, so the empty base handlers never receive
      // events.
      if (MethodIsOverridden("OnUpdate"))
        command.Updating += command_Updating;
      
      if (MethodIsOverridden("OnExecute"))
        command.Executing += command_Executing;

      // OnInitialize runs last, so it sees the image, text, hint and event handlers already
      // applied.
      OnInitialize(command);
    }

    private bool MethodIsOverridden(string name)
    {
      Type type = GetType();
      // Instance and NonPublic flags find the protected handlers. If a subclass adds an overload
      // with the same name, GetMethod throws for an ambiguous match.
      var method = type.GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
      if (method == null)
        return false;

      // A method declared on any derived class counts as an override, including one declared two
      // levels down.
      return method.DeclaringType != typeof(CommandCapsule);
    }

    private void command_Updating(object sender, EventArgs e)
    {
      // The sender is cast to Command, so an event raised by any other sender throws here.
      OnUpdate((Command)sender);
    }

    private void command_Executing(object sender, CommandExecutingEventArgs e)
    {
      OnExecute((Command)sender, e.Context, e.ButtonRectangle);
    }

    protected virtual void OnInitialize(Command command)
    { }

    protected virtual void OnUpdate(Command command)
    { }

    protected virtual void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
    { }
  }
}
