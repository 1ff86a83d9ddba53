/*
 * Projects selected geometry onto target faces from script arguments. Each selection is turned
 * into evaluations in its own way. The projection selection is passed whole, the target faces are
 * filtered to INominalFace, and only the first evaluation of the direction selection is used, or
 * null when that selection is empty. These go with the options' four flags to the projection
 * command initializer. Success is judged by whether the command info holds created objects
 * afterwards.
 */
using System.Linq;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Api.V18.Scripting;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    using Session = OblaLio.UserInterface.Session;
    public class ProjectToSolid
    {
        public static ProjectToSolidResult Execute(ISelection selection, ISelection targetFaces, ISelection directionSelection, ProjectToSolidOptions options = null, ICommandInfo info = null)
        {
            IInteractionWindow iw = InteractionWindow.ActiveWindow;
            // Missing options fall back to a default ProjectToSolidOptions, so the flags are
            // always readable.
            if (options == null)
                options = new ProjectToSolidOptions();

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Items in targetFaces that are not faces are dropped silently, and the final true is
            // a fixed argument.
            var commandInit = new ProjectToSolidCommandInitializer(iw, Api.V18.Scripting.Selection.SelectionMethods.GetEvaluations(selection), Api.V18.Scripting.Selection.SelectionMethods.GetEvaluations(targetFaces).OfType<INominalFace>().ToList(), Api.V18.Scripting.Selection.SelectionMethods.GetEvaluations(directionSelection).FirstOrDefault(), options.ExtendTargetFaces, options.ProjectThroughSolids, options.ExtendProjectedEdges, options.ProjectSilhouetteEdges, true, info);
            commandInit.Execute();

            // The success test counts everything in info.Created, so a caller-supplied info that
            // already holds created objects reports success even if nothing new was made.
            var result = new ProjectToSolidResult(info.Created.Count > 0, info);
            return result;

        }
    }
}
