/*
 * Declares the creatable COM coclass for the command container. Constructing it makes the runtime
 * create the COM object named by the class Guid, and each member is an extern stub that the
 * runtime forwards to that object through ICommandContainer. No managed code runs in any member,
 * so behavior, defaults and failures all come from the COM side, and failing calls surface as
 * interop exceptions. The DispId on each member is the ID a late-bound IDispatch caller must use.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so callers reach the members through
    /// ICommandContainer. FCanCreate marks the coclass as creatable, which is what allows new to be
    /// used on it.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("9524298E-9FA4-46a7-9974-B9BD790DB4A5"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CommandContainerClass : ICommandContainer
    {
        /// <summary>
        /// -501 is the standard OLE dispatch ID for a back color. EditorBrowsable Never only hides
        /// the property from IntelliSense, and the value crosses the boundary as a pointer-sized
        /// IntPtr.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DispId(-501)]
        public extern virtual IntPtr BackColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-501)][param: In] set; }

        /// <summary>
        /// -519 is the standard OLE dispatch ID for border visibility.
        /// </summary>
        [DispId(-519)]
        public extern virtual bool BorderVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(-519)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-519)][param: In] set; }

        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Init();

        /// <summary>
        /// On every call the marshaler converts BStr strings, here and in the properties below, to
        /// and from COM BSTRs.
        /// </summary>
        [DispId(2)]
        public extern virtual string EventName { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        public extern virtual int EventID { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][param: In] set; }

        /// <summary>
        /// The setter requires an object that exposes IDispatch, and the getter returns the COM
        /// side's IDispatch reference.
        /// </summary>
        [DispId(4)]
        public extern virtual object EventSink { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// onclick, onbeforemenu, OnDropDown and OnCommand each pair with a read-only IAnsDelegate
        /// property at DispIds 20 to 23 further down.
        /// </summary>
        [DispId(5)]
        public extern virtual string onclick { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public extern virtual string onbeforemenu { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The property is get-only, so the collection object itself can't be replaced from managed
        /// code, and ToolBars below works the same way.
        /// </summary>
        [DispId(8)]
        public extern virtual IWBMenuBars MenuBars { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        public extern virtual IWBToolBars ToolBars { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public extern virtual void RestoreSettings();

        [DispId(11)]
        public extern virtual string RegPath { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(12)]
        public extern virtual string OnDropDown { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(13)]
        public extern virtual string OnCommand { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public extern virtual void AddUnitConversionToolBar();

        [DispId(15)]
        public extern virtual IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// 0x10 is 16, which continues the decimal run after hWnd at 15. Both rectangles come back
        /// as IWBRect interfaces, not as value structs.
        /// </summary>
        [DispId(0x10)]
        public extern virtual IWBRect ClientRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x12)]
        public extern virtual IWBRect WindowRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// 0x100 is 256 and Width's 0x1000 is 4096, outside the 1 to 25 run that most members use,
        /// so late-bound callers must use these exact IDs.
        /// </summary>
        [DispId(0x100)]
        public extern virtual int Height { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)][param: In] set; }

        [DispId(0x1000)]
        public extern virtual int Width { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1000)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1000)][param: In] set; }

        /// <summary>
        /// 0x13 is 19, which places it between WindowRect at 18 and OnClickDelegate at 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public extern virtual void SaveSettings();

        [DispId(20)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClickDelegate { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x15)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeMenuDelegate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x16)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDropDownDelegate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x17)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCommandDelegate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResetUnitConversionToolBar();

        /// <summary>
        /// Unlike the four handler delegates above, this one at 0x19 (25) has no matching string
        /// property.
        /// </summary>
        [DispId(0x19)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
