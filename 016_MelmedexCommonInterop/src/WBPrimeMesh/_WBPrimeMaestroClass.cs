/*
 * Exposes a COM coclass to managed code: creating an instance with new activates the COM object
 * registered under the class's GUID, and each extern method forwards to that object through
 * IWBPrimeMaestro. No logic runs in managed code; the attributes only describe how arguments cross
 * the boundary. Strings travel as BSTRs, and workflow-group, workflow, operation, control and
 * outcome objects travel as IDispatch pointers. Collections are passed and returned as
 * AnsCoreObjects interfaces. The members cover setup and length-unit configuration, geometry
 * transfer and file I/O, building and querying a tree of workflows, operations, controls and
 * outcomes, and string/enum conversion pairs.
 */
namespace Melmedex.Common.Interop.WBPrimeMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with ClassInterfaceType.None means the runtime generates no class interface, so
    /// callers reach the object only through IWBPrimeMaestro. FCanCreate marks the class as
    /// creatable, and the Guid is the CLSID used for activation, so changing it binds new to a
    /// different registration.
    /// </summary>
    [Guid("d72347b0-e8c0-4954-b006-3cefa7551a50"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _WBPrimeMaestroClass : IWBPrimeMaestro
    {
        /// <summary>
        /// Every member follows this pattern: extern with InternalCall and no body, so the runtime
        /// routes the call to the COM object. Because the class implements IWBPrimeMaestro, a
        /// renamed or reshaped member no longer satisfies that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize();
        /// <summary>
        /// Reports its answer through an out parameter, whereas the later status and connection
        /// queries return bool directly as the method result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsInitialized(out bool pVal);
        /// <summary>
        /// Takes two strings, each copied into a BSTR for the call. The three ModelContext methods
        /// further down take a name string in the same way, one per lookup, scale or clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConfigureModelContextLengthUnit([In, MarshalAs(UnmanagedType.BStr)] string modelContextString, [In, MarshalAs(UnmanagedType.BStr)] string lengthUnitString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearGeneratedData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUnoId(out long pUnoId);
        /// <summary>
        /// The callee allocates the out BSTR, and the marshaler converts it to a managed string and
        /// frees the native copy, so the caller owns only the managed result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUnoModelContext([MarshalAs(UnmanagedType.BStr)] out string pModelContext);
        /// <summary>
        /// The model comes back as a bare IUnknown wrapped in an object, so the caller must cast it
        /// to a specific COM interface before use. That cast performs a QueryInterface and throws
        /// InvalidCastException if the object does not support the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPrimeMeshModel([MarshalAs(UnmanagedType.IUnknown)] out object pPrimeModel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetModelContextLengthUnit([In, MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] out string lengthUnit);
        /// <summary>
        /// Two strings go in and the factor comes back through an out double rather than as the
        /// return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetModelContextScaleFactor([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string cadUnit, out double scaleFactor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearModelContextLengthUnit([In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// The part manager goes in as IUnknown, and the seven collections go in as separate
        /// AnsCoreObjects interface pointers. assemblyId is an unsigned 32-bit value, so managed
        /// callers cannot pass a negative ID. Nothing on the managed side checks that the
        /// collections agree in length before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransferGeometryFromPartMgr([In, MarshalAs(UnmanagedType.IUnknown)] object pPartMgrUnk, [In] uint assemblyId, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pPartIds, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pPartBodyRefIdsIdx, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pPartBodyRefIds, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pBodyColors, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pNamedSelectionNames, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pNamedSelectionRefIdsIdx, [In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pNamedSelectionRefIds);
        /// <summary>
        /// LoadXmlFile, SaveXmlFile and SavePrimeMesh share one shape: a single file name passed as
        /// a BSTR, with no managed-side result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadXmlFile([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveXmlFile([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SavePrimeMesh([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// The workflow group is passed as IDispatch, the same form every tree-editing and
        /// execution method below uses for its tree objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConvertToEngineeringModel([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflowGroup);
        /// <summary>
        /// The four GetApplicable methods step down the tree: a group yields workflow types, a
        /// workflow yields operation types, and an operation yields control types and outcome
        /// types. Each returns an IAnsIntColl of integers, while the matching Add methods take
        /// typed DSObjectTypes enums.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsIntColl GetApplicableWorkflowTypes([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflowGroup);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsIntColl GetApplicableOperationTypes([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflow);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsIntColl GetApplicableControlTypes([In, MarshalAs(UnmanagedType.IDispatch)] object pOperation);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsIntColl GetApplicableOutcomeTypes([In, MarshalAs(UnmanagedType.IDispatch)] object pOperation);
        /// <summary>
        /// AddWorkflow, AddOperation, AddControl and AddOutcome each take the parent as IDispatch
        /// and a DSObjectTypes enum for the kind of child. None of them returns a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddWorkflow([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflowGroup, [In] DSObjectTypes.EngineeringModelWorkflowType workflowType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddOperation([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflow, [In] DSObjectTypes.EngineeringModelOperationType operationType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddControl([In, MarshalAs(UnmanagedType.IDispatch)] object pOperation, [In] DSObjectTypes.EngineeringModelControlType controlType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddOutcome([In, MarshalAs(UnmanagedType.IDispatch)] object pOperation, [In] DSObjectTypes.EngineeringModelOutcomeType outcomeType);
        /// <summary>
        /// Data on a control is keyed by a string name and carried as IWBPrimeVariant, the same
        /// type GetControlData returns. The outcome pair below follows the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetControlData([In, MarshalAs(UnmanagedType.IDispatch)] object pControl, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Interface)] IWBPrimeVariant pData);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBPrimeVariant GetControlData([In, MarshalAs(UnmanagedType.IDispatch)] object pControl, [In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// Takes the same control-and-name pair as GetControlData but returns a bool as the method
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsControlDataConnected([In, MarshalAs(UnmanagedType.IDispatch)] object pControl, [In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOutcomeData([In, MarshalAs(UnmanagedType.IDispatch)] object pOutcome, [In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Interface)] IWBPrimeVariant pData);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBPrimeVariant GetOutcomeData([In, MarshalAs(UnmanagedType.IDispatch)] object pOutcome, [In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// Returns a BSTR string rather than a bool. Its last three parameters match
        /// ExecuteWorkflow's, so the same execution type, last operation type and last operation
        /// name can be passed to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ValidateWorkflow([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflow, [In] DSObjectTypes.EngineeringModelExecutionType executionType, [In] DSObjectTypes.EngineeringModelOperationType lastTypeToExecute, [In, MarshalAs(UnmanagedType.BStr)] string lastOpToExecute);
        /// <summary>
        /// Takes only the operation and returns a BSTR string, with none of the stop-point
        /// parameters ValidateWorkflow has.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ValidateOperation([In, MarshalAs(UnmanagedType.IDispatch)] object pOperation);
        /// <summary>
        /// Each of the four status queries tests one object against one
        /// EngineeringModelObjectStatusType and returns a bool, so checking several statuses takes
        /// one call per status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetWorkflowStatus([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflow, [In] DSObjectTypes.EngineeringModelObjectStatusType testStatusType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetOperationStatus([In, MarshalAs(UnmanagedType.IDispatch)] object pOperation, [In] DSObjectTypes.EngineeringModelObjectStatusType testStatusType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetControlStatus([In, MarshalAs(UnmanagedType.IDispatch)] object pControl, [In] DSObjectTypes.EngineeringModelObjectStatusType testStatusType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetOutcomeStatus([In, MarshalAs(UnmanagedType.IDispatch)] object pOutcome, [In] DSObjectTypes.EngineeringModelObjectStatusType testStatusType);
        /// <summary>
        /// Takes a workflow and returns a BSTR string instead of an object reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string QueryNextWorkflowOperation([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflow);
        /// <summary>
        /// Takes the whole workflow group with no further arguments, whereas ExecuteWorkflow below
        /// takes a single workflow plus the same stop-point parameters as ValidateWorkflow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteWorkflows([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflowGroup);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteWorkflow([In, MarshalAs(UnmanagedType.IDispatch)] object pWorkflow, [In] DSObjectTypes.EngineeringModelExecutionType executionType, [In] DSObjectTypes.EngineeringModelOperationType lastTypeToExecute, [In, MarshalAs(UnmanagedType.BStr)] string lastOpToExecute);
        /// <summary>
        /// Takes no arguments and returns an IAnsBSTRColl string collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsBSTRColl GetAllLabels();
        /// <summary>
        /// Each string-to-enum method here is paired with an enum-to-string method of the same enum
        /// type, seven pairs in all. In each pair the string goes in as a BSTR, and the parameter
        /// named _value is the enum passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DSObjectTypes.EngineeringModelSurfaceScopeModalityType StringToSurfaceScopeModalityType([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SurfaceScopeModalityTypeToString([In] DSObjectTypes.EngineeringModelSurfaceScopeModalityType _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DSObjectTypes.EngineeringModelVolumeScopeModalityType StringToVolumeScopeModalityType([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string VolumeScopeModalityTypeToString([In] DSObjectTypes.EngineeringModelVolumeScopeModalityType _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DSObjectTypes.EngineeringModelSurfaceMeshType StringToSurfaceMeshType([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SurfaceMeshTypeToString([In] DSObjectTypes.EngineeringModelSurfaceMeshType _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DSObjectTypes.EngineeringModelVolumeMeshType StringToVolumeMeshType([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string VolumeMeshTypeToString([In] DSObjectTypes.EngineeringModelVolumeMeshType _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DSObjectTypes.EngineeringModelMorphingBiasingType StringToMorphingBiasingType([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MorphingBiasingTypeToString([In] DSObjectTypes.EngineeringModelMorphingBiasingType _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DSObjectTypes.EngineeringModelMaterialPointType StringToMaterialPointType([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MaterialPointTypeToString([In] DSObjectTypes.EngineeringModelMaterialPointType _value);
        /// <summary>
        /// The last pair keeps the same shape as the others: a BSTR name in and an enum out, then
        /// the enum in and a BSTR out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern DSObjectTypes.EngineeringModelWrapperLiveRegionType StringToWrapperLiveRegionType([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string WrapperLiveRegionTypeToString([In] DSObjectTypes.EngineeringModelWrapperLiveRegionType _value);
    }
}
