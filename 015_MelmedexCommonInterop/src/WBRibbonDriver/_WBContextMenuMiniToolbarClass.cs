/*
 * Wraps a creatable COM object that exposes two read-only properties, each handed back as an
 * untyped object marshaled through IDispatch. Callers therefore have to cast the result or use
 * late binding to reach the members of what is returned.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("f733b92f-7f11-4952-88ea-c50302184e19")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBContextMenuMiniToolbarClass : IWBContextMenuMiniToolbar {
        
        [DispId(1)]
        public virtual extern object ContextMenu {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(2)]
        public virtual extern object MiniToolbar {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
