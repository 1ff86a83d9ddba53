/*
 * Holds one 64-bit time value as two 32-bit halves; ANS_STATSTG carries three of them.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    public struct ANS_FILETIME {
        
        public uint dwLowDateTime;
        
        public uint dwHighDateTime;
    }
}
