/*
 * Declares a dual COM interface through which managed code drives geometry-tree work on a COM
 * object: attaching geometry by name, refreshing the assembly, deleting or suppressing virtual
 * topology, generating or adding contacts, joints, springs and mesh connections, and adding or
 * removing scoped references. Because it is marked ComImport, the runtime binds each member to a
 * vtable slot in declaration order, and the Guid must match the interface's IID. Reordering,
 * inserting or removing members therefore breaks calls. Strings cross as BSTRs, and object
 * arguments cross as typed interface pointers or as IDispatch pointers.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers {
    using System;
    using Melmedex.Common.Interop.DSObjectsAuto;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.WBControls;
    using Melmedex.Common.Interop.DSPartMgr;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ISimulationGeometryHandler class contains methods and properties that handle the objects and properties associated with the Geometry Item in the Project Tree.
    /// </summary>
    [ComImport, InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual),
    Guid("FE6635EE-0A50-435b-A2DA-3B79897B9776")]
    public interface ISimulationGeometryHandler {
        /// <summary>
        /// SpecificAttach0 and SpecificAttach take the same two BSTR names, and only the second
        /// also takes a branch interface pointer; each has its own vtable slot.
        /// </summary>
        void SpecificAttach0([MarshalAs(UnmanagedType.BStr)] String bsPIName, [MarshalAs(UnmanagedType.BStr)] String bsFName);

        void SpecificAttach([MarshalAs(UnmanagedType.BStr)] String bsPIName, [MarshalAs(UnmanagedType.BStr)] String bsFName, [MarshalAs(UnmanagedType.Interface)] IDSBranchAuto pBranch);

        /// <summary>
        /// bForce is an int, so it marshals as a 32-bit integer, unlike the bool parameters in this
        /// interface, which COM interop marshals as VARIANT_BOOL by default.
        /// </summary>
        void RefreshAssembly(eParamUpdateMethod eMethod, int bForce);

        void DeleteVCellAndDependents();

        void DeleteVirtualSplitEdgeAndDependents();

        void UpdateVirtualTopologyGroup([MarshalAs(UnmanagedType.Interface)] IDSVirtualCellGroupAuto pVTGroup);

        void UpdateVirtualTopologyStatistics([MarshalAs(UnmanagedType.Interface)] IDSVirtualCellGroupAuto pVTGroup);

        void SuppressVCellAndDependents();

        void SuppressVirtualSplitEdgeAndDependents();

        void DoAutoContactGeneration([MarshalAs(UnmanagedType.Interface)] IDSBranchAuto pBranch, bool bForceGeneration, DSAutoDetectionType eAutoDetectType);

        void DoAutoJointDetection([MarshalAs(UnmanagedType.Interface)] IDSBranchAuto pBranch, bool bForceGeneration);

        void DoAutoSpringDetection([MarshalAs(UnmanagedType.Interface)] IDSBranchAuto pBranch, bool bForceGeneration);

        void DoAddSymmetry(bool bPeriodic, bool bLinearPeriodic);

        void DoAddCyclicSymmetry(bool bExternal);

        void DoAddContactRegion(DSContactType eContactType);

        void DoAddMeshConnection([In] int iConnectionGroupType);

        void DoAddContactInitialStatusTool();

        void DoConnectionsAddJointSpecific(DSJointScopingType scopeType, DSJointType cType);

        void DoConnectionsAddSpringSpecific(DSSpringScopingType scopingType);

        void DoConnectionsAddBeamConnectionSpecific(DSSpringScopingType scopingType);

        void DoConnectionsAddAMBondConnection();

        void DeleteAllVirtualCells();

        void DeleteAllVirtualSplitEdges();

        void DeleteAllVirtualSplitFaces();

        void DeleteAllVirtualHardVertex();

        /// <summary>
        /// As a COM property, AttachInProgress takes two consecutive vtable slots, getter then
        /// setter, between DeleteAllVirtualHardVertex and DoRefreshComponents.
        /// </summary>
        bool AttachInProgress {
            get;[param: In]
            set;
        }

        /// <summary>
        /// Both arguments are declared as IDispatch, so any object passed here must expose
        /// IDispatch for the marshaler to convert it.
        /// </summary>
        void DoRefreshComponents([MarshalAs(UnmanagedType.IDispatch)] Object pmAssembly, [MarshalAs(UnmanagedType.IDispatch)] Object branch);

        void ExtractParameters([In] int iModelId);

        void DoAutoConnectionsGeneration([MarshalAs(UnmanagedType.Interface)] IDSBranchAuto pBranch, bool bForceGeneration, bool vbExcludeIntraAssembly, bool vbExcludeImported);

        void DoAddConnectionObject(UInt32 uiClassIdType);

        void DoConnectionsAddBearingSpecific(DSConnectionScopingType scopingType);

        void RefreshAssemblyFromPM();

        void DoAddMeshConnectionsGroup([In] int iConnectionGroupType);

        void DoAutoMeshConnectionsGeneration([MarshalAs(UnmanagedType.Interface)] IDSBranchAuto pBranch, bool bForceGeneration);

        void DoAutoCondensedPartGeneration([MarshalAs(UnmanagedType.Interface)] IDSBranchAuto pBranch);

        void DoAutoDetectCondensedPartInterface([MarshalAs(UnmanagedType.Interface)] IDSBranchAuto pBranch);

        void SetRefreshingFromPartMerge(bool vbVal);

        void DoAutoFSIMaxwellGeneration(bool vbGenFSI, bool vbGenMaxwell);

        /// <summary>
        /// Both the assembly and the parts-to-update arguments are untyped objects marshaled as
        /// IDispatch, while the update method is passed as a plain enum value.
        /// </summary>
        void SelectiveAssemblyUpdate([MarshalAs(UnmanagedType.IDispatch)][In] object asmDisp, [MarshalAs(UnmanagedType.IDispatch)][In] object partsToUpdateDisp, [In] eParamUpdateMethod paramUpdateType);

        /// <summary>
        /// AddReferences, RemoveReferences, both Can checks, GetScopedGeometryType and
        /// ModifyReferencesForObject all identify their target by the same pair of unsigned 32-bit
        /// values, ObjId and subset.
        /// </summary>
        void AddReferences(uint ObjId, uint subset);

        void RemoveReferences(uint ObjId, uint subset);

        bool CanRemoveReferences(uint ObjId, uint subset);

        bool CanAddReferences(uint ObjId, uint subset);

        DSPickingFilter GetScopedGeometryType(uint ObjId, uint subset);

        void ModifyReferencesForObject(uint ObjId, uint subset, bool bRemovingRefs);

        /// <summary>
        /// Each SetRefreshingFrom setter takes a single bool flag, and only
        /// SetRefreshingFromAddToGeometry marks it In explicitly; that makes no difference for a
        /// by-value bool.
        /// </summary>
        void SetRefreshingFromPartDelete(bool vbVal);

        DSPickingFilter GetSelectedEntityPickingFilterForSmartSelect();

        void SetRefreshingFromPartImport(bool vbVal);

        void SetRefreshingFromAddToGeometry([In] bool vbVal);
    }
}
