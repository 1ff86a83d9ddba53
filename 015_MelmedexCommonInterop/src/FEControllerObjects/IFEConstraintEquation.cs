/*
 * Declares the managed binding to a COM constraint-equation object, whose per-term node, DOF and
 * coefficient values, along with further node and component values, are read and written through
 * indexed get_/set_ pairs. Scalar properties alongside them carry ids, type codes, a constant term
 * and a source string marshalled as a BSTR. Two initialisers take sizes, while the counts NumTerms
 * and NumUMs are read-only, so within this interface sizes change only through
 * InitConstraintEquation or InitRBE3. All data lives in the COM object, and the runtime forwards
 * each call to it.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// As with the other interfaces here, the GUID must match the COM IID, and member order fixes
    /// the vtable layout of this dual interface, so the members must stay in this exact sequence.
    /// </summary>
    [Guid("9F56EC17-1E55-4B53-A834-84F0E17CF9D7"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEConstraintEquation
    {
        /// <summary>
        /// [ID(1)]
        /// public int ID { get; set; }
        /// </summary>
        [DispId(1)]
        int Id { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(2)]
        /// public int Set { get; set; }
        /// </summary>
        [DispId(2)]
        int Set { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// numTerms lacks the [In] marker that other integer parameters carry, but [In] is already
        /// the default for a by-value int, so it marshals the same way.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitConstraintEquation(int numTerms);

        /// <summary>
        /// [ID(4)]
        /// public int NumTerms { get; }
        /// </summary>
        [DispId(4)]
        int NumTerms { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// This is a get_/set_ pair with one DispId, the C# form of a single indexed COM property.
        /// Values travel as unsigned 32-bit integers, so an unchecked cast of a negative int wraps
        /// to a large value; for example, -1 becomes 4294967295.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_NodeId(int index);
        /// <summary>
        /// The set_ half takes the index first and the new value last, matching the COM
        /// property-put convention in which the value is the final parameter.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_NodeId(int index, [In] uint newVal);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_DOF(int index);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_DOF(int index, [In] uint newVal);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_Coefficient(int index);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Coefficient(int index, [In] double newVal);

        /// <summary>
        /// [ID(8)]
        /// public int CEtype { get; set; }
        /// </summary>
        [DispId(8)]
        int CEtype { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(9)]
        /// public double ConstTerm { get; set; }
        /// </summary>
        [DispId(9)]
        double ConstTerm { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.R8)] [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(10)]
        /// public int WeightMethod { get; set; }
        /// </summary>
        [DispId(10)]
        int WeightMethod { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(11)]
        /// public uint MasterNode { get; set; }
        /// </summary>
        [DispId(11)]
        uint MasterNode { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.U4)] [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(12)]
        /// public int OrigId { get; set; }
        /// </summary>
        [DispId(12)]
        int OrigId { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.I4)] [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(13)]
        /// public uint RBE3RefDOF { get; set; }
        /// </summary>
        [DispId(13)]
        uint RBE3RefDOF { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.U4)] [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_RBE3numNodes(int index);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RBE3numNodes(int index, [In] uint newVal);

        /// <summary>
        /// InitRBE3 takes three sizes at once, while only NumTerms and NumUMs are readable as
        /// counts here. The three ints go to the COM object in this order, so swapping numNodes and
        /// numUM compiles but passes the wrong sizes.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitRBE3(int numTerms, int numNodes, int numUM);

        /// <summary>
        /// get_UMnodes and get_UMcomps are separate indexed properties with DispIds 16 and 17, each
        /// a get_/set_ pair of uint values keyed by an int index.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_UMnodes(int index);
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_UMnodes(int index, [In] uint newVal);

        [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_UMcomps(int index);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_UMcomps(int index, [In] uint newVal);

        /// <summary>
        /// [ID(18)]
        /// public string SourceType { get; set; }
        /// </summary>
        [DispId(18)]
        string SourceType { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }

        /// <summary>
        /// [ID(19)]
        /// public int NumUMs { get; }
        /// </summary>
        [DispId(19)]
        int NumUMs { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
