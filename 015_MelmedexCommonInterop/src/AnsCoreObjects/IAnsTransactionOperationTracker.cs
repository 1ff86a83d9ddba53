/*
 * Declares an IUnknown-based COM contract for tracking transaction operations. Callers subscribe
 * IAnsDelegate handlers for the start, cancel and end of a transaction. They open an operation
 * with startOperation and close it with endOperation, using the returned id. They can then query
 * its state, its parent, its siblings, or all operations in a given state. Because the interface
 * is IUnknown-only, the DispIds do not affect calls, which bind to vtable slots in declaration
 * order.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("520c45b7-d6bf-4b6e-99c2-014e0e60cd19")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsTransactionOperationTracker {

		/// <summary>
		/// Each of these three subscribe methods is paired with an unsubscribe method below for the
		/// same event kind.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void subscribeToTransactionStartedDelegate([In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void subscribeToTransactionCancelledDelegate([In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void subscribeToTransactionEndedDelegate([In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void unsubscribeFromTransactionStartedDelegate([In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void unsubscribeFromTransactionCancelledDelegate([In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void unsubscribeFromTransactionEndedDelegate([In, MarshalAs(UnmanagedType.Interface)] IAnsDelegate pIAnsDelegate);

		/// <summary>
		/// The returned id is what endOperation and the query methods below expect as
		/// uiOperationId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		uint startOperation();

		/// <summary>
		/// Omitted arguments default to kAnsTransOpClean for state and kAnsTransOpDirty for
		/// forceEndChildrenState. C# bakes these values into each call site, so changing them here
		/// only reaches callers once they are recompiled.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void endOperation([In] uint uiOperationId, [In] eAnsTransOpState state = eAnsTransOpState.kAnsTransOpClean, [In] eAnsTransOpState forceEndChildrenState = eAnsTransOpState.kAnsTransOpDirty);

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		eAnsTransOpState getOperationState([In] uint uiOperationId);

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getOperationParent([In] uint uiOperationId);

		/// <summary>
		/// SizeParamIndex = 1 tells the marshaler that piCollectionSize, the second parameter,
		/// holds the length of the returned id array. For example, if the call sets it to 3,
		/// ppiuIdCollection comes back as a three-element uint array.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSiblingOperations([In] uint uiOperationId, out int piCollectionSize, 
				[MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] out uint[] ppiuIdCollection);

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getOperationsByState([In] eAnsTransOpState state, out int piCollectionSize, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] out uint[] ppiuIdCollection);

		[DispId(201)]
		bool IsTransactionInProgress {
			[DispId(201)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Despite its name, GetCurrentOperationId is a read-only property, not a method.
		/// </summary>
		[DispId(202)]
		uint GetCurrentOperationId {
			[DispId(202)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
