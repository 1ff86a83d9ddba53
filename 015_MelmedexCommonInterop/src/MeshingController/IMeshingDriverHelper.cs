using Melmedex.Common.Interop.VelmeLia;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MeshingController
{
  /// <summary>
  /// COM binds this interface by the GUID and IUnknown vtable order, so the GUID must stay fixed
  /// and members must keep their declared order.
  /// </summary>
  [Guid("62e83159-dcc1-46aa-a9d5-6934fdcb03ff")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IMeshingDriverHelper
  {
    /// <summary>
    /// Gathers the independent mesh data that PopulateIndependentData fills in between the two
    /// assemblies.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CollectIndependentData([In, MarshalAs(UnmanagedType.Interface)] IAssemblyMesh piMasterAssembly, [In, MarshalAs(UnmanagedType.Interface)] IAssemblyMesh piIndependentAssembly);

    /// <summary>
    /// Takes the same master and independent assemblies as CollectIndependentData.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PopulateIndependentData([In, MarshalAs(UnmanagedType.Interface)] IAssemblyMesh piMasterAssembly, [In, MarshalAs(UnmanagedType.Interface)] IAssemblyMesh piIndependentAssembly);

    /// <summary>
    /// Get the bounding box diagonal for the specified parts.
    /// </summary>
    /// <param name="piAssemblyIds">List of the part IDs</param>
    /// <param name="piPartManager">The PART_MANAGER interface</param>
    /// <param name="piActiveParts">Finds the bounding box diagonal of the input parts</param>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetBoundingBoxDiagonal([In, MarshalAs(UnmanagedType.Interface)] ILongs piAssemblyIds, [In, MarshalAs(UnmanagedType.IDispatch)] object piPartManager, [In, MarshalAs(UnmanagedType.Interface)] ILongs piActiveParts, out double pdFullDiagonal, out double pdActiveDiagonal);
  }
}
