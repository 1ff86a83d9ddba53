/*
 * Bit flags for COM class contexts; SERVER combines 0x1, 0x4 and 0x10 into 0x15, and ALL adds 0x2
 * to give 0x17.
 */
using System.Dynamic;
using Melviren.StructuredStorage;

namespace SyreNor
{
    enum CLSCTX
    {
        INPROC_SERVER = 0x1,
        INPROC_HANDLER = 0x2,
        LOCAL_SERVER = 0x4,
        REMOTE_SERVER = 0x10,
        SERVER = (INPROC_SERVER | LOCAL_SERVER | REMOTE_SERVER),
        ALL = (SERVER | INPROC_HANDLER)
    };
}
