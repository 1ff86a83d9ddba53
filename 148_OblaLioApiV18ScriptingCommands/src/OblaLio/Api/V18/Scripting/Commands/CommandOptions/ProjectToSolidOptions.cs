namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options of the project to solid command; every flag starts false.
    /// </summary>
    public class ProjectToSolidOptions
    {
        /// <summary>
        /// ProjectToSolidOptions constructor: every flag off.
        /// </summary>
        public ProjectToSolidOptions()
        {
            ExtendTargetFaces = false;
            ProjectThroughSolids = false;
            ExtendProjectedEdges = false;
            ProjectSilhouetteEdges = false;
        }

        /// <summary>
        /// Extend the target faces
        /// </summary>
        public bool ExtendTargetFaces { get; set; }

        /// <summary>
        /// Project through solids
        /// </summary>
        public bool ProjectThroughSolids { get; set; }

        /// <summary>
        /// Extend the projected edges
        /// </summary>
        public bool ExtendProjectedEdges { get; set; }

        /// <summary>
        /// Project the silhouette edges
        /// </summary>
        public bool ProjectSilhouetteEdges { get; set; }
    }
}
