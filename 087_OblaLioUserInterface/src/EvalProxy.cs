/*
 * All four reference fields sit at offset 0 and share one slot, so writing any one changes what
 * the other three read.
 */
using System.Runtime.InteropServices;

namespace OblaLio.UserInterface
{
    [StructLayout(LayoutKind.Explicit)]
    public struct EvalProxy
    {
        [FieldOffset(0)]
        internal IEvaluation eval;
        [FieldOffset(0)]
        internal IDesignBody designBody;
        [FieldOffset(0)]
        internal INominalBody nominalBody;
        [FieldOffset(0)]
        internal IMesh mesh;
    }
}
