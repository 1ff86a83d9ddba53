using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class RenameNamedSelectionCommandGenerator : ScriptGenerator<RenameNamedSelectionCommandInitializer>
    {
        public void GeneratePreScript(RenameCommandInitializer initializer)
        {
        }

        public override string GenerateScript(RenameNamedSelectionCommandInitializer initializer)
        {
            StringBuilder command = new StringBuilder();
            // Both names are inserted between quotes as they are, with no escaping of quotes or
            // backslashes.
            command.AppendFormat("result = NamedSelection.Rename(\"{0}\", \"{1}\")\n", initializer.OldName, initializer.NewName);
            return command.ToString();
        }        
    }
}
