/*
 * Declares a COM interface for a physics region. It covers reading and writing suppression,
 * selecting all bodies and checking for invalid bodies. It also lists morph body ids into a
 * caller-supplied list wrapper and reads the physics type.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("e9475a52-6fb5-44d8-bf7b-b68f15a942d5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPhysicsRegion
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGeometrySelectionAllBodies();

        /// <summary>
        /// The result is a plain bool, marshalled as VARIANT_BOOL by default, unlike the sbyte
        /// suppression flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoesPhysicsRegionHaveInvalidBodies(ref bool vbVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMorphBodyRefIds([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper idlist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPhysicsType(ref DSObjectTypes.DSPhysicsType pVal);
    }
}
