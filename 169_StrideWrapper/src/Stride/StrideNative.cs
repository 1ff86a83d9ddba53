using System;

// Stand-in for the native Stride kernel's entry points that read a loaded file's structure and
// topology. The kernel is not here: every call raises NotSupportedException.
namespace Stride
{
    internal static class StrideNative
    {
        /// <summary>
        /// The occurrence's name as a null-terminated ANSI string.
        /// </summary>
        internal static unsafe sbyte* GetOccurrenceName(Occurrence* occurrence)
        {
            throw new NotSupportedException("The Stride kernel is not available to name an occurrence.");
        }

        /// <summary>
        /// The kind of an import error (1 item empty, 2 solid flag changed, 3 faceting failed,
        /// 4 item faceting errors, 5 face or edge faceting error, 6 non-continuity, 8 no data).
        /// </summary>
        internal static unsafe uint GetErrorType(ErrorAttribute* error)
        {
            throw new NotSupportedException("The Stride kernel is not available to read an error.");
        }

        /// <summary>
        /// The face's loop at index, or null.
        /// </summary>
        internal static unsafe Loop* GetLoop(Face* face, uint index)
        {
            throw new NotSupportedException("The Stride kernel is not available to read a face's loops.");
        }

        /// <summary>
        /// The loop after loop on its face, or null.
        /// </summary>
        internal static unsafe Loop* GetNextLoop(Loop* loop)
        {
            throw new NotSupportedException("The Stride kernel is not available to read a face's loops.");
        }

        /// <summary>
        /// The loop's first coedge, or null.
        /// </summary>
        internal static unsafe Coedge* GetFirstCoedge(Loop* loop)
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop's coedges.");
        }

        /// <summary>
        /// The coedge after coedge in its loop, or null.
        /// </summary>
        internal static unsafe Coedge* GetNextCoedge(Coedge* coedge)
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop's coedges.");
        }
    }
}
