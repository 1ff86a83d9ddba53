using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the wrapper's own native code: a reader of a topology element's tag attribute (bqa, bqf, bqk, bqp have the
/// same body for four such types, as overrides of one virtual call have); the code reads no field of it, so it holds its
/// one vtable word only.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct iu
{
	private long data;
}
