using System;

namespace SyreNor.Utilities
{
    ///*****************************************************************************
    // * class:       STGM
    // * description: The stream access mode values which are applicable to IStorage.OpenStream, IStorage.CreateStream and 
    // *              IFillLockBytes.CreateInstancePx.
    // *****************************************************************************/
    internal static class STGM
    {
        /// <summary>
        /// READ is zero, so it is the default when no access bit is set; combine modes with bitwise
        /// OR, e.g. CREATE | READWRITE | SHARE_EXCLUSIVE gives 0x1012.
        /// </summary>
        public const UInt64 READ = 0x00000000;
        public const UInt64 CREATE = 0x00001000;
        public const UInt64 READWRITE = 0x00000002;
        public const UInt64 SHARE_EXCLUSIVE = 0x10;
    }

    ///*****************************************************************************
    // * class:       STREAM_SEEK
    // * description: Specifies how to interpret the dlibMove parameter in the Seek method.
    // *****************************************************************************/
    internal static class STREAM_SEEK
    {
        /// <summary>
        /// SET seeks from the stream start, CUR from the current position, END from the end,
        /// matching the STREAM_SEEK origin values that Seek expects.
        /// </summary>
        public const Int32 SET = 0;
        public const Int32 CUR = 1;
        public const Int32 END = 2;
    }
}
