/*
 * Reads one dependency edge from a COM object, giving start and end node ints and a
 * DSDependencyType, each through an out parameter, bound by vtable order with no IDispatch.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[ComImport]
	[Guid("E24A8939-4706-4A2F-BDF0-DAEE34845317")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSDependencyEdgeEventArgs
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getStartNode(out int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEndNode(out int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDependency(out DSDependencyType pVal);
	}
}
