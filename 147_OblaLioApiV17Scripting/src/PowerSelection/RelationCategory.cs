/*
 * Flag set of relation categories, one bit each from CoaxialFaces at 0x01 to FacesWithMatchControl
 * at 0x200000, combinable with |.
 */
using System;
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.PowerSelection
{
    [Flags]
    public enum RelationCategory
    {
        CoaxialFaces = 0x01,
        Edges = 0x02,
        Features = 0x04,
        Rounds = 0x08,
        OffsetFaces = 0x10,
        Patterns = 0x20,
        SameSize = 0x40,
        Bodies = 0x80,
        Components = 0x100,
        SameColor = 0x200,
        SameCurveType = 0x400,
        SameHoleDimensions = 0x800,
        SheetMetal = 0x1000,
        MidsurfaceFaceThickness = 0x2000,
        EdgesWithMeshControl = 0x4000,
        FacesWithMeshSizeControl = 0x8000,
        BodiesWithMeshControl = 0x10000,
        Beams = 0x20000,
        FacesWithMeshStyleControl = 0x40000,
        BodiesMeshState = 0x80000,
        FacesWithMeshBoundaryLayersControl = 0x100000,
        FacesWithMatchControl = 0x200000,
        /// <summary>
        /// -1 sets every bit, including bits no category uses, so HasFlag(All) holds only for All
        /// itself and ORing every named category gives 0x3FFFFF, not All.
        /// </summary>
        All = -1
    }
}
