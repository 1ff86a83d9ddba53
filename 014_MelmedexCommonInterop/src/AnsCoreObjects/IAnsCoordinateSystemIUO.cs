/*
 * Gives managed code access to a coordinate system's native data through an IUnknown-only
 * interface, so every call binds by vtable slot and the member order here must match the native
 * layout exactly. Whole transforms travel as 16-element double arrays, and origins and axis
 * directions travel as 3-element arrays. The origin, first axis and last axis each have a Set/Get
 * pair that carries an eAnsCSysAlignType, an IAnsXYZ vector and an IAnsReferenceColl. Other
 * members choose which eAnsCSysData item is the first and last axis, report GetAxesCollinear, and
 * read or write the FlipFirstAxis and FlipLastAxis flags.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The COM interface IAnsCoordinateSystemIUO.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.Guid("0a5b24dd-e100-4a20-8c12-fb4d94650399")]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAnsCoordinateSystemIUO
  {
    /// <summary>
    /// The caller allocates this array and should give it at least the 16 elements named by
    /// SizeConst; it is marked Out only, so it exists to receive the native values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetTransform([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] Double[] pdCSys);

    /// <summary>
    /// Marked In only, so the 16 values travel to native code and the call is not declared to write
    /// them back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PutTransform([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)]Double[] pdCSys);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PutOrigin([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]Double[] pdOrigin);

    /// <summary>
    /// Unlike the Put methods, this array is marked both In and Out, so its contents go in and the
    /// native results come back in the same 3-element buffer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetOrigin([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]Double[] pdOrigin);

    /// <summary>
    /// PutXDirection, PutYDirection and PutZDirection each send one 3-element direction, and this
    /// interface gives them no matching getters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PutXDirection([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]Double[] pdXDirection);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PutYDirection([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]Double[] pdYDirection);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PutZDirection([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)]Double[] pdZDirection);

    /// <summary>
    /// Each interface pointer returned through an out parameter arrives as a runtime callable
    /// wrapper that the caller then holds.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetOriginReferences([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

    /// <summary>
    /// Returns two values at once, the eAnsCSysData item for the first axis and a reference
    /// collection; GetLastAxialReferences has the same shape for the last axis.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetFirstAxialReferences(out eAnsCSysData eAxis, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetLastAxialReferences(out eAnsCSysData eAxis, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
    
    /// <summary>
    /// The origin, first-axis and last-axis data methods share one shape: an alignment type, an
    /// IAnsXYZ vector and a reference collection, passed In on Set and handed back through out
    /// parameters on Get.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetOriginData([System.Runtime.InteropServices.In] eAnsCSysAlignType alignType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetOriginData(out eAnsCSysAlignType alignType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

    /// <summary>
    /// The eAnsCSysData value crosses as its underlying integer, so the managed enum values must
    /// agree with the native definition.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetFirstAxis([System.Runtime.InteropServices.In] eAnsCSysData dataItem);
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetFirstAxis(out eAnsCSysData dataItem);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetLastAxis([System.Runtime.InteropServices.In] eAnsCSysData dataItem);
        
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetLastAxis(out eAnsCSysData dataItem);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetFirstAxisData([System.Runtime.InteropServices.In] eAnsCSysAlignType alignType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetFirstAxisData(out eAnsCSysAlignType alignType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetLastAxisData([System.Runtime.InteropServices.In] eAnsCSysAlignType alignType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ pVector, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReferenceColl piRefs);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetLastAxisData(out eAnsCSysAlignType alignType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsXYZ pVector, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsReferenceColl piRefs);
  
    /// <summary>
    /// In COM interop the bool result is marshalled as a VARIANT_BOOL by default, and because
    /// PreserveSig is not set it is the native retval while a failure HRESULT becomes an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    bool GetAxesCollinear();

    // Property FlipFirstAxis 
    Boolean FlipFirstAxis
    {
      // Each property takes a getter slot and then a setter slot in the vtable, so the
      // get-before-set order inside both properties is part of the layout.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    // Property FlipLastAxis 
    Boolean FlipLastAxis
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }
  }
}
