/*
 * Flag values for choosing a COM class context. Members combine bitwise, so SERVER is 0x15 and ALL
 * is 0x17.
 */
using System;
using OblaLio.ElroNia;


namespace OblaLio.CyroTra.Utilities
{
    // See: http://msdn.microsoft.com/en-us/library/ms752891.aspx
    [Flags]
    enum CLSCTX : int
    {
        INPROC_SERVER = 0x1,
        INPROC_HANDLER = 0x2,
        LOCAL_SERVER = 0x4,
        REMOTE_SERVER = 0x10,
        SERVER = (INPROC_SERVER | LOCAL_SERVER | REMOTE_SERVER),
        ALL = (INPROC_SERVER | INPROC_HANDLER | LOCAL_SERVER | REMOTE_SERVER)
    }
}
