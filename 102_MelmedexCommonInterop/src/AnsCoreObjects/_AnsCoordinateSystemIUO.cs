namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  /// <summary>
  /// Definition of interface _AnsCoordinateSystemIUO
  /// </summary>
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("6d5617a5-26d1-43aa-b3c0-3df9222cb47e")]
  public interface IAnsCoordinateSystemIUO
  {
    /// <summary>
    /// Interface implementation of GetTransform
    /// </summary>
    /// <param name="pdCSys">[out]  Parameter pdCSys</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetTransform([MarshalAs(UnmanagedType.LPArray, SizeConst=16), Out]double[] pdCSys);

    /// <summary>
    /// Interface implementation of PutTransform
    /// </summary>
    /// <param name="pdCSys">[in]  Parameter pdCSys</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void PutTransform([MarshalAs(UnmanagedType.LPArray, SizeConst=16), In]double[] pdCSys);

    /// <summary>
    /// Interface implementation of PutOrigin
    /// </summary>
    /// <param name="pdOrigin">[in]  Parameter pdOrigin</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void PutOrigin([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In]double[] pdOrigin);

    /// <summary>
    /// Interface implementation of GetOrigin
    /// </summary>
    /// <param name="pdOrigin">[out]  Parameter pdOrigin</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetOrigin([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In, Out]double[] pdOrigin);

    /// <summary>
    /// Interface implementation of PutXDirection
    /// </summary>
    /// <param name="pdXDirection">[in]  Parameter pdXDirection</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void PutXDirection([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In]double[] pdXDirection);

    /// <summary>
    /// Interface implementation of PutYDirection
    /// </summary>
    /// <param name="pdYDirection">[in]  Parameter pdYDirection</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void PutYDirection([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In]double[] pdYDirection);

    /// <summary>
    /// Interface implementation of PutZDirection
    /// </summary>
    /// <param name="pdZDirection">[in]  Parameter pdZDirection</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void PutZDirection([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In]double[] pdZDirection);

    /// <summary>
    /// Interface implementation of GetOriginReferences
    /// </summary>
    /// <param name="piRefs">[out]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetOriginReferences([MarshalAs(UnmanagedType.Interface), Out]out IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of GetFirstAxialReferences
    /// </summary>
    /// <param name="eAxis">[out]  Parameter eAxis</param>
    /// <param name="piRefs">[out]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetFirstAxialReferences(
      [Out]out eAnsCSysData eAxis, 
      [MarshalAs(UnmanagedType.Interface), Out]out IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of GetLastAxialReferences
    /// </summary>
    /// <param name="eAxis">[out]  Parameter eAxis</param>
    /// <param name="piRefs">[out]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetLastAxialReferences(
      [Out]out eAnsCSysData eAxis, 
      [MarshalAs(UnmanagedType.Interface), Out]out IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of SetOriginData
    /// </summary>
    /// <param name="alignType">[in]  Parameter alignType</param>
    /// <param name="pVector">[in]  Parameter pVector</param>
    /// <param name="piRefs">[in]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetOriginData(
      [In]eAnsCSysAlignType alignType, 
      [MarshalAs(UnmanagedType.Interface), In]IAnsXYZ pVector, 
      [MarshalAs(UnmanagedType.Interface), In]IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of GetOriginData
    /// </summary>
    /// <param name="alignType">[out]  Parameter alignType</param>
    /// <param name="pVector">[out]  Parameter pVector</param>
    /// <param name="piRefs">[out]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetOriginData(
      [Out]out eAnsCSysAlignType alignType, 
      [MarshalAs(UnmanagedType.Interface), Out]out IAnsXYZ pVector, 
      [MarshalAs(UnmanagedType.Interface), Out]out IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of SetFirstAxis
    /// </summary>
    /// <param name="dataItem">[in]  Parameter dataItem</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetFirstAxis([In]eAnsCSysData dataItem);

    /// <summary>
    /// Interface implementation of GetFirstAxis
    /// </summary>
    /// <param name="dataItem">[out]  Parameter dataItem</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetFirstAxis([Out]out eAnsCSysData dataItem);

    /// <summary>
    /// Interface implementation of SetLastAxis
    /// </summary>
    /// <param name="dataItem">[in]  Parameter dataItem</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetLastAxis([In]eAnsCSysData dataItem);

    /// <summary>
    /// Interface implementation of GetLastAxis
    /// </summary>
    /// <param name="dataItem">[out]  Parameter dataItem</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetLastAxis([Out]out eAnsCSysData dataItem);

    /// <summary>
    /// Interface implementation of SetFirstAxisData
    /// </summary>
    /// <param name="alignType">[in]  Parameter alignType</param>
    /// <param name="pVector">[in]  Parameter pVector</param>
    /// <param name="piRefs">[in]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetFirstAxisData(
      [In]eAnsCSysAlignType alignType, 
      [MarshalAs(UnmanagedType.Interface), In]IAnsXYZ pVector, 
      [MarshalAs(UnmanagedType.Interface), In]IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of GetFirstAxisData
    /// </summary>
    /// <param name="alignType">[out]  Parameter alignType</param>
    /// <param name="pVector">[out]  Parameter pVector</param>
    /// <param name="piRefs">[out]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetFirstAxisData(
      [Out]out eAnsCSysAlignType alignType, 
      [MarshalAs(UnmanagedType.Interface), Out]out IAnsXYZ pVector, 
      [MarshalAs(UnmanagedType.Interface), Out]out IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of SetLastAxisData
    /// </summary>
    /// <param name="alignType">[in]  Parameter alignType</param>
    /// <param name="pVector">[in]  Parameter pVector</param>
    /// <param name="piRefs">[in]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetLastAxisData(
      [In]eAnsCSysAlignType alignType, 
      [MarshalAs(UnmanagedType.Interface), In]IAnsXYZ pVector, 
      [MarshalAs(UnmanagedType.Interface), In]IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of GetLastAxisData
    /// </summary>
    /// <param name="alignType">[out]  Parameter alignType</param>
    /// <param name="pVector">[out]  Parameter pVector</param>
    /// <param name="piRefs">[out]  Parameter piRefs</param>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetLastAxisData(
      [Out]out eAnsCSysAlignType alignType, 
      [MarshalAs(UnmanagedType.Interface), Out]out IAnsXYZ pVector, 
      [MarshalAs(UnmanagedType.Interface), Out]out IAnsReferenceColl piRefs);

    /// <summary>
    /// Interface implementation of GetAxesCollinear
    /// </summary>
    /// <returns>Method return value is of type Boolean</returns>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool GetAxesCollinear();

    /// <summary>
    /// Property Get implementation of FlipFirstAxis
    /// </summary>
    /// <returns>get method return value is of type Boolean</returns>
    bool FlipFirstAxis
    {
      // This interface is IUnknown-based, so the runtime calls each member through a fixed vtable
      // slot taken from its position in the declaration: the slot order is the declaration order,
      // starting after the three IUnknown slots. The getter and setter of a property take two
      // consecutive slots, get before set, so swapping them, moving this property, or adding a
      // member above it makes every later call land in the wrong native method, with no error
      // raised. Because the attribute sets no PreserveSig, a failing HRESULT from the native side
      // arrives as a COMException rather than a return code, and the Boolean is carried as a COM
      // VARIANT_BOOL, the default for Boolean on COM interface members. The setter's [param: In]
      // marks the value as sent to the native object only. Any effect of the flip on the transform
      // read through GetTransform happens in the native object, so read the transform again after
      // setting the flag.
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get;

/// <summary>
/// Property Set implementation of FlipFirstAxis
/// </summary>
/// <param name="value">[in]  property value of type Boolean</param>
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In]set;
    }

    /// <summary>
    /// Property Get implementation of FlipLastAxis
    /// </summary>
    /// <returns>get method return value is of type Boolean</returns>
    bool FlipLastAxis
    {
      // These two slots come right after FlipFirstAxis and end the vtable, so a new member can
      // only be appended below this property without shifting existing slots. The same rules apply
      // as for FlipFirstAxis: the getter slot comes before the setter slot, a failing HRESULT is
      // thrown as a COMException, and the value crosses as VARIANT_BOOL. Reading the flag and
      // writing it back are two separate native calls, so another caller on the same object can
      // change it in between. Keep the Get/Put pairs above in their present order as well, since
      // their slots are fixed just like these.
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]get;

/// <summary>
/// Property Set implementation of FlipLastAxis
/// </summary>
/// <param name="value">[in]  property value of type Boolean</param>
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In]set;
    }
  }
}
