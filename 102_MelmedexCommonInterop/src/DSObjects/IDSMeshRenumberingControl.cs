/*
 * Declares a read-only early-bound COM view of a native renumbering control: each of its seven
 * members is a parameterless getter whose native [out, retval] value is returned directly. Managed
 * code can only read these values through this interface, and the Guid and member order must match
 * the native vtable.
 */
namespace Melmedex.Common.Interop.DSObjects
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Melmedex;
	[ComImport()]
	[Guid("26b290ab-42cc-47fd-8fa1-0c7fe3e29daa")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshRenumberingControl
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType getGeometryDefineBy();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getBeginNodeNumber();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getEndNodeNumber();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getBeginElementNumber();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getEndElementNumber();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getNodeNumber();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getRemotePointSelection();
	}
}
