/*
 * Turns an Icepak level-one simplify initializer into script text in two calls on the same
 * instance. GeneratePreScript renders the body selection points as a bodySelection assignment and
 * keeps it in a field. GenerateScript starts its output with that text, creates a levelOneOptions
 * object, sets some of its options and ends with the ExecuteLevelOne call. Each option line is
 * written only when its value differs from the one the generator leaves out, or whenever verbose
 * recording is on.
 */
using System.Linq;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Generates sceipt for IcepakSimplifyLevelOne command on the V17
    /// scripting helper class
    /// </summary>
    public class IcepakSimplifyLevelOneScriptGenerator : ScriptGenerator<IcepakSimplifyLevelOneCommandInitializer>
    {
        /// <summary>
        /// Generates script to set the body selection
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        public override void GeneratePreScript(IcepakSimplifyLevelOneCommandInitializer initializer)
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
        public override string GenerateScript(IcepakSimplifyLevelOneCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();

            // The selection text comes from GeneratePreScript; if that has not run, the field is
            // null and Append adds nothing, so the script would use bodySelection without defining
            // it.
            builder.Append(selectionString);

            ICommandInfo commandInfo = initializer.CommandInfo;

            // Only the options that pass the checks below get a line; without them the options
            // object stays as the script's own constructor builds it.
            builder.AppendFormat("levelOneOptions = IcepakSimplifyLevelOneOptions()\n");

            // CleanUp gets a line only when it is true, so a false value produces no line unless
            // verbose recording is on.
            if (initializer.CleanUp || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelOneOptions.CleanUp = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.CleanUp));
            }

            // Split is the reverse case: a line appears only when it is false, or in verbose mode.
            if (!initializer.Split || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelOneOptions.Split = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.Split));
            }

            // Like Split, RandomizeColors is written only when false, or in verbose mode.
            if (!initializer.RandomizeColors || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendFormat("levelOneOptions.RandomizeColors = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.RandomizeColors));
            }

            // The command
            builder.AppendFormat("result = IcepakSimplify.ExecuteLevelOne(bodySelection, levelOneOptions{0})\n",
                commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));

            // With a null CommandInfo the last line is "result =
            // IcepakSimplify.ExecuteLevelOne(bodySelection, levelOneOptions)". Otherwise the
            // command name is added as a third argument, unquoted.
            return builder.ToString();
        }

        /// <summary>
        /// This field is written by GeneratePreScript and read by the next GenerateScript. It is
        /// never reset, so a later GenerateScript without a new pre-script reuses the old
        /// selection.
        /// </summary>
        private string selectionString;
    }
}
