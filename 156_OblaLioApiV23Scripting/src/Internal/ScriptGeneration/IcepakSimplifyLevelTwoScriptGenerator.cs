/*
 * Records an Icepak level-two simplify command. GeneratePreScript stores a bodySelection line.
 * GenerateScript writes that line, then three options objects, one per level from zero to two, and
 * then one ExecuteLevelTwo call that passes all of them. The level-two settings are compared
 * against fixed values: no axis, three points on an arc, and a length threshold of 0.2.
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
    using OblaLio.Geometry;
    using OblaLio.UserInterface;

    public class IcepakSimplifyLevelTwoScriptGenerator : ScriptGenerator<IcepakSimplifyLevelTwoCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(IcepakSimplifyLevelTwoCommandInitializer initializer)
        {
            this.selectionString = string.Format(
                "bodySelection = {0}\n",
                ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<OblaLio.ISelectionPoint>().ToList()));
        }

        public override string GenerateScript(IcepakSimplifyLevelTwoCommandInitializer initializer)
        {
            var code = new StringBuilder();
            code.Append(this.selectionString);

            code.AppendFormat("levelZeroOptions = IcepakSimplifyLevelZeroOptions()\n");
            if (initializer.PreserveOriginal || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelZeroOptions.PreserveOriginal = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOriginal));
            }

            ICommandInfo trackerInfo = initializer.CommandInfo;

            code.AppendFormat("levelOneOptions = IcepakSimplifyLevelOneOptions()\n");
            // CleanUp is written when true, while Split and RandomizeColors are written when
            // false, the same as in the level-one generator.
            if (initializer.CleanUp || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelOneOptions.CleanUp = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.CleanUp));
            }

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

            code.AppendFormat("levelTwoOptions = IcepakSimplifyLevelTwoOptions()\n");

            // EnforceAxis is an int cast to Axis; when verbose recording is off, only
            // Axis.Undefined is left out.
            var axis = (Axis)initializer.EnforceAxis;
            if (axis != Axis.Undefined || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelTwoOptions.EnforceAxis = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(axis));
            }

            // Example: a value of 3 writes nothing unless recording is verbose, and 5 writes its
            // value through GenerateCodeForDouble. A negative count differs from 3, so it also
            // reaches this branch and writes None.
            if (initializer.PointsOnArc != 3 || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelTwoOptions.PointsOnArc = {0}\n",
                    initializer.PointsOnArc >= 0
                        ? ScriptingHelper.GenerateCodeForDouble(initializer.PointsOnArc)
                        : "None");
            }

            // The threshold is compared through Accuracy.CompareDoubles rather than ==, and only a
            // non-zero result counts as different from 0.2. A negative threshold writes None; any
            // other value is formatted by GenerateCodeForPercent.
            if (Accuracy.CompareDoubles(initializer.LengthThreshold, 0.2) != 0 || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "levelTwoOptions.LengthThreshold = {0}\n",
                    initializer.LengthThreshold >= 0
                        ? ScriptingHelper.GenerateCodeForPercent(initializer.LengthThreshold)
                        : "None");
            }

            // The tracker name, when present, becomes the fifth argument after the selection and
            // the three options objects.
            code.AppendFormat(
                "result = IcepakSimplify.ExecuteLevelTwo(bodySelection, levelZeroOptions, levelOneOptions, levelTwoOptions{0})\n",
                trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));

            return code.ToString();
        }
    }
}
