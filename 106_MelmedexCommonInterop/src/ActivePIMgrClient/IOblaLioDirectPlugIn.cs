/*
 * Declares an IUnknown-based COM interface for a direct plug-in. It reports its active document
 * and process id, answers mesh-modeling queries and exports a document, and its calls bind by
 * vtable order.
 */
using System;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Melmedex.Common.Interop.AnsCoreObjects;

	[ComImport]
	[Guid("F975086F-3A4C-4655-90C3-B199C37825A1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOblaLioDirectPlugIn
	{
		[DispId(1)]
		string ActiveDocument { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Unlike the uint ids in the other interfaces, this id is a 64-bit ulong.
		/// </summary>
		[DispId(2)]
		ulong ProcessId { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
		/// <summary>
		/// The value is declared as int rather than bool, so no boolean marshalling is applied and
		/// callers get the raw value.
		/// </summary>
		[DispId(3)]
		int IsActiveMeshModelingDocument { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
		/// <summary>
		/// This is written as a get_ method because a C# property cannot take this string argument.
		/// Its vtable slot stays between the property above and Export.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		int get_IsMeshModelingDocument([MarshalAs(UnmanagedType.BStr), In] string bsDocumentInQuestion);
		/// <summary>
		/// The format enum and the parameter collection come from the AnsCoreObjects namespace, and
		/// all four arguments are inputs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void Export([MarshalAs(UnmanagedType.BStr), In] string bsDocName, [MarshalAs(UnmanagedType.BStr), In] string bsOutputFileName, [In] eDirectExportFormat format, [MarshalAs(UnmanagedType.Interface), In] IAnsBSTRVARIANTPairColl parameterValues);
	}
}
