/*
 * Declares a managed wrapper for a COM project directory dialog. Creating it with new creates the
 * COM object by the class Guid, and each extern member is forwarded through
 * IWBProjectDirectoryDialog. get_Popup is the only method. The four other members are read-write
 * properties whose strings are marshalled as BSTRs, so values pass between managed code and the
 * dialog by copying.
 */
namespace Melmedex.Common.Interop.WBControls {

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("162f2f90-e43b-4c0e-9e91-62af95704216")]
    [ComImport()]
    public class _WBProjectDirectoryDialogClass : IWBProjectDirectoryDialog {
        
        /// <summary>
        /// The first argument is marshalled as an IDispatch pointer. The owner window handle is
        /// passed by reference. The returned short has whatever meaning the COM object assigns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern short get_Popup([In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAnsBSTRColl_PreviousProjects, [In()] ref IntPtr phOwnerWnd);
        
        /// <summary>
        /// On set, the managed string is converted to a new BSTR. On get, the marshaler converts
        /// the returned BSTR to a string and frees it, so callers never handle BSTR memory.
        /// </summary>
        [DispId(2)]
        public virtual extern string ProjectDirectory { 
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
        
        [DispId(3)]
        public virtual extern string ProjectName { 
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DoNotShowChecked is a plain bool property held by the dialog.
        /// </summary>
        [DispId(4)]
        public virtual extern bool DoNotShowChecked { 
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(5)]
        public virtual extern string ProjectsDirectory { 
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
