/*
 * Describes one storage element, as filled in by the Stat methods of IWBStorage and IWBStream and
 * handed out by IWBEnumSTATSTG.Next.
 */
namespace Melmedex.Common.Interop.AnsStorage {
    using System;
    using System.Runtime.InteropServices;
    
    
    public struct ANS_STATSTG {
        
        [MarshalAs(UnmanagedType.BStr)]
        public string bsName;
        
        public ANS_STGTYPE_FLAGS type;
        
        /// <summary>
        /// On 64-bit, four padding bytes follow type, so ullSize starts at offset 16.
        /// </summary>
        public ulong ullSize;
        
        public ANS_FILETIME mtime;
        
        public ANS_FILETIME ctime;
        
        public ANS_FILETIME atime;
        
        public uint grfMode;
        
        public uint grfLocksSupported;
        
        public Guid clsid;
        
        public uint grfStateBits;
    }
}
