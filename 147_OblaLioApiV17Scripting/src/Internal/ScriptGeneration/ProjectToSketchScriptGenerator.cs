/*
 * Records a project-to-sketch command as script. It writes the selection, the current sketch plane
 * and, when present, the curves to remove, then a ProjectToSketch.Create call. An options object
 * is emitted only when recording is verbose or some setting differs from its default. Inside it,
 * each property is written only under that same verbose-or-non-default test.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using EdgeCategoryToProject = OblaLio.Api.V17.Scripting.Commands.CommandOptions.EdgeCategoryToProject;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ProjectToSketchScriptGenerator : ScriptGenerator<ProjectToSketchCommandInitializer>
    {
        public override string GenerateScript(ProjectToSketchCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            var options = initializer.Options as OblaLio.Commands.ProjectToSketchOptions;
            // Returns null instead of a script when Options is missing or is not
            // OblaLio.Commands.ProjectToSketchOptions.
            if (options == null)
            {
                return null;
            }
            //Curves
            sb.AppendLine($"selection = {ScriptingHelper.GenerateSelection(initializer.Selection)}");

            sb.AppendLine($"plane = {ScriptingHelper.GenerateCodeForParameter(Plane.Unwrap("plane", Helpers.ViewHelper.GetSketchPlane()))}");

            //check whether remove some curves
            bool generateCurvesToRemoveScript = false;
            // A null or empty list produces no curvesToRemove variable.
            if (initializer.CurvesToRemove != null && initializer.CurvesToRemove.Count > 0)
            {
                generateCurvesToRemoveScript = true;
                sb.AppendLine($"curvesToRemove = {ScriptingHelper.GenerateSelection(initializer.CurvesToRemove)}");
            }

            bool hasOptions = false;
            // The internal edge category is converted first, so the default test compares against
            // the external AllEdgesExceptExcluded value.
            var edgeCategoryOption = EdgeCategoryToProjectHelper.GetExternalEdgeCategoryToProjectType(options.EdgeCategory);
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                options.OutlineOnly ||
                options.SkipEdgesThatProjectAsPoints ||
                edgeCategoryOption != EdgeCategoryToProject.AllEdgesExceptExcluded ||
                generateCurvesToRemoveScript)
            {
                sb.AppendLine("options = ProjectToSketchOptions()");
                hasOptions = true;

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                    options.OutlineOnly)
                {
                    sb.AppendLine($"options.OutlineOnly = {ScriptingHelper.GenerateCodeForParameter(options.OutlineOnly)}");
                }

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                    options.SkipEdgesThatProjectAsPoints)
                {
                    sb.AppendLine($"options.SkipEdgesThatProjectAsPoints = {ScriptingHelper.GenerateCodeForParameter(options.SkipEdgesThatProjectAsPoints)}");
                }

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                    edgeCategoryOption != EdgeCategoryToProject.AllEdgesExceptExcluded)
                {
                    sb.AppendLine($"options.EdgeCategoryToProject = {ScriptingHelper.GenerateCodeForParameter(edgeCategoryOption)}");
                }

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                    generateCurvesToRemoveScript)
                {
                    // In verbose mode with no curves to remove, the property is written as the
                    // literal None, because no curvesToRemove variable exists.
                    sb.AppendLine($"options.CurvesToRemove = {(generateCurvesToRemoveScript ? "curvesToRemove" : "None")}");
                }
            }

            // For a non-verbose recording with only OutlineOnly set and no curves to remove, the
            // output is an options constructor line, an OutlineOnly line, then result =
            // ProjectToSketch.Create(selection, plane, options).
            sb.AppendLine($"result = ProjectToSketch.Create(selection, plane{(hasOptions ? ", options" : string.Empty)})");
            return sb.ToString();
        }
    }
}
