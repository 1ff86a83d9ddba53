using BriveVik.MeshModeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// The inputs of a face style (mapped mesh) control, as the face style tool passes them to its
    /// commands. A value type: copies are independent.
    /// </summary>
    public struct FaceStyleInputs
    {
        public MapMeshConstrainBoundary ConstrainBoundary;

        /// <summary>
        /// Number of divisions.
        /// </summary>
        public int NumberDivision;

        public MapMeshMethod Method;

        /// <summary>
        /// Element size; 0 when the user gave none.
        /// </summary>
        public double ElementSize;

        /// <summary>
        /// Which size is active: none, or the element size.
        /// </summary>
        public ActiveMapSize ActiveSize;

        public MapMeshType MeshType;
    }
}
