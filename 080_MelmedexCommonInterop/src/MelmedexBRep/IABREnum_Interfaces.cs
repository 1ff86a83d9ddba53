/*
 * Declares nine COM enumerator interfaces that share one shape: Next, Skip, Reset and Clone, as in
 * the standard COM IEnumXXX pattern. Only the element type each one yields differs. Each interface
 * is imported by GUID and bound through IUnknown, so the runtime turns a failing HRESULT from any
 * method into a .NET exception. A caller reads a sequence by calling Next repeatedly. Skip jumps
 * ahead, Reset starts over and Clone branches off a second enumerator.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Because the interface is IUnknown-only, calls bind by declaration order in the vtable and the
  /// DispId values play no part, so reordering or inserting members shifts the slots and calls the
  /// wrong native method.
  /// </summary>
  [Guid("d18ee692-8a27-456c-9ede-78533b2c9116")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumBReps
  {
    /// <summary>
    /// The out parameter receives a single interface pointer, so a ulNum of 1 matches it. pcFetched
    /// reports how many elements came back. Under the COM enumerator convention the end of the
    /// sequence is signalled by a success code, so no exception is raised and the caller must check
    /// pcFetched for 0.
    /// </summary>
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrBRep piBRep, out uint pcFetched);
    /// <summary>
    /// Advances the position by ulNum elements without returning them.
    /// </summary>
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    /// <summary>
    /// Moves the position back to the first element, so the next Next call starts over.
    /// </summary>
    [DispId(3)]
    void Reset();
    /// <summary>
    /// Yields a second enumerator of the same type; by the COM enumerator convention it starts at
    /// the current position and then advances on its own.
    /// </summary>
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumBReps ppiEnumBReps);
  }

  [Guid("df510a5b-6a3a-4d33-a636-cf14cc860a30")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumEdgeUses
  {
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrEdgeUse piNext, out uint pcFetched);
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    [DispId(3)]
    void Reset();
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumEdgeUses pEnum);
  }

  [Guid("9b106191-9972-41b3-8b47-cec1afe6b8d8")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumEdges
  {
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrEdge piNext, out uint pcFetched);
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    [DispId(3)]
    void Reset();
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumEdges pEnum);
  }

  [Guid("036118b5-5179-4555-900f-cd8ccd352d78")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumFaceUses
  {
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrFaceUse piNext, out uint pcFetched);
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    [DispId(3)]
    void Reset();
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumFaceUses pEnum);
  }

  [Guid("a2de359e-1dfe-4203-b8b1-ae6abca11977")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumFaces
  {
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrFace piNext, out uint pcFetched);
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    [DispId(3)]
    void Reset();
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumFaces pEnum);
  }

  [Guid("c8cb4105-96c8-426a-b4bd-e180909899bf")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumLoops
  {
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrLoop piNext, out uint pcFetched);
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    [DispId(3)]
    void Reset();
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumLoops pEnum);
  }

  [Guid("e749893d-8c61-464c-9eab-c9f14d16894b")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumOrientedCells
  {
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrOrientedCell piCell, out uint pcFetched);
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    [DispId(3)]
    void Reset();
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumOrientedCells ppiEnumCells);
  }

  [Guid("bbee09ff-101b-4afe-bd2b-5e6fad0c1d39")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumShells
  {
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrShell piNext, out uint pcFetched);
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    [DispId(3)]
    void Reset();
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumShells pEnum);
  }

  [Guid("e3338a42-811d-480a-b094-1b47b5ccb0a0")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumSurfaceBodies
  {
    [DispId(1)]
        void Next([param: In] uint ulNum, [param: MarshalAs(UnmanagedType.Interface)] out IABrSurfaceBody piNext, out uint pcFetched);
    [DispId(2)]
        void Skip([param: In] uint ulNum);
    [DispId(3)]
    void Reset();
    [DispId(4)]
        void Clone([param: MarshalAs(UnmanagedType.Interface)] out IABrEnumSurfaceBodies pEnum);
  }
}
