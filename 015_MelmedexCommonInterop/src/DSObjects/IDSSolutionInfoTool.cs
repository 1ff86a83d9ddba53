/*
 * Declares the COM interface to a native solution information tool. The tool carries a name,
 * display points, residual and heat options, and many FE connection display settings and data.
 * Most getters fill a ref argument. List-valued queries instead take IDSListWrapper objects
 * supplied by the caller, and getDisplayPoints returns its value directly.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("d1cb509c-a95d-41e3-a4c6-6a28d7b76449")]
    public interface IDSSolutionInfoTool
    {
        void setName([In, MarshalAs(UnmanagedType.BStr)] string s);
        void getName([MarshalAs(UnmanagedType.BStr)] ref string ps);
        void getNumNRResiduals([MarshalAs(UnmanagedType.I4)] ref int pVal);
        /// <summary>
        /// The select manager and the returned object are both marshalled as IDispatch. The result
        /// comes through a ref object, so the call can replace the caller's variable.
        /// </summary>
        void AddResult([MarshalAs(UnmanagedType.IDispatch), In] System.Object piSelectMgr, [MarshalAs(UnmanagedType.U4), In] uint resType, [MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);
        void getCalculateAllContactTrackers([MarshalAs(UnmanagedType.VariantBool)] ref bool pVal);
        double getDisplayPoints();
        void setDisplayPoints([MarshalAs(UnmanagedType.R8), In] double newVal);
        void getFEConnectionStepNumber([MarshalAs(UnmanagedType.I4)] ref int pVal);
        void getFEConnectionDisplayOpt([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSFEConnectionDisplayOption pVal);
        void getFEConnectionColorOpt([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSFEConnectionColorOption pVal);
        void getFEConnectionLineColor([MarshalAs(UnmanagedType.I4)] ref int pVal);
        void getFEConnectionResultShow([MarshalAs(UnmanagedType.VariantBool)] ref bool pVal);
        void getFEConnectionLineThick([MarshalAs(UnmanagedType.I4)] ref int pVal);
        /// <summary>
        /// Nothing comes back through the signature, so any ids can reach the caller only through
        /// the IDSListWrapper passed in.
        /// </summary>
        void getFEConnectionCEId([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pCEList);
        /// <summary>
        /// iCE picks the item. One integer returns through iVal, and any nodes reach the caller
        /// through the passed wrapper, as with getFEConnectionCENodes.
        /// </summary>
        void getFEConnectionCEInformation([In] int iCE, [MarshalAs(UnmanagedType.I4)] ref int iVal, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pNodeList);
        void getFEConnectionCEMaster([In] int iCE, [MarshalAs(UnmanagedType.I4)] ref int iVal);
        void getFEConnectionCENodes([In] int iCE, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pNodeList);
        void getFEConnectionSummIds([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pFEList);
        /// <summary>
        /// iFE selects the entry, and its two integers come back in iType and iVal.
        /// </summary>
        void getFEConnectionSummData([In] int iFE, [MarshalAs(UnmanagedType.I4)] ref int iType, [MarshalAs(UnmanagedType.I4)] ref int iVal);
        void getFEConnectionDisplayType([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSFEConnectionDisplayType pVal);
        void getFEConnectionComponentSelection([MarshalAs(UnmanagedType.U4)] ref uint pVal);
        void updateBasedOnComponent();
        void getIdentifyElementViolations([MarshalAs(UnmanagedType.U4)] ref uint pVal);
        void setSolSummaryTopoOptUpstreamEnvType([In, MarshalAs(UnmanagedType.U4)] uint linkedEnvironmentId);
        /// <summary>
        /// Three wrappers are passed in together, so the caller supplies a separate list for the
        /// axis, low and high nodes.
        /// </summary>
        void getPreMeshedCyclicPairs([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pAxisNodes, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pLowNodes, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pHighNodes);
        void getAddMomentResidualsInBeta([MarshalAs(UnmanagedType.VariantBool)] ref bool pVal);
        void getAddHeatResiduals([MarshalAs(UnmanagedType.VariantBool)] ref bool pVal);
    }
}
