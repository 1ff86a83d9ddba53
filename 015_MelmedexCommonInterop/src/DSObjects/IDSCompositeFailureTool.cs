/*
 * Declares the managed view of a COM interface for reading composite failure criteria. Unlike the
 * result interfaces, most members return their value directly. A criterion is addressed by its id,
 * and each item within it by the pair of criterion id and property id, so callers usually get the
 * item count first and then query each item.
 */
namespace Melmedex.Common.Interop.DSObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The managed footprint of the COM interface 'IDSCompositeFailureTool'
  /// </summary>
  [Guid("E5BF5C6F-E2B3-4C9F-9E9C-F1AE6CD8A444")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport()]
  public interface IDSCompositeFailureTool
  {
    //
    // interface methods
    //

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.U4)]
    uint getCompositeFailureCriteriaSelection();

    /// <summary>
    /// The return value crosses as VARIANT_BOOL, and the marshaller converts it to a managed bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.VariantBool)]
    bool getCriteriaActive([MarshalAs(UnmanagedType.U4)] [In] uint idCriteria);

    /// <summary>
    /// The count is scoped to one criterion id, and the item calls below use that same id together
    /// with a property id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.U4)]
    uint getNumCriteriaItems([MarshalAs(UnmanagedType.U4)] [In] uint idCriteria);

    /// <summary>
    /// The returned BSTR is copied into a managed string and the native copy is freed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getCriteriaItemName([MarshalAs(UnmanagedType.U4)] [In] uint idCriteria,
                               [MarshalAs(UnmanagedType.U4)] [In] uint idProperty);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.VariantBool)]
    bool getCriteriaItemActive([MarshalAs(UnmanagedType.U4)] [In] uint idCriteria,
                               [MarshalAs(UnmanagedType.U4)] [In] uint idProperty);

    /// <summary>
    /// Errors come back as a failing HRESULT, which becomes an exception, so the returned double
    /// carries no error value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.R8)]
    double getCriteriaItemValue([MarshalAs(UnmanagedType.U4)] [In] uint idCriteria,
                                [MarshalAs(UnmanagedType.U4)] [In] uint idProperty);

    /// <summary>
    /// The string is sent as a BSTR copy, and getAuxInfo returns a BSTR in the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setAuxInfo([MarshalAs(UnmanagedType.BStr)] [In] string auxInfo);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getAuxInfo();

    /// <summary>
    /// The list carries no In attribute; it is passed as an interface pointer, and any output can
    /// only arrive through that list object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCriteriaList([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pCriteriaList);
  }
}
