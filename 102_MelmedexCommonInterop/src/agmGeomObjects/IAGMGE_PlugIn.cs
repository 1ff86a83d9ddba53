/*
 * Declares the managed side of a COM interface, found by its GUID, through which .NET code queries
 * a native geometry plug-in. The plug-in supplies bodies, persistent IDs of topology entities,
 * attributes, cross sections and selection sets, unit and facet settings, and enable or disable
 * control. No logic lives here. Array results come back as an in/out count plus raw IntPtr
 * addresses whose contents are not marshaled.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.agmGeomObjects
{
    /// <summary>
    /// Because the interface derives from IUnknown, calls bind by vtable slot in declaration order,
    /// not by DispId. Inserting, removing or reordering members shifts every later slot and sends
    /// calls to the wrong native method.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("40f4b34e-0d90-40c6-b95e-7fd17d47684b")]
    public interface IAGMGE_PlugIn
    {
        /// <summary>
        /// nBodyOut is [In][Out], so its current value goes in and the native value replaces it.
        /// bListIn passes the address of a single uint, and bListOut only receives an unmanaged
        /// address.
        /// </summary>
        [DispId(101)]
        void GetAGModel([In] agmTypes.ansSharedTopo sharedTopo, [In] int nBodyIn, [In] ref uint bListIn, [In][Out] ref int nBodyOut, out IntPtr bListOut, out int iError);

        [DispId(102)]
        double GetDistFactor();

        [DispId(103)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabelAttName();

        [DispId(104)]
        void AgPlugInUpdateModel([In] int isPlugIn, out int errorCode);

        /// <summary>
        /// Hidden from IntelliSense but still callable, and it still holds its vtable slot, so it
        /// cannot be dropped without shifting later members.
        /// </summary>
        [DispId(105)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetBodyUserLabel([In] uint b);

        [DispId(106)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void BodyLabel([In] uint b);

        [DispId(107)]
        void BodyPID([In] uint b, out int bPID);

        [DispId(108)]
        void FacePID([In] uint f, out int fPID);

        [DispId(109)]
        void EdgePID([In] uint e, out int ePID);

        [DispId(110)]
        void VertexPID([In] uint v, out int vPID);

        /// <summary>
        /// n_cs is sent and overwritten on return, and cs only receives an unmanaged address. The
        /// other get...Sets and get...Sections calls follow the same pattern.
        /// </summary>
        [DispId(111)]
        void getCrossSections([In][Out] ref int n_cs, out IntPtr cs);

        [DispId(112)]
        void getSelectionSets([In][Out] ref int n_sets, out IntPtr selsets);

        [DispId(113)]
        void CurveChordSettings(out double tol, out double ang);

        [DispId(114)]
        void SetPlugInInstance([In, MarshalAs(UnmanagedType.BStr)] string plugIn);

        [DispId(115)]
        void GetEdgeMatches([In, MarshalAs(UnmanagedType.Interface)] AGObjects.IAnsBodyGroup bg, [In][Out] ref int n_edgeMatches, out IntPtr edgeMatches);

        /// <summary>
        /// The property getter takes this vtable position just like an ordinary method.
        /// </summary>
        [DispId(116)]
        DSPartMgr.IPmAttributeColl MaterialDefinitions
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(117)]
        void Finalize([In] int activateFinalize);

        [DispId(118)]
        void getPseudoCrossSections([In][Out] ref int n_pcs, out IntPtr pcs);

        /// <summary>
        /// piDocDisp comes back as an IDispatch-based object and is used late-bound.
        /// </summary>
        [DispId(119)]
        void GetPseudoXMLIUO([In] int id, [In] double scaleFactor, [MarshalAs(UnmanagedType.IDispatch)] out object piDocDisp);

        [DispId(120)]
        void getEnclosureSets([In][Out] ref int n_sets, out IntPtr selsets);

        [DispId(121)]
        void getSymmPlaneSets([In][Out] ref int n_sets, out IntPtr selsets);

        [DispId(122)]
        void getNoSheetAttributes([In] uint e, out int nAtt);

        [DispId(123)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getIthSheetAttribute([In] uint e, [In] int index);

        [DispId(124)]
        int GetSpecialUnitType();

        /// <summary>
        /// Names and values arrive as two separate unmanaged addresses that share the updated
        /// n_attribs count.
        /// </summary>
        [DispId(125)]
        void getGeneralAttributes([In] uint entity, [In][Out] ref int n_attribs, out IntPtr attrNames, out IntPtr attrValues);

        [DispId(126)]
        int getShareTopologyFeaturePresence();

        [DispId(127)]
        int addShareTopologyFeature();

        [DispId(128)]
        void deleteShareTopologyFeature([In] int featSeq);

        [DispId(129)]
        void getOwnerBodyOrShareTopoGroupOfPSEntity([In] uint entity, out uint ownerBody);

        [DispId(130)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getPIDsOfShareTopologyGroupsFromGeneralBody([In] uint body, out int numBodyPIDs, [Out] IntPtr bodyPIDs);

        [DispId(131)]
        int isLargeModelSupportEnabled();

        [DispId(132)]
        int GetModelerDbCrVersion();

        /// <summary>
        /// pBodyGroup is passed by reference, so whatever the caller holds goes in and may be
        /// replaced by the native side.
        /// </summary>
        [DispId(133)]
        void GetOwnerBodyGroup([MarshalAs(UnmanagedType.Interface)] AGObjects.IAnsBody pBody, [MarshalAs(UnmanagedType.Interface)] ref AGObjects.IAnsBodyGroup pBodyGroup);

        [DispId(134)]
        void BodyUserLabelFromGeomTag([In] agmTypes.ansGeomTag bodyTag, [MarshalAs(UnmanagedType.BStr)] out string uLabel);

        [DispId(135)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void BodyLabelFromGeomTag([In] agmTypes.ansGeomTag bodyTag);

        [DispId(136)]
        void GetTopoFromGromTag(agmTypes.ansGeomTag entityTag, [MarshalAs(UnmanagedType.Interface)] ref IAGMGE_Topo topo);

        [DispId(137)]
        void BodyPIDFromGeomTag([In] agmTypes.ansGeomTag b, out int bPID);

        [DispId(138)]
        void FacePIDFromGeomTag([In] agmTypes.ansGeomTag f, out int fPID);

        [DispId(139)]
        void EdgePIDFromGeomTag([In] agmTypes.ansGeomTag e, out int ePID);

        [DispId(140)]
        void VertexPIDFromGeomTag([In] agmTypes.ansGeomTag v, out int vPID);

        /// <summary>
        /// Same contract as getGeneralAttributes, but the entity is named by a geometry tag instead
        /// of a uint handle.
        /// </summary>
        [DispId(141)]
        void getGeneralAttributes1([In] agmTypes.ansGeomTag entity, [In][Out] ref int n_attribs, out IntPtr attrNames, out IntPtr attrValues);

        [DispId(142)]
        void GetDSEngine([MarshalAs(UnmanagedType.IUnknown)] out object DSEngine);

        [DispId(143)]
        void deleteShareTopologyAndOnwardFeatures();

        [DispId(144)]
        int GetFirstSessionUnitIdx();

        [DispId(145)]
        int GetSessionUnitIdx();

        [DispId(146)]
        int GetFacetQualityFlag();

        [DispId(147)]
        void DisablePlugIn();

        /// <summary>
        /// This is the last slot, so new members must be appended after it to keep every existing
        /// slot in place.
        /// </summary>
        [DispId(148)]
        void EnablePlugIn();
    }
}
