/*
 * Exposes a native nodal rotation's settings over COM: component selection and local coordinate
 * system ids, a suppressed flag, how its geometry is defined, and a dispatch object for its
 * representation. Getters write into ref parameters, which the caller must supply as variables,
 * while setters take plain values. The flag is a one-byte signed char rather than a bool. Any
 * failing HRESULT becomes an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    #pragma warning disable 1591

    [Guid("e9bbcdfe-9638-4a2f-8b78-2c4c13fb9404")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSNodalRotation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint /* unsigned int */ ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setComponentSelection(uint /* unsigned int */ ComponentSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(
            sbyte /* signed char */ bIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(
            ref sbyte /* signed char */ pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLocalCoordinates(ref uint /* unsigned int */ localCSYS);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setLocalCoordinates(uint /* unsigned int */ localCSYS);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy(
            ref DSGeometryDefineByType peGeometryDefineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGeometryDefineBy(
            DSGeometryDefineByType peGeometryDefineBy);

        /// <summary>
        /// The caller's object is also sent in because the parameter is ref. Afterwards the
        /// variable holds the wrapper for whatever dispatch pointer the native side stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodalRotationRep(
            [MarshalAs(UnmanagedType.IDispatch)] ref object ppNodalRotationRep);
    } // IDSNodalRotation

}
#pragma warning restore 1591
