/*
 * Declares value types for passing selection options and picked mesh nodes, elements and element
 * faces across an interop boundary. Each array in the structs is marshaled inline with a fixed
 * length, so the native layout has a set size.
 */
using System;

namespace Melmedex.Common.Interop.DSSelect
{
    public enum eSelectInfo
    {
        eSelectionBothSides,
        eSelectInfoProblematicGeometry,
        eSelectionIgnoreHiddenEntities,
        eSelectionLineBodyThickness,
        /// <summary>
        /// With implicit numbering from zero, this last member equals 4, the number of members
        /// declared before it.
        /// </summary>
        eSelectInfoCount,
    }

    public enum eDrawFace
    {
        eFrontOrient = 0x1,
        eBackOrient = 0x2,
        /// <summary>
        /// Combines both flag bits, so its value is 1 | 2 = 3.
        /// </summary>
        eBothOrient = eFrontOrient | eBackOrient,
    }

    public struct MeshNodeInfo_
    {
        public uint selFilter;

        public uint uiBodyId;
        public uint uiNodeId;
        public uint uiProtoId;
        public uint uiNodeIdx;

        /// <summary>
        /// Marshaled inline as exactly three doubles rather than as a pointer.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] nodePos;
    }

    public struct MeshElementInfo_
    {
        public uint selFilter;

        public uint uiBodyId;
        public uint uiElementId;
        public uint uiElementType;
        public uint uiProtoId;
        public uint nodeCnt;

        public int iSpecAttrib;

        /// <summary>
        /// Marshaled inline as 98 UInt32 values, so the native size does not vary with nodeCnt.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 98)]
        public UInt32[] nodeIds;
    }

    public struct MeshElementFaceInfo_
    {
        public UInt32 selFilter;

        public UInt32 uiBodyId;
        public UInt32 uiElementId;
        public UInt32 uiElementType;
        public UInt32 uiProtoId;

        public UInt32 trueFaceIdx;
        public UInt32 nodeCnt;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 20)]
        public UInt32[] nodeIds;
    }

} // end namespace Melmedex.Common.Interop.DSSelect
