/*
 * Records a body merge: GeneratePreScript writes a selection assignment for the initializer's
 * nominal-body selection points, and GenerateScript appends a MergeBodiesOptions block and a
 * MergeBodies.Execute call. The options object is always created, but its two flags are written
 * only when they are false or recording is verbose.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class MergeBodiesCommandScriptGenerator : ScriptGenerator<MergeBodiesCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(MergeBodiesCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(
                $"selection = {ScriptingHelper.GenerateSelection(initializer.NomSelPointBodies.Cast<ISelectionPoint>().ToList(), null, true)}");
            // The text ends with a line break from AppendLine, so the options line that
            // GenerateScript appends starts on its own line.
            selectionString = stringBuilder.ToString();
        }

        public override string GenerateScript(MergeBodiesCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(selectionString);
            var commandInfo = initializer.CommandInfo;
            stringBuilder.AppendFormat("options = MergeBodiesOptions()\n");
            // A true flag is left as MergeBodiesOptions() sets it unless recording is verbose, in
            // which case both flags are written.
            if (!initializer.AbortOnError ||
                UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                stringBuilder.AppendFormat("options.AbortOnError = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.AbortOnError));
            if (!initializer.CanMakeIndependent ||
                UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                stringBuilder.AppendFormat("options.CanMakeIndependent = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.CanMakeIndependent));
            // When CommandInfo is present its Name is appended as a third argument after selection
            // and options.
            stringBuilder.AppendFormat("result = MergeBodies.Execute(selection, options{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
            return stringBuilder.ToString();
        }
    }
}
