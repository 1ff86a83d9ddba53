using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBUtils
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b3ace4c7-6357-4e2c-88f2-391181d8db4b")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _WBInformerPacketClass : IWBInformerPacket
    {
        /// <summary>
        /// A DispId of 1 to 4 is the dispatch identifier the native object answers to; renumbering
        /// one breaks callers that bind by number.
        /// </summary>
        [DispId(1)]
        // Summary:
        //     Gets or sets the file name associated with the packet.
        public virtual extern string FileName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        // Summary:
        //     Gets or sets the line number.
        public virtual extern int LineNumber { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param: In] set; }
        [DispId(3)]
        // Summary:
        //     Gets or sets the user message.
        public virtual extern string UserMessage { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Unsigned so that HRESULT values with the high bit set come through without a sign
        /// change.
        /// </summary>
        [DispId(4)]
        // Summary:
        //     Gets or sets the status code associated with the packet.
        public virtual extern uint StatusCode { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][param: In] set; }
    }
}
