/*
 * Declares the StepDefinition enum with three explicitly numbered members and a COM-imported
 * IUnknown interface whose single method accepts it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Melmedex.Common.Interop;
namespace Melmedex.Common.Interop.stepdefinition
{
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("9cf4673f-9973-49a7-9ef1-459a7b223180")]
[ComImport]
public interface ISTEPDEFINITIONENUMS_DUMMY
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void DUMMY_ENUM_REFERENCES(StepDefinition _BIDL_NAME_0000);
}
public enum StepDefinition
{
	/// <summary>
	/// Explicit numbering keeps each value fixed even if members are reordered.
	/// </summary>
	eByValue = 0,
	eByStep = 1,
	eByEquation = 2,
}

}
