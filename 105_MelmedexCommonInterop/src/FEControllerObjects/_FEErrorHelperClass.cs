/*
 * Wraps a COM helper whose single call, SetError, passes an error message to the COM side as a
 * BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[Guid("b9558895-9e47-4667-a085-2680c6a969fb")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEErrorHelperClass : IFEErrorHelper
	{
		[DispId(1)]
		public virtual extern void SetError([In][MarshalAs(UnmanagedType.BStr)] string bsErrorMsg);
	}
}
