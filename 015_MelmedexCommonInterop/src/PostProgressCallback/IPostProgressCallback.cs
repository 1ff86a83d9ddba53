/*
 * Declares a vtable-only COM callback interface. Native code calls submitProgress with three
 * integers and reads cancellationRequested as a pointer-sized value.
 */
namespace Melmedex.Common.Interop.PostProgressCallback {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Interface IPostProgressCallback
  /// </summary>
  [ComImport]
  [Guid("57cbef9f-fb0a-428a-9ddb-ba1ed84d9af5")]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  public interface IPostProgressCallback {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void submitProgress(int overallPercent, int subPercent, int messageIdentifier);

    /// <summary>
    /// Member order fixes the vtable slots, so this getter must stay after submitProgress.
    /// </summary>
    IntPtr cancellationRequested {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
  }
}
