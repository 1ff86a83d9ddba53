/*
 * Records a pull of curve points as script in one call. It writes a selection line for the points,
 * then one of two forms: a PullCurvePoint.Execute call with an options block and a distance, or,
 * when a target is set, an upToSelection line and a PullCurvePoint.UpTo call.
 */
using System.Text;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using System;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class PullCurvePointScriptGenerator : ScriptGenerator<PullCurvePointCommandInitializer>
    {
        public override string GenerateScript(PullCurvePointCommandInitializer initializer)
        {
            if (UserInterface.Session.Current.ScriptingContext == null || !UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            var sb = new StringBuilder();
            var points = initializer.Points;
            var reversed = initializer.Reversed;
            var distance = initializer.Distance;
            
            // A reversed pull with a negative distance is written as a forward pull with the
            // positive distance; for example, reversed with -5 becomes not reversed with 5. Every
            // other combination is kept as it is.
            if (reversed && distance < 0)
            {
                reversed = false;
                distance = Math.Abs(distance);
            }

            sb.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(points));
            // Here the options object is always created, and the Linear and Reversed lines appear
            // only when true or in verbose mode.
            if (initializer.PullUpToTarget == null)
            {
                sb.AppendFormat("options = PullCurvePointOptions()\n");

                if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                    || initializer.Linear)
                {
                    sb.AppendFormat("options.Linear = {0}\n", ScriptingHelper.GenerateCodeForBoolean(initializer.Linear));
                }

                if (UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                   || reversed)
                {
                    sb.AppendFormat("options.Reversed = {0}\n", ScriptingHelper.GenerateCodeForBoolean(reversed));
                }

                sb.AppendFormat("result = PullCurvePoint.Execute(selection, {0}, options)\n",
                    ScriptingHelper.GenerateCodeForLength(distance));
            }
            else
            {
                // The up-to branch writes no options, so Linear, Reversed and the distance are not
                // recorded.
                sb.AppendFormat("upToSelection = {0}\n",
                    ScriptingHelper.GenerateSelection(new System.Collections.Generic.List<IEvaluation> { initializer.PullUpToTarget }));

                sb.AppendFormat("result = PullCurvePoint.UpTo(selection, upToSelection)\n");
            }

            return sb.ToString();
        }
    }
}
