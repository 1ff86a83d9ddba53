/*
 * Imports the creatable coclass of the native GUI driver. Constructing it with new asks COM to
 * create the object registered under the class Guid, and each extern member forwards to that
 * object through IWBGUIDriver. The driver accepts a command container, list view, string table and
 * preference manager as IDispatch objects. It loads image lists, menus, toolbars, context menus
 * and list view displays from single string arguments, and it exposes the menu and list view
 * listener interfaces declared alongside it. Term and ReleaseListView take no arguments and return
 * nothing.
 */
namespace Melmedex.Common.Interop.WBGUIDriver
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// TypeLibType 2 marks the class as creatable. ClassInterfaceType.None means no class interface
    /// is generated, so calls are routed through IWBGUIDriver rather than through this class's own
    /// member order.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("583ddc41-adb3-4722-9e59-c3a34c7292c8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _WBGUIDriverClass : IWBGUIDriver
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Term();
        
        /// <summary>
        /// This property is set-only, so the script object can be handed to the driver but cannot
        /// be read back through this wrapper.
        /// </summary>
        [DispId(2)]
        public virtual extern object WBScriptForDebug
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(3)]
        public virtual extern object CommandContainer
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(4)]
        public virtual extern object ListView
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ImageList is get-only, unlike the neighbouring IDispatch properties, so no image list
        /// object can be assigned from managed code.
        /// </summary>
        [DispId(5)]
        public virtual extern object ImageList
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(6)]
        public virtual extern object StringTable
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(7)]
        public virtual extern object PreferenceManager
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Each Load method takes one string marshaled as a BSTR, and a null string arrives as a
        /// null BSTR.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadImageList([In()] [MarshalAs(UnmanagedType.BStr)] string bsListDir);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadMenus([In()] [MarshalAs(UnmanagedType.BStr)] string bsMenuURL);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadToolBars([In()] [MarshalAs(UnmanagedType.BStr)] string bsToolBarURL);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadContextMenu([In()] [MarshalAs(UnmanagedType.BStr)] string bsToolBarURL);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadListViewDisplays([In()] [MarshalAs(UnmanagedType.BStr)] string bsLVDisplayURL);
        
        /// <summary>
        /// The getter returns a typed IWBMenuListener pointer, so calls made on the result are
        /// early-bound through that interface's vtable.
        /// </summary>
        [DispId(13)]
        public virtual extern IWBMenuListener MenuListener
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(14)]
        public virtual extern IWBListViewListener ListViewListener
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReleaseListView();
    }
}
