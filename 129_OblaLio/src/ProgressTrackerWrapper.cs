using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the glue's native holder of a progress tracker for the length of one engine
/// operation: Module1's InitProgressTracker and ReleaseProgressTracker keep the tracker in
/// PolygonicaModel's per-thread state, so the holder itself carries nothing read.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ProgressTrackerWrapper
{
}
