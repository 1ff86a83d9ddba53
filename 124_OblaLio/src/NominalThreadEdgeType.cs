namespace OblaLio
{
    /// <summary>
    /// Describes which region of the face the selected edge belongs to 
    /// </summary>
    public enum NominalThreadEdgeType
    {
        /// <summary>
        /// Thread peak edge e.g. the crest edge of outside thread
        /// </summary>
        ThreadCrestEdge,

        /// <summary>
        /// Thread trough edge e.g. thread root edge of outside thread
        /// </summary>
        ThreadRootEdge,

        /// <summary>
        /// Edge shared between thread face and end face
        /// </summary>
        ThreadEndEdge,

        /// <summary>
        /// Thread edge shared with adjacent thread
        /// </summary>
        ThreadOtherEdge,

        /// <summary>
        /// Edge shared between thread face and adjacent thread runout face
        /// </summary>
        ThreadSilhouetteEdge,

        /// <summary>
        /// Edge shared between thread runout face and other thread runout face e.g. Edge shared between left and right runout face of external thread.
        /// <para> Does not include silhouette edges and thread root/trough edges.</para>
        /// </summary>
        RunoutOtherEdge,

        /// <summary>
        /// Edge shared between thread runout face and thread face)
        /// </summary>
        RunoutCrestEdge,

        /// <summary>
        /// Edge shared between thread runout face and adjacent thread face). 
        /// <para>Excludes RunoutCrestEdge</para>
        /// </summary>
        RunoutSilhouetteEdge,

        /// <summary>
        /// Does not relate to thread. 
        /// <para>Thread/End/Runout face is shared with an shoulder face</para>
        /// </summary>
        OuterShellEdge,

        /// <summary>
        /// Edge at the tip of the thread
        /// </summary>
        ThreadTip,

        /// <summary>
        /// Edge of the threaded face
        /// </summary>
        ThreadThreadedFace,

        /// <summary>
        /// Circular boundary edge of the thread
        /// </summary>
        ThreadCircleBoundary,

        /// <summary>
        /// A thread display that shows no thread edges at all (087 ThreadedBodyWireRenderingWrapper
        /// draws no wires for it). After ThreadCircleBoundary.
        /// </summary>
        None = 12,

        /// <summary>
        /// A thread display that keeps the default edges and cuts no iso arcs (087
        /// ThreadedBodyWireRenderingWrapper). After None.
        /// </summary>
        Default = 13
    }
}
