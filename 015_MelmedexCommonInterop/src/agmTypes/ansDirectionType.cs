namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Specifies the means used to define a direction
    /// </summary>
    public enum ansDirectionType
    {
        /// <summary>
        /// Zero means no direction is defined, which is also the value of an uninitialised field.
        /// </summary>
        DirType_NotDefined = 0,
        DirType_FaceNormal = 1,
        DirType_3DEdge = 2,
        DirType_2DEdge = 3,
        DirType_TwoPoints = 4,
        DirType_ThreePoints = 5,
        DirType_PlaneZDirection = 6,
        DirType_VectorDirection = 7,
        DirType_SurfaceAxis = 8,
    }
}
