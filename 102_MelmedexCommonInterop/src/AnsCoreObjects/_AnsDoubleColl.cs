namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Collections;


  /// <summary>
  /// Definition of interface _AnsDoubleColl
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("58e483eb-b2fc-4d8a-8e66-912c64973404")]
  public interface IAnsDoubleColl : System.Collections.IEnumerable
  {

    /// <summary>
    /// Property Get implementation of Count
    /// </summary>
    /// <returns>get method return value is of type UInt32</returns>
    [DispId(1)]
    UInt32 Count
    {
      // The count arrives as an unsigned 32-bit value. Casting it straight to int for a for loop
      // wraps to a negative number above 2147483647. For example, 2147483648 becomes -2147483648,
      // and a loop bounded by that value never runs. The property has only a getter, so the size
      // changes only through Add and Clear.
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [DispId(1)]get;
    }

    /// <summary>
    /// Property Get [DispId = 0] implementation of Item
    /// </summary>
    /// <param name="lNum">[in]  Parameter lNum</param>
    /// <returns>get method return value is of type Double</returns>
    [DispId(0)]
    Double this[[In]UInt32 lNum]
    {
      // This is the default dispatch member (DispId 0), so script and late-bound callers reach it
      // as the collection's value. The index is unsigned, so a negative int must not be cast to
      // it: -1 becomes 4294967295. This declaration does not say which index is the first element;
      // that is decided by the native collection.
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [DispId(0)]get;
    }

    /// <summary>
    /// Interface implementation of GetEnumerator [DispId = -4]
    /// </summary>
    /// <returns>Method return value is of type Object</returns>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, V" +
  "ersion=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
  )]
    new System.Collections.IEnumerator GetEnumerator();

    /// <summary>
    /// Interface implementation of Add
    /// </summary>
    /// <param name="dNewVal">[in]  Parameter dNewVal</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(2)]
    void Add([In]Double dNewVal);

    /// <summary>
    /// Interface implementation of Clear
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(3)]
    void Clear();

    /// <summary>
    /// Interface implementation of get_FindItem
    /// </summary>
    /// <param name="bszItem">[in]  Parameter bszItem</param>
    /// <returns>Method return value is of type UInt32</returns>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(4)]
    UInt32 get_FindItem([In]Double bszItem);
  }
}
