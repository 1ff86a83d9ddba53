/*
 * Records an Icepak level-one simplify command. GeneratePreScript stores a bodySelection line.
 * GenerateScript writes that line, then a level-zero and a level-one options object, then one
 * ExecuteLevelOne call that passes the selection and both objects. Each option gets a setter line
 * only when it differs from the value the code skips, or when verbose recording is on.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System.Linq;
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.UserInterface;

    public class IcepakSimplifyLevelOneScriptGenerator : ScriptGenerator<IcepakSimplifyLevelOneCommandInitializer>
    {
        /// <summary>
        /// Holds the bodySelection line set by GeneratePreScript, which must run first so that the
        /// call below finds that variable.
        /// </summary>
        private string selectionString;

        public override void GeneratePreScript(IcepakSimplifyLevelOneCommandInitializer initializer)
        {
            this.selectionString = string.Format(
                "bodySelection = {0}\n",
                ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<OblaLio.ISelectionPoint>().ToList()));
        }

        public override string GenerateScript(IcepakSimplifyLevelOneCommandInitializer initializer)
        {
            var code = new StringBuilder();
            code.Append(this.selectionString);
            // Level-zero options are written as well because ExecuteLevelOne takes them as its
            // second argument; PreserveOriginal gets a line when true.
            code.AppendFormat("levelZeroOptions = IcepakSimplifyLevelZeroOptions()\n");
            if (initializer.PreserveOriginal || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelZeroOptions.PreserveOriginal = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOriginal));
            }

            ICommandInfo trackerInfo = initializer.CommandInfo;

            code.AppendFormat("levelOneOptions = IcepakSimplifyLevelOneOptions()\n");
            if (initializer.CleanUp || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelOneOptions.CleanUp = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.CleanUp));
            }

            // Split and RandomizeColors use the opposite test from CleanUp and are written when
            // false, so with RandomizeColors true, Split false and CleanUp false, only the
            // levelOneOptions.Split line appears.
            if (!initializer.Split || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelOneOptions.Split = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.Split));
            }

            if (!initializer.RandomizeColors || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelOneOptions.RandomizeColors = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.RandomizeColors));
            }

            // The tracker name, when present, becomes the fourth argument after the two options
            // objects.
            code.AppendFormat(
                "result = IcepakSimplify.ExecuteLevelOne(bodySelection, levelZeroOptions, levelOneOptions{0})\n",
                trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));

            return code.ToString();
        }
    }
}
