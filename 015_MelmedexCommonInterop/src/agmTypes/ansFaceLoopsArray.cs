using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelmedexBRepTypes;

namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Sequential layout must match the native record; field order and types are fixed by it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ansFaceLoopsArray
    {
        /// <summary>
        /// The loop type comes first, so the native record begins with this field.
        /// </summary>
        public eABrFrameClass loopType;

        /// <summary>
        /// Loop length
        /// </summary>
        public int length;

        /// <summary>
        /// Loop edge list
        /// </summary>
        public ansGeomTag edgeList;

        /// <summary>
        /// Pointer to loop edge fin is positive list
        /// </summary>
        public IntPtr edgeFinIsPositiveList;

        /// <summary>
        /// Loop Bound Box Diagonal
        /// </summary>
        public double loopBoxDiagonal;
    }
}
