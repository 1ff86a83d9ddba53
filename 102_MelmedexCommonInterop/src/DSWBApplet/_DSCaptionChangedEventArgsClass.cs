/*
 * Wraps a creatable COM object holding the arguments of a caption change: an integer Id and a BSTR
 * NewCaption, both readable and writable. Each accessor is an extern call into the native object,
 * so values set here are kept on the native side, not in managed fields.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("852e083d-5f18-4714-846a-b34978115a0c")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSCaptionChangedEventArgsClass : IDSCaptionChangedEventArgs {
        
        [DispId(1)]
        public virtual extern int Id {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern string NewCaption {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
