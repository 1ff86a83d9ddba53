/*
 * Records a fix-duplicate-curves selection command as one FixSpecific call. GeneratePreScript must
 * run first, to cache the selection string built from the initializer's curves. GenerateScript
 * appends the command name as an extra argument when command info exists, and returns null while
 * recording is off.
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
    /// Script generator for the Fix Duplicate Curves selection command.
    /// </summary>
    public class FixDuplicateCurvesScriptGenerator : ScriptGenerator<FixDuplicateCurvesCommandInitializer>
    {
        /// <inheritdoc/>
        public override string GenerateScript(FixDuplicateCurvesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            OblaLio.Commands.Script.ICommandInfo  commandInfo = initializer.CommandInfo;
            // The leading comma travels with the name, so without command info the call carries
            // only the selection.
            string commandInfoScript = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            return $"result = FixDuplicateCurves.FixSpecific({_selectionString}{commandInfoScript})";
        }

        /// <inheritdoc/>
        public override void GeneratePreScript(FixDuplicateCurvesCommandInitializer initializer)
        {
            // Without a curve table the field is left unchanged, so whatever string it already
            // held is used.
            if (initializer.CurveTable != null)
            {
                _selectionString = ScriptingHelper.GenerateSelection(initializer.Curves.Cast<ISelectionPoint>().ToList(), null, true);
            }
        }

        private string _selectionString;
    }
}
