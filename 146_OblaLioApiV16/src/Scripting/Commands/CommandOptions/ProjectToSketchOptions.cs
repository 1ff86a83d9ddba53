using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for projecting edges to a sketch plane.
    /// </summary>
    public class ProjectToSketchOptions
    {
        /// <summary>
        /// Constructs ProjectToSketchOptions object.
        /// </summary>
        public ProjectToSketchOptions()
        {
            OutlineOnly = false;
            SkipEdgesThatProjectAsPoints = false;
            // AllEdgesExceptExcluded is the default, not AllEdges, which is the converters'
            // fallback for unknown values.
            EdgeCategoryToProject = Commands.CommandOptions.EdgeCategoryToProject.AllEdgesExceptExcluded;
            CurvesToRemove = new Selection.Selection();
        }

        /// <summary>
        /// Curves to remove.
        /// </summary>
        public ISelection CurvesToRemove
        {
            // If this is set to null, every read returns a new empty Selection. Items added to
            // that returned instance are therefore not kept.
            get => _curvesToRemove ?? new Selection.Selection();
            set => _curvesToRemove = value;
        }

        private ISelection _curvesToRemove;

        /// <summary>
        /// Edge Category to project.
        /// </summary>
        public EdgeCategoryToProject EdgeCategoryToProject { get; set; }

        /// <summary>
        /// Outline only.
        /// </summary>
        public bool OutlineOnly { get; set; }

        /// <summary>
        /// Skip edges that project as points.
        /// </summary>
        public bool SkipEdgesThatProjectAsPoints { get; set; }
    }
}
