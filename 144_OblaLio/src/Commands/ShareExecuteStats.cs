namespace OblaLio.Commands
{
    /// <summary>
    /// What a share-topology run shared: the coincident face, edge and vertex areas, and the
    /// internal baffles.
    /// </summary>
    public class ShareExecuteStats
    {
        public int NumSharedFaces { get; set; }

        public int NumSharedEdges { get; set; }

        public int NumSharedVerts { get; set; }

        public int NumInternalBaffles { get; set; }
    }
}
