/*
 * Declares a dual COM interface that lets managed code read and set properties and call methods on
 * an object provided by a COM server. Because of ComImport, the CLR supplies no implementation; a
 * caller gets one by casting a COM object's runtime callable wrapper to this interface, which
 * queries the server for the GUID below. Every member carries a DispId for late-bound IDispatch
 * calls, while early-bound calls go through vtable slots taken from declaration order. No member
 * uses PreserveSig, so a failing HRESULT from the server surfaces as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// The GUID must equal the interface ID the server registers; a mismatch makes the cast fail
    /// with InvalidCastException. Because the interface is dual, inserting, removing or reordering
    /// members shifts every later vtable slot and sends early-bound calls to the wrong native
    /// method, even though late-bound calls by DispId would still work.
    /// </summary>
    [ComImport]
    [Guid("afdd3af8-cf92-45fe-a28f-ced8cac3eb3e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWACurrent
    {
        /// <summary>
        /// The DispId on a property and on its accessors must match the server's value. DispIds
        /// here are not sequential and do not follow declaration order, so a new member needs its
        /// own unused number rather than the next in line. A uint marshals as an unsigned 32-bit
        /// value.
        /// </summary>
        [DispId(11)]
        uint ID { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(12)]
        KAQWAClassID Class { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A returned BSTR is converted to a managed string and the native copy is freed by the
        /// marshaler; the setter's string is passed as a BSTR, the default for strings on COM
        /// interfaces.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// On COM interfaces a bool marshals by default as VARIANT_BOOL, a 16-bit value, rather
        /// than as a 4-byte Win32 BOOL.
        /// </summary>
        [DispId(24)]
        bool IsPropagated { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(25)]
        bool IsLinked { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(23)]
        string LinkedItemName { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        string NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        string Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(13)]
        string Image { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(14)]
        string SelectedImage { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        int ChildrenCount { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        string Visibility { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The object passed as pDisp must expose IDispatch, or marshaling the call fails before it
        /// reaches the server; dispid travels as a plain 32-bit integer.
        /// </summary>
        [DispId(19)]
        void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Enum-typed members marshal as their underlying integer, so each enum member's numeric
        /// value must match the server's numbering.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(20)]
        KAQWAIconState UptoDateState { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(21)]
        bool IsAnalysisSpecific { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(22)]
        bool IsHiddenFromTree { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Declared as an ordinary method with an argument, so callers invoke it with method
        /// syntax; the returned BSTR is converted the same way as the string properties above.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(9)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// UnmanagedType.Struct on an object return means the server returns a VARIANT, which the
        /// marshaler unwraps into the matching managed value or a wrapper for an interface pointer,
        /// so callers must check or cast the result.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// Both arguments are marshaled as IUnknown pointers, so each must be a COM object or a
        /// COM-visible managed object; the same signature is shared by every table handler below.
        /// </summary>
        [DispId(101)]
        void OnAfterTableEdit([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        [DispId(112)]
        void OnBeforeTablePaste([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        [DispId(109)]
        void OnAfterTablePaste([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        [DispId(110)]
        void OnTableGotFocus([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        [DispId(111)]
        void OnTableLostFocus([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        [DispId(113)]
        void OnBeforeTableDelete([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        [DispId(114)]
        void OnAfterTableDelete([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        [DispId(102)]
        void SetupTable();

        [DispId(103)]
        void CloseTable();

        [DispId(116)]
        KAQWALengthUnit ImportCSVLengthUnit { [DispId(116), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(116), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(117)]
        KAQWARotationUnit ImportCSVRotationUnit { [DispId(117), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(117), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(118)]
        bool IsDIMImported { [DispId(118), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(118), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(119)]
        bool IsNDMImported { [DispId(119), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(119), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(115)]
        string ImportCSVFileName { [DispId(115), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(115), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(128)]
        string ExportCSVFileName { [DispId(128), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(128), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(129)]
        KAQWACurrentWaterDepthDef WaterDepthDef { [DispId(129), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(129), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Double members pass 8-byte floating-point values straight through with no conversion on
        /// either side.
        /// </summary>
        [DispId(130)]
        double WaterDepth { [DispId(130), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(130), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(104)]
        KAQWACurrentType Type { [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(105)]
        double Speed { [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(106)]
        double Direction { [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(121)]
        double TidalSpeed { [DispId(121), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(121), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(122)]
        double WindSpeed { [DispId(122), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(122), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(123)]
        double WindRefHt { [DispId(123), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(123), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(124)]
        double WindKFactor { [DispId(124), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(124), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(125)]
        double TidalDirection { [DispId(125), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(125), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(126)]
        double WindDirection { [DispId(126), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(126), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(127)]
        double TidalExponent { [DispId(127), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(127), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Like SetupTable and CloseTable, this takes no arguments and returns nothing, so any
        /// failure reaches the caller only as an exception raised from the HRESULT.
        /// </summary>
        [DispId(107)]
        void StateCheck();

        [DispId(108)]
        void StateCheckOnce();
    }
}
