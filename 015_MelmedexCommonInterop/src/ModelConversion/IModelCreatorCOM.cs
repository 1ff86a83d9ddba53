using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Model Creator interface
  /// </summary>
  [ComImport,
   InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
   Guid("af172aae-5b7d-4723-a0c7-97f45bcce659")]
  public interface IModelCreatorCOM
  {
    /// <summary>
    /// Length unit type Id
    /// </summary>
    int LengthUnitType
    {
      // LengthUnitType is a plain integer id whose meaning is set by the native side.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [param: In]
      set;
    }

    /// <summary>
    ///  PMDB file path
    /// </summary>
    string PmdbFilePath
    {
      // The path crosses as a BSTR in both directions.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// Root of the assembly topology
    /// </summary>
    IAssemblyTopologyEntityCOM AssemblyTopologyEntity
    {
      // The assembly root can be both read and replaced, and it is passed as a COM interface
      // pointer.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    /// <summary>
    /// Model property assignments
    /// </summary>
    IModelPropertyAssignmentsCOM ModelPropertyAssignments
    {
      // The property assignments can be both read and replaced, and they are passed as a COM
      // interface pointer.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      // Assigning this marshals the managed wrapper back out as its native interface pointer.
      [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    /// <summary>
    /// Get Unknown of PMDB part manager
    /// </summary>
    /// <returns>Object castable to the part manager interface</returns>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object GetPartMgrUnknown();

    /// <summary>
    /// Get AssemblyMeshUnknown
    /// </summary>
    /// <returns>Object castable to the assembly mesh interface</returns>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object GetAssemblyMeshUnknown();

    /// <summary>
    /// Create PM from Mesh provider
    /// </summary>
    /// <param name="pMeshProvider">The mesh provider</param>
    /// <param name="pVal">The element grouping</param>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void CreatePmFromMeshProvider([In, MarshalAs(UnmanagedType.Interface)] IMeshProviderCOM pMeshProvider, [In, MarshalAs(UnmanagedType.Interface)] IMeshElementGroupingCOM pVal);

    /// <summary>
    /// Create PM and associated model from Mesh provider
    /// </summary>
    /// <param name="pMeshProvider">The mesh provider</param>
    /// <param name="pVal">The element grouping</param>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void CreatePmAndAssociatedAcmoFromMeshProvider([In, MarshalAs(UnmanagedType.Interface)] IMeshProviderCOM pMeshProvider, [In, MarshalAs(UnmanagedType.Interface)] IMeshElementGroupingCOM pVal);
  }
}
