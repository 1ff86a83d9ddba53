/*
 * Defines a dual COM helper that writes or reads a property on any IDispatch object, choosing the
 * property by its numeric DispId and passing the value as a VARIANT.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7b3426f8-0cad-4970-829b-fe55c10bf068"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDispHelper
    {
        /// <summary>
        /// pIDisp must expose IDispatch because it is marshaled as an IDispatch pointer, and
        /// lDispId selects the member to set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void PutProperty([MarshalAs(UnmanagedType.IDispatch), In] object pIDisp, [In] int lDispId, [In, MarshalAs(UnmanagedType.Struct)] object vntValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetProperty([MarshalAs(UnmanagedType.IDispatch), In] object pIDisp, [In] int lDispId);
    }
}
