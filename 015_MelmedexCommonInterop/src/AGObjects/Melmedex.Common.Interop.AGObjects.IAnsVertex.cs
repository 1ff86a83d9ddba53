/*
 * Declares a dual COM interface with an unsigned sequence number, a BSTR label and a method that
 * returns an IPmPart interface pointer. Callers reach it through runtime interop, and its vtable
 * order follows the declaration order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Melmedex.Common.Interop.agmTypes;
using Melmedex.AGDBObjects;
using Melmedex.Common.Interop.AnsConstants;
using Melmedex.AGMUtilitiesObjects;
using Melmedex.Common.Interop.DSPartMgr;

namespace Melmedex.Common.Interop.AGObjects
{
	[ComImport]
	[Guid("a59d4182-367b-4e55-9d49-edec50a18384")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsVertex
	{
		[DispId(1)]
		uint SeqNumber { [DispId(1)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		IPmPart GetPmPart();

		[DispId(3)]
		string Label { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

	}
}
