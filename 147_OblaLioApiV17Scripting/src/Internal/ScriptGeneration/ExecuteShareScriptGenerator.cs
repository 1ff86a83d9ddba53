/*
 * Turns a fix-specific share command into a one-line script call, and separately builds an
 * optional share tolerance options block. GenerateScript reads the command info and the share area
 * selections from the initializer. It asks the session's script object manager for the selections'
 * script object and emits a FixSpecific call with that object's name and the command name. If no
 * script object comes back, it returns null. GetOptions is static and independent of
 * GenerateScript. It returns text only when verbose recording is on or the distance differs from
 * ShareTopologyOptions.DefaultTolerance.
 */
using System;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ExecuteShareScriptGenerator : ScriptGenerator<FixSpecificShareCommandInitializer>
    {
        public override string GenerateScript(FixSpecificShareCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            // The cast to EvalTrackerCommandInitializer is how CommandInfo is reached; an
            // initializer of any other runtime type makes this throw InvalidCastException.
            ICommandInfo commandInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
            ShareAreaSelectionInfo shareAreaSelections = initializer.ShareAreaSelections;

            IScriptObject selectionObject = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptObject(shareAreaSelections);
            if (selectionObject != null)
            {
                // options begins with the object name, which the emitted call takes as its first
                // argument. commandInfo is dereferenced without a null check here.
                string options = selectionObject.Name + ", " + commandInfo.Name;
                builder.AppendLine(string.Format("result = ShareTopology.FixSpecific({0})", options));
                return builder.ToString();
            }
            // A missing script object gives null rather than an empty string, so callers must
            // handle both.
            return null;
        }

        internal static string GetOptions(double distance)
        {
            StringBuilder builder = new StringBuilder();
            // Returns empty only when verbose recording is off and the distance matches the
            // default within Accuracy.EqualDoubles; verbose recording always produces the block.
            if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord &&
                Accuracy.EqualDoubles(distance, ShareTopologyOptions.DefaultTolerance))
                return string.Empty;
            builder.AppendLine("options = ShareTopologyOptions()");
            // Past the early return this condition always holds, so the Tolerance line is written
            // whenever the options line is.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualDoubles(distance, ShareTopologyOptions.DefaultTolerance))
                builder.AppendLine(string.Format("options.Tolerance = {0}",
                    ScriptingHelper.GenerateCodeForLength(distance)));

            // Trim drops the newline AppendLine left after the last line.
            return builder.ToString().Trim();
        }
    }
}
