/*
 * Records a fix-duplicate-faces selection command as one FixSpecific call over a selection cached
 * beforehand by GeneratePreScript from the initializer's points. The command name, when present,
 * follows as a second argument. No script is produced while recording is disabled.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script generator for the Fix Duplicate Face selection command.
    /// </summary>
    public class FixDuplicateFacesScriptGenerator : ScriptGenerator<FixDuplicateFacesCommandInitializer>
    {
        /// <inheritdoc/>
        public override string GenerateScript(FixDuplicateFacesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            OblaLio.Commands.Script.ICommandInfo  commandInfo = initializer.CommandInfo;
            // The comma is part of the name fragment, so without command info the call has only
            // the selection argument.
            string commandInfoScript = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            return $"result = FixDuplicateFaces.FixSpecific({_selectionString}{commandInfoScript})";
        }

        public override void GeneratePreScript(FixDuplicateFacesCommandInitializer initializer)
        {
            // A null Points leaves the cached selection string as it was.
            if (initializer.Points != null)
            {
                _selectionString = ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList(), null, true);
            }
        }

        private string _selectionString;
    }
}
