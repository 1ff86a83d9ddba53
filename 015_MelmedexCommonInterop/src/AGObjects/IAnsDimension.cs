/*
 * Declares a COM view of one dimension: a settable name and value, a read-only type string, the
 * edges it refers to and their count, a sequence number, and two settable flags. Each property
 * access is a separate native call, so reading NumEdges and then Edges makes two calls.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A62B886E-E005-4430-AEB3-E86EE3CA9BBF"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDimension
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        double DimValue { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Type here is a BSTR string, unlike the enum Type on cross-section items, so checks
        /// against it are string comparisons.
        /// </summary>
        [DispId(3)]
        string Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        int NumEdges { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5)]
        IAnsEdges Edges { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// SeqNumber is a read-only uint, so it cannot be assigned through this interface and must
        /// be held as a uint or cast.
        /// </summary>
        [DispId(6)]
        uint SeqNumber { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The two flags use the melvirenYN type rather than bool, so they are assigned its members and
        /// not true or false.
        /// </summary>
        [DispId(7)]
        melvirenYN DimRefFlag { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(8)]
        melvirenYN DimPosUpdate { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
