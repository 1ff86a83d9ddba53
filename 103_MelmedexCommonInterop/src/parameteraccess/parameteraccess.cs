/*
 * Declares the ParameterAccess enum and an IUnknown-based COM-imported interface whose single
 * method takes it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Melmedex.Common.Interop;
namespace Melmedex.Common.Interop.parameteraccess
{
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("db260f6b-afda-4ee6-8426-4974b43d8a34")]
[ComImport]
public interface IPARAMETERACCESSENUMS_DUMMY
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void DUMMY_ENUM_REFERENCES(ParameterAccess _BIDL_NAME_0000);
}
public enum ParameterAccess
{
	/// <summary>
	/// The values are set explicitly, so renumbering them changes the integers passed through the
	/// COM interface.
	/// </summary>
	eInput = 0,
	eOutput = 1,
}

}
