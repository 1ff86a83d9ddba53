using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ModelConversion
{
  /// <summary>
  /// Mesh element grouping interface
  /// </summary>
  [ComImport,
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
      Guid("525e24be-2b60-40cd-bc5d-0b3e1857f5ff")]
  public interface IMeshElementGroupingCOM
  {

    /// <summary>
    /// Part topology entity id of an element
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    int GetElementTopologyEntityPartId([In] int iElementId);

    /// <summary>
    /// Body topology entity id of an element
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    int GetElementTopologyEntityBodyId([In] int iElementId);
  }
}
