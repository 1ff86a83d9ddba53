/*
 * Declares the managed view of a native COM slicing driver that extends a meshing driver
 * interface, so every call here goes through COM interop to the object behind it. It first
 * restates the base members, then adds its own members for slicing inputs, the slicing call,
 * progress wiring, a selective meshing driver handle and face sizing input. Declaration order
 * fixes the vtable slots and DispIds fix the late-bound ids, so both must match the native
 * interface.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dual lets callers bind through the vtable in declaration order or through IDispatch by
    /// DispId. ComImport marks the type as implemented natively, so this Guid must equal the native
    /// interface id or casts to it fail.
    /// </summary>
    [Guid("b956bff6-eeea-4bea-a8ac-84d93cf35abe")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IPrimeSlicingDriver : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// A ComImport interface gets no vtable slots from its base interface, so each base member
        /// is restated with new, in base order, to keep those slots ahead of the slicing members.
        /// </summary>
        [DispId(1)]
        new void Clear();
        
        [DispId(2)]
        new int ReturnCode();
        
        /// <summary>
        /// The default value is compiled into C# callers only; COM clients pass the update type
        /// themselves.
        /// </summary>
        [DispId(3)]
        new bool Refresh([In()] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
        
        /// <summary>
        /// Parameters marshalled as IUnknown cross as bare IUnknown pointers, so this declaration
        /// puts no type constraint on the managers passed in.
        /// </summary>
        [DispId(4)]
        new void SetWBConfigManager([In()] [MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In()] uint iConfigId);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        new object GetWBConfigManager();
        
        [DispId(6)]
        new void SetPmPartManager([In()] [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In()] uint iAsmId);
        
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        new object GetPmPartManager();
        
        /// <summary>
        /// Interface-typed members are marshalled as the named COM interface, so any value set here
        /// must implement it.
        /// </summary>
        [DispId(8)]
        new IMeshingProgress MeshingProgress {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(8)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// The object properties hand out bare IUnknown pointers; a caller gets a usable interface
        /// by casting, which performs QueryInterface.
        /// </summary>
        [DispId(9)]
        new object AssemblyMesh {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Without MarshalAs, the runtime uses its default marshalling for the _MeshingContext
        /// type.
        /// </summary>
        [DispId(10)]
        new _MeshingContext MeshingContext {
            [DispId(10)]
            get;
            [DispId(10)]
            [param: In()]
            set;
        }
        
        [DispId(11)]
        new object MeshingControls {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        [DispId(12)]
        new object MeshingState {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(12)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        [DispId(13)]
        new object ReferenceManager {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(13)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        [DispId(14)]
        new object SystemVariables {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(14)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Strings cross as BSTRs, which the interop layer allocates and frees on each call.
        /// </summary>
        [DispId(15)]
        new string ProjectDirectory {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(15)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(16)]
        new string ProjectName {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(16)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(17)]
        new int MeshingDriverMode {
            [DispId(17)]
            get;
            [DispId(17)]
            [param: In()]
            set;
        }
        
        [DispId(18)]
        new void WriteDriverInputFiles([In()] [MarshalAs(UnmanagedType.BStr)] string dirName, [In()] bool isProjectSave = false);
        
        [DispId(19)]
        new void ReadDriverInputFiles([In()] [MarshalAs(UnmanagedType.BStr)] string dirName, [In()] bool isProjectResume = false);
        
        /// <summary>
        /// DispId 20 is unused; the ids form the late-bound contract and must not be renumbered to
        /// close the gap.
        /// </summary>
        [DispId(21)]
        new void SetLoggingOptions([In()] _LogLevelOption iLoggingLevel, [In()] _LogModeOption iLoggingMode, [In()] [MarshalAs(UnmanagedType.BStr)] string iLoggingDir);
        
        [DispId(22)]
        new global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider {
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(22)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(23)]
        new IMeshMessageTranslationService TranslationService {
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(23)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(24)]
        new object HydraRegionMeshConfig {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(24)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// The interface's own members start at DispId 42 and have no new modifier; their slots
        /// follow all restated base members.
        /// </summary>
        [DispId(42)]
        void InitializeSlicingInputs([In()] PrimeSlicerInput slicerInput);
        
        /// <summary>
        /// The method takes no arguments, so it works on whatever state the object already holds,
        /// and it returns an IAnsUINTColl interface.
        /// </summary>
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Common.Interop.AnsCoreObjects.IAnsUINTColl ExecuteSlicingOperation();
        
        /// <summary>
        /// The translator crosses as IUnknown, while the progress sink must implement IAnsProgress.
        /// </summary>
        [DispId(44)]
        void SetProgress([In()] [MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsProgress piProgress, [In()] [MarshalAs(UnmanagedType.IUnknown)] object piTranslator);
        
        [DispId(45)]
        object SelectiveMeshingDriver {
            [DispId(45)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(45)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// New members belong after this one, because inserting any earlier would shift the vtable
        /// slots that compiled callers depend on.
        /// </summary>
        [DispId(46)]
        void InitializeFaceSizingInput([In()] SlicerFaceSizingInput faceSizingInputs);
    }
}
