using OblaLio.Collections;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Defines the junction between two ManifoldConnectedGroups.
    /// </summary>
    public class ManifoldGroupJunction
    {
        /// <summary>
        /// Edges shared by the two groups.
        /// </summary>
        private readonly Set<IEdge> junctionEdges;
        private readonly ManifoldConnectedGroup sourceGroup;
        private readonly ManifoldConnectedGroup targetGroup;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManifoldGroupJunction"/> class.
        /// </summary>
        /// <param name="sourceGroup">The source group.</param>
        /// <param name="targetGroup">The target group.</param>
        /// <param name="junctionEdges">The junction edges.</param>
        public ManifoldGroupJunction(ManifoldConnectedGroup sourceGroup, ManifoldConnectedGroup targetGroup, Set<IEdge> junctionEdges)
        {
            // References are stored without copying, so later changes to the edge set show through
            // this junction.
            this.sourceGroup = sourceGroup;
            this.targetGroup = targetGroup;
            this.junctionEdges = junctionEdges;
        }

        /// <summary>
        /// Gets the junction edges.
        /// </summary>
        public Set<IEdge> JunctionEdges { get { return junctionEdges; } }
        /// <summary>
        /// Gets the source (master) group.
        /// </summary>
        public ManifoldConnectedGroup SourceGroup { get { return sourceGroup; } }
        /// <summary>
        /// Gets the target (slave) group.
        /// </summary>
        public ManifoldConnectedGroup TargetGroup { get { return targetGroup; } }
    }
}
