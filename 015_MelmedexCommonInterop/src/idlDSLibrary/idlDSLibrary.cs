/*
 * Declares DSRefType, the 12-byte DSRefData record that pairs two uint ids with one DSRefType, and
 * the IDSListType enum. It also declares a COM interface that reports a list's IDSListType and
 * size through out parameters, and the two-uint _sObjectId. DSRefType mixes bit values with counts
 * and aliases, so several names share one number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.idlDSLibrary
{

    public enum DSRefType
    {
        /// <summary>
        /// The counts share the value space: kDsRefComplexCount equals kDSRefPartId (4), and
        /// kDSRefBody equals kDSRefBRep (1). Enum.GetName on such a value may return either name.
        /// kDSRefEnumCount is 34 + 4 = 38.
        /// </summary>
        kDsRefSimpleCount = 34,
		kDsRefComplexCount = 4,
		kDSRefEnumCount = 38,
        kDSRefUnknown = 0,
        kDSRefBody = 1,
		kDSRefBRep = 1,
		kDSRefParametric = 2,
		kDSRefPartId = 4,
        kDSRefVertex = 8,
        kDSRefAsmId = 16,
        kDSRefFace = 32,
        kDSRefPlane = 64,
        kDSRefCylinder = 128,
        kDSRefCone = 256,
        kDSRefSphere = 512,
        kDSRefTorus = 1024,
        kDSRefNurb = 2048,
        kDSRefRightCyl = 4096,
        kDSRefFacetSurf = 8192,
        kDSRefEdge = 16384,
        kDSRefLine = 32768,
        kDSRefCircle = 65536,
        kDSRefEllipse = 131072,
        kDSRefCurve = 262144,
        kDSRefSpline = 524288,
        kDSRefVolume = 1048576,
        kDSRefSheet = 2097152,
        kDSRefRefPoint = 4194304,
        kDSRefRefAxis = 8388608,
        kDSRefRefPlane = 16777216,
        kDSRefWire = 33554432,
        kDSRefNode = 67108864,
        kDSRefElement = 134217728,
        /// <summary>
        /// This member is not a single bit: it is kDSRefElement (134217728) plus kDSRefEdge
        /// (16384). So (v &amp; kDSRefElementEdge) != 0 is also true for a plain kDSRefEdge.
        /// </summary>
        kDSRefElementEdge = 134234112,
        kDSRefParameter = 268435456,
        kDSRefComponent = 272629760,
		kDSRefCrack = 276824064,
		kDSRefCoordinateSystem = 536870912,
		kDSRefMeshConfiguration = 1073741824,
        kDSRefElementFace = 805306368,
		kDSRefVertexRegionMesh = 1073742848,
		kDSRefFaceRegionMesh = 1073743872,
		kDSRefEdgeRegionMesh = 1610612736,
		kDSRefBodyRegionMesh = 1073750016,
		kDSRefInvalid = int.MaxValue,
		// The mesh quality panel's spellings of the body and face reference types.
		kDSTypeBody = kDSRefBody,
		kDSTypeFace = kDSRefFace
    };

    public struct DSRefData
    {
        public uint m_id;
        public DSRefType m_type;
        public uint m_secondaryId;
    }

    public enum IDSListType
    {
        kDSIdList = 0,
        kDSReferenceList = 1,
        kDSTopoIdList = 2,
        kDSFullTopoIdList = 3,
        kDSParameterizedList = 4,
        kWBHitDetectRecordList = 5,
        kWBReferenceList = 6
    };

    [ComImport, Guid("40fd3d77-261f-4dda-8189-d8730f0c6bd1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSListWrapper
    {
        /// <summary>
        /// Both methods return through an out parameter, and their declaration order is their
        /// vtable slot order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Type(out IDSListType pType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DataSize(out uint pSize);
    }
    public struct _sObjectId
    {
        public uint m_ObjId;
        public uint m_RowIdx;
    }
}
