using OblaLio.Commands.Script;

namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// The command info a recorded command keeps in the script under its name (ScriptObjectFactory
    /// makes it, the script object manager names and registers it); it tracks what the command
    /// created, modified and deleted as a temp info does, and its XML also names it.
    /// </summary>
    public class CommandInfo : TempCommandInfo, ICommandInfo
    {
        public new string ToXml()
        {
            return string.Format("<{0} Id=\"{1}\" Name=\"{2}\" />", TypeName, Id, Name);
        }
    }
}
