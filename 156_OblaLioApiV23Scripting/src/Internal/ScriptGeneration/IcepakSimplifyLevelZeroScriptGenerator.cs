/*
 * Records an Icepak level-zero simplify command. GeneratePreScript stores a bodySelection line
 * built from the selected bodies. GenerateScript writes that line, then a level-zero options
 * object, then one ExecuteLevelZero call using both, adding the tracker name when CommandInfo is
 * set.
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

    public class IcepakSimplifyLevelZeroScriptGenerator : ScriptGenerator<IcepakSimplifyLevelZeroCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(IcepakSimplifyLevelZeroCommandInitializer initializer)
        {
            this.selectionString = string.Format(
                "bodySelection = {0}\n",
                ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<OblaLio.ISelectionPoint>().ToList()));
        }

        public override string GenerateScript(IcepakSimplifyLevelZeroCommandInitializer initializer)
        {
            var code = new StringBuilder();
            code.Append(this.selectionString);

            ICommandInfo trackerInfo = initializer.CommandInfo;

            code.AppendFormat("levelZeroOptions = IcepakSimplifyLevelZeroOptions()\n");
            // PreserveOriginal is the only option here and gets a line only when it is true or
            // recording is verbose; otherwise the script uses the object as created.
            if (initializer.PreserveOriginal || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelZeroOptions.PreserveOriginal = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOriginal));
            }

            // Example: with a tracker named t, the call ends in (bodySelection, levelZeroOptions,
            // t); without one, it ends after levelZeroOptions.
            code.AppendFormat(
                "result = IcepakSimplify.ExecuteLevelZero(bodySelection, levelZeroOptions{0})\n",
                trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));

            return code.ToString();
        }
    }
}
