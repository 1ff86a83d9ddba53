/*
 * Exposes a COM toolbox object to managed code as a class whose members have no managed bodies.
 * Creating the class creates the underlying COM object, and the runtime routes every property
 * access and the single Refresh call to it through IWBToolBox. The members fall into three groups:
 * settings the caller can read and write (selected group, animation, highlighting, image list,
 * appearance, border, dragging and auto-sizing), read-only window information (a handle and two
 * rectangles), and read-only IAnsDelegate accessors numbered 14 to 25. No state is kept on the
 * managed side, so each read goes back to the COM object.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the class identifier used to create the COM object, so it must match the
    /// registered class. ClassInterfaceType.None means the runtime generates no class interface of
    /// its own, so calls reach the object only through IWBToolBox. FCanCreate marks the type as
    /// creatable with new.
    /// </summary>
    [Guid("FA7E3BA3-FC26-4BBD-A396-E51DF51463B0")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBToolBoxClass : IWBToolBox
    {
        
        /// <summary>
        /// Each DispId must equal the dispatch number the COM type library gives the same member,
        /// because late-bound callers find the member by that number. InternalCall tells the
        /// runtime to supply the body that forwards the call.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// Groups has only a getter, and the result is marshaled as a COM interface pointer and
        /// wrapped as IWBTBGroups. A caller therefore cannot replace the collection and can only
        /// use the object returned.
        /// </summary>
        [DispId(2)]
        public virtual extern IWBTBGroups Groups
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SelectedGroup can be read and written, and the setter passes the IWBTBGroup in as an
        /// interface pointer marked In, so nothing is copied back to the caller. Each accessor
        /// repeats the property's DispId, which keeps the getter and setter on the same dispatch
        /// member.
        /// </summary>
        [DispId(3)]
        public virtual extern IWBTBGroup SelectedGroup
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Animation and the other bool properties carry no MarshalAs, so they use the interop
        /// default conversion for bool in both directions.
        /// </summary>
        [DispId(4)]
        public virtual extern bool Animation
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(5)]
        public virtual extern bool SelectionHighlight
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The ImageList setter hands the COM object an interface pointer to the caller's
        /// IWBImageList, and the getter returns an interface wrapper, not a managed copy.
        /// </summary>
        [DispId(6)]
        public virtual extern IWBImageList ImageList
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Appearance and BorderStyle travel as enum values with no MarshalAs. Because the members
        /// are extern, a value outside the WBTB constants is passed through as its underlying
        /// number without any managed check.
        /// </summary>
        [DispId(7)]
        public virtual extern WBTB_AppearanceConstants Appearance
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(8)]
        public virtual extern WBTB_BorderStyleConstants BorderStyle
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(9)]
        public virtual extern bool AllowDragItems
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(9)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// hWnd has only a getter and comes back as an IntPtr, so it is pointer-sized and follows
        /// the bitness of the process.
        /// </summary>
        [DispId(10)]
        public virtual extern System.IntPtr hWnd
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ClientRect and WindowRect are read-only. Each read asks the COM object again and returns
        /// an IWBRect interface rather than a managed struct.
        /// </summary>
        [DispId(11)]
        public virtual extern IWBRect ClientRect
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(12)]
        public virtual extern IWBRect WindowRect
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(13)]
        public virtual extern bool AutoSizeControls
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Each On… property from DispId 14 to 25 has only a getter that returns an IAnsDelegate
        /// interface, so callers cannot assign a new object and must work with the one the COM
        /// object returns.
        /// </summary>
        [DispId(14)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGroupChanged
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(15)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnItemClicked
        {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(16)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCommand
        {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(17)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyDown
        {
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(18)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp
        {
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(19)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyPress
        {
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(20)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseDown
        {
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(21)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseMove
        {
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(22)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseUp
        {
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(23)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClick
        {
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(24)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDblClick
        {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// OnDisplayContextMenu ends the numbered sequence at DispId 25. Any new member needs a
        /// DispId and signature that match the COM type library, or dispatch calls will reach the
        /// wrong member.
        /// </summary>
        [DispId(25)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu
        {
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
