/*
 * Turns four script selections and an optional options object into a match-control command run
 * against the active interaction window. Execute reads the high and low selections as nominal
 * faces, keeps the axis and vertex selections as raw evaluations, and folds the options into a
 * MatchControlInputs record. It then hands all of these to
 * AmiCreateMatchControlCommandInitializer. The outcome is wrapped with the command info actually
 * used, so a caller that passed none still gets back the temporary info.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using System.Linq;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Scripting;
    using OblaLio.UserInterface;

    /// <summary>
    /// This class contains scripting access to the CreateMatchControl command method.
    /// </summary>
    public class CreateMatchControl
    {
        /// <summary>
        /// Executes the CreateMatchControl command
        /// </summary>
        /// <param name="highSelection">The High Selection.</param>
        /// <param name="lowSelection">The Low Selection.</param>
        /// <param name="axisSelection">The Axis Selection.</param>
        /// <param name="vertexSelection">The Vertex Selection.</param>
        /// <param name="options">The options applied to this command execution.</param>
        /// <param name="info">The options applied to this command execution.</param>
        /// <returns>The result of the CreateMatchControl command.</returns>
        [SelectionValidationAttribute2("CreateMatchControl", "highSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptHighSelection", errorKey = "ScriptSelectionError")]
        [SelectionValidationAttribute2("CreateMatchControl", "lowSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptLowSelection", errorKey = "ScriptSelectionError")]
        [SelectionValidationAttribute2("CreateMatchControl", "axisSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptAxisSelection", errorKey = "ScriptSelectionError")]
        [SelectionValidationAttribute2("CreateMatchControl", "vertexSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptVertexSelection", errorKey = "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CreateMatchControlResult Execute(ISelection highSelection, ISelection lowSelection, ISelection axisSelection, ISelection vertexSelection, CreateMatchControlOptions options = null, ICommandInfo info = null)
        {
            // OfType drops any evaluation that is not an INominalFace, so a selection with no
            // faces gives an empty list here rather than an error; the low side behaves the same
            // way.
            var highNomfaces = highSelection.GetEvaluations().OfType<INominalFace>().ToList();
            var lowNomfaces = lowSelection.GetEvaluations().OfType<INominalFace>().ToList();
            // Axis and vertex evaluations are passed on unfiltered, leaving it to the initializer
            // to interpret whatever kinds they contain.
            var axisEvals = axisSelection.GetEvaluations().ToList();
            var vertexEvals = vertexSelection.GetEvaluations().ToList();
            Point3D? highPoint = null;
            // Options defaults to null in the signature; a missing value falls back to default
            // options.
            options = options ?? new CreateMatchControlOptions();
            // The high point stays null unless the option carries a value, so an unset option
            // reaches the inputs as null instead of as a default coordinate.
            if (options.HighPoint.HasValue)
            {
                highPoint = Point.Unwrap("highPoint", options.HighPoint.Value);
            }

            Point3D? lowPoint = null;
            if (options.LowPoint.HasValue)
            {
                lowPoint = Point.Unwrap("lowPoint", options.LowPoint.Value);
            }

            // Transformation is cast between enum types by underlying value, so each
            // transformation member of the options must share its number with the matching
            // MatchTransformationOptions member. The rotation angle goes through Angle.ToDegrees,
            // so the inputs hold a degree value.
            var matchInputs = new MatchControlInputs()
            {
                MatchDefaultTolerance = options.Tolerance,
                MatchTransformation = (global::BriveVik.MeshModeler.MatchTransformationOptions)options.Transformation,
                RotationAngle = Angle.ToDegrees(options.RotationAngle),
                HighPoint = highPoint,
                LowPoint = lowPoint,
            };

            // When no info is supplied, a temporary command info is made from the current
            // session's script object manager; the as-cast leaves info null if that object is not
            // an ICommandInfo.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The initializer is bound to the currently active window and run at once; its result
            // is not inspected here.
            var result = new AmiCreateMatchControlCommandInitializer(InteractionWindow.ActiveWindow, highNomfaces, lowNomfaces, axisEvals, vertexEvals, matchInputs, info).Execute();
            return new CreateMatchControlResult(result, info);
        }
    }
}
