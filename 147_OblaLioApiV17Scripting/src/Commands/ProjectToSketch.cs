using System;
using System.Linq;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Helpers;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using EdgeCategoryToProject = OblaLio.Commands.EdgeCategoryToProject;
using ProjectToSketchOptions = OblaLio.Api.V17.Scripting.Commands.CommandOptions.ProjectToSketchOptions;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Class that contains all api scripting commands for ProjectToSketch.
    /// </summary>
    public class ProjectToSketch
    {
        /// <summary>
        /// Projects a selected face onto the currently active sketch.
        /// </summary>
        /// <param name="selection">
        /// Selection object containing curves or body. If the item in the selection is a curve then
        /// project to sketch will be SelectCurvesPickCurves mode. If the item in the selection is a body, then the project
        /// to sketch will be SelectBodyPickCurves mode.
        /// </param>
        /// <param name="plane">
        /// Plane on which the curve is to be projected. If null is passed in, the current sketch plane will be used.
        /// </param>
        /// <param name="options">
        /// ProjectToSketchOptions created by the app. SelectOnly and PickCurves modes will be read from the options
        /// object in case of script recording
        /// </param>
        /// <returns>
        /// Returns a SketchCurveResult object containing whether the command was completed successfully and the newly created curves.
        /// </returns>
        public static SketchCurveResult Create(ISelection selection, OblaLio.Api.V17.Geometry.Plane plane = null,
                    ProjectToSketchOptions options = null)
        {
            // Null and empty selections are rejected up front because nothing downstream can
            // project zero items.
            if (selection == null || !selection.Items.Any())
            {
                throw new ArgumentException("Selection must contain at least one item.");
            }

            // A missing options object falls back to default ProjectToSketchOptions, so every
            // option read below always has a value.
            if (options == null)
            {
                options = new ProjectToSketchOptions();
            }

            // A single body anywhere in the selection switches the whole call to body mode, even
            // when curves are selected alongside it.
            var isBodyMode = selection.Items.Any(s => s is IDesignBody);

            var tool = UserInterface.Session.Current.ScriptingContext.GetTool("ProjectToSketch");

            var projectToSketchTool = new ProjectToSketchScriptTool(isBodyMode, options.SkipEdgesThatProjectAsPoints,
                       options.EdgeCategoryToProject.GetInternalEdgeCategoryToProjectType(),
                       isBodyMode ? ProjectToSketchHelper.ProjectToSketchSelectionMode.SelectBodyPickCurves : ProjectToSketchHelper.ProjectToSketchSelectionMode.SelectCurvesPickCurves, options.OutlineOnly);

            // With no plane given, the current sketch plane is used, so the view mode below always
            // receives a non-null plane.
            if (plane == null) plane = ViewHelper.GetSketchPlane();

            // Solid mode is set on the target plane before projecting, so the projection runs
            // against that plane.
            ViewHelper.SetViewMode(OblaLio.Api.V23.InteractionMode.Solid, plane, null);

            // This is a work-around for scripts to be reconstructable. Since the selection objects
            // that come from the script will reference some bodies or curves that are not in the
            // selection, projecting a body will return an empty collection of projected curves.
            var projectedEvaluations = SelectionMethods.GetEvaluations(selection)
                .Select(e => e is ISectionCurve ? (e as ISectionCurve).Face.Edges.FirstOrDefault(edge => ((OblaLio.IDesignEdge)edge).TrimmedCurve.CompareGeometry(((ISketchCurve)e).TrimmedCurve) == GeometryComparison.Same) : e).ToList();

            // Curves listed in options.CurvesToRemove go to the helper as sketch curves; other
            // kinds of items in that selection are dropped by OfType.
            var projectedCurves = ProjectToSketchHelper.ProjectSelection(projectToSketchTool, projectedEvaluations, SelectionMethods.GetEvaluations(options.CurvesToRemove).OfType<ISketchCurve>().ToList());

            // Success means at least one curve was produced; a null or empty result is reported as
            // a failure with no exception.
            return new SketchCurveResult(projectedCurves != null && projectedCurves.Count > 0, projectedCurves);
        }

        /// <summary>
        /// A script tool to be used for project to sketch command.
        /// </summary>
        private class ProjectToSketchScriptTool : IProjectToSketchTool
        {
            /// <summary>
            /// Only state is kept here; the tool just carries the option values to
            /// ProjectToSketchHelper.
            /// </summary>
            public ProjectToSketchScriptTool(bool isProjectToSketchBodySelectionMode, bool skipEdgesThatProjectAsPoints,
                                            EdgeCategoryToProject wantEdgeCategory, ProjectToSketchHelper.ProjectToSketchSelectionMode selectionMode, bool outlineOnly)
            {
                IsProjectToSketchBodySelectionMode = isProjectToSketchBodySelectionMode;
                SkipEdgesThatProjectAsPoints = skipEdgesThatProjectAsPoints;
                SelectionMode = selectionMode;
                WantEdgeCategory = wantEdgeCategory;
                OutlineOnly = outlineOnly;
            }

            /// <summary>
            /// Both the context and the window are read from the active window on each access, so
            /// they follow whichever window is active at call time.
            /// </summary>
            public IInteractionContext CurrentContext => InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();

            public EdgeCategoryToProject WantEdgeCategory { get; set; }
            public bool OutlineOnly { get; set; }
            public bool IsProjectToSketchBodySelectionMode { get; private set; }

            public bool SkipEdgesThatProjectAsPoints { get; private set; }

            /// <summary>
            /// No modification options are supplied for scripted projection.
            /// </summary>
            public ISketchCurveModifiedOptions Options => null;

            public IInteractionWindow Window => InteractionWindow.ActiveWindow;

            public ProjectToSketchHelper.ProjectToSketchSelectionMode SelectionMode { get; private set; }
        }
    }
}
