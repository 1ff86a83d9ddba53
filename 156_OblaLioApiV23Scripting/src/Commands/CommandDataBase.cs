using System.Linq;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// This is the base command used for turning data from the user into a command for reading in a Script file.
    /// </summary>
    public class CommandDataBase : OblaLio.IScriptData
    {
    }
}
