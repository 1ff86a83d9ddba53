/*
 * Declares managed views of six native COM interfaces, so calls through these types go straight to
 * native objects that implement them. No member has a body: the runtime maps each call, including
 * each property getter, to a vtable slot in declaration order, so the order here must match the
 * native interface layout, and adding, removing or reordering a member shifts every later slot.
 * Strings cross as BSTRs, objects as IDispatch or IUnknown pointers, and ints and uints by value
 * unless marked ref or out. The last interface inherits the entity interface and repeats its
 * members so that they keep the leading slots.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ACTWB1 {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// IDMApplication Interface
    /// </summary>
    [ComImport()]
    [Guid("7916428a-8a7d-4be8-a0cb-7630c64ad8e7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDMApplication {
        /// <summary>
        /// Both objects go across as IDispatch pointers, and parentProcess goes across as a 32-bit
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize([In, MarshalAs(UnmanagedType.IDispatch)] object wb, [In, MarshalAs(UnmanagedType.IDispatch)] object ag, [In] int parentProcess);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenCreationMode([In] int featureId, [In, MarshalAs(UnmanagedType.IDispatch)] object feature);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseCreationMode();
        
        /// <summary>
        /// The native result arrives as an IUnknown pointer wrapped in a runtime callable wrapper;
        /// callers cast it to a more specific interface, and a null pointer comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSimEntityFromId([In] int tid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SaveAndGetSize();
        
        /// <summary>
        /// Only a raw pointer crosses, with no length, so the native side cannot learn the buffer's
        /// size from this call; the caller must own memory at least as large as whatever the callee
        /// writes, and that size must be agreed outside this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSavedArray([In] System.IntPtr buffer);
        
        /// <summary>
        /// SizeParamIndex=0 declares that the parameter at index 0, size, gives the array's element
        /// count; the array itself travels as a pointer to its first byte, so size is the only
        /// length the native side receives and should not exceed buffer.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromArray([In] int size, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0), In] byte[] buffer);
        
        /// <summary>
        /// A bool with no MarshalAs uses the runtime's default COM marshaling for Boolean; only a
        /// getter is declared, so the value cannot be set through this interface.
        /// </summary>
        bool ExtensionsLoaded {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// geo is passed as an IDispatch pointer and propName is copied into a new BSTR for the
        /// duration of the call; a null string becomes a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnApplyButton([In, MarshalAs(UnmanagedType.IDispatch)] object geo, [In, MarshalAs(UnmanagedType.BStr)] string propName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCancelButton([In, MarshalAs(UnmanagedType.IDispatch)] object geo, [In, MarshalAs(UnmanagedType.BStr)] string propName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEntity([In] int tid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawListView([In, MarshalAs(UnmanagedType.IDispatch)] object listView, [In, MarshalAs(UnmanagedType.IDispatch)] object feature);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSelectProperty([In, MarshalAs(UnmanagedType.IDispatch)] object geo, [In, MarshalAs(UnmanagedType.BStr)] string propName);
        
        /// <summary>
        /// The parameter name extNAme is not part of the COM call, so renaming it would affect only
        /// C# call sites that use named arguments, not the native binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommand([In, MarshalAs(UnmanagedType.BStr)] string extNAme, [In, MarshalAs(UnmanagedType.BStr)] string cmd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommandFile([In, MarshalAs(UnmanagedType.BStr)] string extNAme, [In, MarshalAs(UnmanagedType.BStr)] string filePath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
    
    /// <summary>
    /// IDSApplication Interface
    /// </summary>
    [ComImport()]
    [Guid("72959cb9-b017-4a20-bfa1-9484fb4f9971")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSApplication {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PreInitialize([In, MarshalAs(UnmanagedType.IDispatch)] object wb, [In, MarshalAs(UnmanagedType.IDispatch)] object ds, [In] int parentProcess);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Initialize();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FireMeshChanged();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSimEntityFromId([In] int tid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterIds([In] int actId, [In] int appId);
        
        /// <summary>
        /// newAppObject is marshaled as IUnknown, so any COM-exposable object can be passed even if
        /// it has no dispatch interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DuplicateEntity([In] int actId, [In, MarshalAs(UnmanagedType.IUnknown)] object newAppObject);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SaveAndGetSize();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSavedArray([In] System.IntPtr buffer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromArray([In] int size, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0), In] byte[] buffer);
        
        bool ExtensionsLoaded {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBeforeGeometryUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAfterGeometryUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAfterRemove();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnReady();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLoad([In, MarshalAs(UnmanagedType.BStr)] string currentFolder);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSave([In, MarshalAs(UnmanagedType.BStr)] string currentFolder);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDraw();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDraw2D();
        
        /// <summary>
        /// refId is unsigned, so an int value must be cast explicitly; suppressed uses the default
        /// COM marshaling for bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBodySupressStateChange([In] uint refId, [In] bool suppressed);
        
        /// <summary>
        /// The result comes back as an IDispatch pointer wrapped for late-bound use; a null pointer
        /// yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ExecutePythonCommand([In, MarshalAs(UnmanagedType.BStr)] string extNAme, [In, MarshalAs(UnmanagedType.BStr)] string cmd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromString([In, MarshalAs(UnmanagedType.BStr)] string buffer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadAppData([In, MarshalAs(UnmanagedType.BStr)] string key);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommands([In, MarshalAs(UnmanagedType.BStr)] string location, [In] uint environmentDSId);
        
        /// <summary>
        /// value2 defaults to 0 only in C#: a two-argument call compiles as if 0 were written, so
        /// the native method still receives three values; for example, SetSolverData(5, 7) sends 5,
        /// 7 and 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSolverData([In] int solverDataType, [In] int value1, [In] int value2 = 0);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStringSolverData([In] int solverDataType, [In] int _value, [In, MarshalAs(UnmanagedType.BStr)] string stringValue);
        
        /// <summary>
        /// The out parameter passes the address of an int that the native side fills; the caller
        /// sees the value only after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSolverData([In] int solverDataType, out int _value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearSolverData();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NewExtensionLoaded();
        
        bool HasPendingBuffers {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessUIEvents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetQuantityTypeFromQuantityName([In, MarshalAs(UnmanagedType.BStr)] string quantityName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommandFile([In, MarshalAs(UnmanagedType.BStr)] string extNAme, [In, MarshalAs(UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// A getter-only property; declaring a setter here would add a slot and shift every later
        /// member.
        /// </summary>
        int ExtensionsLoadedCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsExtensionLoaded([In, MarshalAs(UnmanagedType.BStr)] string extensionName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DuplicateSolverEntity([In] int newDSAnalysisSettingsId, [In] int sourceDSAnalysisSettingsId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPythonCodeCommands([In, MarshalAs(UnmanagedType.BStr)] string snippetContent, [In] uint snippetId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool RemoveScriptScope([In, MarshalAs(UnmanagedType.BStr)] string scopeName);
    }
    
    /// <summary>
    /// IJSONSaveResume Interface
    /// </summary>
    [ComImport()]
    [Guid("88bad8c8-161c-4ffa-a9a5-043bc307cac2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IJSONSaveResume {
        
        /// <summary>
        /// This interface is IUnknown-based rather than dual, so it has no IDispatch slots and
        /// cannot be called late-bound; Save's BSTR result is converted to a managed string and the
        /// BSTR is freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Save();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume([In, MarshalAs(UnmanagedType.BStr)] string jsonString);
    }
    
    /// <summary>
    /// IMechanicalAPI Interface
    /// </summary>
    [ComImport()]
    [Guid("c05e9d9f-0559-412c-947c-fea1fa452da6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMechanicalAPI {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitAddin([In, MarshalAs(UnmanagedType.IDispatch)] object addin);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitMesh([In, MarshalAs(UnmanagedType.IDispatch)] object mesh);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitGeometry([In, MarshalAs(UnmanagedType.IDispatch)] object p);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitSimulation([In, MarshalAs(UnmanagedType.IDispatch)] object p);
        
        /// <summary>
        /// The @ prefix only makes the identifier read as extension and has no effect on the call;
        /// the branch is passed as a bare IUnknown pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CallButtonCB([In, MarshalAs(UnmanagedType.BStr)] string @extension, [In] int id, [In, MarshalAs(UnmanagedType.IUnknown)] object pBranch);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPreCommands([In, MarshalAs(UnmanagedType.IUnknown)] object branch);
        
        /// <summary>
        /// step carries no In attribute, but as an int passed by value it is only ever sent to the
        /// native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSolveCommands([In, MarshalAs(UnmanagedType.IUnknown)] object branch, int step);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPostCommands([In, MarshalAs(UnmanagedType.IUnknown)] object branch);
        
        /// <summary>
        /// Returns a plain int; no mapping to bool or to an enum is declared here, so callers
        /// interpret the number themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsAnalysisValid([In, MarshalAs(UnmanagedType.IUnknown)] object branch, [In] bool firstCheck);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanResults();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDeleteEntity([In, MarshalAs(UnmanagedType.IUnknown)] object entity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnClickContextMenu([In, MarshalAs(UnmanagedType.BStr)] string arg);
        
        /// <summary>
        /// entries is passed as an IUnknown pointer, so the native side decides which interface it
        /// queries from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FillLoadEntries([In, MarshalAs(UnmanagedType.IUnknown)] object entries);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FillResultEntries([In, MarshalAs(UnmanagedType.IUnknown)] object entries);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FillActionEntries([In, MarshalAs(UnmanagedType.IUnknown)] object entries, [In] int i);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentProgress([In, MarshalAs(UnmanagedType.IUnknown)] object p);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopCurrentProgress();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMeshCleaned();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMeshGenerated();
    }
    
    /// <summary>
    /// IMechanicalEntityInterop Interface
    /// </summary>
    [ComImport()]
    [Guid("34744683-7126-44cf-962e-3908d91ba1fc")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMechanicalEntityInterop {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsValidParent([In, MarshalAs(UnmanagedType.IUnknown)] object parent);
        
        /// <summary>
        /// ref passes the address of the caller's int rather than a copy of its value; [In] marks
        /// the argument as input for the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAfterSimulationTypeChange([In] ref int previousTypeEnum);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectValid();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidatePropertyAndNotifyChange([In, MarshalAs(UnmanagedType.IDispatch)] object prop);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ArePropertyOptionsLazy();
    }

    /// <summary>
    /// IMechanicalAnalysisSettingsInterop Interface
    /// </summary>
    [ComImport()]
    [Guid("1d4eb164-28e7-43d9-82bc-28fecdd353f7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMechanicalAnalysisSettingsInterop : IMechanicalEntityInterop {
        
        /// <summary>
        /// Redeclared with new because a ComImport interface does not carry inherited members into
        /// its own vtable; these five must come first and in the same order as in
        /// IMechanicalEntityInterop, or calls through either interface would land in the wrong
        /// slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new bool IsValidParent([In, MarshalAs(UnmanagedType.IUnknown)] object parent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void UpdateAfterSimulationTypeChange([In] ref int previousTypeEnum);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new bool IsObjectValid();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ValidatePropertyAndNotifyChange([In, MarshalAs(UnmanagedType.IDispatch)] object prop);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new bool ArePropertyOptionsLazy();
    }
}
#pragma warning restore 1591
