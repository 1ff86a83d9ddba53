/*
 * Declares the six-member ParameterNature enum, numbered 0 to 5, and an IUnknown COM-imported
 * interface whose single method takes that enum.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Melmedex.Common.Interop;
namespace Melmedex.Common.Interop.parameternature
{
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("2686a319-1133-4eab-8b26-ce50afa0f4d5")]
[ComImport]
public interface IPARAMETERNATUREENUMS_DUMMY
{
	/// <summary>
	/// InternalCall marks the method as supplied by the runtime rather than by a C# body.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void DUMMY_ENUM_REFERENCES(ParameterNature _BIDL_NAME_0000);
}
public enum ParameterNature
{
	eNatureContinuous = 0,
	eNatureUsability = 1,
	eNatureDiscrete = 2,
	eNatureBoolean = 3,
	eNatureArrayBased = 4,
	eNatureDerived = 5,
}

}
