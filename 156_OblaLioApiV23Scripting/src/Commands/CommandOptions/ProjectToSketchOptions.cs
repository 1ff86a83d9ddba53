using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Project(OblaLio.Api.V23.Selection, Plane, ProjectToSketchOptions)">Project</see> command.
    /// </summary>
    public class ProjectToSketchOptions
    {
        /// <summary>
        /// Left null when a caller assigns null; the getter then hands out an empty selection.
        /// </summary>
        private ISelection _curvesToRemove;

        /// <summary>
        /// Provides an <see cref="EdgeCategoryToProject"/> value indicating which edges to project to the plane.
        /// </summary>
        [LocalizedParameter("EdgeCategoryToProject", "ScriptEdgeCategoryToProject")]
        public EdgeCategoryToProject EdgeCategoryToProject { get; set; }
        /// <summary>
        /// Provides a value indicating whether to project only the silhouette of the selected bodies.
        /// </summary>
        [LocalizedParameter("OutlineOnly", "ScriptOutlineOnly")]
        public bool OutlineOnly { get; set; }
        /// <summary>
        /// Provides a value indicating whether to skip edges that are perpendicular to the projection plane.
        /// </summary>
        [LocalizedParameter("SkipEdgesThatProjectAsPoints", "ScriptSkipEdgesThatProjectAsPoints")]
        public bool SkipEdgesThatProjectAsPoints { get; set; }
        /// <summary>
        /// Provides an <see cref="ISelection"/> containing curves to remove after the command is complete.
        /// </summary>
        [LocalizedParameter("CurvesToRemove", "ScriptCurvesToRemove")]
        public ISelection CurvesToRemove
        {
            // Never returns null, so callers can read the selection without a null check. When the
            // field is null, each read gives a new empty selection, so items added to that result
            // are not kept.
            get { return _curvesToRemove ?? new OblaLio.Api.V23.Scripting.Selection.Selection(); }
            set { _curvesToRemove = value; }
        }

        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Project(OblaLio.Api.V23.Selection, Plane, ProjectToSketchOptions)">Project</see> command.
        /// </summary>
        public ProjectToSketchOptions()
        {
            // Defaults project every edge, including those that project as points, except the
            // excluded category.
            OutlineOnly = false;
            SkipEdgesThatProjectAsPoints = false;
            EdgeCategoryToProject = EdgeCategoryToProject.AllEdgesExceptExcluded;
            // Starts with an empty selection, so no curves are removed unless the caller supplies
            // some.
            CurvesToRemove = new OblaLio.Api.V23.Scripting.Selection.Selection();
        }
    }
}
