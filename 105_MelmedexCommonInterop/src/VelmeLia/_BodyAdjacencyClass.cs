/*
 * Exposes a native COM class to managed code as a runtime callable wrapper. Each member is an
 * extern InternalCall stub, so the runtime forwards every call through IBodyAdjacency to the
 * native object. The class holds no managed state. Because each method returns void, results come
 * back only through ref int parameters or through the ILongs and stream objects the caller passes
 * in.
 */
using Melmedex.Common.Interop.GarveVan;
namespace Melmedex.Common.Interop.VelmeLia
{

  /// <summary>
  /// ComImport makes construction go through COM activation of this Guid. TypeLibType 2 is
  /// TypeLibTypeFlags.FCanCreate, and ClassInterface 0 is ClassInterfaceType.None, so no class
  /// interface is generated and callers must work through IBodyAdjacency.
  /// </summary>
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.Guid("d321b5be-ac38-41f6-8d3d-4b8723564c6c")]
  [System.Runtime.InteropServices.TypeLibType((short) 2)]
  [System.Runtime.InteropServices.ClassInterface((short) 0)]
  public class _BodyAdjacencyClass
      : IBodyAdjacency
  {
    /// <summary>
    /// The argument is marshaled as an IDispatch pointer, so it must be an object that COM can
    /// expose for late binding.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetAssembly(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piAssemblyDisp);

    /// <summary>
    /// The value in piInited is sent by reference, and the native side writes its answer back into
    /// the caller's variable.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void HasBeenInitialized(ref int piInited);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Clear();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void GetNumAdjacentBodies(int bodyId, ref int piNumAdjacentBodies);

    /// <summary>
    /// The ILongs argument goes across as an interface pointer to the caller's own instance.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void GetAdjacentBodies(
        int bodyId,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILongs piAdjacentBodies);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void GetInterfaceTopoIds(
        int bodyId,
        int adjacentBodyId,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILongs pInterfaceTopos);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void GetInterfaceTopoIdsByIndex(
        int bodyId,
        int adjacentBodyIndex,
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILongs pInterfaceTopos);

    /// <summary>
    /// In limits marshaling to the caller-to-callee direction, and Resume takes the same stream
    /// interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Save(
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream piStream);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Resume(
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream piStream);
  }

}
