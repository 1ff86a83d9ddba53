/*
 * A COM interface for a displacement constraint, called through IUnknown vtable slots: a BSTR
 * Scoping string that can be read and written, three per-component boolean queries, a query that
 * returns an ICAEBCConstraints object, and a spatial-dependence flag. Calls bind by slot position,
 * so these members must stay in this order.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("01108360-f428-46f1-b355-759bb0f30973")]
    public interface ICAEDisplacementConstraint
    {
        [DispId(2)]
        string Scoping { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(2)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Each bool result crosses COM as a two-byte VARIANT_BOOL, the interop default for bool. A
        /// failing HRESULT is raised as an exception and is never returned as false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool isComponentXConstantZero();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool isComponentYConstantZero();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool isComponentZConstantZero();

        /// <summary>
        /// The returned interface pointer is wrapped for managed use, and a null pointer comes back
        /// as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEBCConstraints getConstraints();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool isSpatiallyDependent();
    }
}
