/*
 * Declares the managed view of several native COM components; every member is extern with no body,
 * so each call is forwarded to the native object and its arguments are converted according to the
 * MarshalAs and In attributes. _SolverMeshingIOClass is a creatable class whose members are
 * reached by DispId and which carries managers, contexts, controls and strings into the native
 * meshing driver, then drives the file read, write and save calls. The three enums fix the integer
 * values that size and option settings carry across the boundary. The AnsSharedArrays interfaces
 * each pair a raw buffer address with a 64-bit element count, and ISDTAngleAlgorithm takes an
 * angle list through a pointer plus a separate count.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creatable native class (FCanCreate); the runtime activates it by this GUID, so the GUID must
    /// match the registered class. ClassInterfaceType.None means no class interface is generated,
    /// and callers reach members only through ISolverMeshingIO and global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver.
    /// </summary>
    [GuidAttribute("cf1077d2-6140-462a-8fe0-51c2b1995217")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _SolverMeshingIOClass : ISolverMeshingIO, global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        
        /// <summary>
        /// There is no managed body, so what clearing resets is decided entirely by the native
        /// object.
        /// </summary>
        [DispId(1)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The int is passed back unchanged, and its meaning is defined on the native side.
        /// </summary>
        [DispId(2)]
        public virtual extern int ReturnCode();
        
        /// <summary>
        /// Callers that omit the argument have DirtyAndSuppressionState compiled into their own
        /// call, so the native side always receives an explicit value.
        /// </summary>
        [DispId(3)]
        public virtual extern bool Refresh([In()] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
        
        /// <summary>
        /// Any COM object can be passed because it is marshaled as IUnknown, and the id travels as
        /// an unsigned 32-bit value next to it.
        /// </summary>
        [DispId(4)]
        public virtual extern void SetWBConfigManager([In()] [MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In()] uint iConfigId);
        
        /// <summary>
        /// The result is a plain COM object, and casting it to a specific interface performs a
        /// QueryInterface that throws InvalidCastException if the native object lacks that
        /// interface.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetWBConfigManager();
        
        [DispId(6)]
        public virtual extern void SetPmPartManager([In()] [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In()] uint iAsmId);
        
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPmPartManager();
        
        /// <summary>
        /// The getter and setter share DispId 8 because COM tells a property get from a put by
        /// invoke kind, not by id, so both accessors must keep the same id.
        /// </summary>
        [DispId(8)]
        public virtual extern IMeshingProgress MeshingProgress
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(8)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Typed only as IUnknown, so a reader must cast it before using it, and the native side
        /// accepts or rejects what is set.
        /// </summary>
        [DispId(9)]
        public virtual extern object AssemblyMesh
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(9)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// There is no MarshalAs here, so default interop marshaling for _MeshingContext applies in
        /// both directions.
        /// </summary>
        [DispId(10)]
        public virtual extern _MeshingContext MeshingContext
        {
            [DispId(10)]
            get;
            [DispId(10)]
            [param: In()]
            set;
        }
        
        [DispId(11)]
        public virtual extern object MeshingControls
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(11)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }
        
        [DispId(12)]
        public virtual extern object MeshingState
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(12)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }
        
        [DispId(13)]
        public virtual extern object ReferenceManager
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(13)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }
        
        [DispId(14)]
        public virtual extern object SystemVariables
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(14)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The string is copied into a BSTR on set and out of one on get; a null string crosses as
        /// a null BSTR.
        /// </summary>
        [DispId(15)]
        public virtual extern string ProjectDirectory
        {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(15)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        [DispId(16)]
        public virtual extern string ProjectName
        {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(16)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A raw int whose legal values are not declared in this code.
        /// </summary>
        [DispId(17)]
        public virtual extern int MeshingDriverMode
        {
            [DispId(17)]
            get;
            [DispId(17)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// isProjectSave defaults to false at the call site; dirName crosses as a BSTR.
        /// </summary>
        [DispId(18)]
        public virtual extern void WriteDriverInputFiles([In()] [MarshalAs(UnmanagedType.BStr)] string dirName, [In()] bool isProjectSave = false);
        
        [DispId(19)]
        public virtual extern void ReadDriverInputFiles([In()] [MarshalAs(UnmanagedType.BStr)] string dirName, [In()] bool isProjectResume = false);
        
        /// <summary>
        /// DispIds need not be contiguous, but each one must equal the id the native dispatch table
        /// uses, or late-bound calls reach the wrong member.
        /// </summary>
        [DispId(21)]
        public virtual extern void SetLoggingOptions([In()] _LogLevelOption iLoggingLevel, [In()] _LogModeOption iLoggingMode, [In()] [MarshalAs(UnmanagedType.BStr)] string iLoggingDir);
        
        [DispId(22)]
        public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
        {
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(22)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }
        
        [DispId(23)]
        public virtual extern IMeshMessageTranslationService TranslationService
        {
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(23)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In()]
            set;
        }
        
        [DispId(24)]
        public virtual extern object HydraRegionMeshConfig
        {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [DispId(24)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The part ids are passed as a collection interface, so the native side reads the list
        /// through that object instead of a copied array.
        /// </summary>
        [DispId(50)]
        public virtual extern void SaveSolverMeshingInputFile([In()] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPartIdList);
        
        /// <summary>
        /// Passed by value as a 64-bit double.
        /// </summary>
        [DispId(51)]
        public virtual extern void SetMeshScalingFactor([In()] double iScaleFactor);
    }
    
    /// <summary>
    /// The values are fixed explicitly because they cross to native code as integers, so
    /// renumbering or reordering a member changes what the native side receives.
    /// </summary>
    public enum _SizeControl
    {
        
        ELEMENT_SIZE = 0,
        
        NUMBER_OF_DIVISIONS = 1,
        
        SPHERE_OF_INFLUENCE = 2,
        
        BODY_OF_INFLUENCE = 3,
    }
    
    /// <summary>
    /// As with _SizeControl, the numbers 0 to 2 are the contract, not the names.
    /// </summary>
    public enum _VirtualBodyDefinedBy
    {
        
        VB_MaterialPoint = 0,
        
        VB_MeshGroup = 1,
        
        VB_MaterialPointAndMeshGroup = 2,
    }
    
    /// <summary>
    /// Values 0 to 4 travel as integers; keep them stable when adding members.
    /// </summary>
    public enum _SizeFunctionOption
    {
        
        SIZE_FUNCTION_OFF = 0,
        
        SIZE_FUNCTION_PROXIMITY_CURVATURE = 1,
        
        SIZE_FUNCTION_CURVATURE = 2,
        
        SIZE_FUNCTION_PROXIMITY = 3,
        
        SIZE_FUNCTION_FIXED = 4,
    }
}
namespace Melmedex.Common.Interop.AnsSharedArrays
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// InterfaceIsIUnknown means calls go through vtable slots in declaration order after IUnknown:
    /// getArray first, then the Length getter, so moving a member breaks every call after it.
    /// </summary>
    [ComImport()]
    [GuidAttribute("2aba6c28-3926-43fd-9bfb-b273cf384f30")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedShortArray
    {
        
        /// <summary>
        /// The address points to unmanaged memory the garbage collector does not track; a reader
        /// copies Length elements out, for example with Marshal.Copy.
        /// </summary>
        System.IntPtr getArray();
        
        /// <summary>
        /// Length counts elements, not bytes, and is a ulong, while Marshal.Copy takes an int
        /// count, so counts above int.MaxValue need several copies.
        /// </summary>
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("8ad9393c-b7a2-4832-9c65-8335d6a59f3a")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedIntArray
    {
        
        /// <summary>
        /// The element type is indicated only by the interface name; nothing in the IntPtr
        /// signature enforces it.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("d3d6ae75-5d57-4681-8c20-515ae33c190a")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedUIntArray
    {
        
        /// <summary>
        /// Same slot layout as ISharedShortArray: getArray, then Length.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("b8d593be-5a54-4827-8f21-6b14d4a7e9ff")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedUInt64Array
    {
        
        /// <summary>
        /// If the elements are 8 bytes wide, a Length of 4 spans 32 bytes starting at this address.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("a0a02e98-400c-46c1-954b-324d4414bfca")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedInt64Array
    {
        
        /// <summary>
        /// Read this pointer together with Length from the same object, since the two values say
        /// nothing about any other instance.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("30734b67-1130-4b9e-a9a8-a51b2fba8db0")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedFloatArray
    {
        
        /// <summary>
        /// Same two-slot layout; the GUID selects which native interface QueryInterface returns.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("05ec6376-6556-4823-bc83-45a1a855ab66")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedDoubleArray
    {
        
        /// <summary>
        /// For a Length of 3, a double reading covers 24 bytes from this address.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("57fa33d6-70bf-4073-a14a-8b119ae207de")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedUCharArray
    {
        
        /// <summary>
        /// For a byte-sized element type, Length equals the byte span, so a Length of 10 covers 10
        /// bytes.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("44393091-8e54-42da-b20c-2a4ba6174148")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedSCharArray
    {
        
        /// <summary>
        /// Same layout; the sign of the elements is given only by the interface name.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
    
    [ComImport()]
    [GuidAttribute("5ac01ac6-ee44-446c-b208-371cc72b84f7")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISharedUShortArray
    {
        
        /// <summary>
        /// The last of the shared-array interfaces, with the same getArray then Length slot order.
        /// </summary>
        System.IntPtr getArray();
        
        ulong Length
        {
            get;
        }
    }
}
namespace Melmedex.Common.Interop.AnsSkinDetectionToolObjects
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// An imported IUnknown interface does not include its base interface's members in its own
    /// vtable, so the slots here start after IUnknown with the AssemblyMesh getter, then its
    /// setter, Run, and SetParams.
    /// </summary>
    [ComImport()]
    [GuidAttribute("3989611b-929e-4efb-9c38-d644eb236775")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISDTAngleAlgorithm : ISDTSegmentationAlgorithm
    {
        
        object AssemblyMesh
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments, so the parameters and mesh it acts on must be supplied beforehand
        /// through AssemblyMesh and SetParams.
        /// </summary>
        void Run();
        
        /// <summary>
        /// LPArray without SizeParamIndex passes only a pointer to the first element, so iNumAngles
        /// alone carries the count and must not exceed pAngles.Length; for pAngles {30.0, 45.0}
        /// pass 2.
        /// </summary>
        void SetParams([In()] int iNumAngles, [In()] [MarshalAs(UnmanagedType.LPArray)] double[] pAngles);
    }
}
