namespace SyreNor.Processing.Timestamps
{
    using OblaLio.Api.V23;

    /// <summary>
    /// Class used to store data for comparison
    /// </summary>
    internal struct MeshAndState
    {
        /// <summary>
        /// DesignMesh
        /// </summary>
        public readonly DesignMesh DesignMesh;

        /// <summary>
        /// Update state
        /// </summary>
        public readonly UpdateState UpdateState;

        /// <summary>
        /// Initializes a new instance of the MeshAndState struct.
        /// </summary>
        /// <param name="desMesh">Design mesh</param>
        public MeshAndState(DesignMesh desMesh)
        {
            // Copies the mesh's update state at construction time, so the snapshot compares
            // against the state as it was then.
            this.DesignMesh = desMesh;
            this.UpdateState = desMesh.UpdateState;
        }
    }
}
