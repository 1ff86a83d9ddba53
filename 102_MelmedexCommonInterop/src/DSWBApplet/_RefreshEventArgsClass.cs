/*
 * Wraps a creatable COM object carrying two integers, ID and FolderID, for a refresh notification.
 * Both have extern getters and setters forwarded to the native object under DispIds 1 and 2, so
 * values written by one party are read back from the same native instance.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("a2c968d2-7e69-48f7-a3e4-76b15c2b3cda")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _RefreshEventArgsClass : IRefreshEventArgs {
        
        [DispId(1)]
        public virtual extern int ID {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern int FolderID {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
