/*
 * Declares a four-call COM contract for a construction geometry group. One call takes solids as an
 * [In] IDispatch object, one takes a uint part id, and two take no arguments and return nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
  [Guid("1f537237-69c8-4984-b6fd-36d70de8f151")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDSConstructionGeometryGroup
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void addAndUpdateSolids([In] [MarshalAs(UnmanagedType.IDispatch)] object ppDisp);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void refreshConstructionLines();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void reinitializePartManagerDependents();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void removeIfConstructionGeometryPart(uint uiPartId);
  }
}
