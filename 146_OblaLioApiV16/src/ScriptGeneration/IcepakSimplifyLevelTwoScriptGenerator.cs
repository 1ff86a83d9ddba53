/*
 * Turns an Icepak level-two simplify initializer into script text. GeneratePreScript stores a
 * bodySelection assignment in a field, and GenerateScript must follow it on the same instance.
 * GenerateScript then writes a levelOneOptions object with the same rules as the level-one
 * generator, then a levelTwoOptions object, and passes the selection and both objects to
 * ExecuteLevelTwo. Each option line is skipped when its value matches the one the generator leaves
 * out, unless verbose recording is on, which writes every line.
 */
using System.Linq;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Generates sceipt for IcepakSimplifyLevelTwo command on the V17
    /// scripting helper class
    /// </summary>
    public class IcepakSimplifyLevelTwoScriptGenerator : ScriptGenerator<IcepakSimplifyLevelTwoCommandInitializer>
    {
        /// <summary>
        /// Generates script to set the body selection
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        public override void GeneratePreScript(IcepakSimplifyLevelTwoCommandInitializer initializer)
        {
            // Bodies
            selectionString = string.Format("bodySelection = {0}\n",
                ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<ISelectionPoint>().ToList()));
        }

        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(IcepakSimplifyLevelTwoCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();

            // A null selectionString appends nothing, so the pre-script has to run first for
            // bodySelection to be defined.
            builder.Append(selectionString);

            ICommandInfo commandInfo = initializer.CommandInfo;

            // Level two reuses the level-one options type, so the first three settings follow the
            // level-one rules.
            builder.AppendFormat("levelOneOptions = IcepakSimplifyLevelOneOptions()\n");

            // A line is written only when CleanUp is true, or when verbose recording is on.
            if (initializer.CleanUp || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelOneOptions.CleanUp = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.CleanUp));
            }

            // Split and RandomizeColors are written only when false, or in verbose mode.
            if (!initializer.Split || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelOneOptions.Split = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.Split));
            }

            if (!initializer.RandomizeColors || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelOneOptions.RandomizeColors = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.RandomizeColors));
            }

            // Level two options
            builder.AppendFormat("levelTwoOptions = IcepakSimplifyLevelTwoOptions()\n");

            // The initializer's value is cast to the scripting Axis enum so it can be compared
            // with Axis.None and rendered by GenerateCodeForParameter.
            Axis enforceAxisType = (Axis)initializer.EnforceAxis;

            // Axis.None is the value that is left out; any other axis, or verbose mode, writes the
            // line.
            if (enforceAxisType != Axis.None || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelTwoOptions.EnforceAxis = {0}\n", ScriptingHelper.GenerateCodeForParameter(enforceAxisType));
            }

            // A PointsOnArc of 3 is left out. For example, 5 gives "levelTwoOptions.PointsOnArc =
            // " plus the double code for 5. Any negative value, such as -1, is written as None.
            if (initializer.PointsOnArc != 3 || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelTwoOptions.PointsOnArc = {0}\n", initializer.PointsOnArc >= 0 ?
                    ScriptingHelper.GenerateCodeForDouble(initializer.PointsOnArc) : "None");
            }

            // The threshold is compared with 0.2 through Accuracy.CompareDoubles rather than with
            // ==, so values within that helper's tolerance of 0.2 count as equal and produce no
            // line. A negative threshold is written as None, and any other value as percent code.
            if (Accuracy.CompareDoubles(initializer.LengthThreshold, 0.2) != 0 || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelTwoOptions.LengthThreshold = {0}\n", initializer.LengthThreshold >= 0 ?
                    ScriptingHelper.GenerateCodeForPercent(initializer.LengthThreshold) : "None");
            }

            // The command
            builder.AppendFormat("result = IcepakSimplify.ExecuteLevelTwo(bodySelection, levelOneOptions, levelTwoOptions{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));

            // The call ends with ", " and the command name when CommandInfo is set; otherwise it
            // ends after levelTwoOptions.
            return builder.ToString();
        }

        /// <summary>
        /// This selection text is set by GeneratePreScript and consumed by the next GenerateScript.
        /// </summary>
        private string selectionString;
    }
}
