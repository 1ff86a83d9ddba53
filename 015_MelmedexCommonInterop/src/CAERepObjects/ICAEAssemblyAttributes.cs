/*
 * Declares the COM interface for assembly attributes: a 2D-analysis flag, a geometry file path and
 * an element option string as properties, plus counts and lookups for parts and bodies. Lookups
 * return further COM interfaces marshalled as interface pointers, so each result is a
 * runtime-callable wrapper. getPartIdByBodyRefId takes an int id, as getBodyAttributes does, and
 * returns a uint, the type getPartAttributes takes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
  /// <summary>
  /// COM interface ICAEAssemblyAttributes
  /// </summary>
  [Guid("76913240-8521-4e98-b43f-138bb22be91d")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface ICAEAssemblyAttributes
  {
    /// <summary>
    /// ICAEAssemblyAttributes.Is2DAnalysis property accessors
    /// </summary>
    [DispId(1)]
    bool Is2DAnalysis
    {
      // This getter is slot 3. The bool is marshalled by default as a COM VARIANT_BOOL, so true
      // crosses as -1 and false as 0.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In]
      set;
    }

    /// <summary>
    /// ICAEAssemblyAttributes.GeometryFilePath property accessors
    /// </summary>
    [DispId(2)]
    string GeometryFilePath
    {
      // The GeometryFilePath getter is slot 5. The returned BSTR is copied into a managed string,
      // and the marshaler frees the BSTR.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [
        return: MarshalAs(UnmanagedType.BStr)]
      get;

      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// ICAEPartAttributes ICAEAssemblyAttributes.getPartAttributes
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICAEPartAttributes getPartAttributes(
      [In]
      uint Id);

    /// <summary>
    /// int ICAEAssemblyAttributes.numberOfParts
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int numberOfParts();

    /// <summary>
    /// int ICAEAssemblyAttributes.numberOfBodies
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int numberOfBodies();

    /// <summary>
    /// uint ICAEAssemblyAttributes.getPartIdByBodyRefId
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint getPartIdByBodyRefId([In] int Id);

    /// <summary>
    /// ICAEBodyAttributes ICAEAssemblyAttributes.getBodyAttributes
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICAEBodyAttributes getBodyAttributes(
      [In]
      int Id);

    /// <summary>
    /// ICAEAssemblyAttributes.ElementOptionControl property accessors
    /// </summary>
    [DispId(8)]
    string ElementOptionControl
    {
      // The ElementOptionControl getter is slot 12, after the methods in slots 7 to 11. The
      // DispIds jump from 8 to 10 at getBodyRefs, but only declaration order sets slots, so
      // getBodyRefs is slot 14.
      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [
        return: MarshalAs(UnmanagedType.BStr)]
      get;

      [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// ICAEVector ICAEAssemblyAttributes.getBodyRefs
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICAEVector getBodyRefs();
  } ;
}
