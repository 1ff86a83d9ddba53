using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The native guard object of the JT translator's lock: it holds nothing itself; EnterLock takes
/// the translator's Lock for it and ExitLock gives it back.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct LockJT
{
}
