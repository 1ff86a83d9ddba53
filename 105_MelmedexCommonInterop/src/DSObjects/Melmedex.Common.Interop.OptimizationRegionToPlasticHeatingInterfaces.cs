/*
 * Declares early-bound COM interfaces that managed code uses to read and change model objects held
 * by a native host: optimization regions, PSD loads and solution settings, parameter sets, part
 * transforms and groups, paths, physics regions, pipe idealizations and plastic heating. Each
 * interface is a ComImport declaration with no managed implementation, so every call goes through
 * the native object's vtable. Slots follow declaration order right after the three IUnknown slots,
 * which means reordering, inserting or removing a member shifts every later slot and calls the
 * wrong native function. Because no member uses PreserveSig, a failing HRESULT reaches managed
 * callers as an exception, and results come back through ref or out parameters.
 */
namespace Melmedex.Common.Interop.DSObjects {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Microsoft.Win32;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.idlDSLibrary;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    /// <summary>
    /// Scoping for an optimization region: included and excluded geometry selections, exclusions
    /// derived from attached loads and supports, and element and node sets from the native model.
    /// Get/set pairs share one selection ID type (uint), so an ID read here can be written back
    /// unchanged.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("5838bcf9-dec3-4236-8238-8df3b0e348b6")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSOptimizationRegion {
        
        /// <summary>
        /// The ID comes back through the ref argument, so any value the caller puts there
        /// beforehand is overwritten when the call succeeds.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint ComponentSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setComponentSelection(uint ComponentSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy(ref DSGeometryDefineByType peGeometryDefineBy);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setGeometryDefineBy(DSGeometryDefineByType peGeometryDefineBy);
        
        /// <summary>
        /// Exclusion scoping reuses the same enum type as the included geometry, so both sides
        /// accept the same set of define-by choices.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getExclusionDefineBy(ref DSGeometryDefineByType peGeometryDefineBy);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setExclusionDefineBy(DSGeometryDefineByType peGeometryDefineBy);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setGeometrySelectionAllBodies();
        
        /// <summary>
        /// The uint argument is passed straight to the native side with no managed checks; loads,
        /// supports and loads-and-supports are three separate entry points that take the same kind
        /// of argument.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setAllLoadsAttachedGeoToExclusion(uint uiCoupledEnvId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setAllLoadsAndSupportsAttachedGeoToExclusion(uint uiCoupledEnvId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getExclusionComponentSelection(ref uint ComponentSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setExclusionComponentSelection(uint ComponentSelectionID);
        
        /// <summary>
        /// The flag comes back as a one-byte sbyte and is not marshaled as a managed bool, so
        /// callers must compare it against zero themselves.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        /// <summary>
        /// The collection is returned as an interface pointer wrapped in a runtime callable
        /// wrapper, and its lifetime follows the COM reference count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IAnsIntColl getExclusionScopedToBCs();
        
        /// <summary>
        /// Nothing is returned, so results can reach the caller only through the three wrapper
        /// objects it passes in; all three must be supplied.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getExclusionScopesAsReferencesForGraphics([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pGeomRefList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pElementRefList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pNodeRefList);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IAnsIntColl getExclusionScopedToExclusionRegions();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setAllSupportsAttachedGeoToExclusion(uint uiCoupledEnvId);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IAnsIntColl getOptimizationElements();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IAnsIntColl getNodesAttachedToExclusion();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IAnsIntColl getDesignElements();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IAnsIntColl getNodesAttachedToBCs();
        
        /// <summary>
        /// The identifier is marshaled in only, as a BSTR, which is the same string form that
        /// getBCsIdentifiers returns in its collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IAnsIntColl getNodesAttachedToBC([In()] [MarshalAs(UnmanagedType.BStr)] string bcIdentifier);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IAnsBSTRColl getBCsIdentifiers();
    }
    
    /// <summary>
    /// Read access to a PSD load, plus a setter for its boundary-condition selection. Unlike the
    /// uint selection IDs on the other interfaces, the selection ID here is a signed int.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("5818f3e0-2e1a-4478-81d9-919385c667df")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPSDLoad {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getDirection(ref NormalOrientationType pVal);
        
        /// <summary>
        /// The data comes back as a late-bound IDispatch object typed only as object, so callers
        /// must cast it or use late binding to reach its members.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getLoadData([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBoundaryConditionSelection(ref int BCSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setBoundaryConditionSelection(int BCSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getIsSpringBC(ref sbyte pbIsSpringBC);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSpringReferenceNodeID(ref int piSpringReferenceNodeID);
        
        /// <summary>
        /// A one-byte flag is written back through the ref argument; what each value means is
        /// decided on the native side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void checkForValidPSDBoundaryConditionSelection(ref sbyte pbPSDBCSelectionSetToNone);
        
        /// <summary>
        /// Fills the caller-supplied list and also writes three separate one-byte flags, one per
        /// axis, so a single call returns both the per-support types and the axis summary.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBCTypesForAllSupports([MarshalAs(UnmanagedType.Interface)] IDSListWrapper peBCTypesForAllSupports, ref sbyte pbHasNonZeroUXDisp, ref sbyte pbHasNonZeroUYDisp, ref sbyte pbHasNonZeroUZDisp);
    }
    
    /// <summary>
    /// One member that returns the settings as a late-bound IDispatch object through a ref
    /// argument.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("643cfd84-0417-43c8-94f2-c6f9b1397eab")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPSDSolutionSettings {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMechPSDSettings([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
    }
    
    /// <summary>
    /// Index-based access to a parameter table. getIndexFromID is the reverse lookup of
    /// getUniqueID, so a stored unique ID can be turned back into the current index before calling
    /// the other index-based getters.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("ad8efe31-ec9c-4800-9c1c-77b86f4a1528")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSParameterSet {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getParamCount(ref int pCount);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getRunCount(ref int pCount);
        
        /// <summary>
        /// The string comes back as a BSTR that the interop marshaler turns into a managed string
        /// and then frees.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getParamName(int index, [MarshalAs(UnmanagedType.BStr)] ref string pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getUniqueID(int index, [MarshalAs(UnmanagedType.BStr)] ref string pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getIndexFromID([MarshalAs(UnmanagedType.BStr)] string uniqueID, ref int index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getParamUnitString(int index, [MarshalAs(UnmanagedType.BStr)] ref string pVal);
    }
    
    [ComImportAttribute()]
    [GuidAttribute("138f4587-8ffa-4598-ae4c-3af75d02874d")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPartTransform {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }
    
    [ComImportAttribute()]
    [GuidAttribute("d2e65aff-2d39-47b6-9170-62f2afbfc42e")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPartTransformGroup {
        
        /// <summary>
        /// Part membership is changed one part ID at a time; addOrUpdatePart carries its mode as a
        /// one-byte sbyte and not as a managed bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void removePart(uint partId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void addOrUpdatePart(uint partId, sbyte bUpdate);
    }
    
    /// <summary>
    /// Path queries: the coordinate-system selections that define the path, its scoping type, and
    /// the sampled points, S-values and mesh entities along it.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("44b02b8e-261a-4610-b176-d026c998b2dc")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPath {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getStartCoordinateSystemSelection(ref uint CSSystemSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getEndCoordinateSystemSelection(ref uint CSSystemSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        /// <summary>
        /// The count is passed both ways, and the points are written through a raw pointer that the
        /// marshaler does not manage. The caller must allocate and free that buffer and keep it
        /// large enough for the count it passes, so this member is hidden from editor completion.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getPathPoints([In(), Out()] ref int sizedata, [Out()] IntPtr pPoints);
        
        /// <summary>
        /// The point data goes in as a reference to a double, paired with sizeData as its count,
        /// and the S-values are returned only through the list wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPathSValues(int sizeData, ref double pPathPoints, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pListWrapSValues);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPathScopingType(ref DSPathScopingType pVal);
        
        /// <summary>
        /// Like getPathPoints, the three raw pointers refer to caller-owned unmanaged buffers that
        /// share the one in/out count.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getPathNodes([In(), Out()] ref int sizedata, [Out()] IntPtr pNodes, [Out()] IntPtr pElements, [Out()] IntPtr pBodies);
        
        /// <summary>
        /// This is an out parameter and not ref, so the caller does not have to set the int before
        /// the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isOnWire(out int iVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setCSForMigratePre15(uint CS, uint startCS, uint endCS);
    }
    
    /// <summary>
    /// Suppression state, whole-body selection and body queries for a physics region; suppression
    /// is read and written as one-byte sbyte values.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("e9475a52-6fb5-44d8-bf7b-b68f15a942d5")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPhysicsRegion {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setGeometrySelectionAllBodies();
        
        /// <summary>
        /// This flag is a managed bool with default COM marshaling (a VARIANT_BOOL), unlike the
        /// sbyte flags elsewhere, so changing its type would change the width of the native
        /// argument.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DoesPhysicsRegionHaveInvalidBodies(ref bool vbVal);
        
        /// <summary>
        /// The IDs can come back only by being added to the caller's list wrapper, since the method
        /// itself returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMorphBodyRefIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPhysicsType(ref DSPhysicsType pVal);
    }
    
    /// <summary>
    /// Settings for a pipe idealization. Each deformation mode is read and written as a FixedOrFree
    /// value through its own get/set pair, alongside element-growth settings with a numeric factor,
    /// element count and length.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("b065ad8d-2844-484d-8285-d63c6a5c017b")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPipeIdealization {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint ComponentSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setComponentSelection(uint ComponentSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getAllSectionDeformation(ref FixedOrFree pAllSectionDeformation);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setAllSectionDeformation(FixedOrFree allSectionDeformation);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getRadialExpansion(ref FixedOrFree pRadialExpansion);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setRadialExpansion(FixedOrFree radialExpansion);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getOvalization(ref FixedOrFree pOvalization);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setOvalization(FixedOrFree ovalization);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getWarping(ref FixedOrFree pWarping);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setWarping(FixedOrFree warping);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getShellRotationA(ref FixedOrFree pShellRotationA);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setShellRotationA(FixedOrFree shellRotationA);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getShellRotationT(ref FixedOrFree pShellRotationT);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setShellRotationT(FixedOrFree shellRotationT);
        
        /// <summary>
        /// The getter and setter share the DSGrowElbowElementsBy enum, so a value read here can be
        /// written back as is.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getGrowElementsBy(ref DSGrowElbowElementsBy pGrowElbowElementsBy);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setGrowElementsBy(DSGrowElbowElementsBy growElbowElementsBy);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFactor(ref double pFactor);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setFactor(double factor);
        
        /// <summary>
        /// The count is a signed int that goes straight to the native side; this declaration does
        /// no range checking.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getNumElements(ref int pElems);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setNumElements(int elems);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getLength(ref double pLen);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setLength(double len);
    }
    
    /// <summary>
    /// Plastic heating settings: component selection, suppression state, a heat-rate coefficient
    /// and the geometry define-by mode.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("6602db70-283b-496f-854d-6438eb52e3c7")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPlasticHeating {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint ComponentSelectionID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setComponentSelection(uint ComponentSelectionID);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        /// <summary>
        /// The coefficient is exchanged as a double by reference on get and by value on set, with
        /// no managed validation in between.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getHeatRateCoefficient(ref double pdHeatRateCoefficient);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setHeatRateCoefficient(double dHeatRateCoefficient);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy(ref DSGeometryDefineByType peGeometryDefineBy);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setGeometryDefineBy(DSGeometryDefineByType peGeometryDefineBy);
    }
}
