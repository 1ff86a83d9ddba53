/*
 * List move commands: UP and DOWN are even, 0 and 2; TOP and BOTTOM are odd, 1 and 3.
 */
using System.Collections.Generic;

namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// List Move Direction
    /// </summary>
    public enum ansListMoveDirection
    {
        ANS_MOVE_UP = 0,
        ANS_MOVE_TOP = 1,
        ANS_MOVE_DOWN = 2,
        ANS_MOVE_BOTTOM = 3,
    }
}
