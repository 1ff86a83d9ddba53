/*
 * Projects the objects in a script selection onto a sketch plane and reports the sketch curves
 * this creates. Create checks the selection, fills in default options and plane, switches the
 * active view into sketch mode on that plane, and then passes the selected items to
 * ProjectToSketchHelper.ProjectSelection. A private tool object carries the option values into
 * that call. Section curves in the selection are swapped for the face edge with the same geometry
 * before projecting.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Internal;
    using Helpers;
    using Scripting;
    using Selection;
    using Commands;
    using UserInterface;
    using Geometry;
    using Sketch;
    using Scripting.Commands;
    using OblaLio.Commands;
    using SelectionValidationAttribute2 = OblaLio.Scripting.SelectionValidationAttribute2;
    using LocalizedParameterAttribute = OblaLio.Scripting.LocalizedParameterAttribute;
    #endregion

    /// <summary>
    /// <para>Project curves to a plane.</para>
    /// </summary>
    public class ProjectToSketch
    {
        /// <summary>
        /// Projects the selected objects onto a sketch plane
        /// </summary>
        /// <param name="selection">The objects to project.</param>
        /// <param name="plane">The sketch plane. If not set, the current sketch plane is used.</param>
        /// <param name="options">The projection options.</param>
        [SelectionValidationAttribute2("ProjectToSketch", "selection")]
        [LocalizedParameter("plane")]
        [LocalizedParameter("options")]
        public static CommandResults.SketchCurveResult Create(ISelection selection, Plane plane = null, CommandOptions.ProjectToSketchOptions options = null)
        {
            // An empty or missing selection is rejected before any view or tool state is touched.
            if (selection == null || !((Unsupported.IScriptSelection)selection).Items.Any())
                throw new ArgumentException("Selection must contain at least one item.");

            if (options == null)
                options = new CommandOptions.ProjectToSketchOptions();

            // One design body anywhere in the selection is enough to switch the whole projection
            // into body mode.
            bool isBodySelection = ((Unsupported.IScriptSelection)selection).Items.Any(item => item is IDesignBody);

            Session.Current.ScriptingContext.GetTool("ProjectToSketch");
            // The tool is a plain holder for the option values that ProjectSelection reads; body
            // mode picks both the flag and the Body selection mode.
            ProjectToSketchScriptTool tool = new ProjectToSketchScriptTool(
                isBodySelection,
                options.SkipEdgesThatProjectAsPoints,
                CommandOptions.EdgeCategoryToProjectHelper.GetInternalEdgeCategoryToProjectType(options.EdgeCategoryToProject),
                isBodySelection ? ProjectToSketchHelper.ProjectToSketchSelectionMode.Body : ProjectToSketchHelper.ProjectToSketchSelectionMode.Default,
                options.OutlineOnly);

            // The plane is resolved before the view change because SetViewMode needs the plane to
            // enter sketch mode on it.
            if (plane == null)
                plane = ViewHelper.GetSketchPlane();

            ViewHelper.SetViewMode(InteractionMode.Sketch, plane, null);

            // A section curve is replaced by the first edge of its face whose trimmed curve has
            // the same geometry, so the projection works on a real edge. Any other evaluation
            // passes through unchanged.
            List<IEvaluation> evaluations = SelectionMethods.GetEvaluations(selection).Select<IEvaluation, IEvaluation>(evaluation =>
            {
                ISectionCurve section = evaluation as ISectionCurve;
                if (section == null)
                    return evaluation;

                return section.Face.Edges.FirstOrDefault(edge => ((OblaLio.IDesignEdge)edge).TrimmedCurve.CompareGeometry(section.TrimmedCurve) == OblaLio.Geometry.GeometryComparison.Same);
            }).ToList();

            // Only the sketch curves among the CurvesToRemove evaluations are passed on; other
            // kinds of item in that selection are dropped by OfType.
            ICollection<ISketchCurve> curves = ProjectToSketchHelper.ProjectSelection(tool, evaluations, SelectionMethods.GetEvaluations(options.CurvesToRemove).OfType<ISketchCurve>().ToList());

            // Success is reported only when at least one curve came back; a null collection counts
            // as failure.
            return new CommandResults.SketchCurveResult(curves != null && curves.Count > 0, curves);
        }

        #region Script Tool for settings
        /// <summary>
        /// Class for creating IProjectToSketchTool instance for script interface
        /// </summary>
        private class ProjectToSketchScriptTool : IProjectToSketchTool
        {
            /// <summary>
            /// Stores the option values given by Create; only WantEdgeCategory and OutlineOnly can
            /// be changed after construction.
            /// </summary>
            public ProjectToSketchScriptTool(bool isProjectToSketchBodySelectionMode, bool skipEdgesThatProjectAsPoints, EdgeCategoryToProject wantEdgeCategory, ProjectToSketchHelper.ProjectToSketchSelectionMode selectionMode, bool outlineOnly)
            {
                this.IsProjectToSketchBodySelectionMode = isProjectToSketchBodySelectionMode; 
                this.SkipEdgesThatProjectAsPoints = skipEdgesThatProjectAsPoints;
                this.SelectionMode = selectionMode;
                this.WantEdgeCategory = wantEdgeCategory;
                this.OutlineOnly = outlineOnly;
            }
            /// <summary>
            /// Read on every access, so it follows whichever window is active at the time, not the
            /// one active when the tool was built.
            /// </summary>
            public IInteractionContext CurrentContext => InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();

            public EdgeCategoryToProject WantEdgeCategory { get; set; }
            public bool OutlineOnly { get; set; }
            public bool IsProjectToSketchBodySelectionMode { get; private set; }
            public bool SkipEdgesThatProjectAsPoints { get; private set; }
            public IInteractionWindow Window => InteractionWindow.ActiveWindow;
            public ProjectToSketchHelper.ProjectToSketchSelectionMode SelectionMode { get; private set; }
            /// <summary>
            /// Always null, so the projection is run with no modified-curve options.
            /// </summary>
            public ISketchCurveModifiedOptions Options => null;
        }
        #endregion
    }
}
