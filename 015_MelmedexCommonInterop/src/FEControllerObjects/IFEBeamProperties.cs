/*
 * Declares the managed view of a COM dual interface for beam property records, so .NET code can
 * read and write them through a runtime-callable wrapper without a managed implementation. Scalar
 * values such as Id, NumCrossSections, SectionPropId, MelmedexEtype and OrigId are plain
 * properties. Values kept per cross section are get_/set_ method pairs that take an lSection
 * index. BeamSection links the record to an IFEBeamSection object, and Copy and get_IsEqualTo each
 * take a second IFEBeamProperties. Storage, validation and comparison all happen in the COM
 * server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// The Guid must match the interface ID the COM server exposes, because the runtime passes it
    /// to QueryInterface when a COM object is cast to this type. If it changes, those casts fail
    /// with InvalidCastException.
    /// </summary>
    [Guid("06a0fa92-5a89-48b2-af63-4cb0c0c4892e")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEBeamProperties
    {
        /// <summary>
        /// Each accessor repeats the property's DispId, so get and set map to the propget and
        /// propput of one dispatch member.
        /// </summary>
        [DispIdAttribute(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(1)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(1)][param: In] set; }

        [DispIdAttribute(2)]
        int NumCrossSections { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(2)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(2)][param: In] set; }

        /// <summary>
        /// C# cannot declare a named property with a parameter, so each indexed value is split into
        /// get_ and set_ methods that share one DispId and form one dispatch property indexed by
        /// lSection. Nothing on this side checks lSection. Because PreserveSig is not set, a
        /// failure HRESULT from the server surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        double get_Position(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void set_Position(int lSection, [In] double dPosition);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        double get_Area(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void set_Area(int lSection, [In] double dArea);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        double get_TorsionalConstant([In] int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void set_TorsionalConstant([In] int lSection, [In] double dTorsionalConstant);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        double get_NSM(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void set_NSM(int lSection, [In] double dNSM);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        double get_Izz(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void set_Izz(int lSection, [In] double dIzz);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        double get_Iyy(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void set_Iyy(int lSection, [In] double dIyy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        double get_Iyz(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void set_Iyz(int lSection, [In] double dIyz);

        /// <summary>
        /// Although it is named like a getter, it takes the other object as an argument, and the
        /// server decides equality. A bool returned through a COM interface marshals as
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEBeamProperties pIFEBeamProperties);

        [DispIdAttribute(11)]
        int SectionPropId { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(11)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(11)][param: In] set; }

        /// <summary>
        /// The section crosses as a COM interface pointer in both directions, so the getter hands
        /// back a runtime-callable wrapper for the server's object.
        /// </summary>
        [DispIdAttribute(12)]
        IFEBeamSection BeamSection { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(12)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(12)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispIdAttribute(13)]
        int MelmedexEtype { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(13)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(13)][param: In] set; }

        [DispIdAttribute(14)]
        int OrigId { [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(14)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispIdAttribute(14)][param: In] set; }

        /// <summary>
        /// Copy takes the source object and the vbCopyOffsets flag, both as inputs, and the server
        /// decides which fields it transfers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)] IFEBeamProperties pIFEBeamProperties, [In] bool vbCopyOffsets);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        double get_CGy(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        void set_CGy(int lSection, [In] double dCGy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        double get_CGz(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        void set_CGz(int lSection, [In] double dCGz);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        double get_SHy(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        void set_SHy(int lSection, [In] double dSHy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        double get_SHz(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        void set_SHz(int lSection, [In] double dSHz);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        double get_WarpingConstant([In] int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        void set_WarpingConstant([In] int lSection, [In] double dWarpingConstant);

        /// <summary>
        /// The _eLineBodyModelType enum crosses COM as its underlying integer, so its member values
        /// must stay in step with the server's enumeration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        _eLineBodyModelType get_LineBodyModelType([In] int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        void set_LineBodyModelType([In] int lSection, [In] _eLineBodyModelType eLineBodyModelType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        double get_Txy(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        void set_Txy(int lSection, [In] double dTxy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        double get_Txz(int lSection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        void set_Txz(int lSection, [In] double dTxz);
    }
}
