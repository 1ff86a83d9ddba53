/*
 * Declares a three-method COM contract for a summary of condensed solutions. clearSummary takes no
 * arguments, lookup and store both take unit codes and an opaque IUnknown packet object, and store
 * also takes a uint part id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
  [Guid("2f1e8bd1-f0d4-49b7-aac8-ea6e386a5247")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDSCondensedSolutionSummary
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void clearSummary();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void lookupCondensedSolution(int desiredUnits, [MarshalAs(UnmanagedType.IUnknown)] object pPacket);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void storeCondensedSolution(uint idCondensedPart, int partUnits, int solutionUnits, [MarshalAs(UnmanagedType.IUnknown)] object pPacket);
  }
}
