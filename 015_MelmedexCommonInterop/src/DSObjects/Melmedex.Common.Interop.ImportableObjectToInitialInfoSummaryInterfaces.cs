#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjects {
    
    
    /// <summary>
    /// The GUID must match the native interface identifier, because the runtime uses it in
    /// QueryInterface when a wrapper is cast to this type. Without PreserveSig, a failing HRESULT
    /// from any method here is thrown as an exception, and a declared return value is taken from
    /// the native out-retval argument. Adding, removing or reordering methods shifts every later
    /// vtable slot and makes calls land on the wrong native function.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("ea1e5f80-ce28-417d-ba19-bd0d87866401")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSImportableObject {
        
        /// <summary>
        /// InternalCall marks the method as having no managed body; a call is dispatched through
        /// the COM wrapper to the native vtable entry rather than to managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool isReadOnly();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void putReadOnly([System.Runtime.InteropServices.In()] bool vbReadOnly);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool isImported();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getSource();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getCopyNumber();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string buildSourceDisplayString([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSourceDisplayName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSourceCellId, [System.Runtime.InteropServices.In()] int iCopyNum, [System.Runtime.InteropServices.In()] sbyte bDetailed);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool isLinked();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string trimSourceDisplayString();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int getSourceIdentifierIndex();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getSourceDisplayString();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getTransferableObjectId();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getImportableObjectSourceId();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getFileIdentifier();
    }
	
	 /// <summary>
	 /// Uses a void method with a ref argument rather than a return value, so the native code
	 /// writes the flag directly into the caller's variable. Because the argument is ref, the
	 /// caller must initialise that variable before the call.
	 /// </summary>
	 [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("f3eb3281-6c68-4c95-963a-0fe3dd443da9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSImportedCoordinateSystemCollection
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }
	
	 /// <summary>
	 /// Every accessor returns void and reports through ref arguments. The per-index getters share
	 /// the same index parameter, while getIndexFromNodeId takes a node id and writes back an
	 /// index. Any bounds for the index are enforced only on the native side; a failing HRESULT
	 /// surfaces as an exception.
	 /// </summary>
	 [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("89bc9ba2-1844-4696-a6e5-23368f1a89a8")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSImportedIndependentPointManager
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getCount(ref int count);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getNodeId(int index, ref int id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getLocation(int index, ref double dLoc);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getOrientation(int index, ref double dOrientation);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void isNodeIndependent(int index, ref sbyte bIndependent);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getIndexFromNodeId(int nodeId, ref int pIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void updateAfterResume();
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void hasVisibleRows(ref sbyte bSuppressed);
    }
	
	 /// <summary>
	 /// Most members here form set/get pairs over enum types from DSObjectTypes. Each setter passes
	 /// the enum by value, and its getter writes it back through a ref argument, so the getter's
	 /// variable must be initialised before the call.
	 /// </summary>
	 [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4674346b-bb05-4e90-bdd8-f30602d8e1ee")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSImportedLoadCollection
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint getIndependentPointManagerId();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setLoadType(Melmedex.Common.Interop.DSObjectTypes.DSImportedLoadCollectionType loadType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getLoadType(ref Melmedex.Common.Interop.DSObjectTypes.DSImportedLoadCollectionType ploadType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void onLoadVariationModified([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piLoadVarUnk);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setConvectionMethod(Melmedex.Common.Interop.DSObjectTypes.LoadAppliedByType convectionMethod);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getConvectionMethod(ref Melmedex.Common.Interop.DSObjectTypes.LoadAppliedByType pconvectionMethod);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setConvectionMatrix(Melmedex.Common.Interop.DSObjectTypes.DiagOrCons convectionMatrix);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getConvectionMatrix(ref Melmedex.Common.Interop.DSObjectTypes.DiagOrCons pconvectionMatrix);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setNodalLoadMethod(Melmedex.Common.Interop.DSObjectTypes.DSImportedNodalLoadMethod methodType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getNodalLoadMethod(ref Melmedex.Common.Interop.DSObjectTypes.DSImportedNodalLoadMethod pmethodType);
    }
	
	
	 /// <summary>
	 /// Declares the same onLoadVariationModified signature as IDSImportedLoadCollection, but as a
	 /// separate interface with its own GUID, so each must be obtained by its own cast.
	 /// </summary>
	 [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("b43d2446-7d09-483b-ba5c-a78d91dfb60b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSImportedPliesCollection 
	{
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void onLoadVariationModified([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piLoadVarUnk);
       
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getPlyDataBySectionId(int sectionId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ppElemIds, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ppCoordSysIds);
    }
	
	
	 /// <summary>
	 /// Every getter writes through a ref argument, while setHostEnvironmentId passes an id by
	 /// value. Environment and coordinate-system ids are unsigned 32-bit values.
	 /// </summary>
	 [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9a98b08e-fb34-4ff1-a759-07a9c7a87253")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSInitialConditions {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getInitialTemperatureType(ref Melmedex.Common.Interop.DSObjectTypes.DSInitialConditionsInitialTempType pInitTempType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getInitialTemperatureValue(ref double pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getInitialEnvironment(ref uint envId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint idCoordSystem);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getLinkedEnvironment(ref uint envId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setHostEnvironmentId(uint envId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setOldValuesOfReportedData();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getPhysicsType(ref Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType pVal);
    }

	

	 /// <summary>
	 /// Mixes two output styles. lookupContactInitialInfo returns its data through out parameters,
	 /// while lookupContactResultInfo fills list wrappers that the caller must create and pass in.
	 /// </summary>
	 [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("680499e9-1a63-4229-a286-245829de66c9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSInitialInfoSummary {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clearSummary();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void lookupContactInitialInfo([System.Runtime.InteropServices.In()] uint constraintId, [System.Runtime.InteropServices.In()] int desiredUnitSys, out Melmedex.Common.Interop.DSObjectTypes.DSContactPairBasedData pcContactPairBasedDataSource, out Melmedex.Common.Interop.DSObjectTypes.DSContactPairBasedData pcContactPairBasedDataTarget);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void lookupContactResultInfo([System.Runtime.InteropServices.In()] uint constraintId, [System.Runtime.InteropServices.In()] int desiredUnitSys, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pContactPairBasedDataSource, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pContactPairBasedDataTarget);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void storeContactInitialInfo([System.Runtime.InteropServices.In()] uint modelId, [System.Runtime.InteropServices.In()] int partUnits, [System.Runtime.InteropServices.In()] int solutionUnits, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pairBasedDataList);
    }
}
