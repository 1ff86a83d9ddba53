/*
 * Projects selected geometry onto a sketch plane and builds script text that replays such a
 * projection. GenerateScriptProject reads a recorded ProjectToSketchOptions and writes lines for
 * the selection, the current sketch plane and an options object. It writes an option only when it
 * differs from its default or when verbose recording is on. Create checks the selection, fills in
 * default options and plane, and switches the view to solid mode on that plane. It then hands a
 * private tool object holding the option flags to ProjectToSketchHelper.ProjectSelection and
 * reports success only when at least one curve was created.
 */
using System;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Methods for projecting external geometry to the sketch plane.
    /// </summary>
    public class ProjectToSketch
    {
        /// <summary>
        /// Returns null instead of a script when the generator's options are not
        /// ProjectToSketchOptions, so callers must allow for a null result.
        /// </summary>
        internal static string GenerateScriptProject(IGenerateCurveScript generator)
        {
            var script = new System.Text.StringBuilder();
            OblaLio.Commands.ProjectToSketchOptions projectToSketchOptions = generator.Options as OblaLio.Commands.ProjectToSketchOptions;
            if (projectToSketchOptions == null)
            {
                return null;
            }

            script.AppendLine($"selection = {ScriptingHelper.GenerateSelection(projectToSketchOptions.Selection)}");
            script.AppendLine($"plane = {ScriptingHelper.GenerateCodeForParameter(Plane.Unwrap("plane", ViewHelper.GetSketchPlane()))}");

            // A null list and an empty list both count as nothing to remove. This flag affects the
            // options block, the curvesToRemove line and the value given to
            // options.CurvesToRemove.
            bool hasCurvesToRemove = projectToSketchOptions.CurvesToRemove != null && projectToSketchOptions.CurvesToRemove.Count > 0;
            if (hasCurvesToRemove)
            {
                script.AppendLine($"curvesToRemove = {ScriptingHelper.GenerateSelection(projectToSketchOptions.CurvesToRemove)}");
            }

            bool hasOptions = false;
            var edgeCategoryToProject = EdgeCategoryToProjectHelper.GetExternalEdgeCategoryToProjectType(projectToSketchOptions.EdgeCategory);
            // The options object is written only if verbose recording is on or some value differs
            // from its default: false flags, AllEdgesExceptExcluded and no curves to remove. For
            // example, OutlineOnly true with everything else default writes the constructor line
            // and one OutlineOnly line. Each condition below implies this one, so options is
            // always defined before any of its properties are set.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || projectToSketchOptions.OutlineOnly
                || projectToSketchOptions.SkipEdgesThatProjectAsPoints
                || edgeCategoryToProject != CommandOptions.EdgeCategoryToProject.AllEdgesExceptExcluded
                || hasCurvesToRemove)
            {
                hasOptions = true;
                script.AppendLine("options = ProjectToSketchOptions()");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || projectToSketchOptions.OutlineOnly)
            {
                script.AppendLine($"options.OutlineOnly = {ScriptingHelper.GenerateCodeForParameter(projectToSketchOptions.OutlineOnly)}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || projectToSketchOptions.SkipEdgesThatProjectAsPoints)
            {
                script.AppendLine($"options.SkipEdgesThatProjectAsPoints = {ScriptingHelper.GenerateCodeForParameter(projectToSketchOptions.SkipEdgesThatProjectAsPoints)}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || edgeCategoryToProject != CommandOptions.EdgeCategoryToProject.AllEdgesExceptExcluded)
            {
                script.AppendLine($"options.EdgeCategoryToProject = {ScriptingHelper.GenerateCodeForParameter(edgeCategoryToProject)}");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || hasCurvesToRemove)
            {
                // In verbose mode with nothing to remove, the script writes None. Without this, it
                // would refer to a curvesToRemove variable that was never written.
                script.AppendLine($"options.CurvesToRemove = {(hasCurvesToRemove ? "curvesToRemove" : "None")}");
            }

            // The options argument is added only when an options object was written. Otherwise the
            // generated call uses the two-argument form and takes the defaults.
            script.AppendLine($"result = ProjectToSketch.Create(selection, plane{(hasOptions ? ", options" : string.Empty)})");

            return script.ToString();
        }

        /// <summary>
        /// Performs a projection of geometry to the sketch plane. Projection is either of bodies (and curves) or just external curves, depending on the selection provided.
        /// </summary>
        /// <param name="selection">The geometry to project.</param>
        /// <param name="plane">The plane to project to. Uses the active sketch plane if omitted.</param>
        /// <param name="options">Optional parameters for the projection.</param>
        /// <returns>An object containing the results of the command.</returns>
        public static SketchCurveResult Create(ISelection selection, Plane plane = null, CommandOptions.ProjectToSketchOptions options = null)
        {
            // A null or empty selection is rejected before the view mode or sketch plane is
            // changed.
            if (selection == null || !selection.Items.Any())
            {
                throw new ArgumentException("Selection must contain at least one item.");
            }

            if (options == null)
                options = new CommandOptions.ProjectToSketchOptions();

            // If any one item is a design body, the whole projection runs in body-selection mode.
            // Otherwise it uses curve-selection mode.
            bool isSelectedTargetABody = selection.Items.Any(s => s is IDesignBody);
            // The edge category is converted from the scripting enum to the internal enum before
            // it is stored on the tool.
            var projectTool = new ProjectToSketchScriptTool(isSelectedTargetABody, options.SkipEdgesThatProjectAsPoints, EdgeCategoryToProjectHelper.GetInternalEdgeCategoryToProjectType(options.EdgeCategoryToProject), isSelectedTargetABody ? ProjectToSketchHelper.ProjectToSketchSelectionMode.BodySelection : ProjectToSketchHelper.ProjectToSketchSelectionMode.CurveSelection, options.OutlineOnly);

            // Falls back to the active sketch plane. The same resolved plane is used for the view
            // mode below.
            if (plane == null)
                plane = ViewHelper.GetSketchPlane();
            ViewHelper.SetViewMode(InteractionMode.Solid, plane);

            // Only sketch curves among the curves-to-remove evaluations are passed on. Any other
            // kind of item is dropped by OfType.
            var curvesCreated = ProjectToSketchHelper.ProjectSelection(projectTool, selection.GetEvaluations(),
                options.CurvesToRemove.GetEvaluations().OfType<ISketchCurve>().ToList());

            // A null or empty curve list counts as failure, but a result object is still returned.
            bool commandSuccessful = (curvesCreated != null && curvesCreated.Count > 0);

            var result = new SketchCurveResult(commandSuccessful, curvesCreated);
            return result;
        }

        /// <summary>
        /// Adapter that gives ProjectToSketchHelper the settings chosen in Create. Window and
        /// CurrentContext read the active window each time they are accessed rather than storing
        /// it, and Options always returns null.
        /// </summary>
        private class ProjectToSketchScriptTool : IProjectToSketchTool
        {
            /// <summary>
            /// Create derives isProjectToSketchBodySelectionMode and selectionMode from the same
            /// body check, so the two values always agree.
            /// </summary>
            public ProjectToSketchScriptTool(bool isProjectToSketchBodySelectionMode, bool skipEdgesThatProjectAsPoints, OblaLio.Commands.EdgeCategoryToProject wantEdgeCategory, ProjectToSketchHelper.ProjectToSketchSelectionMode selectionMode, bool outlineOnly)
            {
                IsProjectToSketchBodySelectionMode = isProjectToSketchBodySelectionMode;
                SkipEdgesThatProjectAsPoints = skipEdgesThatProjectAsPoints;
                SelectionMode = selectionMode;
                WantEdgeCategory = wantEdgeCategory;
                OutlineOnly = outlineOnly;
            }

            /// <summary>
            /// Gets the current interaction context
            /// </summary>
            public UserInterface.IInteractionContext CurrentContext { get { return UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<UserInterface.IInteractionContext>(); } }

            /// <summary>
            /// Gets the wanted edge category type.
            /// </summary>
            public OblaLio.Commands.EdgeCategoryToProject WantEdgeCategory { get; set; }

            /// <summary>
            /// Gets whether only the projected outline is expected.
            /// </summary>
            public bool OutlineOnly { get; set; }

            /// <summary>
            /// Gets whether the active selection mode is whole part selection.
            /// </summary>
            public bool IsProjectToSketchBodySelectionMode { get; private set; }

            /// <summary>
            /// Gets whether edges that results in a single point should be silently ignored.
            /// </summary>
            public bool SkipEdgesThatProjectAsPoints { get; private set; }

            /// <summary>
            /// Gets the interaction window for the tool
            /// </summary>
            public UserInterface.IInteractionWindow Window { get { return UserInterface.InteractionWindow.ActiveWindow; } }

            /// <summary>
            /// Gets the selection mode used for the projection.
            /// </summary>
            public ProjectToSketchHelper.ProjectToSketchSelectionMode SelectionMode { get; private set; }

            /// <summary>
            /// Gets dummy options.
            /// </summary>
            public ISketchCurveModifiedOptions Options { get { return null; } }
        }
    }
}
