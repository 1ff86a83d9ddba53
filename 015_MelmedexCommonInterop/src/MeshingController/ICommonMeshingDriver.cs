/*
 * Exposes an unmanaged COM meshing driver to managed code: the runtime forwards each call on this
 * interface to the COM object's vtable, and there is no managed implementation. Callers can start
 * a run, start a test run given five file paths, and get or set four object-valued members that
 * cross the boundary as IDispatch pointers.
 */
namespace Melmedex.Common.Interop.MeshingController;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[Guid("ca636e8b-d3c5-41ec-ab8a-e00e5fdc6a73")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ICommonMeshingDriver
{
  /// <summary>
  /// Vtable slots follow the declaration order in this interface, so inserting or reordering
  /// members sends every later call to the wrong slot.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void Run();
  
  /// <summary>
  /// Each path is marshalled in only, as a BSTR, so changes the callee makes to it are never copied
  /// back.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void RunAsUnitTest([MarshalAs(UnmanagedType.BStr), In] string workingDir, 
                   [MarshalAs(UnmanagedType.BStr), In] string testInputFile, 
                   [MarshalAs(UnmanagedType.BStr), In] string validationInputFile, 
                   [MarshalAs(UnmanagedType.BStr), In] string meshOutputFile, 
                   [MarshalAs(UnmanagedType.BStr), In] string validationOutputFile);
  
  object AssemblyMesh
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;

    [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In]
    [param: MarshalAs(UnmanagedType.IDispatch)]
    set;
  }
  
  object MeshingControls
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;

    [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In]
    [param: MarshalAs(UnmanagedType.IDispatch)]
    set;
  }
  
  object PartManager
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;

    [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In]
    [param: MarshalAs(UnmanagedType.IDispatch)]
    set;
  }
  
  object Progress
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    get;

    [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In]
    [param: MarshalAs(UnmanagedType.IDispatch)]
    set;
  }
}
