namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for projecting and imprinting curves onto a body.
    /// </summary>
    public struct ImprintOptionsStruct
    {
        /// <summary>
        /// How the projected line segments are extended before imprinting.
        /// </summary>
        public enum ExtensionType
        {
            None,
            Extend
        }

        /// <param name="projectThroughSolids">true to project onto all faces, false onto the closest faces only</param>
        /// <param name="projectSilhouetteEdges">true to project the silhouette edges too</param>
        /// <param name="extendEndSegmentsOnly">when extending, extend only the free ends of each chain</param>
        /// <param name="wrapOntoBody">true to wrap the curves onto the body</param>
        /// <param name="extend">true to extend the line segments past their ends</param>
        /// <param name="offset">the offset distance of the projection</param>
        public ImprintOptionsStruct(bool projectThroughSolids, bool projectSilhouetteEdges, bool extendEndSegmentsOnly, bool wrapOntoBody, bool extend, double offset)
        {
            ProjectThroughSolids = projectThroughSolids;
            ProjectSilhouetteEdges = projectSilhouetteEdges;
            ExtendEndSegmentsOnly = extendEndSegmentsOnly;
            WrapOntoBody = wrapOntoBody;
            HowToExtendSegment = extend ? ExtensionType.Extend : ExtensionType.None;
            Offset = offset;
        }

        public bool ProjectThroughSolids { get; }

        public bool ProjectSilhouetteEdges { get; }

        public bool ExtendEndSegmentsOnly { get; }

        public bool WrapOntoBody { get; }

        public ExtensionType HowToExtendSegment { get; }

        public double Offset { get; }
    }
}
