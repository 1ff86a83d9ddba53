/*
 * Binds a COM collection class that implements ICMAttributeColl and IEnumerable. It provides a
 * count, a uint indexer returning ICMAttribute, enumeration, adding, removing by reference and
 * clearing. All members are extern InternalCall methods, so the runtime sends each call to the COM
 * object through interop, using the listed dispatch IDs.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Collections;

  [TypeLibType((short) 2)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("ea830ea6-6d41-4c98-865b-6c64985ffe44")]
  [ComImport]
  public class _CMAttributeCollClass : ICMAttributeColl, IEnumerable
  {
    [DispId(1)]
    public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

    [DispId(0)]
    public virtual extern ICMAttribute this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The custom marshaler converts the IEnumVARIANT from dispatch ID -4 into an IEnumerator,
    /// which also satisfies IEnumerable for foreach.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    public virtual extern IEnumerator GetEnumerator();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] ICMAttribute piAttrib);

    /// <summary>
    /// This collection removes items only by interface reference, because it declares no
    /// remove-by-index member.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Remove([In] [MarshalAs(UnmanagedType.Interface)] ICMAttribute piAttrib);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    public virtual extern void Clear();
  }
}
