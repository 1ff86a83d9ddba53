/*
 * Declares a dual COM collection of face element info records that callers count, clear, prune by
 * id, walk with reset, advance and validity calls, and read either as a FaceElementInfo value by
 * index or id or into caller-supplied memory. The ids come back as a separate IAnsMINTColl
 * interface.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Melmedex.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// Dual means the vtable holds IDispatch's four methods after IUnknown's three, then these
    /// members in declaration order; the runtime builds slots only from members declared here, so
    /// deriving from IBaseInfoColl adds none.
    /// </summary>
    [ComImport]
    [Guid("7eebc694-7929-4299-a0a6-49d9aea17f09")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    
    public interface IFaceElemInfoColl : Melmedex.Common.Interop.HydraMesh.IBaseInfoColl
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        ulong Count();  
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Remove([In] ulong id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void IterReset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void IterNext();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void IsIterValid(out int isValid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);
        /// <summary>
        /// The IntPtr is passed by value, so the native side writes through it into memory the
        /// caller already owns and sized; the marshaler neither allocates nor frees that memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10), EditorBrowsable(EditorBrowsableState.Never)]
        void InitInstance  ([In] ulong id, [Out] System.IntPtr ppElementInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void Insert([In] ref FaceElementInfo pElementInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12), EditorBrowsable(EditorBrowsableState.Never)]
        void ItemById      ([In] ulong id, [Out] System.IntPtr ppElementInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13), EditorBrowsable(EditorBrowsableState.Never)]
        void CurrentItem      ([Out] System.IntPtr ppElementInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14), EditorBrowsable(EditorBrowsableState.Never)]
        void ItemAtIndex   ([In] ulong index, [Out] System.IntPtr ppElementInfo);        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        FaceElementInfo InfoAtIndex   ([In] ulong index);        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        FaceElementInfo InfoById      ([In] ulong id);                
    }
}
