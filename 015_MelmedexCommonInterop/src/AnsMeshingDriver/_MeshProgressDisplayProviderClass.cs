/*
 * Declares a COM-imported progress display provider whose two methods are extern InternalCall
 * stubs forwarded to the native object. One reports progress per part and topology reference, the
 * other overall percentage, and each sends its message as a BSTR. Neither method carries a DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("4CA69A3F-2DC1-4C62-A6DA-BABE427BAA3B")]
	public class _MeshProgressDisplayProviderClass : IMeshProgressDisplayProvider
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateProgressForPart([In] uint partId,[In] uint topoRefId,[In,MarshalAs(UnmanagedType.BStr)] string message);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateOverallProgres([In] int percentDone, [In, MarshalAs(UnmanagedType.BStr)] string message);
	}
}
