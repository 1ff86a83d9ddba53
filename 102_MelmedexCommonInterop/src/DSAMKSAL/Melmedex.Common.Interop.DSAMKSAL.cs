/*
 * Declares managed views of native COM interfaces, an enum of notification codes and creatable COM
 * classes, so that .NET code can drive native analysis-settings add-ins, solvers, file and job
 * management and result readers. No method or property here has a managed body: each is marked
 * InternalCall under ComImport, and the runtime forwards every call to the COM interface or class
 * named by its Guid attribute. Interfaces are reached by casting a COM object, which makes the
 * runtime call QueryInterface, and classes are created with new, which asks COM to instantiate the
 * CLSID. Values from kDispId_SolverAddIn reach the native side through
 * IDSObjectServiceForAddIn.NotifyChange.
 */
namespace Melmedex.Common.Interop.DSAMKSAL {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because the interface is IUnknown-based, the runtime binds each method to a vtable slot by
    /// declaration order after the three IUnknown slots. Members must therefore stay in the native
    /// order: inserting, removing or reordering one moves every later call onto the wrong native
    /// function. It does not derive from IDSAnalysisSettingsAddIn, so code holding one must cast
    /// the same COM object to get the other, and that cast throws InvalidCastException if the
    /// object does not answer this IID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("749cdb2c-f14d-45ee-a01c-388df13a4fd1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAnalysisSettingsAddIn2 {
        
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the native call becomes an exception,
        /// and void means the native method has no retval parameter. The matching getter,
        /// GetFutureIntent, is declared on IDSAnalysisSettingsAddIn rather than here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFutureIntent([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSFutureIntentType newVal);
        
        /// <summary>
        /// In COM interop bool defaults to VARIANT_BOOL marshaling. The native side writes a 16-bit
        /// value through a retval pointer, which the marshaler turns into true when it is nonzero.
        /// SetCleanupOptionalFiles below uses the same conversion in the other direction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetCleanupOptionalFiles();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCleanupOptionalFiles([System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// The int is the native retval value, not the HRESULT. A failing HRESULT throws before any
        /// value is returned, so a failure code never appears in this result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int CheckInputs();

        /// <summary>
        /// The minimum and maximum are two get/set pairs in four consecutive slots. Nothing in
        /// these declarations checks that the minimum stays below the maximum, so any such rule
        /// belongs to the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetHarmonicForcingFrequencyMin();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHarmonicForcingFrequencyMin([System.Runtime.InteropServices.InAttribute()] double newVal);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetHarmonicForcingFrequencyMax();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHarmonicForcingFrequencyMax([System.Runtime.InteropServices.InAttribute()] double newVal);
    }
    
    /// <summary>
    /// Slot order follows declaration order, so this long list must mirror the native vtable
    /// exactly. Its GUID differs from that of IDSAnalysisSettingsAddIn2, so the two are separate
    /// contracts that the same native object may answer.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5f9006e7-d206-468b-b6b6-2f2e08ae0fb8")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAnalysisSettingsAddIn {
        
        /// <summary>
        /// The result arrives as a BSTR. The marshaler copies it into a managed string and frees
        /// the native BSTR, so callers have nothing to release.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSolverAddInName();
        
        /// <summary>
        /// The DOM node is passed as an IDispatch pointer, and a managed object given here is
        /// wrapped in a COM callable wrapper. Resume below takes the same kind of argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispDOMNode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Resume([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispDOMNode);
        
        /// <summary>
        /// The source settings are passed as a bare IUnknown, so the native side, not this
        /// signature, decides which interface it queries them for.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShallowCopy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piSettingsUnk);
        
        /// <summary>
        /// Both enums cross by value as their underlying integers, so their numeric values in
        /// DSObjectTypes must match the native definitions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPhysicsAndAnalysisTypes([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eSimulationType);
        
        /// <summary>
        /// The service object is handed over as an IUnknown pointer, and a managed object is
        /// wrapped in a COM callable wrapper. ReleaseDSObjectForAddInService follows in the next
        /// slot and takes no argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDSObjectForAddInService([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piDSObjSrvUnk);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReleaseDSObjectForAddInService();
        
        /// <summary>
        /// Step counts and step numbers are uint, so a caller cannot pass a negative value. The
        /// native object decides whether steps are counted from zero or from one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetNumberOfSteps();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetNumberOfSteps([System.Runtime.InteropServices.InAttribute()] uint newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetCurrentStepNumber();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCurrentStepNumber([System.Runtime.InteropServices.InAttribute()] uint newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetEndTime();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEndTime([System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// The step number goes in, and the end time comes back through the retval slot. An
        /// out-of-range step surfaces only as an exception, and only if the native side returns a
        /// failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetStepEndTime([System.Runtime.InteropServices.InAttribute()] uint ulStepNumber);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStepEndTime([System.Runtime.InteropServices.InAttribute()] uint ulStepNumber, [System.Runtime.InteropServices.InAttribute()] double dEndTime);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetCurrentTransientTime();

        /// <summary>
        /// This setter is not named after GetCurrentTransientTime above. The slot position, not the
        /// name, binds it, so it must stay directly after that getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStepControlPointerForCurrentTransientTime([System.Runtime.InteropServices.InAttribute()] double newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSolverFilesDirectory();
        
        /// <summary>
        /// The string goes to the native side as a BSTR that the marshaler allocates for the call
        /// and frees afterward. A null string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSolverFilesDirectory([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSolverFilesRelativeDirectory();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSolverFilesRelativeDirectory([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// The mode count is a signed int, unlike the uint step counters, so negative values can be
        /// passed and their handling is up to the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumberOfModesToFind();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetNumberOfModesToFind([System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// The enum comes back through the retval slot. Its setter lives on
        /// IDSAnalysisSettingsAddIn2, so writing this value requires a cast to that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSObjectTypes.DSFutureIntentType GetFutureIntent();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetUseLargeDeformation();
        
        /// <summary>
        /// AddStep carries one double per call. Any effect on GetNumberOfSteps comes from the
        /// native object, not from this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddStep([System.Runtime.InteropServices.InAttribute()] double newVal);
    }
    
    /// <summary>
    /// Instances are keyed by a pair of class id and object id: createInstance, getInstance and
    /// removeInstance all take both, and removeAllInstances takes none. hasClass and getInstance
    /// return their answers through out parameters, which the marshaler fills only after the native
    /// call succeeds.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3ecd0a2b-85ca-40e2-8cb5-fc4c882f56af")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjectsAddinProvider {
        
        /// <summary>
        /// The answer comes back in the out bool, so a caller must supply a variable for it. A
        /// failing HRESULT throws instead of giving a usable value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void hasClass([System.Runtime.InteropServices.InAttribute()] uint iClassId, out bool pbHasClass);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void createInstance([System.Runtime.InteropServices.InAttribute()] uint iClassId, [System.Runtime.InteropServices.InAttribute()] uint iObjectId);
        
        /// <summary>
        /// The instance arrives as an object backed by an IUnknown pointer. The caller casts it to
        /// the interface it needs, which calls QueryInterface and throws InvalidCastException if
        /// that interface is not supported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getInstance([System.Runtime.InteropServices.InAttribute()] uint iClassId, [System.Runtime.InteropServices.InAttribute()] uint iObjectId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object piObjAddinUnk);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeInstance([System.Runtime.InteropServices.InAttribute()] uint iClassId, [System.Runtime.InteropServices.InAttribute()] uint iObjectId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeAllInstances();
    }

    /// <summary>
    /// NotifyChange takes a kDispId_SolverAddIn value, so the enum below must keep the native
    /// numbering. BeginProcessingStateEvent and EndProcessingStateEvent are separate calls without
    /// arguments, and these declarations do not require that they be made in pairs.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("137d1ec3-57da-485c-a79d-9edba107f4de")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjectServiceForAddIn {
        
        /// <summary>
        /// The enum has no MarshalAs attribute, so it crosses as its underlying 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NotifyChange(kDispId_SolverAddIn eDispIdSolverAddIn);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeginProcessingStateEvent();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EndProcessingStateEvent();
    }

    /// <summary>
    /// The get and set accessors of Jobname take two consecutive vtable slots, get first, in the
    /// order written.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("28917ee3-7ee4-4e1c-9122-c06bce95d5db")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IJobManagement {
        
        string Jobname {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// Property getters and methods share one slot sequence in declaration order: AllPossibleFiles,
    /// get_PrerequisiteFiles, AllInputFiles, get_AllOutputFilesToRetain. The two that take
    /// arguments are plain methods, because C# has no named properties with parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5228124a-3363-4663-bbfd-e90af2191e5a")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFileManagement {
        
        object AllPossibleFiles {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The collection is chosen by physics type, analysis type and future intent, and it comes
        /// back through an out IDispatch parameter. Because the method returns void, the marshaler
        /// keeps the result as an out parameter rather than a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_PrerequisiteFiles(Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eAnalysisType, Melmedex.Common.Interop.DSObjectTypes.DSFutureIntentType eFutureIntent, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pIAnsBSTRCollectionDisp);
        
        object AllInputFiles {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_AllOutputFilesToRetain(Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eAnalysisType, Melmedex.Common.Interop.DSObjectTypes.DSFutureIntentType eFutureIntent, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pIAnsBSTRCollectionDisp);
    }
    
    /// <summary>
    /// load takes a file path as a BSTR. The two getters then exchange a count and a value with the
    /// native side through in/out references.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("cc2fe61e-b57f-4127-9791-9ea63fb56d11")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSResultsReader {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFile);
        
        /// <summary>
        /// pnItems and pVals are ref with In and Out, so each is passed as a pointer to the
        /// caller's variable. Its current value goes in, and whatever the native side writes comes
        /// back into the same variable; pVals refers to a single managed double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getResults([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSCoreResultType rType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int pnItems, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double pVals);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getGeneralResultsByCol([System.Runtime.InteropServices.InAttribute()] int column, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int pnItems, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double pVals);
    }
    
    /// <summary>
    /// Save and Resume both take an IAnsMultiplatformStream marshaled as an interface pointer. The
    /// argument must be a COM object implementing that interface, or a managed implementation
    /// exposed through a wrapper.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("96767c43-eb79-4627-a614-07b61a18bb93")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISolverDatabase {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Resume([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);
    }

    /// <summary>
    /// Values are explicit and fall into three ranges: 10 to 15, 1000 to 1006 and 1100 to 1105. A
    /// member added without a number takes the previous value plus one, for example 1106 after the
    /// last. Every number must equal the native id, because NotifyChange sends it as a raw int.
    /// </summary>
    public enum kDispId_SolverAddIn {
        
        DISPID_SolverAddIn = 10,

        DISPID_SolverAddInDoList = 11,
        
        DISPID_SolverAddInRestartList = 12,
        
        DISPID_SolverAddInRedrawListView = 13,
        
        DISPID_SolverAddInEmptyEvent = 14,
        
        DISPID_SolverAddInRestart = 15,
        
        /// <summary>
        /// Here the numbering jumps from 15 to 1000, so these members do not follow on from the
        /// first range.
        /// </summary>
        DISPID_ExternalLoadAddInDoTree = 1000,
        
        DISPID_ExternalLoadAddInDoList = 1001,
        
        DISPID_ExternalLoadAddInDoWorksheet = 1002,
        
        DISPID_ExternalLoadAddinDoDependentTree = 1003,
        
        DISPID_ExternalLoadAddInDoListNoRedraw = 1004,
        
        DISPID_ExternalLoadAddInDoGraphics = 1005,
        
        DISPID_ExternalLoadAddInDoState = 1006,
        
        /// <summary>
        /// This range starts at 1100 and mirrors the names of the range starting at 1000.
        /// </summary>
        DISPID_MappingValidationAddInDoTree = 1100,
        
        DISPID_MappingValidationAddInDoList = 1101,
        
        DISPID_MappingValidationAddInDoWorksheet = 1102,

        DISPID_MappingValidationAddinDoDependentTree = 1103,
        
        DISPID_MappingValidationAddInDoListNoRedraw = 1104,
        
        DISPID_MappingValidationAddInDoGraphics = 1105,
    }
    
    /// <summary>
    /// new _AMKSolverClass() makes the runtime create the COM object for this CLSID, which
    /// FCanCreate allows. ClassInterfaceType.None means no class interface is generated, so calls
    /// reach the native object through IAMKSolver.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("6ab0c4f5-1073-42c7-95a0-c559a25d4555")]
    public class _AMKSolverClass : IAMKSolver {
        
        /// <summary>
        /// ppOutPackage is out, so the caller passes an unassigned variable and receives the native
        /// result after the call. A failing HRESULT throws first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Solve([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object pInPackage, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out object ppOutPackage);

        /// <summary>
        /// The feeder type crosses as the integer value of the AnalysisType enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFeederType(Melmedex.Common.Interop.DSObjectTypes.AnalysisType type);
        /// <summary>
        /// Solve2 exchanges data as ISharedUCharArray interface pointers instead of untyped
        /// objects. The input is marked In, and the result comes back through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Solve2([In] [MarshalAs(UnmanagedType.Interface)] ISharedUCharArray input, [MarshalAs(UnmanagedType.Interface)] out ISharedUCharArray output);

    }
    
    /// <summary>
    /// The class implements two interfaces. DispId 1 and 2 fix the dispatch ids that late-bound
    /// callers use to reach OnLoad and OnUnload.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("c69533d8-e261-4ffc-a185-c38983a71f9f")]
    public class _MELMEDEXAddInClass : IANSYSAddIn, Melmedex.Common.Interop.MelmedexWB.IWBAddin {
        
        /// <summary>
        /// The manager is passed as an IWBAddinManager interface pointer, and a managed
        /// implementation is wrapped for COM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void OnLoad([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAddinManager pAddInManager);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void OnUnload();
    }
    
    /// <summary>
    /// Name and Solver are BSTR properties with no managed field behind them. Each get and set
    /// calls the native object, and a read returns whatever the native side holds at that moment.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("2e08f7a8-a992-4900-9ac1-3b4e2c8cb372")]
    public class _AnsSolverProxyClass : IAnsSolverProxy {
        
        public virtual extern string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        public virtual extern string Solver {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// This creatable class repeats the IDSResultsReader signatures exactly, because each member
    /// must match the interface member it implements, including the in/out references of the two
    /// getters.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("99feb0b8-786f-4b1a-a41f-812c0f198dde")]
    public class _DSResultsReaderClass : IDSResultsReader {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFile);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResults([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSCoreResultType rType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int pnItems, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double pVals);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getGeneralResultsByCol([System.Runtime.InteropServices.InAttribute()] int column, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int pnItems, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double pVals);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("19ec4464-a768-4594-addc-41aee4bd8309")]
    public class _SolverValidationClass : ISolverValidation {
        
        /// <summary>
        /// vbIsValid is a ref bool, so the caller's current value goes in and the native answer
        /// comes back in the same variable. It uses VARIANT_BOOL conversion like the other bool
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CheckSolverValidity(Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eAnalysisType, ref bool vbIsValid);
    }

}
