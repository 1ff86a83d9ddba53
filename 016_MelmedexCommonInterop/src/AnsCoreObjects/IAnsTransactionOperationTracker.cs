/*
 * Drives a native tracker of operations identified by uint ids. startOperation hands out an id;
 * the query methods take that id to report state, parent and siblings; endOperation closes it with
 * a final state. Callers can register IAnsDelegate objects for three transaction events and remove
 * them with the matching unsubscribe call. The interface is IUnknown-only, so the DispId
 * attributes play no part in binding and every call goes by vtable slot in declaration order.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System.Runtime.InteropServices;
    
    
    /// <summary>Inteface for IAnsTransactionOperationTracker.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("16a9a097-9863-4318-9439-609799e91a65")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransactionOperationTracker
    {
        
        /// <summary>
        /// Each subscribe method has an unsubscribe partner that takes the same IAnsDelegate
        /// parameter: Started with Started, Cancelled with Cancelled, Ended with Ended. The
        /// delegate crosses as an [in] interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void subscribeToTransactionStartedDelegate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void subscribeToTransactionCancelledDelegate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void subscribeToTransactionEndedDelegate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);
        
        /// <summary>
        /// These three unsubscribe methods follow the three subscribe methods in slot order, so the
        /// six must keep this sequence to match the native vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void unsubscribeFromTransactionStartedDelegate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void unsubscribeFromTransactionCancelledDelegate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void unsubscribeFromTransactionEndedDelegate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);
        
        /// <summary>
        /// Returns the id that the other operation methods take as uiOperationId, so it must be
        /// obtained here before endOperation or any query can name that operation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint startOperation();
        
        /// <summary>
        /// Both state parameters have C# default values, which the compiler writes into each
        /// calling site. So endOperation(id) sends kAnsTransOpClean and kAnsTransOpDirty to the
        /// native side. Changing a default here affects a caller only once that caller is
        /// recompiled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void endOperation([System.Runtime.InteropServices.InAttribute()] uint uiOperationId, [System.Runtime.InteropServices.InAttribute()] eAnsTransOpState state = eAnsTransOpState.kAnsTransOpClean, [System.Runtime.InteropServices.InAttribute()] eAnsTransOpState forceEndChildrenState = eAnsTransOpState.kAnsTransOpDirty);
        
        /// <summary>
        /// Takes an id from startOperation and returns its current eAnsTransOpState as an enum
        /// value marshalled straight from the native result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        eAnsTransOpState getOperationState([System.Runtime.InteropServices.InAttribute()] uint uiOperationId);
        
        /// <summary>
        /// Returns the parent's id as a plain uint, so it can go straight back into
        /// getOperationState or getSiblingOperations.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint getOperationParent([System.Runtime.InteropServices.InAttribute()] uint uiOperationId);
        
        /// <summary>
        /// SizeParamIndex=1 points at piCollectionSize, the second parameter counting from zero, so
        /// the marshaler reads that count to size the returned array. If the native side reports 3,
        /// ppiuIdCollection arrives as a 3-element uint[] copied from the native buffer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getSiblingOperations([System.Runtime.InteropServices.InAttribute()] uint uiOperationId, out int piCollectionSize, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex=1)] out uint[] ppiuIdCollection);
        
        /// <summary>
        /// Uses the same count-then-array shape as getSiblingOperations, with the count again at
        /// index 1, right after the state parameter. The resulting array holds the ids the native
        /// side reports for that state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getOperationsByState([System.Runtime.InteropServices.InAttribute()] eAnsTransOpState state, out int piCollectionSize, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex=1)] out uint[] ppiuIdCollection);
        
        /// <summary>
        /// A read-only flag fetched from the native tracker on each access; nothing is cached in
        /// managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        bool IsTransactionInProgress
        {
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Despite its method-like name, this is a get-only property, read as
        /// tracker.GetCurrentOperationId without parentheses. It yields a uint id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        uint GetCurrentOperationId
        {
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    #pragma warning restore 1591
}
