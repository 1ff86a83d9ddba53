/*
 * Declares a COM interface for copying an object tree and for mapping ids between originals and
 * their copies in both directions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("7fbb63a8-9d09-402d-9997-00b554d0c9a4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSClone
    {
        /// <summary>
        /// All three ids are passed by ref, so the caller must supply an initialised variable for
        /// each, and the native side may write any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void copyTo(ref uint rootId, ref uint targetId, ref uint newRootId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOriginalObjectId(uint idClonedObject, ref uint idOriginalObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCloneObjectId(uint idOriginalObject, ref uint idClonedObject);
    }
}
