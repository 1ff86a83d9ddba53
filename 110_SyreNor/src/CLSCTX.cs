/*
 * Flags combine by bitwise OR: SERVER is 1|4|16 = 21 and ALL is 23.
 */
namespace SyreNor
{
    internal enum CLSCTX
    {
        INPROC_SERVER = 1,
        INPROC_HANDLER = 2,
        LOCAL_SERVER = 4,
        REMOTE_SERVER = 16,
        SERVER = INPROC_SERVER | LOCAL_SERVER | REMOTE_SERVER,
        ALL = SERVER | INPROC_HANDLER,
    }
}
