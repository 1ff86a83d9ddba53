/*
 * Wraps native expansion settings: getting solution settings as an IDispatch object, clearing or
 * resetting state, building result file names, and adding or erasing expansion state for a
 * condensed part by unsigned id.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("92bc244a-80d5-4fab-8969-af492b215a40")]
    public interface IDSExpansionSettings
    {
        void getSolutionSettings([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
        void updateAfterResume();
        /// <summary>
        /// The default of true is compiled into each call site, so a bare clear() passes true for
        /// vbClearResultsAsWell.
        /// </summary>
        void clear([In] bool vbClearResultsAsWell = true);
        void evaluateFilename(int refBody, double time, [MarshalAs(UnmanagedType.BStr)] string wsResultType, [MarshalAs(UnmanagedType.BStr)] ref string wsFilename);
        void isEmpty(ref bool pVal);
        void reset();
        void getTopLevelExpansionDirectory([MarshalAs(UnmanagedType.BStr)] ref string bsTopLevelExpansionDirectory);
        void addExpansionStateForCondensedPart(uint uiCondensedPartId);
        void eraseExpansionStateForCondensedPart(uint uiCondensedPartId);
        void missingDistributedFilesNeededForExpansion(ref bool pVal);
    }
}
