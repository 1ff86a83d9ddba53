/*
 * Declares a COM class, identified by the Guid below, that managed code can create with new and
 * call through IWBStorageAPI. Each extern method has no managed body; the runtime forwards it to
 * the native object. Strings cross as BSTRs, and each resulting IWBStorage or IWBStream comes back
 * through a ref interface argument. A failing HRESULT surfaces as an exception.
 */
namespace Melmedex.Common.Interop.AnsStorage
{
	/// <summary>
	/// ClassInterface 0 is ClassInterfaceType.None, so no class interface is generated and calls go
	/// through IWBStorageAPI. Creating the class fails with an exception if no COM class is
	/// registered under this Guid.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Int16)2)]
	[global::System.Runtime.InteropServices.ClassInterface((global::System.Int16)0)]
	[global::System.Runtime.InteropServices.Guid("945ff932-c711-416c-bc5c-8ab94ce0a10f")]
	[global::System.Runtime.InteropServices.ComImport()]
	public class _AnsStorageAPIClass : global::Melmedex.Common.Interop.AnsStorage.IWBStorageAPI
	{
		/// <summary>
		/// Because ppIWBStorageItf is ref, the marshaler sends the variable's current value in and
		/// overwrites the variable with the interface the callee returns.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void StgCreateAnsStorage([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String bsName, global::Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.AnsStorage.IWBStorage ppIWBStorageItf);

		/// <summary>
		/// Same shape as StgCreateAnsStorage, with a file path where that method takes a name.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void StgOpenAnsStorage([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String bsStorageFilePath, global::Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.AnsStorage.IWBStorage ppIWBStorageItf);

		/// <summary>
		/// The stream slot is the only argument, and on return the new stream replaces whatever the
		/// variable held.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CreateAnsStreamInGlobalMemory([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.AnsStorage.IWBStream ppGlobalMemoryIWBStreamItf);

		/// <summary>
		/// Here the ANS_STGM_FLAGS value comes first, whereas the two methods above take it after
		/// the string.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CreateAnsStorageInGlobalMemory(global::Melmedex.Common.Interop.AnsStorage.ANS_STGM_FLAGS eOptions, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.AnsStorage.IWBStorage ppGlobalMemoryIWBStorageItf);
	}

}
