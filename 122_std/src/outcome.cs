/*
 * Thirty-two-byte native layout; copy assignment calls Module1.MergeOutcomes with target and
 * source, and destruction calls Module1.ClearOutcome.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct outcome
{
	private long _errorinfo;

	[SpecialName]
	public static unsafe void __copy_assign(outcome* target, outcome* source)
	{
		Module1.MergeOutcomes(target, source);
	}

	[SpecialName]
	public static unsafe void __dtor(outcome* target)
	{
		Module1.ClearOutcome(target);
	}
}
