/*
 * Declares two COM interfaces that are bound only by vtable (InterfaceIsIUnknown). Each method's
 * slot is fixed by its place in the declaration, and the DispId attributes play no part in the
 * call. IAnsBlockingServer passes shared block names as BSTR strings and returns values through
 * ref int parameters. IICEMGATEWAY_DUMMY has two void methods whose parameters each name one of
 * this gateway's struct or enum types.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// With ref int, the caller's variable is passed by address and must be assigned before the
    /// call; GetProcessId and ConnectToBlockingShare write their results into it. Inserting,
    /// removing or reordering methods shifts the vtable slots, and calls then reach the wrong
    /// native method.
    /// </summary>
    [Guid("84ec85cd-a7d0-4f26-ad6b-9ee0a39cab7e")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsBlockingServer
    {
        // Summary:
        //     Retrieves the process ID of this server.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void GetProcessId(ref int pid);

        // Summary:
        //     Registers to the shared block with the given name.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void RegisterToBlockingShare([MarshalAs(UnmanagedType.BStr)] string sharedBlkName);

        // Summary:
        //     Removes the registration to the shared block with the given name.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveFromBlockingShare([MarshalAs(UnmanagedType.BStr)] string sharedBlkName);

        // Summary:
        //     Connects to a shared block given its name.
        //
        // Parameters:
        //   sharedBlkName:
        //     Shared Block Name
        //
        //   stat:
        //     get the status of the connection
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ConnectToBlockingShare([MarshalAs(UnmanagedType.BStr)] string sharedBlkName, ref int stat);
    }
    [Guid("1d819a26-aa32-4211-9398-d371bda107a3")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IICEMGATEWAY_DUMMY
    {
        /// <summary>
        /// These methods are also bound by position, so DUMMY_STRUCT_REFERENCES must stay in the
        /// first slot and DUMMY_ENUM_REFERENCES in the second. Parameter names are kept as they
        /// stand.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_STRUCT_REFERENCES(_sIcemHexaVertex _BIDL_NAME_0000, _sIcemHexaEdge _BIDL_NAME_0001, _sIcemEntityName _BIDL_NAME_0002, _sIcemHexaIdent _BIDL_NAME_0003, _sIcemHexaFace _BIDL_NAME_0004, _sIcemHexaFaceElement _BIDL_NAME_0005, _sIcemHexaBlock _BIDL_NAME_0006, _sIcemHexaSBlock _BIDL_NAME_0007, _sIcemHexaUBlock _BIDL_NAME_0008, _sIcemHexaEdgeCurve _BIDL_NAME_0009, _sIcemHexaCutPlane _BIDL_NAME_000a, _sIcemHexaElement _BIDL_NAME_000b, _sIcemHexaFacetMesh _BIDL_NAME_000c, _sIcemHexaMeshInfo _BIDL_NAME_000d, _sIcemHexaBlockingParams _BIDL_NAME_000e, _sIcemHexaMeshingFailureInfo _BIDL_NAME_000f, _sIcemHexaInflationParams _BIDL_NAME_0010, _sIcemHexaMeshParams _BIDL_NAME_0011, _sIcemHexaFaceElementArray _BIDL_NAME_0012);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(eIcemElemDim _BIDL_NAME_0000, eIcemElemMax _BIDL_NAME_0001, eIGElemTypes _BIDL_NAME_0002, eIGTopoType _BIDL_NAME_0003, eIcemHexaFaceType _BIDL_NAME_0004, eIcemHexaEdgeCurveType _BIDL_NAME_0005, eIcemHexaEdgeShapeType _BIDL_NAME_0006, eAnsBlockServerType _BIDL_NAME_0007, eIcemElementChunk _BIDL_NAME_0008, eIcemHexaQualityType _BIDL_NAME_0009, eIcemHexaMeshedState _BIDL_NAME_000a, eIcemHexaMeshingMode _BIDL_NAME_000b);
    }
}
