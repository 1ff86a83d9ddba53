/*
 * Reports summary figures for an external model: total element and node counts, a body count with
 * name, type, node and element queries for each body by int index, and lists of processed and
 * unprocessed commands.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.ModelAssembly;

    [ComImport, Guid("01782df6-8da0-4a6a-bb4c-a874e7a58ee7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSExternalModelInfoTool
    {
        void getTotalNumberElements(ref int pNumElements);
        void getTotalNumberNodes(ref int pNumNodes);
        void getNumberBodies(ref int pNumBodies);
        void getBodyName(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsBodyName);
        void getBodyNodes(int indx, ref int pBodyNodes);
        void getBodyElements(int indx, ref int pBodyElements);
        void getBodyType(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsBodyType);
        /// <summary>
        /// Command queries come in matching pairs for processed and unprocessed sets: an overall
        /// count, then for each index the command text and its own command count.
        /// </summary>
        void getNumberProcessedCommands(ref int pNumProcessed);
        void getNumberUnprocessedCommands(ref int pNumUnprocessed);
        void getProcessedCommands(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsCommands);
        void getUnprocessedCommands(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsCommands);
        void getProcessedCommandCount(int indx, ref int pCommandCount);
        void getUnprocessedCommandCount(int indx, ref int pCommandCount);
        /// <summary>
        /// The input is a collection of model-assembly file options passed as an interface pointer;
        /// nothing is returned, so the call's effect shows only in the object's later state.
        /// </summary>
        void processSummaryInfo([MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOptionColl pFileOptionColl);
        void updateBodyNames();
        void getModelType(int indx, [MarshalAs(UnmanagedType.BStr)] ref string pbsModelType);
    }
}
