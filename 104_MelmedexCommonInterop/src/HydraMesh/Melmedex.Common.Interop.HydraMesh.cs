/*
 * Defines the value types passed across the interop boundary for mesh data: enums for region
 * kinds, volume element kinds and a y-axis option, plus two sequential-layout structs.
 * VolElementInfo describes one element by ID, type and topology reference, and holds its node and
 * attached-face ID lists as COM interface collections. VolumeMeshInfo holds unsigned 64-bit
 * element counts. Every enum value is given explicitly, so it maps to a fixed integer.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop.Core;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.HydraMesh
{

#region RegionTypeEnum
    /// <summary>
    /// Each member's value is fixed explicitly, so renumbering a member changes which integer it
    /// maps to.
    /// </summary>
    public enum RegionTypeEnum
    {
        REGION_TYPE_UNDEFINED = 0,
        REGION_TYPE_ASSEMBLY = 1,
        REGION_TYPE_PART = 2,
        REGION_TYPE_PRINCIPAL_SOLID = 3,
        REGION_TYPE_PRINCIPAL_SHEET = 4,
        REGION_TYPE_PRINCIPAL_WIRE = 5,
        REGION_TYPE_PRINCIPAL_USERDEF = 6,
        REGION_TYPE_FACE = 7,
        REGION_TYPE_EDGE = 8,
        REGION_TYPE_POINT = 9,
        REGION_TYPE_PRIME = 10,
        REGION_TYPE_USER_DEFINED = 11,
        REGION_TYPE_INDEPENDENT = 12,
        REGION_TYPE_INDEPENDENT_ASSEMBLY = 13,
        REGION_TYPE_PRINCIPAL_AXISYMMETRY = 14
    }
#endregion

#region VolElemTypeEnum
    public enum VolElemTypeEnum
    {
        VOL_ELEM_UNDEFINED = 0,
        VOL_ELEM_TET_4 = 1,
        VOL_ELEM_TET_10 = 2,
        VOL_ELEM_HEX_8 = 3,
        VOL_ELEM_HEX_20 = 4,
        VOL_ELEM_WEDGE_6 = 5,
        VOL_ELEM_WEDGE_15 = 6,
        VOL_ELEM_PYRAMID_5 = 7,
        VOL_ELEM_PYRAMID_13 = 8,
        VOL_ELEM_POLYHEDRA = 9,
        /// <summary>
        /// Values from 100 upward sit apart from the single-element codes 0 to 9, so the two ranges
        /// never overlap.
        /// </summary>
        VOL_ELEM_ALL = 100,
        VOL_ELEM_TET = 101,
        VOL_ELEM_HEX = 102,
        VOL_ELEM_WEDGE = 103,
        VOL_ELEM_PYRAMID = 104,
        VOL_ELEM_LINEAR = 105,
        VOL_ELEM_HIGH_ORD = 106
    }
#endregion

#region VolElementInfo
    /// <summary>
    /// Sequential layout makes field order the marshaled order, so fields must not be reordered or
    /// retyped.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VolElementInfo
    {
        /* Element ID */
        public UInt64 _ElemId;

        /* ID List of the element's nodes */
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _IdList;

        /* Topology data */
        public Melmedex.Common.Interop.idlDSLibrary.DSRefData _TopologyId;

        /* Element Type */
        public VolElemTypeEnum _ElementType;

        /* ID List of attached faces */
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _AttFaceIdList;

        /* Does the Element contain a shared node */
        public Int32 _HasSharedNode;
    }
#endregion

#region VolumeMeshInfo
    /// <summary>
    /// Field order fixes the marshaled layout, and each count is unsigned 64-bit, so no count can
    /// be negative.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VolumeMeshInfo
    {
        public UInt64 _NumElements;
        public UInt64 _NumPolyhedral;
        public UInt64 _NumTet10;
        public UInt64 _NumHex20;
        public UInt64 _NumWedge15;
        public UInt64 _NumPyramid13;
        public UInt64 _NumTet4;
        public UInt64 _NumHex8;
        public UInt64 _NumWedge6;
        public UInt64 _NumPyramid5;
    }
#endregion

#region ENUMS
    /// <summary>
    /// There is no zero member, so a default-initialized value of this enum matches neither option.
    /// </summary>
    public enum YAxisOptionEnum
    {
        YAXIS_OPT_PERCENT_VOL = 1,
        YAXIS_OPT_NUM_ELEMENTS = 2
    }
#endregion
}
