using System;

namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Type which is used in HitPointToPlane etc.
    /// </summary>
    public enum ansDirType
    {
        ANS_DIR1 = 0,
        ANS_DIR2 = 1,
        ANS_DIRS = 2,
        /// <summary>
        /// NODIR shares value 2 with DIRS, so a switch cannot tell them apart and both labels
        /// cannot appear as cases in it.
        /// </summary>
        ANS_NODIR = 2,
    }
}
