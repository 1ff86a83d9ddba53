/*
 * Eight-byte native list layout whose assignment hands both pointers to Module1.AppendEntityList
 * and whose destructor calls Module1.ClearEntityList.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ENTITY_LIST
{
	private long entries;

	[SpecialName]
	public static unsafe void __opequal(ENTITY_LIST* target, ENTITY_LIST* source)
	{
		Module1.AppendEntityList(target, source);
	}

	[SpecialName]
	public static unsafe void __dtor(ENTITY_LIST* list)
	{
		Module1.ClearEntityList(list);
	}
}
