/*
 * Exposes two native COM classes to managed code, one answering meshing-attribute queries on
 * bodies, parts and assemblies and one holding progress, message and interrupt state, along with
 * three enums and a two-field struct. Every class member is an extern call that the runtime
 * forwards to the native object, so no logic runs in managed code and all results, state and
 * checks live on the native side. Each call is matched to the native member by its dispatch id.
 * Object-typed arguments cross as raw IUnknown pointers and strings as BSTRs. The enums and struct
 * only fix integer values and field order, and nothing in these declarations enforces an order of
 * calls.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// Because of ComImport, the GUID is the class id, so constructing this class asks COM to
    /// create the native object rather than running a managed constructor. TypeLibType value 2 is
    /// the FCanCreate flag, and ClassInterfaceType.None means no class interface is produced, so
    /// members are reached through IMeshingAttributes.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e70380e0-a764-4f08-be81-27b55d7f28ba")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MeshingAttributesClass : IMeshingAttributes
    {
        /// <summary>
        /// InternalCall together with extern means the body is supplied by the runtime, which
        /// routes the call through the implemented interface to the native object. Both manager
        /// arguments travel as bare IUnknown pointers, so any COM object passes this boundary and
        /// checking its type is left to the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void InitializeMeshingAttributes([System.Runtime.InteropServices.InAttribute()] uint configId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object iReferenceMgr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object iConfigManager);
        
        /// <summary>
        /// This is a second way to initialize that takes an assembly id and a single part manager
        /// instead of a config id and two managers. The managed signature does not tie it to
        /// InitializeMeshingAttributes or require either one before the other calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void InitializeMeshingAttributesUsingPmPartMgr([System.Runtime.InteropServices.InAttribute()] uint asmId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object iPmPartMgr);
        
        /// <summary>
        /// The result is marshaled as an interface pointer, so the caller receives a
        /// runtime-callable wrapper around a native collection of uint ids. It can be released with
        /// Marshal.ReleaseComObject when no longer needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl FindSweepableBodiesOnPart([System.Runtime.InteropServices.InAttribute()] uint partRefId);
        
        /// <summary>
        /// This check takes a single body ref id and returns its answer as a bool from one COM
        /// call, with no managed caching between calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern bool IsBodySweepable([System.Runtime.InteropServices.InAttribute()] uint bodyRefId);
        
        /// <summary>
        /// This call takes no arguments, so whatever assembly it measures is chosen by state
        /// already held in the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern double ComputeFullAssemblyDiagonal();
        
        /// <summary>
        /// Any uint is accepted for resolutionCenter and any double for the other two arguments,
        /// because the managed signature does no range checking. Which values are valid is decided
        /// natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern double ComputeMaxFaceSizeSF([System.Runtime.InteropServices.InAttribute()] uint resolutionCenter, [System.Runtime.InteropServices.InAttribute()] double resolution, [System.Runtime.InteropServices.InAttribute()] double diagonal);
        
        /// <summary>
        /// This has the same shape as ComputeMaxFaceSizeSF but takes no diagonal: a uint selector
        /// and a double resolution go in, and a double comes out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern double ComputeCurvatureNormalAngleSF([System.Runtime.InteropServices.InAttribute()] uint spanAngleCenter, [System.Runtime.InteropServices.InAttribute()] double resolution);
        
        /// <summary>
        /// A uint option and a double resolution go in and a double comes out, and again no range
        /// is enforced on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern double ComputeGrowthRateSF([System.Runtime.InteropServices.InAttribute()] uint transitionOption, [System.Runtime.InteropServices.InAttribute()] double resolution);
        
        /// <summary>
        /// Unlike the neighbouring Compute calls, this one returns an int, and it takes only the
        /// resolution.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int ComputeNumCellGapSF([System.Runtime.InteropServices.InAttribute()] double resolution);
        
        /// <summary>
        /// Like ComputeFullAssemblyDiagonal it takes no arguments, so the two differ only in what
        /// the native object computes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern double ComputeActiveAssemblyDiagonal();
        
        /// <summary>
        /// Both lists come back through out parameters as interface pointers from a single COM
        /// call. The caller must declare two out variables and gets two wrappers it owns
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void FindAllSweepableBodyInfo([System.Runtime.InteropServices.InAttribute()] uint bodyId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceTargetFaceList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mappableFaceList);
        
        /// <summary>
        /// Three collections come back from one call, the sweepable bodies of the part plus the two
        /// face lists, each as a separate interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void FindAllSweepableBodiesOnPart([System.Runtime.InteropServices.InAttribute()] uint partId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sweepableBodiesList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceTargetFaceList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mappableFaceList);
        
        /// <summary>
        /// The input is itself a collection interface, so a caller usually passes a collection
        /// obtained from another COM call such as FindSweepableBodiesOnPart. The result is a fresh
        /// collection interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl FindSweepableBodiesOnParts([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl partRefList);
    }
}


namespace Melmedex.Common.Interop.AnsMeshingDriver
{

    /// <summary>
    /// The explicit values fix the integers sent across interop. Because FlexibleBody is 0,
    /// default(_MeshingBehaviour) and any zero-initialized field read as FlexibleBody.
    /// </summary>
    public enum _MeshingBehaviour
    {
        FlexibleBody = 0,
        RigidBody = 1,
    }
}


namespace Melmedex.Common.Interop.AnsMeshingDriver
{

    /// <summary>
    /// As a C# struct it has sequential layout by default, so _ConfigId comes first and _MeshId
    /// second, each four bytes, eight bytes in all. Swapping the two fields changes what native
    /// code reads at each offset, and default(_MeshingContext) has both ids zero.
    /// </summary>
    public struct _MeshingContext
    {
        public uint _ConfigId;
        public uint _MeshId;
    }
}


namespace Melmedex.Common.Interop.AnsMeshingDriver
{

    /// <summary>
    /// Zero is UnknownPhase, so an unset value reads as unknown rather than as either real phase.
    /// </summary>
    public enum _MeshingPhase
    {
        UnknownPhase = 0,
        FluidPhase = 1,
        SolidPhase = 2,
    }
}


namespace Melmedex.Common.Interop.AnsMeshingDriver
{

    /// <summary>
    /// Seventeen states are numbered 0 to 16 with no gaps, and default(_MeshingProcessState) is
    /// Invalid. They are plain consecutive values, not bit flags, so combining them with | yields
    /// another member's number: Meshed (1) | NeedsMeshed (2) gives 3, which reads as Suppressed.
    /// </summary>
    public enum _MeshingProcessState
    {
        Invalid = 0,
        Meshed = 1,
        NeedsMeshed = 2,
        Suppressed = 3,
        UnSuppressed = 4,
        Refined = 5,
        NeedsRefined = 6,
        Connected = 7,
        NeedsConnected = 8,
        Active = 9,
        Failed = 10,
        Dirty = 11,
        HasMeshTag = 12,
        Defeatured = 13,
        PartiallyDefeatured = 14,
        Extruded = 15,
        NeedsExtruded = 16,
    }
}


namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// This is created through COM the same way as _MeshingAttributesClass, with its own class id
    /// and the creatable flag, and its members are reached through IMeshingProgress.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("56bc5922-ad2d-4083-affd-b20d3cc19448")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MeshingProgressClass : IMeshingProgress
    {
        /// <summary>
        /// The input is passed in only, with no out result, so any failure to initialize is
        /// reported only by the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void InitializeMeshingProgress([System.Runtime.InteropServices.InAttribute()] MeshingProgressInput meshProgInput);
        
        /// <summary>
        /// This call takes no arguments and returns nothing, so its effect exists only on the
        /// native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void ResetProgress();
        
        /// <summary>
        /// Like ResetProgress it has no arguments or result, so nothing observable returns to
        /// managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Snooze();
        
        /// <summary>
        /// The percent is a signed int and is not range-checked here, so values below 0 or above
        /// 100 reach native code unchanged. The message is marshaled as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void SetMeshingProgressInfo([System.Runtime.InteropServices.InAttribute()] int iPercent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string message);
        
        /// <summary>
        /// This reads back a pair through one call: the message string is the return value and the
        /// percent arrives through the out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetMeshingProgressInfo(out int iPercent);
        
        /// <summary>
        /// This has the same shape as SetMeshingProgressInfo but a separate dispatch id, so it
        /// targets a second, operation-level pair of values on the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void SetMeshingOperationProgressInfo([System.Runtime.InteropServices.InAttribute()] int iPercent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string message);
        
        /// <summary>
        /// This is the reader for the operation-level pair and has the same return-plus-out shape
        /// as GetMeshingProgressInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetMeshingOperationProgressInfo(out int iPercent);
        
        /// <summary>
        /// Here the message is passed as an int id rather than text, so the native side must
        /// resolve the id into a message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void UpdateProgress([System.Runtime.InteropServices.InAttribute()] int iPercent, [System.Runtime.InteropServices.InAttribute()] int iMessageId);
        
        /// <summary>
        /// This pairs with IsMeshingInterrupted. The managed class stores nothing, so any interrupt
        /// flag lives in the native object and is shared by everyone holding it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void SetMeshingInterrupt();
        
        /// <summary>
        /// The bool is read fresh from the native object on every call, so repeated polling
        /// reflects native changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern bool IsMeshingInterrupted();
        /// <summary>
        /// The getter and setter share dispatch id 11, because a COM property's get and put use one
        /// id, and the string crosses as a BSTR both ways.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern string StopEventName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This property is typed as object and marshaled as IUnknown, so any COM-visible object
        /// can be assigned without managed type checking.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object AnsProgress
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// This has the same untyped IUnknown shape as AnsProgress, so checking what is assigned is
        /// left to the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern object TranslationService
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// A message id goes in as a BSTR and the translated text comes back as a BSTR, both as
        /// strings even though UpdateProgress takes ids as int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string TranslateId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string iMsgId);

        /// <summary>
        /// Both progress values are uint rather than int as in the other progress setters, so a
        /// negative such as -1 must be cast and then arrives as 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void SetFullProgress([System.Runtime.InteropServices.InAttribute()] uint iTotalProgress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string iTotalMessage, [System.Runtime.InteropServices.InAttribute()] uint iSubProgress, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string iSubMessage);
        /// <summary>
        /// Unlike AnsProgress, this property is typed, so only an IMeshProgressDisplayProvider can
        /// be assigned. A managed implementation is passed to native code as a COM-callable
        /// wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern IMeshProgressDisplayProvider MeshingProgressProvider
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }


    }
}
