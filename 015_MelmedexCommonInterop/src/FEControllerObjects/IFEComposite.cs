/*
 * Declares the managed binding to a COM object that holds an id, scalar flags and offsets, and a
 * set of per-layer values, so .NET code can read and change them through a runtime callable
 * wrapper. Each member is a runtime-provided stub: the CLR forwards the call into the COM object,
 * which holds all of the state. Per-layer values are reached through get_/set_ method pairs keyed
 * by a layer index, alongside ordinary properties. InitComposite takes a layer count, while
 * NumLayers can only be read.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must equal the COM interface's IID, and because the type is ComImport, the
    /// declaration order of its members sets the vtable slots. Reordering, inserting or removing a
    /// member shifts every later slot and sends early-bound calls to the wrong method, while
    /// late-bound calls go by the DispId numbers instead.
    /// </summary>
    [Guid("BE46CCE8-144D-40B5-ABBB-9563544DFC99"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEComposite
    {
        /// <summary>
        /// [ID(1)]
        /// public int ID { get; set; }
        /// </summary>
        [DispId(1)]
        int Id { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(2)]
        /// public int ActiveLayer { get; set; }
        /// </summary>
        [DispId(2)]
        int ActiveLayer { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(3)]
        /// public int NumLayers { get; }
        /// </summary>
        [DispId(3)]
        int NumLayers { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// [ID(4)]
        /// public bool IsSymmetric { get; set; }
        /// </summary>
        [DispId(4)]
        bool IsSymmetric { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.VariantBool)] [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// C# cannot declare a named property with a parameter, so the indexed COM property with
        /// DispId 5 appears as a get_/set_ method pair that shares the id. The layer index is
        /// passed straight through, and any range check happens in the COM object.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_LayerMatId(int index);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_LayerMatId(int index, [In] uint newVal);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_LayerThickness(int index);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_LayerThickness(int index, [In] double newVal);

        /// <summary>
        /// This follows the same indexed-property pattern as the material id and thickness pairs,
        /// carrying one double per layer index.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_LayerOrientAngle(int index);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_LayerOrientAngle(int index, [In] double newVal);

        /// <summary>
        /// [ID(8)]
        /// public double NonStructuralMass { get; set; }
        /// </summary>
        [DispId(8)]
        double NonStructuralMass { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.R8)] [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(9)]
        /// public double Offset { get; set; }
        /// </summary>
        [DispId(9)]
        double Offset { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.R8)] [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// This is a method rather than a property because it takes the other composite as an
        /// argument, which is marshalled as a COM interface pointer; the comparison itself is done
        /// by the COM object, not by managed code.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEComposite pComp);

        /// <summary>
        /// [ID(11)]
        /// public double GlobalAngle { get; set; }
        /// </summary>
        [DispId(11)]
        double GlobalAngle { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.R8)] [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// NumLayers has no setter in this interface, so this is the only member declared here that
        /// accepts a layer count.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitComposite([In] int numLayers);

        /// <summary>
        /// [ID(13)]
        /// public int origId { get; set; }
        /// </summary>
        [DispId(13)]
        int origId { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(14)]
        /// public eFEMShellOffsetType OffsetType { get; set; }
        /// </summary>
        [DispId(14)]
        _eFEMShellOffsetType OffsetType { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(15)]
        /// public bool IsShell { get; set; }
        /// </summary>
        [DispId(15)]
        bool IsShell { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.VariantBool)] [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
