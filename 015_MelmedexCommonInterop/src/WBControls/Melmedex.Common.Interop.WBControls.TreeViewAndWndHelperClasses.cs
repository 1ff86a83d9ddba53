/*
 * Declares a four-value enum and two COM class wrappers whose members have no C# bodies. Each
 * extern member is marked InternalCall with the Runtime code type, so the runtime forwards every
 * call to the COM object created from the class GUID. The first class exposes four values as
 * public read-only properties and allows writing them only through its second interface, with each
 * getter and setter pair sharing one DispId. The second class is a set of window operations, all
 * but GetWindow taking a window handle as nint, with rectangles passed and returned as IWBRect
 * objects.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// Values run from 1 to 4, so the default value 0, which an unset field of this type holds,
    /// matches none of the named members.
    /// </summary>
    public enum enumThousandSeparatorValidation
    {
        TSV_NO_VALIDATION = 1,
        TSV_INTERACTIVE = 2,
        TSV_OK_TO_CONVERT = 3,
        TSV_NO_TO_CONVERT = 4
    }

    /// <summary>
    /// Because the class is ComImport, constructing it with new creates the COM object registered
    /// under this GUID. ClassInterfaceType.None means no class interface is generated, so callers
    /// reach the members only through the declared interfaces or the class's own extern members.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("03739C75-869F-413C-8ABD-044FACC842DE")]
    public class _WBTreeViewEventArgsClass : IWBTreeViewEventArgs, IWBTreeViewEventArgsIUO
    {
        /// <summary>
        /// Public access is read-only: TreeNode, X, Y and VScroll have no public setter.
        /// </summary>
        [DispId(1)]
        public virtual extern IWBTreeNode TreeNode
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Explicit implementation makes this setter reachable only after casting to
        /// IWBTreeViewEventArgsIUO. It carries DispId 1 like the public getter, so late-bound
        /// callers see one member for both directions.
        /// </summary>
        [DispId(1)]
        extern IWBTreeNode IWBTreeViewEventArgsIUO.TreeNode
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(2)]
        public virtual extern int X { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// X follows the same split as TreeNode: write it through IWBTreeViewEventArgsIUO and read
        /// it through the public getter, both under DispId 2.
        /// </summary>
        [DispId(2)]
        extern int IWBTreeViewEventArgsIUO.X
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(3)]
        public virtual extern int Y { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(3)]
        extern int IWBTreeViewEventArgsIUO.Y
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(4)]
        public virtual extern bool VScroll { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(4)]
        extern nint IWBTreeViewEventArgsIUO.VScroll
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
    }

    /// <summary>
    /// All members except GetWindow take a window handle as their first argument. GetWindow and
    /// GetParent are the two that return a handle: GetWindow from an IDispatch control object,
    /// GetParent from another handle.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9A52BE04-DFAC-4794-AB0D-99101EC5D903")]
    public class _WBWndHelperClass : IWBWndHelper
    {
        /// <summary>
        /// Handles are nint, which is pointer-sized, so a full handle value fits in both 32-bit and
        /// 64-bit processes.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBRect ClientToScreen([In] nint hWnd, [In][MarshalAs(UnmanagedType.Interface)] IWBRect pClientRect);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBRect ScreenToClient([In] nint hWnd, [In][MarshalAs(UnmanagedType.Interface)] IWBRect pScreenRect);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetFocus([In] nint hWnd);

        /// <summary>
        /// Without a MarshalAs attribute, a bool parameter on a COM method is marshalled as
        /// VARIANT_BOOL, so the COM side receives -1 for true and 0 for false.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Show([In] nint hWnd, [In] bool vntbShow);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetRedraw([In] nint hWnd, [In] bool bRedraw);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Invalidate([In] nint hWnd, [In] bool bEraseBkgnd);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void UpdateWindow([In] nint hWnd);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBRect GetWindowRect([In] nint hWnd);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBRect GetClientRect([In] nint hWnd);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsIconic([In] nint hWnd);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RedrawWindow([In] nint hWnd, [In] int lFlags);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern nint GetWindow([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispControl);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void EnableWindow([In] nint hWnd, [In] bool vntbEnable);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetActiveWindow([In] nint hWnd);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetForegroundWindow([In] nint hWnd);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetWindowToTop([In] nint hWnd);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RestoreWindowPosition([In] nint hWnd);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsWindowMaximized([In] nint hWnd);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetParent([In] nint hWndChild, [In] nint hWndNewParent);

        /// <summary>
        /// dwNewLong here and the result of GetWindowLong are C# long, which is 64 bits in every
        /// process. An int passed in is widened, and a returned value must be narrowed explicitly
        /// to store it in an int.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetWindowLong([In] nint hWnd, [In] int nIndex, [In] long dwNewLong);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern long GetWindowLong([In] nint hWnd, [In] int nIndex);

        /// <summary>
        /// alpha is a byte, so its type limits it to 0 through 255; colorRef and dwFlags are plain
        /// ints.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetLayeredWindowAttributes([In] nint hWnd, [In] int colorRef, [In] byte alpha, [In] int dwFlags);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern nint GetParent([In] nint hWnd);

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void MoveWindow([In] nint hWnd, [In] int x, [In] int y, [In] int width, [In] int height, [In] bool bRepaint);

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ShowWindow([In] nint hWnd, [In] int nCmdShow);
    }
}
