/*
 * Declares a creatable COM class carrying a single Message string. The runtime forwards its
 * accessors to the COM object and marshals the string as a BSTR in both directions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{

	[ComImport]
	[Guid("60dbd401-5dc6-4e75-b19e-c134b5287a22")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEStatusArgClass : IFEStatusArg
	{
		public virtual extern string Message
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
