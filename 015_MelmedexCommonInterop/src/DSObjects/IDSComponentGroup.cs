/*
 * Declares the managed view of a COM interface for a group of components, with calls to generate
 * or clean all components for a scope-based type and to add single components. The two Add methods
 * take a selection manager as an IDispatch object and return the new object through a ref
 * parameter. Member order fixes the vtable slots.
 */
namespace Melmedex.Common.Interop.DSObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The managed footprint of the COM interface 'IDSComponentGroup'
  /// </summary>
  [Guid("13BAB686-2BAC-4FB6-AEBC-80147BE63F78")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport()]
  public interface IDSComponentGroup
  {
    //
    // interface methods
    //

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void generateAllComponents([MarshalAs(UnmanagedType.I4)] [In] DSObjectTypes.DS_NSScopeBasedType ScopeBasedType);

    /// <summary>
    /// The selection manager must be a COM-visible object that exposes IDispatch. The result comes
    /// back as an IUnknown that the runtime wraps in a managed object, and the caller may pass null
    /// as the starting value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddComponentForImport([MarshalAs(UnmanagedType.IDispatch)] [In] object piSelectMgr,
                               [MarshalAs(UnmanagedType.IUnknown)] [In, Out] ref object ppResult);

    /// <summary>
    /// Takes the same scope-based enum as generateAllComponents, passed as a 32-bit integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void cleanAllComponents([MarshalAs(UnmanagedType.I4)] [In] DSObjectTypes.DS_NSScopeBasedType ScopeBasedType);

    /// <summary>
    /// This works like AddComponentForImport but adds an object id in front, passed by value as an
    /// unsigned 32-bit integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddComponentForExtraMesh([MarshalAs(UnmanagedType.U4)] [In] uint objIdExtraMesh,
                                  [MarshalAs(UnmanagedType.IDispatch)] [In] object piSelectMgr,
                                  [MarshalAs(UnmanagedType.IUnknown)] [In, Out] ref object ppComponent);
  }
}
