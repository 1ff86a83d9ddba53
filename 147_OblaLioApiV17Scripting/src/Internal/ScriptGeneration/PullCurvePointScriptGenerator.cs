/*
 * Records a pull-curve-point command as script text, overriding only GenerateScript. It writes a
 * selection line for the points and then takes one of two forms. With no up-to target, it writes
 * an options block and a distance-based PullCurvePoint.Execute. With a target, it writes an
 * upToSelection line and a PullCurvePoint.UpTo call. The build has no try/catch, so exceptions
 * reach the caller.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class PullCurvePointScriptGenerator : ScriptGenerator<PullCurvePointCommandInitializer>
    {
        #region Public Methods and Operators
        public override string GenerateScript(PullCurvePointCommandInitializer initializer)
        {
            // Scripting is disabled for records and actions
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            StringBuilder returnStringBuilder = new StringBuilder();

            #region Setting Members

            var input = initializer.Points;

            var reversed = initializer.Reversed;
            var distance = initializer.Distance;
            // A reversed pull with a negative distance is recorded as an unreversed pull by the
            // positive distance. For example, Reversed true with Distance -2 records Reversed
            // false and 2. A negative distance without Reversed is kept as is.
            if (reversed && distance < 0.0)
            {
                reversed = false;
                distance = System.Math.Abs(distance);
            }

            returnStringBuilder.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(input));

            #endregion
            
            if (initializer.PullUpToTarget == null)
            {
                returnStringBuilder.AppendFormat("options = PullCurvePointOptions()\n");

                // The Linear and Reversed lines appear only when the value is true or verbose
                // recording is on. The Reversed line uses the adjusted value from above.
                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Linear)
                { returnStringBuilder.AppendFormat("options.Linear = {0}\n", ScriptingHelper.GenerateCodeForBoolean(initializer.Linear)); } ;

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || reversed) { returnStringBuilder.AppendFormat("options.Reversed = {0}\n", ScriptingHelper.GenerateCodeForBoolean(reversed)); } ;

                returnStringBuilder.AppendFormat("result = PullCurvePoint.Execute(selection, {0}, options)\n", ScriptingHelper.GenerateCodeForLength(distance));
            }
            else
            {
                // With a target, the distance, Linear and Reversed values are not written.
                returnStringBuilder.AppendFormat("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation>{initializer.PullUpToTarget}));

                returnStringBuilder.AppendFormat("result = PullCurvePoint.UpTo(selection, upToSelection)\n");
            }

            return returnStringBuilder.ToString();
        }

        #endregion
    }
}
