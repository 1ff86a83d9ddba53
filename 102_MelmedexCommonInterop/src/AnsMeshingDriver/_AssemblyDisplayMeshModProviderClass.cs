/*
 * Binds a COM class by its GUID so managed code can create it and call it through
 * IAssemblyDisplayMeshModProvider, with each call forwarded by the runtime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	[Guid("cc734c41-132c-45ba-8c13-8e36757454c5"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _AssemblyDisplayMeshModProviderClass : IAssemblyDisplayMeshModProvider
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Reset();
		/// <summary>
		/// The provider is passed in and out by reference, so the call may replace the caller's
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPartDisplayMeshModProvider([In] uint partId, [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref IPartDisplayMeshModProvider partMeshProvider);
	}
}
