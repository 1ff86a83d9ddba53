/*
 * Exposes a COM iterator through IUnknown vtable slots in declaration order: Init takes an int
 * key, Next returns nothing, and getCurrent and getEnd report ints through out parameters.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[ComImport]
	[Guid("ED8F3655-92F5-478B-8E4B-38AD54E4091E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSDependencyIterator
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Init(int key);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCurrent(out int piCurrent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEnd(out int pbEnd);
	}
}
