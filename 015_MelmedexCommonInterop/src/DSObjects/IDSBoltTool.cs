/*
 * Declares a COM interface for a bolt-related object whose scope is a set of ids held in native
 * list wrappers, plus a way to notify registered dependents. List results are not returned;
 * instead, the caller passes an IDSListWrapper that the native side fills or reads. Dependents are
 * identified by uint ids. They are registered and unregistered, sent a message through
 * postMessageToDependents, and queried one at a time through getMessage.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("731c2a57-42cf-46d9-bed5-79d6a7ee4c0f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBoltTool
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pVal, ref uint error);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopingMethod(ref Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType pVal);

        /// <summary>
        /// The wrapper is passed as an interface pointer to be filled, so the caller creates it
        /// before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopingBoltList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper relativeIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void postMessageToDependents(uint iMessage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMessage(uint IdDependent, ref uint iMessage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void registerDependent(uint IdDependent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void unregisterDependent(uint IdDependent);

        /// <summary>
        /// The original ids come first and the replacement ids second; swapping the arguments would
        /// map the ids the other way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void replaceScopingBoltIds([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper original, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper replacement);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void scopeToAllBolts();

        /// <summary>
        /// returnZeroIfNoScoped is a single-byte flag passed by value alongside the list to fill.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopedPrototypeList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper dsidList, sbyte returnZeroIfNoScoped);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopedSurfaceList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void applyDefaultScoping();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void relinkGeometry([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper fullTopoIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setScopingType(Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType scopingType);

    }
}
