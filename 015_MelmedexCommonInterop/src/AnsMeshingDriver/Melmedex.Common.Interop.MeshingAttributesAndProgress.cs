/*
 * Declares two COM interfaces that managed code uses to call a native meshing component: one
 * queries geometry-derived sizing values and sweepable bodies, the other sets, reads and
 * interrupts meshing progress. Both are ComImport dual interfaces, so a call goes through the
 * vtable in declaration order or through IDispatch by DispId. Reordering members or changing a
 * DispId breaks calls into the native object without any compile error. Id collections cross the
 * boundary as IAnsUINTColl interface pointers, and context objects cross as raw IUnknown pointers.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// Casting a runtime-callable wrapper to this interface makes the runtime call QueryInterface
    /// with this Guid. Being dual, the interface inherits IUnknown's three methods and IDispatch's
    /// four, so the first member below sits in vtable slot 7 and each following member takes the
    /// next slot.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6c509a5c-cf28-4e0f-8c72-a80a3ace1715")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IMeshingAttributes
    {
        
        /// <summary>
        /// Because of InternalCall, the runtime's COM call path supplies the body. Because
        /// PreserveSig is not set, a failing HRESULT from the native side surfaces as an exception
        /// instead of a return code. Each object argument is marshalled as a bare IUnknown pointer,
        /// so any COM object, or a managed object wrapped in a COM-callable wrapper, is accepted.
        /// The native side must QueryInterface for what it needs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitializeMeshingAttributes(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint configId, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                            object iReferenceMgr, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                            object iConfigManager);
        
        /// <summary>
        /// Takes a single IUnknown object and a 32-bit unsigned id, where
        /// InitializeMeshingAttributes takes two objects. The shown code does not say whether one
        /// or both initializers must run before the query methods below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitializeMeshingAttributesUsingPmPartMgr(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint asmId, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                            object iPmPartMgr);
        
        /// <summary>
        /// The native interface pointer comes back wrapped as IAnsUINTColl. A null pointer from the
        /// native side arrives as null, so callers should check the result before reading from it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl FindSweepableBodiesOnPart(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint partRefId);
        
        /// <summary>
        /// With no MarshalAs on the return, bool crosses as a VARIANT_BOOL in the hidden retval
        /// slot. Any nonzero native value reads as true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsBodySweepable(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint bodyRefId);
        
        /// <summary>
        /// Takes no inputs, so the result depends only on state already held by the native object,
        /// such as what an initializer supplied.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double ComputeFullAssemblyDiagonal();
        
        /// <summary>
        /// Each argument is passed by value. The uint centre selector and the two doubles are
        /// forwarded unchanged, and no range is checked on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double ComputeMaxFaceSizeSF(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint resolutionCenter, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            double resolution, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            double diagonal);
        
        /// <summary>
        /// Shares the resolution argument with the other sizing methods, but pairs it with its own
        /// uint selector.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double ComputeCurvatureNormalAngleSF(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint spanAngleCenter, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            double resolution);
        
        /// <summary>
        /// Same shape as ComputeCurvatureNormalAngleSF: a uint selector plus the shared resolution,
        /// returning a double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double ComputeGrowthRateSF(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint transitionOption, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            double resolution);
        
        /// <summary>
        /// Alone among the sizing methods, this one returns a 32-bit signed int rather than a
        /// double. Callers that combine its result with the double results need an explicit
        /// conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ComputeNumCellGapSF(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            double resolution);
        
        /// <summary>
        /// Same signature as ComputeFullAssemblyDiagonal: no inputs and a double result produced
        /// from the native object's current state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double ComputeActiveAssemblyDiagonal();
        
        /// <summary>
        /// Both collections come back through C# out parameters, which are implicitly marshalled as
        /// out-only. Whatever the variables held before the call is not sent to the native side.
        /// Each returned pointer gets its own wrapper, and either one may be null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindAllSweepableBodyInfo(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint bodyId, 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceTargetFaceList, 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mappableFaceList);
        
        /// <summary>
        /// Returns three collections in one round trip rather than three separate calls. As with
        /// FindAllSweepableBodyInfo, each out collection can be null and should be checked
        /// independently.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FindAllSweepableBodiesOnPart(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint partId, 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sweepableBodiesList, 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceTargetFaceList, 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mappableFaceList);
        
        /// <summary>
        /// The input collection must be a COM object or a managed implementation exposed through a
        /// COM-callable wrapper. It is passed as an interface pointer, and the result comes back as
        /// a new wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl FindSweepableBodiesOnParts(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
                            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl partRefList);
    }
    
    /// <summary>
    /// This interface has its own IID, so a native object may support one interface without the
    /// other. A cast to an unsupported interface fails at QueryInterface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A035F35B-3E8B-4433-934B-4087EBEFC121")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IMeshingProgress
    {
        
        /// <summary>
        /// The input is marshalled in-only, so changes the callee makes to it are not copied back
        /// to the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitializeMeshingProgress(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            MeshingProgressInput meshProgInput);
        
        /// <summary>
        /// Takes and returns nothing, so its only effect is on the native object's internal state.
        /// A failure shows up as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResetProgress();
        
        /// <summary>
        /// Like ResetProgress, it has no arguments or result, and a failing HRESULT becomes an
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Snooze();
        
        /// <summary>
        /// The message is copied into a newly allocated BSTR for the call, and the marshaller frees
        /// that BSTR when the call returns. The percent is a signed int with no range enforced
        /// here, so values outside 0 to 100 are passed through unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMeshingProgressInfo(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            int iPercent, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                            string message);
        
        /// <summary>
        /// Counterpart in shape to SetMeshingProgressInfo. The message comes back as the BSTR
        /// retval and the percent through the out parameter. The marshaller copies the BSTR into a
        /// managed string and frees the native allocation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetMeshingProgressInfo(
                            [global::System.Runtime.InteropServices.OutAttribute()] 
                            out int iPercent);
        
        /// <summary>
        /// Same parameter shape as SetMeshingProgressInfo, but under its own DispId and vtable
        /// slot, so the two calls stay distinct to the native side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMeshingOperationProgressInfo(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            int iPercent, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                            string message);
        
        /// <summary>
        /// Mirrors GetMeshingProgressInfo for the operation-level pair: the message is the return
        /// value and the percent is the out parameter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetMeshingOperationProgressInfo(
                            [global::System.Runtime.InteropServices.OutAttribute()] 
                            out int iPercent);
        
        /// <summary>
        /// Identifies the message by an int id instead of a string, unlike the Set methods above.
        /// No text is marshalled for this call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateProgress(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            int iPercent, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            int iMessageId);
        
        /// <summary>
        /// Takes no arguments. Its effect is visible on the managed side only through
        /// IsMeshingInterrupted or other native behaviour.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMeshingInterrupt();
        
        /// <summary>
        /// The bool result crosses as a VARIANT_BOOL, the same as IsBodySweepable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsMeshingInterrupted();
        
        /// <summary>
        /// A COM property gets one DispId for both accessors, and IDispatch tells them apart by
        /// invoke kind. In the vtable the getter and setter still take two consecutive slots, with
        /// the getter first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        string StopEventName
        {
            // The returned BSTR is copied into a managed string and then freed by the marshaller.
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            
            // The setter's value is marshalled in-only as a BSTR. A null string crosses as a null
            // BSTR.
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Typed as object and marshalled as IUnknown, so the property accepts and returns any COM
        /// object without a specific interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        object AnsProgress
        {
            // A null native pointer reads back as null.
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            
            // Assigning a managed object that is not already a COM wrapper makes the runtime
            // create a COM-callable wrapper for it.
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Marshalled the same way as AnsProgress: a bare IUnknown in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        object TranslationService
        {
            // As with AnsProgress, the getter returns whatever IUnknown the native object holds,
            // or null.
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            
            // The setter passes the object's IUnknown pointer to the native side without checking
            // which interfaces it supports.
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Takes a string id where UpdateProgress takes an int id. Both the argument and the result
        /// cross as BSTRs, and the result is freed after being copied into a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string TranslateId(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                            string iMsgId);
        
        /// <summary>
        /// Unlike the other progress setters, both progress values are uint, so a negative value
        /// cannot be passed. A C# caller converting from int must cast explicitly, and in an
        /// unchecked context -1 becomes 4294967295. Total and sub-level values travel together in
        /// one call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFullProgress(
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint iTotalProgress, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                            string iTotalMessage, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            uint iSubProgress, 
                            [global::System.Runtime.InteropServices.InAttribute()] 
                            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                            string iSubMessage);
        
        /// <summary>
        /// Unlike AnsProgress and TranslationService, this property is typed to a specific
        /// interface. Values are marshalled as pointers to that interface rather than as IUnknown.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        IMeshProgressDisplayProvider MeshingProgressProvider
        {
            // The returned pointer is wrapped as IMeshProgressDisplayProvider, and a null pointer
            // reads as null.
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            
            // The value must implement IMeshProgressDisplayProvider in a form COM can expose.
            // Assigning null passes a null interface pointer.
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
