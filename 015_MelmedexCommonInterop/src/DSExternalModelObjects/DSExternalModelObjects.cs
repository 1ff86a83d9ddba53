/*
 * These IUnknown-based COM interfaces let managed code query and, in a few members, update native
 * model objects. They cover attached references, geometry relink queries, and imported bolt
 * pretension, constraint, contact, coordinate system, coupling, element orientation, load, nodal
 * orientation, ply and point mass data. Each member is an extern that the runtime dispatches to
 * the native vtable by declaration position, so members must not be reordered, inserted or removed
 * unless the native interface changes the same way. Every method returns void, so results come
 * back through ref arguments, through list wrappers the caller passes in, or through memory
 * addressed by raw IntPtr arguments, and a failing HRESULT surfaces as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.WBUnitTypes;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.DSExternalModelObjects
{
    /// <summary>
    /// The vtable holds IUnknown's three methods followed by these members in the order written,
    /// and the Guid is the IID used by QueryInterface when a native object is cast to this type.
    /// </summary>
    [ComImport, Guid("D69E9A23-EC97-498C-B1B8-022FF7F16FD9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAttachedRow
    {
        /// <summary>
        /// The caller supplies all three list wrappers; with a void return, anything this call
        /// reports can reach the caller only through those list objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttachedUnsuppressedRefInfo([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pBodyIDList, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPartIDList, int subset);
        /// <summary>
        /// This and the _BWENDT member share one signature but occupy separate vtable slots, so
        /// swapping their declarations would silently call the other native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttachedMeshRefs([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList, uint skipFilter, int subset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttachedMeshRefs_BWENDT([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList, uint skipFilter, int subset);
        /// <summary>
        /// The flag comes back through an sbyte passed by reference, so no bool conversion is
        /// applied and the caller sees the raw byte value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void hasAttachedMeshRefs(ref sbyte pbAttached, uint skipFilter, int subset);
        /// <summary>
        /// ref uint hands the native side the address of the caller's variable, so the count is
        /// written straight into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttachedRefCount(ref uint puiCount, uint skipFilter, int subset);
        /// <summary>
        /// The filter here is a typed idlDSLibrary.DSRefType value rather than the uint skipFilter
        /// taken by the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttachedRefsByPartId([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPartList, idlDSLibrary.DSRefType filter, int subset);
    }

    /// <summary>
    /// EditorBrowsable(Never) hides the member from IntelliSense because it works on raw memory
    /// that the caller must supply and keep valid for the call.
    /// </summary>
    [ComImport, Guid("9985469B-F37E-4EA7-B5E2-03296F952F67"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSElementIdsMarshaller
    {
        /// <summary>
        /// The IntPtr is passed by value, so the marshaller neither copies, pins nor frees anything
        /// behind it; count is passed by reference and can be read and updated by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getElementIdsPtr(IntPtr ppElementIds, ref int count);
    }

    /// <summary>
    /// The members come in pairs that match a count getter with a getter taking a uint index:
    /// getReferenceCount with getQueryData, and getReferenceCountForDisplay with
    /// getQueryDataForDisplay.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("a0f9662a-301f-495f-a626-04b002ce6b94")]
    public interface IDSGeometryRelinkData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceCount(ref uint uiVal);

        /// <summary>
        /// piQueryData is in/out as IUnknown: the caller's current object is passed in, and any
        /// object returned replaces it as a new runtime callable wrapper; matchType is in/out the
        /// same way, while both lists are caller-owned objects passed as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getQueryData(uint index, 
                          [MarshalAs(UnmanagedType.IUnknown)] ref object piQueryData, 
                          ref DSInvalidRefMatchType matchType, 
                          [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pDSRefListPossibleMatches, 
                          [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPartIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getObjectId(ref uint uiVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSubset(ref uint uiVal);
        
        /// <summary>
        /// This is the only setter here, and it takes a signed int while the getters use uint, so a
        /// negative value passes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setActiveReferenceId(int iVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceCountForDisplay(ref uint uiVal);

        /// <summary>
        /// It has the same signature as getQueryData but a distinct vtable slot, so the two are not
        /// interchangeable even though their argument types match.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getQueryDataForDisplay(uint index, 
                                    [MarshalAs(UnmanagedType.IUnknown)] ref object piQueryData, 
                                    ref DSInvalidRefMatchType matchType, 
                                    [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pDSRefListPossibleMatches, 
                                    [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPartIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getActiveReferences([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pDSRefList);
        
        /// <summary>
        /// Indexing and the DSInvalidRefMatchType output work as in getQueryData, with the node
        /// returned as an IUnknown in piScenegraphNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScenegraphNode(uint index, 
                               [MarshalAs(UnmanagedType.IUnknown)]ref object piScenegraphNode, 
                               ref DSInvalidRefMatchType matchType);
    }

    /// <summary>
    /// getAttachedMeshRefs and its _BWENDT variant repeat IDSAttachedRow's signatures, but this
    /// interface has its own IID and vtable, so they bind to different slots and cannot be reached
    /// through an IDSAttachedRow reference.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("5fc40f4e-b833-4367-a28e-bf1bdd80c798")]
    public interface IDSImportedBoltPretensionData
    {
        /// <summary>
        /// subset goes in by value, and the computed value is written into pComputedSubset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComputedSubset(int subset, ref int pComputedSubset);
        
        /// <summary>
        /// pLoc is passed as a pointer to the caller's double variable, and piWBUnitSystemType
        /// returns an int unit system code in the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPretensionNodeLocation(ref double pLoc, ref int piWBUnitSystemType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPretensionNodeId(ref int pNodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOrientation(ref double pLoc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttachedMeshRefs([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList, uint skipFilter, int subset);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAttachedMeshRefs_BWENDT([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList, uint skipFilter, int subset);
        
        /// <summary>
        /// This takes only a list wrapper, unlike IDSImportedPliesData.getElementIds, which works
        /// through a raw IntPtr; the two share a name but not a calling pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementIds([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementFaces([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pElementIdList, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pFaceIdxList);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPretensionElementCentroid(ref double pLoc, ref int piWBUnitSystemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPretensionElementNode(ref int pNodeId);

        /// <summary>
        /// The marshaller converts the current string into a BSTR, then replaces the variable with
        /// a new managed string built from the returned BSTR and frees that BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPretensionNodeName([MarshalAs(UnmanagedType.BStr)] ref string pbsNodeName);

    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("ae3f0fd0-24ff-4c89-a9b1-5ff002e05cd4")]
    public interface IDSImportedConstraintEquationData
    {
        /// <summary>
        /// The flag is returned as a raw sbyte, with no bool conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isCouplingEquation(ref sbyte pbCoupling);
    }

	/// <summary>
	/// Each contact setting is read in its own call through a ref parameter typed as the matching
	/// DS enum, a uint id or a double, so the caller needs a variable of exactly that type.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3b2539db-a87a-49fa-bb04-ed32d4f7d0c0")]
    public interface IDSImportedContactData
    {
        /// <summary>
        /// This is the only member here with two outputs, returning the contact type and a double
        /// friction coefficient in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getType(ref DSContactType pType, ref double pFricCoeff);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBehavior(ref DSContactBehavior pType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFormulation(ref DSContactFormulation pType);
       
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactComponentId(ref uint pId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTargetComponentId(ref uint pId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComputedSubset(int subset, ref int pComputedSubset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTrimContact(ref DSContactTrimContactType eTrimContactType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSmallSliding(ref DSContactSmallSliding pbSmallSliding);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCreateDuplicatePairForAutoAssymmetric(ref sbyte pbCreateDuplicate);    

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInitialEffect(ref DSContactInitialEffect eContactInitialEffect);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAutoContactDistance(ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThermalConductance(ref double pVal);

        /// <summary>
        /// Thermal conductance and normal stiffness each have a separate Units getter returning a
        /// WBUnitCategoryType, so a double read from the value getter carries no unit by itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThermalConductanceUnits(ref WBUnitCategoryType unitCategory);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalStiffnessValueType(ref DSStiffnessValueType pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalStiffness(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalStiffnessUnits(ref WBUnitCategoryType unitCategory);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUserOffset(ref double pVal);
    }

    /// <summary>
    /// Each axis direction and the origin are fetched by a separate call, each through a ref double
    /// that points at the caller's variable.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("4432dae3-a952-40cd-9184-fd11996c63c2")]
    public interface IDSImportedCoordinateSystemData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getXDirection(ref double dXDirection);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getYDirection(ref double dYDirection);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getZDirection(ref double dZDirection);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOriginLocation(ref double pOrigin);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemType(ref DSCoordinateSystemType icsType);
    }

    /// <summary>
    /// Three output styles are mixed here: a ref int for the master, a caller-supplied list wrapper
    /// for the slaves, and a raw IntPtr for the DOF selections.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("997c73da-e5aa-48b6-af9f-376d4409467d")]
    public interface IDSImportedCouplingCondition
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaster(ref int pMaster);
	    
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSlaves([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pSlaves);
	    
        /// <summary>
        /// physicsType goes in by value, dofs is a raw address the marshaller passes untouched, and
        /// count is in/out by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getDOFSelections(DSPhysicsType physicsType, IntPtr dofs, ref int count);

        /// <summary>
        /// The label is looked up by an int index and returned through the same BSTR in/out
        /// conversion used by the other ref string members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDOFLabel(int iDof, [MarshalAs(UnmanagedType.BStr)] ref string bsDof);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("f68c8913-ef47-4972-b762-0c2f85947b63")]
    public interface IDSImportedElementOrientationData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemCollId(ref uint dsid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemIndex(ref int index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementIds([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pElementIds);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementRefs([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList);

        /// <summary>
        /// With no arguments and no return value, this call's only effects visible to managed code
        /// are whatever the native side does or a thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void sendWarningMessages();
    }

    /// <summary>
    /// Setter-only property, notification method and getters sit together, and NumLoadSteps takes
    /// one vtable slot for its setter at its declared position.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("2dd0a176-8c53-4d33-b6df-3bb6a5d3a9ee")]
    public interface IDSImportedLoadData
    {
        /// <summary>
        /// Because the value is an IntPtr, its width follows the process: four bytes in a 32-bit
        /// process and eight in a 64-bit one; without a getter it cannot be read back.
        /// </summary>
        IntPtr NumLoadSteps { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// The load variation is passed as a raw IUnknown, so a managed object that is not a COM
        /// object is handed over through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLoadVariationModified([MarshalAs(UnmanagedType.IUnknown)] object piLoadVarUnk);

        /// <summary>
        /// Since the reference is passed by ref, the native side can replace the caller's
        /// ISharedUIntArray with a different object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getIndependentNodeScoping([MarshalAs(UnmanagedType.Interface)] ref ISharedUIntArray ppIndependentNodeIds);
	    
        /// <summary>
        /// bcType is a plain int rather than an enum, so the marshaller passes any integer through
        /// unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getColorForBC(int bcType, ref int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isRampingOn(ref sbyte pbIsRampingOn);

        /// <summary>
        /// As with getElementIdsPtr, the IntPtr reaches the native side untouched and count is
        /// in/out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getNodeIdsPtr(IntPtr ppNodeIds, ref int count);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("c3ae6f35-f1f5-4375-9273-43fe14f96d5c")]
    public interface IDSImportedNodalOrientationData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeId(ref int pId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeLocation(ref double pLoc, ref int piWBUnitSystemType);
        
        /// <summary>
        /// inRadians is an sbyte rather than a bool, so the caller's byte value is passed as is,
        /// with no bool marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeEulerAngles(ref double pAngles, sbyte inRadians);
    }

    /// <summary>
    /// Thickness, angle and material getters take an int layer index, while getOffset,
    /// getNumberOfLayers and getSectionId take none, so those values cannot vary by layer through
    /// this interface.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("9a9f8f0c-2dbc-487a-877f-de6bbb89a6ba")]
    public interface IDSImportedPliesData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementRefs([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLoadVariationModified([MarshalAs(UnmanagedType.IUnknown)] object piLoadVarUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumberOfLayers(ref uint pNumLayers);
	    
	    /// <summary>
	    /// This getElementIds takes a raw IntPtr and an in/out count instead of a list wrapper, and
	    /// it is hidden from IntelliSense.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getElementIds(IntPtr elementIds, ref int count);
	    
	    [MethodImpl(MethodImplOptions.InternalCall)]
        void getThickness(int layer, ref double thickness);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAngle(int layer, ref double angle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOffset(ref double offset);

        /// <summary>
        /// Both material getters return one BSTR per call for the given layer through ref string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaterialGUID(int layer, 
                             [MarshalAs(UnmanagedType.BStr)] ref string pbsMaterialGUID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaterialDisplayName(int layer, 
                                    [MarshalAs(UnmanagedType.BStr)] ref string pbsMaterialDisplayName);

	    /// <summary>
	    /// section and elemId go in by value, and coordSys is a raw address passed unchanged, so
	    /// the caller provides the memory it points at for the duration of the call.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getCoordSysForElemId(int section, int elemId, IntPtr coordSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSectionId(ref int pSectionId);
    }

    /// <summary>
    /// Each point mass value is read one scalar per call, and the three mass moment getters differ
    /// only by axis, occupying consecutive vtable slots in X, Y, Z order.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("e66590f9-3d8e-47f9-b178-16b396f9c282")]
    public interface IDSImportedPointMassData
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeId(ref int pNodeId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLocation(ref double pLocation);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitude(ref double pdMass);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMassMomentOfInertiaX(ref double pdVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMassMomentOfInertiaY(ref double pdVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMassMomentOfInertiaZ(ref double pdVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeName([MarshalAs(UnmanagedType.BStr)] ref string pbsNodeName);
    }
}
