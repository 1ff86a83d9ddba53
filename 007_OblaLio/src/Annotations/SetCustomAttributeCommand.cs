/*
 * Wraps a single custom-attribute assignment as a command. Execute builds one and runs it through
 * the current session, and Apply calls the supplied setter with the stored object, name and value.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
  public class SetCustomAttributeCommand<TEvaluation, TCustomAttributeType> : OblaLio.Commands.ICommand
  {
    SetCustomAttributeDelegate<TEvaluation, TCustomAttributeType> attributeSetter;
    TEvaluation obj;
    string name;
    TCustomAttributeType value;
    string commandName;
    /// <summary>
    /// Returns whatever the current session's ExecuteCommand reports for the new command.
    /// </summary>
    public static bool Execute(TEvaluation obj, string name, TCustomAttributeType value,
      SetCustomAttributeDelegate<TEvaluation, TCustomAttributeType> attributeSetter,
      string commandName
      )
    {
      return OblaLio.UserInterface.Session.Current.ExecuteCommand(
        new SetCustomAttributeCommand<TEvaluation, TCustomAttributeType>
          (obj, name, value, attributeSetter, commandName)
      );
    }

    public SetCustomAttributeCommand(TEvaluation obj, string name, TCustomAttributeType value,
      SetCustomAttributeDelegate<TEvaluation, TCustomAttributeType> attributeSetter,
      string commandName)
    {
      this.obj = obj;
      this.name = name;
      this.value = value;
      this.attributeSetter = attributeSetter;
      this.commandName = commandName;
    }

    #region ICommand Members

    /// <summary>
    /// Falls back to "SetCustomAttributeCommand" when no command name was given.
    /// </summary>
    public string Name
    {
      get
      {
        return commandName ?? "SetCustomAttributeCommand";
      }
    }

    /// <summary>
    /// Prepare, Complete and Finally do nothing, so all the work happens in Apply.
    /// </summary>
    public void Prepare()
    {
    }

    public void Apply()
    {
      attributeSetter(obj, name, value);
    }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    /// <summary>
    /// The command never reports itself as aborted.
    /// </summary>
    public bool IsAborted
    {
      get { return false; }
    }

    #endregion
  }
}
