namespace OblaLio.ElroNia.BRep
{
    using System;
    using OblaLio.Geometry;

    /// <summary>
    /// One connected region of a mesh body, with its face label, its bounds and its triangle data.
    /// </summary>
    public interface IMelmedexConnectedMesh
    {
        /// <summary>
        /// True when the region has no open boundary.
        /// </summary>
        bool IsMeshClosed();

        string FaceLabel { get;}

        /// <summary>
        /// Gets the bounding box of the mesh
        /// </summary>
        Box BoundingBox { get; }

        /// <summary>
        /// Gets the tessellation (vertices and triangles) of the mesh.
        /// All arrays should be released by the user.
        /// </summary>
        void Tessellation(out int piIndexArraySize, out IntPtr piIndexArray,
            out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals);
    }
}
