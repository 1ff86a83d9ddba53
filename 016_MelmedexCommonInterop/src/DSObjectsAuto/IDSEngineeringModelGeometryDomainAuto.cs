/*
 * Declares the managed view of a COM dual interface for a geometry domain object, so .NET code can
 * call it either early-bound through the vtable or late-bound through IDispatch using the DispId
 * on each member. None of the members has a managed body: the runtime generates each call stub,
 * marshals strings as BSTRs and marshals object references as IDispatch pointers. The members fall
 * into three groups: identity and hierarchy (Name, ID, Class, Parent, Children, State), a tag list
 * reached by index or by value, and the domain's scoping and selection settings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
  /// <summary>
  /// The Guid must match the native interface ID. ComImport also binds members to vtable slots in
  /// declaration order, so reordering or inserting members here would send every later call to the
  /// wrong native method.
  /// </summary>
  [Guid("a5a4a6b2-6bbe-4cc5-8a4f-7be0497f5f40")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [ComImport]
  public interface IDSEngineeringModelGeometryDomainAuto
  {
    [DispId(1)]
    string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    [DispId(2)]
    int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(3)]
    int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(4)]
    object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Parent and Children arrive as plain IDispatch-backed objects, so callers must cast them to a
    /// known interface or call them late-bound.
    /// </summary>
    [DispId(5)]
    object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(7)]
    Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// get_Tag and set_Tag share DispId 10006, which is how a parameterized COM property exposes
    /// its get and put halves. The index is unsigned, so a negative value cannot be passed.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_Tag([In] uint index);

    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    /// <summary>
    /// The bool result is marshalled by COM interop as a VARIANT_BOOL unless another MarshalAs is
    /// given.
    /// </summary>
    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    [DispId(10002)]
    uint TagCount { [DispId(10002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(11)]
    Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ScopingMethod { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

    /// <summary>
    /// GeometrySelection is write-only. The value passed is marshalled as an IDispatch pointer, so
    /// it must be a COM-visible object, and this interface offers no getter to read the selection
    /// back.
    /// </summary>
    [DispId(12)]
    object GeometrySelection { [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    [DispId(13)]
    int ComponentSelection { [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
  }
}
