/*
 * Declares the managed binding of a native COM interface, identified by its GUID and called
 * through an IUnknown-based vtable rather than late-bound IDispatch, so no member has a managed
 * body and every call goes straight to the native implementation. Strings cross as BSTRs, caller
 * objects as IDispatch or IUnknown pointers, and collections and variant values as interface
 * pointers from the referenced interop namespaces. No member sets PreserveSig, so a failing
 * HRESULT from any method is thrown as an exception, and each value-returning member maps to the
 * native method's final retval parameter.
 */
namespace Melmedex.Common.Interop.WBPrimeMesh
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using AnsCoreObjects;
    using DSObjectTypes;

    /// <summary>
    /// The IWBPrimeMaestro interface.
    /// </summary>
    [ComImport()]
    [Guid("9d9da436-f08d-49d1-bd44-b43f7dd767f9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPrimeMaestro
    {
        /// <summary>
        /// Members are vtable slots taken in declaration order, so inserting, removing or
        /// reordering any of them shifts every later slot and makes calls land on the wrong native
        /// function without any compile-time error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize();

        /// <summary>
        /// The result comes back through an out parameter rather than a return value, and the bool
        /// is marshaled with the COM interop default of VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsInitialized(out bool pVal);

        /// <summary>
        /// Both arguments are copied into freshly allocated BSTRs for the call and freed
        /// afterwards, and a null string is passed as a null BSTR rather than an empty one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfigureModelContextLengthUnit([In] [MarshalAs(UnmanagedType.BStr)] string modelContextString, [In] [MarshalAs(UnmanagedType.BStr)] string lengthUnitString);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearGeneratedData();

        /// <summary>
        /// The out value is a 64-bit signed integer, so the native side must write a full eight
        /// bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnoId(out long pUnoId);

        /// <summary>
        /// The interop marshaler copies the returned BSTR into a managed string and frees the
        /// native copy, so the caller has nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnoModelContext([MarshalAs(UnmanagedType.BStr)] out string pModelContext);

        /// <summary>
        /// The returned IUnknown pointer is wrapped in a runtime callable wrapper typed only as
        /// object, so callers must cast it to a specific COM interface, which performs a
        /// QueryInterface that throws InvalidCastException when the interface is unsupported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPrimeMeshModel([MarshalAs(UnmanagedType.IUnknown)] out object pPrimeModel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModelContextLengthUnit([In] [MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] out string lengthUnit);

        /// <summary>
        /// The factor is returned as a double through an out parameter, so a failing HRESULT throws
        /// before any value is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModelContextScaleFactor([In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.BStr)] string cadUnit, out double scaleFactor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearModelContextLengthUnit([In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// The first argument only needs to expose IUnknown, the assembly id is unsigned, and each
        /// collection is passed as an interface pointer, so the native side reads the caller's
        /// collection objects rather than receiving copies of their contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransferGeometryFromPartMgr([In] [MarshalAs(UnmanagedType.IUnknown)] object pPartMgrUnk, [In] uint assemblyId, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pPartIds, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pPartBodyRefIdsIdx, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pPartBodyRefIds, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pBodyColors, [In] [MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pNamedSelectionNames, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pNamedSelectionRefIdsIdx, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pNamedSelectionRefIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadXmlFile([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveXmlFile([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SavePrimeMesh([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so a managed object passed here must
        /// be visible to COM and expose IDispatch or the call fails during marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertToEngineeringModel([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflowGroup);

        /// <summary>
        /// The collection comes back through the native retval slot and arrives wrapped in a
        /// runtime callable wrapper for the collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetApplicableWorkflowTypes([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflowGroup);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetApplicableOperationTypes([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetApplicableControlTypes([In] [MarshalAs(UnmanagedType.IDispatch)] object pOperation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIntColl GetApplicableOutcomeTypes([In] [MarshalAs(UnmanagedType.IDispatch)] object pOperation);

        /// <summary>
        /// The enum value is passed by value as its underlying integer, so its numbering must match
        /// the native definition exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddWorkflow([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflowGroup, [In] EngineeringModelWorkflowType workflowType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddOperation([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflow, [In] EngineeringModelOperationType operationType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddControl([In] [MarshalAs(UnmanagedType.IDispatch)] object pOperation, [In] EngineeringModelControlType controlType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddOutcome([In] [MarshalAs(UnmanagedType.IDispatch)] object pOperation, [In] EngineeringModelOutcomeType outcomeType);

        /// <summary>
        /// The data argument travels as an interface pointer rather than as a VARIANT, so callers
        /// must supply an object that implements this variant interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetControlData([In] [MarshalAs(UnmanagedType.IDispatch)] object pControl, [In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.Interface)] IWBPrimeVariant pData);

        /// <summary>
        /// The getter has the same object and name arguments as the matching setter above and
        /// returns the data as a new wrapper over the native variant object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPrimeVariant GetControlData([In] [MarshalAs(UnmanagedType.IDispatch)] object pControl, [In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// The bool return uses the native retval slot and, with no MarshalAs, the VARIANT_BOOL
        /// default for COM interop.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsControlDataConnected([In] [MarshalAs(UnmanagedType.IDispatch)] object pControl, [In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOutcomeData([In] [MarshalAs(UnmanagedType.IDispatch)] object pOutcome, [In] [MarshalAs(UnmanagedType.BStr)] string name, [In] [MarshalAs(UnmanagedType.Interface)] IWBPrimeVariant pData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPrimeVariant GetOutcomeData([In] [MarshalAs(UnmanagedType.IDispatch)] object pOutcome, [In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// The returned string is the native retval BSTR, copied into a managed string and then
        /// freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ValidateWorkflow([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflow, [In] EngineeringModelExecutionType executionType, [In] EngineeringModelOperationType lastTypeToExecute, [In] [MarshalAs(UnmanagedType.BStr)] string lastOpToExecute);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ValidateOperation([In] [MarshalAs(UnmanagedType.IDispatch)] object pOperation);

        /// <summary>
        /// Each status getter pairs one IDispatch object with the status value to test and returns
        /// a VARIANT_BOOL-marshaled answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetWorkflowStatus([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflow, [In] EngineeringModelObjectStatusType testStatusType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetOperationStatus([In] [MarshalAs(UnmanagedType.IDispatch)] object pOperation, [In] EngineeringModelObjectStatusType testStatusType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetControlStatus([In] [MarshalAs(UnmanagedType.IDispatch)] object pControl, [In] EngineeringModelObjectStatusType testStatusType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetOutcomeStatus([In] [MarshalAs(UnmanagedType.IDispatch)] object pOutcome, [In] EngineeringModelObjectStatusType testStatusType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string QueryNextWorkflowOperation([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflow);

        /// <summary>
        /// Unlike the single-workflow overload below, this call takes only the group object, with
        /// no execution type or stopping point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteWorkflows([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflowGroup);

        /// <summary>
        /// Takes the same four arguments, in the same order, as ValidateWorkflow, so the same
        /// execution type and stopping point can be passed to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteWorkflow([In] [MarshalAs(UnmanagedType.IDispatch)] object pWorkflow, [In] EngineeringModelExecutionType executionType, [In] EngineeringModelOperationType lastTypeToExecute, [In] [MarshalAs(UnmanagedType.BStr)] string lastOpToExecute);

        /// <summary>
        /// Takes no arguments and returns the labels as a BSTR collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetAllLabels();

        /// <summary>
        /// Each StringTo member in this block is paired with a matching ToString member for the
        /// same enum type, seven pairs in all, and every conversion goes through the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        EngineeringModelSurfaceScopeModalityType StringToSurfaceScopeModalityType([In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// The enum is passed as its underlying integer and the name comes back as a BSTR that the
        /// marshaler copies and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SurfaceScopeModalityTypeToString([In] EngineeringModelSurfaceScopeModalityType _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        EngineeringModelVolumeScopeModalityType StringToVolumeScopeModalityType([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string VolumeScopeModalityTypeToString([In] EngineeringModelVolumeScopeModalityType _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        EngineeringModelSurfaceMeshType StringToSurfaceMeshType([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SurfaceMeshTypeToString([In] EngineeringModelSurfaceMeshType _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        EngineeringModelVolumeMeshType StringToVolumeMeshType([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string VolumeMeshTypeToString([In] EngineeringModelVolumeMeshType _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        EngineeringModelMorphingBiasingType StringToMorphingBiasingType([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MorphingBiasingTypeToString([In] EngineeringModelMorphingBiasingType _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        EngineeringModelMaterialPointType StringToMaterialPointType([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MaterialPointTypeToString([In] EngineeringModelMaterialPointType _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        EngineeringModelWrapperLiveRegionType StringToWrapperLiveRegionType([In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// Last vtable slot of the interface, so new native methods can only be mirrored by
        /// appending declarations after this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WrapperLiveRegionTypeToString([In] EngineeringModelWrapperLiveRegionType _value);
    }
}
