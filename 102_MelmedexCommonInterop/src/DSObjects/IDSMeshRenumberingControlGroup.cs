/*
 * Declares a COM view with two parameterless getters returning unsigned offsets; as elsewhere,
 * their order fixes their vtable slots.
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
	[Guid("45cc5813-3dc8-4955-89ff-0cb9afc81b51")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSMeshRenumberingControlGroup
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getNodeOffset();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		  uint getElementOffset();
	}
}
