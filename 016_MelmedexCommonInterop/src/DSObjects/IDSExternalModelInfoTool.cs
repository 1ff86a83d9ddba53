/*
 * Declares the managed view of a native COM interface that reports model summary data. This
 * includes element, node and body totals, the name, node count, element count and type of each
 * body, and lists of processed and unprocessed commands. Indexed getters take a signed int index
 * into the native data, and each result returns through a ref parameter that the caller must
 * initialize before the call. processSummaryInfo receives a file option collection as a COM
 * interface pointer. Declaration order fixes the vtable slots, so members must keep their order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.ModelAssembly;

namespace Melmedex.Common.Interop.DSObjects
{
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("01782df6-8da0-4a6a-bb4c-a874e7a58ee7")]
  [ComImport]
  public interface IDSExternalModelInfoTool
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTotalNumberElements(ref int pNumElements);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTotalNumberNodes(ref int pNumNodes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumberBodies(ref int pNumBodies);

    /// <summary>
    /// The body name returns as a BSTR that the marshaler converts to a managed string. The index
    /// goes to the native object unchecked.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getBodyName(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsBodyName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getBodyNodes(int indx, ref int pBodyNodes);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getBodyElements(int indx, ref int pBodyElements);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getBodyType(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsBodyType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumberProcessedCommands(ref int pNumProcessed);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumberUnprocessedCommands(ref int pNumUnprocessed);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getProcessedCommands(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsCommands);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUnprocessedCommands(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsCommands);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getProcessedCommandCount(int indx, ref int pCommandCount);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUnprocessedCommandCount(int indx, ref int pCommandCount);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void processSummaryInfo([MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOptionColl pFileOptionColl);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void updateBodyNames();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getModelType(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsModelType);
  }
}
