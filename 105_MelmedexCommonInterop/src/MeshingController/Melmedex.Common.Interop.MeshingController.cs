/*
 * Declares managed views of native meshing components, so .NET code can call them through COM
 * interop. IPinchGeneration and IProgressHandler are interfaces bound to native objects by their
 * GUIDs. The two classes are creatable COM classes whose extern methods forward each call to the
 * native implementation. IPinchGeneration.run takes no arguments, so it can work only from state
 * the native object already holds, such as the values set through that interface's properties. No
 * member uses PreserveSig, so a failing HRESULT from native code surfaces as a managed exception
 * rather than a return value.
 */
namespace Melmedex.Common.Interop.MeshingController {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using global::Melmedex.Common.Interop;
    using global::Melmedex.Common.Interop.VelmeLia;
    using global::Melmedex.Common.Interop.AnsCoreObjects;
    
    
    /// <summary>
    /// This interface is IUnknown-based, so calls go through the vtable only. The order of members,
    /// with each property's get before its set, fixes the slot each call lands in. Reordering,
    /// inserting or removing a member makes calls reach the wrong native function.
    /// </summary>
    [ComImport()]
    [Guid("F304A60D-6551-46bd-B71E-218579D6E9F0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPinchGeneration {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void run();
        
        /// <summary>
        /// Tolerance is a double passed by value, so it needs no MarshalAs attribute, unlike the
        /// object-typed properties below.
        /// </summary>
        double Tolerance {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This is typed as object but marshaled as IDispatch. Whatever is assigned must expose
        /// IDispatch, and the getter returns an untyped runtime callable wrapper rather than a
        /// typed interface.
        /// </summary>
        object PartManagerAssembly {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        object LocalControls {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        object ManualControls {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        object AnsProgress {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// The collection properties are marshaled as raw interface pointers of their declared
        /// types. An assigned object must therefore answer for IAnsUINTColl or IAnsDoubleColl.
        /// </summary>
        IAnsUINTColl BodyIds {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// BodyThkns goes through IAnsDoubleColl, whereas BodyIds, SuppressedParts and
        /// SuppressedBodies go through IAnsUINTColl.
        /// </summary>
        IAnsDoubleColl BodyThkns {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        IAnsUINTColl SuppressedParts {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        IAnsUINTColl SuppressedBodies {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// TranslationService has only a setter and is passed as a bare IUnknown. Managed code can
        /// supply it but cannot read it back through this interface.
        /// </summary>
        object TranslationService {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
    }
    
    /// <summary>
    /// FCanCreate, with the Guid serving as the CLSID, lets managed code write new, which the
    /// runtime turns into creation of the native COM object. ClassInterfaceType.None means no class
    /// interface is generated, so callers reach the object through the interface it implements.
    /// </summary>
    [ComImport()]
    [Guid("20988B67-8A13-4FCF-846F-2D1811078ECD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _FractureMeshingControllerClass : IFractureMeshingController {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void run();
        
        /// <summary>
        /// Each of the four arguments is marshaled as IDispatch. Each must therefore support
        /// IDispatch to be passed to the native method at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void initialize([In()] [MarshalAs(UnmanagedType.IDispatch)] object pAssemblyMesh, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pPartMgr, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pMeshControlColl, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pAnsProgress);
        
        /// <summary>
        /// partIds is passed by ref as an interface pointer. The native side receives the caller's
        /// collection and may return a different one, so the caller's variable can be replaced by
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPartsNeedingRemeshed([MarshalAs(UnmanagedType.Interface)] ref ILongs partIds);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getPartsWithoutBaseMesh([MarshalAs(UnmanagedType.IDispatch)] object pAssemblyMesh, [MarshalAs(UnmanagedType.IDispatch)] object pMeshControlColl, [MarshalAs(UnmanagedType.Interface)] ref ILongs partIds);
        
        /// <summary>
        /// controlId goes in by value, while the other four values come back only through out
        /// parameters. Those parameters need no initial value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getCrackCoordinateSystem([In()] int controlId, out double center, out double vectorX, out double vectorY, out double vectorZ);
    }
    
    /// <summary>
    /// This is a dual interface, so it can be called through the vtable or late-bound through
    /// IDispatch, where each DispId selects the member. Both the DispIds and the declaration order
    /// have to agree with the native definition.
    /// </summary>
    [ComImport()]
    [Guid("BBC86641-3F97-4637-BAED-FD82DB778D52")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProgressHandler {
        
        /// <summary>
        /// The percentage and the stage are plain ints, and this declaration enforces no range on
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void UpdateProgress([In()] int iPercentComplete, [In()] int iStage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void ResetStage();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Initialize([In()] int iNumTrimmedParts);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void DisplayRetry([In()] int iRetryOperation, [In()] int iAttemptIndex, [In()] int iMaxNumAttempts);
        
        /// <summary>
        /// The getter returns a BSTR, which the marshaler converts into a managed string.
        /// </summary>
        [DispId(5)]
        string StopEvent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void InitializePart([In()] uint iPartId, [In()] int iMeshType, [In()] int iPartType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void InitializePartXRef([In()] uint iPartId, [In()] [MarshalAs(UnmanagedType.BStr)] string szName);
        
        /// <summary>
        /// Progress is write-only here. Reading it back goes through Get_Progress below, which is a
        /// separate method with its own vtable slot. TranslationService and Get_TranslationService
        /// follow the same pattern.
        /// </summary>
        [DispId(8)]
        IAnsProgress Progress {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(9)]
        object TranslationService {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// HasStopped and HasFailedStopEvent are getter-only. As members of a COM interface, their
        /// bool results use COM's default boolean marshaling.
        /// </summary>
        [DispId(10)]
        bool HasStopped {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }
        
        /// <summary>
        /// This sets a main value and message together with a sub value and sub message in one
        /// call. Both strings cross as BSTRs, and both numbers are unsigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetProgressDirectly([In()] uint uiProgress, [MarshalAs(UnmanagedType.BStr)] string uiMessage, uint uiSubProgress, [MarshalAs(UnmanagedType.BStr)] string uiSubMessage);
        
        [DispId(12)]
        bool HasFailedStopEvent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTranslatedProgressString([In()] [MarshalAs(UnmanagedType.BStr)] string messageId);
        
        /// <summary>
        /// Get_Progress and Get_TranslationService carry no DispId, unlike every other member of
        /// this interface. Their position after GetTranslatedProgressString still fixes their
        /// vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsProgress Get_Progress();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Get_TranslationService();
    }
    
    /// <summary>
    /// This is a creatable COM class, like the fracture controller class above. Every method
    /// returns void and delivers its results only through out parameters.
    /// </summary>
    [ComImport()]
    [Guid("F40E151F-BB64-4E00-9F2B-5947DADB6864")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MeshDefaultAttributesClass : IMeshDefaultAttributes {
        
        /// <summary>
        /// brad, and bHasSheets in the methods below, are declared int rather than bool. Callers
        /// pass integers, exactly as the native signature takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalculateSpanAngleOption([In()] double sin, [In()] int iSpanAngleOption, [In()] int brad, out double dSpanAngle, out int iNSRNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalculateHValueForAssem([In()] double sIn, [In()] double diagOfPart, [In()] double diagOfAssem, [In()] double adjustedLengthForAssem, [In()] int iNumHD, [In()] int eBodyType, out double hValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalculateMinSizeSF([In()] double dMaxSize, [In()] int bHasSheets, out double dMinSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalculateMaxSizeSF([In()] double dMaxFaceSize, [In()] int bHasSheets, out double dMaxSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalculateGlobalElementPercentAndLengthConstant([In()] double diagonal, out double percent, out double modifieddiagonal);
        
        /// <summary>
        /// One call yields two results, dMaxFaceSize and dAverageSheetArea. It takes both an
        /// unmodified and a modified diagonal as separate inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMaxFaceSize([In()] int iPhysicsPreference, [In()] double sIn, [In()] double unmodifiedDiagonal, [In()] double modifiedDiagonal, [In()] int bHasSheets, out double dMaxFaceSize, out double dAverageSheetArea);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDefeaturingToleranceSF([In()] double dMinSize, [In()] int bHasSheets, out double dTolVal);
    }
}
