/*
 * Declares a COM interface with two calls that take no arguments and a getter that fills an int
 * through a reference; slots follow declaration order, so reordering breaks dispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("81AD242C-E2C8-43AE-8312-A3F1C077EE15")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSSuppressionBehavior
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void suppress();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void unsuppress();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSuppressionDISPID([In][Out] ref int pVal);
	}
}
