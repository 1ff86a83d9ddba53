/*
 * Gives .NET code COM access to a native load group. It covers suppression, an automatic flag, a
 * winding-body query, read-only winding values such as turn count, coil current, phase angle,
 * area, resistance and length, and an external data identifier that can be unlinked. Every call is
 * forwarded by the runtime to the native object, and only suppression and the automatic flag have
 * setters.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;

    /// <summary>
    /// The GUID and declaration order fix the native vtable binding. Without PreserveSig, a failing
    /// HRESULT becomes an exception.
    /// </summary>
    [Guid("037a3738-ed3d-4e0f-aa78-b9750e20f085"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSLoadGroup
    {
        /// <summary>
        /// isSuppressed comes before setSuppressedState here, the reverse of IDSLoad, so the slot
        /// positions differ. Reordering them to match IDSLoad would break the binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState([In] sbyte bIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isOnWindingBody(ref sbyte pbIsOnWire);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setAutomatic([In] sbyte pbIsAuto);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getAutomatic(ref sbyte pbIsAuto);
        /// <summary>
        /// These winding getters each write one value through ref, as uint or double per the native
        /// signature, with no matching setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNumTurns(ref uint pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCoilCurrent(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getPhaseAngle(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSourceConductorType(ref uint pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSymmetryMultiplier(ref uint pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getConductingArea(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCoilResistanceTotal(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCoilLengthTotal(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getWindingPropertyType(ref uint pVal);
        /// <summary>
        /// Returns the identifier as a BSTR through the hidden return slot, converted to a .NET
        /// string. A failing HRESULT raises an exception instead of returning a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getExternalDataIdentifier();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveExternalLinkInfo();
    }
}
