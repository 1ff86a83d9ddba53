/*
 * Records an Icepak level-three simplify command. GeneratePreScript stores a bodySelection line,
 * and GenerateScript writes it followed by one ExecuteLevelThree call that takes the selection and
 * a facet quality value directly, with no options objects.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using System.Linq;
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.UserInterface;

    public class IcepakSimplifyLevelThreeScriptGenerator : ScriptGenerator<IcepakSimplifyLevelThreeCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(IcepakSimplifyLevelThreeCommandInitializer initializer)
        {
            this.selectionString = string.Format(
                "bodySelection = {0}\n",
                ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<OblaLio.ISelectionPoint>().ToList()));
        }

        public override string GenerateScript(IcepakSimplifyLevelThreeCommandInitializer initializer)
        {
            var code = new StringBuilder();
            code.Append(this.selectionString);

            ICommandInfo trackerInfo = initializer.CommandInfo;

            // FacetQuality is held as an int and cast to the FacetQuality enum before formatting;
            // it is always written as the second positional argument, whether or not recording is
            // verbose.
            code.AppendFormat(
                "result = IcepakSimplify.ExecuteLevelThree(bodySelection, {0}{1})\n",
                ScriptingHelper.GenerateCodeForParameter((FacetQuality)initializer.FacetQuality),
                trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));

            return code.ToString();
        }
    }
}
