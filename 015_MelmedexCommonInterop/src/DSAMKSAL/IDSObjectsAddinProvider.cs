/*
 * Declares an instance registry keyed by a uint class id and a uint object id. hasClass answers
 * through an out bool, createInstance and removeInstance act on one id pair, getInstance returns
 * the instance as raw IUnknown, and removeAllInstances takes no ids.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("3ecd0a2b-85ca-40e2-8cb5-fc4c882f56af")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjectsAddinProvider
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void hasClass([In] uint iClassId, out bool pbHasClass);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void createInstance([In] uint iClassId, [In] uint iObjectId);

        /// <summary>
        /// The out object is an RCW around the returned IUnknown. Casting it to a specific
        /// interface issues a QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInstance([In] uint iClassId, [In] uint iObjectId, [MarshalAs(UnmanagedType.IUnknown)] out object piObjAddinUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeInstance([In] uint iClassId, [In] uint iObjectId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void removeAllInstances();
    }
}
