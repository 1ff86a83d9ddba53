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
    using OblaLio.Scripting;
    using OblaLio.UserInterface;
    using Line = OblaLio.Api.V23.Geometry.Line;
    using IBlockFace = OblaLio.IBlockFace;

    /// <summary>
    /// This class contains scripting access for the RevolveBlockFaces command.
    /// </summary>
    public class RevolveBlockFaces
    {
        /// <summary>
        /// Runs the RevolveBlockFaces command.
        /// </summary>
        /// <param name="selection">Required: The blockfaces to be revolve.</param>
        /// <param name="upToEval">The selection for up to.</param>
        /// <param name="axis"> Required: The vector of the axis revolve.</param>
        /// <param name="angle">The angle off of the axis to be revolved.</param>
        /// <param name="options">The options applied to the command execution.</param>
        /// <param name="info"> The options applied to this command execution.</param>
        /// <returns>The result of the RevolveBlockFace command.</returns>
        [SelectionValidationAttribute2("RevolveBlockFaces", "selection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        [SelectionValidationAttribute2("RevolveBlockFaces", "upToEval", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptSecondarySelection", errorKey = "ScriptSelectionError")]
        [LocalizedParameter("direction", "ScriptDirection")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static RevolveBlockFacesResult Execute(ISelection selection, ISelection upToEval, Line axis, double angle, RevolveBlockFaceOptions options, ICommandInfo info = null)
        {
            // Only block faces go to the command; the general evaluation list built next is not
            // passed on.
            var blockfaces = selection.GetEvaluations().OfType<IBlockFace>().ToList();
            var faceEvals = selection.GetEvaluations().ToList();
            // FirstOrDefault yields null when upToEval is empty, so the up-to target is optional
            // and only its first evaluation counts.
            var upTEval = upToEval.GetEvaluations().FirstOrDefault();

            // A temporary command info is created only when the caller supplied none.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The parameter name given to Unwrap is "line", not "axis", so a failure names "line".
            var axiss = Line.Unwrap("line", axis);
            // Options is dereferenced here with no null check, so a null options argument throws
            // NullReferenceException. The angle is passed through unconverted, unlike the match
            // commands, which convert theirs with Angle.ToDegrees.
            var result = new RevolveBlockFacesCommandInitializer(InteractionWindow.ActiveWindow, blockfaces, angle, axiss, upTEval, options.DoProjection, info).Execute();
            return new RevolveBlockFacesResult(result, info);
        }
    }
}
