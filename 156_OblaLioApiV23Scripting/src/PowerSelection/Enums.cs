using System;
using IronPython.Runtime;
using IronPython.Modules;

namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    /// <summary>
    /// Known Power Selections
    /// </summary>
    [Flags]
    public enum RelationCategory
    {
        /// <summary>
        /// Each category is a single bit so that categories can be combined. For example, Edges |
        /// Rounds is 2 | 8 = 10. No member is 0, so default(RelationCategory) has no name.
        /// </summary>
        CoaxialFaces = 1,
        Edges = 1 << 1,
        Features = 1 << 2,
        Rounds = 1 << 3,
        OffsetFaces = 1 << 4,
        Patterns = 1 << 5,
        SameSize = 1 << 6,
        Bodies = 1 << 7,
        Components = 1 << 8,
        SameColor = 1 << 9,
        SameCurveType = 1 << 10,
        SameHoleDimensions = 1 << 11,
        SheetMetal = 1 << 12,
        MidsurfaceFaceThickness = 1 << 13,
        /// <summary>
        /// The mesh-control related categories occupy bits 14 to 16 and 18 to 21, with Beams at bit
        /// 17 in between.
        /// </summary>
        EdgesWithMeshControl = 1 << 14,
        FacesWithMeshSizeControl = 1 << 15,
        BodiesWithMeshControl = 1 << 16,
        Beams = 1 << 17,
        FacesWithMeshStyleControl = 1 << 18,
        BodiesMeshState = 1 << 19,
        FacesWithMeshBoundaryLayersControl = 1 << 20,
        /// <summary>
        /// FacesWithMatchControl is 1 &lt;&lt; 21 = 2097152, the highest bit in use. A new category
        /// takes 1 &lt;&lt; 22.
        /// </summary>
        FacesWithMatchControl = 1 << 21,
        /// <summary>
        /// -1 has every bit set, including bits no category uses. Testing (value &amp; All) != 0 is
        /// true for any non-zero value.
        /// </summary>
        All = -1
    }
}

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Search criteria for modeler rounds
    /// </summary>
    public static class SearchCriteria
    {
        /// <summary>
        /// The round type
        /// </summary>
        public enum RoundType
        {
            /// <summary>
            /// Search all rounds
            /// </summary>
            All,
            /// <summary>
            /// Only search concave rounds
            /// </summary>
            Concave,
            /// <summary>
            /// Only search convex rounds
            /// </summary>
            Convex,
        }
        /// <summary>
        /// The size comparison.
        /// </summary>
        public enum SizeComparison
        {
            /// <summary>
            /// Search smaller or equal rounds
            /// </summary>
            SmallerOrEqual,
            /// <summary>
            /// Search equal rounds
            /// </summary>
            Equal,
            /// <summary>
            /// Search larger or equal rounds
            /// </summary>
            LargerOrEqual,
        }
        /// <summary>
        /// The surface type.
        /// </summary>
        public enum SurfaceType
        {
            /// <summary>
            /// This enum is not marked as flags, so its values are 0 to 6 in order and are not
            /// combined. Plane is 0, Cylinder 1, Cone 2, Sphere 3 and Torus 4.
            /// </summary>
            Plane,
            Cylinder,
            Cone,
            Sphere,
            Torus,
            /// <summary>
            /// Modeler is 5. All comes after it as 6, a separate value and not a union of the
            /// others.
            /// </summary>
            Modeler,
            /// <summary>
            /// Search for all modeler surface types
            /// </summary>
            All,
        }
    }
}
