/*
 * Declares a vtable-only COM interface that pushes geometry and facet data into a native object as
 * a count plus a reference to the first element of each array.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Melmedex.Common.Interop.MelmedexBRepTypes;
  
  
  [ComImport()]
  [Guid("7421413b-eadc-4a68-970f-e716ac7c812a")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrUpdate
  {
    
    /// <summary>
    /// A ref int or ref double hands over only an address, so the size arguments are the only
    /// lengths the native side sees. They must not exceed the lengths of the arrays passed.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateGeometry([In()] eABrTopoType eType, [In()] int intSize, [In()] ref int iArray, [In()] int dblSize, [In()] ref double dArray);
    
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateFacets([In()] int indexSize, [In()] ref int indexArray, [In()] int pointSize, [In()] ref double pPoints, [In()] ref double pNormals);
    
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateIsoTopologicGeometry([In()] eABrTopoType eType, [In()] int intSize, [In()] ref int iArray, [In()] int dblSize, [In()] ref double dArray, [In()] ref double pNormals);
    
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateIsoTopologicFacets([In()] int indexSize, [In()] ref int indexArray, [In()] int pointSize, [In()] ref double pPoints, [In()] ref double pNormals);
  }
}
