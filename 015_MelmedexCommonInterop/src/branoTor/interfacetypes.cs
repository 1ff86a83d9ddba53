/*
 * Declares two dual COM interfaces that managed code uses to drive objects implemented in an
 * unmanaged component. ComImport plus the Guid tells the runtime to treat each interface as an
 * existing COM interface with that identifier, so casting a runtime callable wrapper to it
 * triggers a QueryInterface. Every member is InternalCall, so the runtime routes each call to the
 * COM object instead of running a managed body. Because the interfaces are dual, early-bound calls
 * go through vtable slots in declaration order, and late-bound calls go through the DispId values,
 * so both must match the component's type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.branoTor
{
    /// <summary>
    /// The runtime passes this Guid to QueryInterface; if the object does not answer to it, casting
    /// to this interface throws InvalidCastException.
    /// </summary>
    [ComImport]
    [Guid("93578dac-e425-4f03-b0c9-b35df2dcd3d0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFClientBMCADImport
    {
        /// <summary>
        /// Each property accessor takes its own vtable slot, with get before set, so reordering
        /// accessors or members shifts every later slot. Strings cross as BSTR, and the setter's
        /// [In] sends the value to the object only.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: MarshalAs(UnmanagedType.BStr)][param: In]set; }
        [DispId(2)]
        int CADDataType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param: In]set; }
        [DispId(3)]
        string OutputFileName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][param: MarshalAs(UnmanagedType.BStr)][param: In]set; }
        /// <summary>
        /// This getter-only property occupies a single slot, so adding a setter would move every
        /// member after it.
        /// </summary>
        [DispId(4)]
        string FlowPathSelection { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][return: MarshalAs(UnmanagedType.BStr)]get; }
        [DispId(5)]
        int IsIndependentLayerDef { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)][param: In]set; }
        [DispId(6)]
        string BladeRowName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)][param: MarshalAs(UnmanagedType.BStr)][param: In]set; }
        [DispId(7)]
        int IsMainBlade { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)][param: In]set; }
        [DispId(8)]
        int NumBladeSet { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)][param: In]set; }
        [DispId(9)]
        string BladeSurfaces { [MethodImpl(MethodImplOptions.InternalCall)][DispId(9)][return: MarshalAs(UnmanagedType.BStr)]get; }
        /// <summary>
        /// A bool without MarshalAs is marshaled as VARIANT_BOOL in COM interop, not as a 4-byte
        /// Win32 BOOL.
        /// </summary>
        [DispId(10)]
        bool OutputCmbConversion { [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)][param: In]set; }
        /// <summary>
        /// uint crosses as an unsigned 32-bit value, so values above int.MaxValue stay positive
        /// here.
        /// </summary>
        [DispId(100)]
        uint BaseObjSeqNum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(100)]get; }
        [DispId(101)]
        int FeatureType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(101)]get; }
        /// <summary>
        /// The returned IDispatch pointer is wrapped in a runtime callable wrapper, so callers
        /// either late-bind on it or cast it to a known interface.
        /// </summary>
        [DispId(102)]
        object Host { [MethodImpl(MethodImplOptions.InternalCall)][DispId(102)][return: MarshalAs(UnmanagedType.IDispatch)]get; }
        [DispId(201)]
        string DefaultDir { [MethodImpl(MethodImplOptions.InternalCall)][DispId(201)][return: MarshalAs(UnmanagedType.BStr)]get; }
        [DispId(202)]
        int IndependentLayerDefNum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(202)]get; }
        /// <summary>
        /// This member is a method rather than an indexed property, so callers pass nLayerIndex
        /// explicitly. The result is wrapped as an IDispatch object in the same way as Host.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetIndependentLayerDef([In] int nLayerIndex);
        [DispId(204)]
        object LEDetails { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(204)]get; }
        [DispId(205)]
        object TEDetails { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(205)]get; }
        /// <summary>
        /// Unlike the bool properties, this is a one-way method call, and its bool argument is
        /// marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        void TurnSelectedSurfaceOnOff([In] bool v);
        [DispId(207)]
        bool ShowAdvProp { [MethodImpl(MethodImplOptions.InternalCall)][DispId(207)]get; }
        [DispId(208)]
        object AdvancePropertiesDetails { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(208)]get; }
        [DispId(209)]
        int LayerFittingNum { [MethodImpl(MethodImplOptions.InternalCall)][DispId(209)]get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object LayerFittingDetails([In] int nLayerIndex);
        /// <summary>
        /// double crosses unchanged as an 8-byte floating-point value in both directions.
        /// </summary>
        [DispId(212)]
        double SuggestedTolerance { [MethodImpl(MethodImplOptions.InternalCall)][DispId(212)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(212)][param: In]set; }
        [DispId(213)]
        object OutputCmbConvDetails { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(213)]get; }
        [DispId(301)]
        int LayerCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(301)]get; }
        /// <summary>
        /// The result is a plain int rather than a bool, so callers receive whatever integer the
        /// object returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(302)]
        int IsLayerDeletable([In] int nLayerID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(303)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetLayerType([In] int LayerID);
    }

    /// <summary>
    /// This interface has its own identifier. It reuses DispIds 1, 101 and 102 for Name,
    /// FeatureType and Host, which works because DispIds only need to be unique within one
    /// interface.
    /// </summary>
    [ComImport]
    [Guid("87e23229-cf9e-4eec-a397-78a00edb953c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFClientBMCamThkDef
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: MarshalAs(UnmanagedType.BStr)][param: In]set; }
        [DispId(2)]
        string FlowPath { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][return: MarshalAs(UnmanagedType.BStr)]get; }
        [DispId(3)]
        string LayerReference { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][return: MarshalAs(UnmanagedType.BStr)]get; }
        [DispId(4)]
        int LayerNumber { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][param: In]set; }
        [DispId(101)]
        int FeatureType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(101)]get; }
        [DispId(102)]
        object Host { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)][DispId(102)]get; }
        /// <summary>
        /// These getters are declared as methods rather than properties, so late-bound callers must
        /// invoke them as methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetCamberline();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetThickness();
        /// <summary>
        /// All six ids are passed by value as 32-bit integers, and the matching parameter point
        /// comes back as an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetParaPtByID([In] int nAngPtID, [In] int nThkPtID, [In] int nAngPtIDX, [In] int nAngPtIDY, [In] int nThkPtIDX, [In] int nThkPtIDY);
        /// <summary>
        /// ref passes a pointer to the object, but [In] limits marshaling to the inbound direction.
        /// Because bool is converted to VARIANT_BOOL, a value written by the object is not copied
        /// back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        void RemoveParaPt([In, MarshalAs(UnmanagedType.IDispatch)] object pParaPt, [In] ref bool vIsAngDef);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(301)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetFlowPath();
        /// <summary>
        /// Here the flow path is exchanged as an IDispatch object, separate from the string-valued
        /// FlowPath property under DispId 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(302)]
        void PutFlowPath([In, MarshalAs(UnmanagedType.IDispatch)] object v);
        /// <summary>
        /// MarshalAs(Struct) on object marshals vFea as a VARIANT, and ref passes a VARIANT
        /// pointer. As with RemoveParaPt, [In] means changes made by the object are not copied
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(303)]
        void SaveAngDataAs([In, MarshalAs(UnmanagedType.BStr)] string strFile, [In, MarshalAs(UnmanagedType.Struct)] ref object vFea, [In] int nType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(304)]
        void SaveThkDataAs([In, MarshalAs(UnmanagedType.BStr)] string strFile, [In, MarshalAs(UnmanagedType.Struct)] ref object vFea, [In] int nType);
        /// <summary>
        /// The read methods share the save methods' signature, with a BSTR file path, a VARIANT
        /// passed by reference and an int type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(305)]
        void ReadAngDataAs([In, MarshalAs(UnmanagedType.BStr)] string strFile, [In, MarshalAs(UnmanagedType.Struct)] ref object vFea, [In] int nType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(306)]
        void ReadThkDataAs([In, MarshalAs(UnmanagedType.BStr)] string strFile, [In, MarshalAs(UnmanagedType.Struct)] ref object vFea, [In] int nType);
    }
}
