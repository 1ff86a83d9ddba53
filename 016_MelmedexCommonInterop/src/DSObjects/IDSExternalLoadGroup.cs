/*
 * Declares the managed view of a native COM interface for a group of external loads, reached
 * through IUnknown by its GUID. It covers which load types the group allows, its suppression
 * state, the source transfer and result file paths, copying members from another group, and
 * refresh notifications. Methods map to vtable slots in declaration order, and a failing HRESULT
 * surfaces as an exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("140c0619-a1ac-495c-9ecc-e33d4accd665")]
  [ComImport]
  public interface IDSExternalLoadGroup
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsExternalLoadTypeAllowed(DSExternalLoadType eExternalLoadType, ref bool pvbAllow);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSuppressedState(sbyte bIsSuppressed);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isSuppressed(ref sbyte pbIsSuppressed);

    /// <summary>
    /// The getter takes the BSTR by ref, so the marshaler converts and releases the returned
    /// string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSourceTransferFile([MarshalAs(UnmanagedType.BStr)] ref string pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSourceTransferFile([MarshalAs(UnmanagedType.BStr)] string newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSourceResultFile([MarshalAs(UnmanagedType.BStr)] ref string pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSourceResultFile([MarshalAs(UnmanagedType.BStr)] string newVal);

    /// <summary>
    /// The source group is named by an unsigned id rather than an interface reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void copyMembers(uint idExternalLoadGroup);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateOnLoadStepChange();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateOnSolveChange();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateAfterResumeDatabase();
  }
}
