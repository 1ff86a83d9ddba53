/*
 * Declares runtime-callable wrapper classes for a set of COM image, image-list, key-event,
 * list-view hit-test and list-control objects. Each class is marked ComImport, so creating it with
 * new activates the COM class whose CLSID is in its Guid attribute. Every member is extern with
 * InternalCall, so the runtime forwards each call to the COM object through the interface the
 * class implements, and no managed logic runs here. DispId values fix the dispatch member each
 * property or method maps to, so two members sharing an id reach the same COM member. Strings
 * travel as BSTR, Struct-marshaled objects as VARIANT, and IntPtr members carry raw handles or
 * values unchanged.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Image wrapper: ClassInterfaceType.None means no class interface is generated, so COM clients
    /// see this object only through IWBImage.
    /// </summary>
    [ComImport()]
    [Guid("dcf9fb15-9279-4a85-8b9b-2e5bdf8443c6")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBImageClass : IWBImage
    {
        [DispId(1)]
        public virtual extern int Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        public virtual extern string Key { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Tag is a VARIANT, so any value that can be marshaled as a VARIANT can be stored and read
        /// back as object.
        /// </summary>
        [DispId(6)]
        public virtual extern object Tag { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Picture is a raw IntPtr with no managed ownership, and EditorBrowsable Never hides it
        /// from IntelliSense without blocking calls.
        /// </summary>
        [DispId(3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr Picture { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        /// <summary>
        /// Let_Tag has the same DispId as Tag, so it reaches the same dispatch member as a separate
        /// method that takes the value directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pvTag);
        /// <summary>
        /// x, y and Style are by-ref VARIANTs, so C# callers must pass variables rather than
        /// literals; hDC is a raw device-context handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Draw([In] IntPtr hDC, [In][MarshalAs(UnmanagedType.Struct)] ref object x, [In][MarshalAs(UnmanagedType.Struct)] ref object y, [In][MarshalAs(UnmanagedType.Struct)] ref object Style);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void ExtractIcon();
    }

    /// <summary>
    /// Helper wrapper with settable Width, Height and BackColor, a paint method and a read-only
    /// Picture.
    /// </summary>
    [ComImport()]
    [Guid("b7d7e19d-d877-49e0-8823-27639311c449")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBImageHelperClass : IWBImageHelper
    {
        [DispId(1)]
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        public virtual extern int Height { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        [DispId(3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr BackColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        /// <summary>
        /// The source picture goes in as IDispatch and the destination origin as plain ints; the
        /// six sizing and source arguments are by-ref VARIANTs, so each needs a variable even when
        /// its value is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void PaintPicture([In][MarshalAs(UnmanagedType.IDispatch)] object pIDispPicture, [In] int lDestX, [In] int lDestY, [In][MarshalAs(UnmanagedType.Struct)] ref object pvntDestWidth, [In][MarshalAs(UnmanagedType.Struct)] ref object pvntDestHeight, [In][MarshalAs(UnmanagedType.Struct)] ref object pvntSrcX, [In][MarshalAs(UnmanagedType.Struct)] ref object pvntSrcY, [In][MarshalAs(UnmanagedType.Struct)] ref object pvntSrcWidth, [In][MarshalAs(UnmanagedType.Struct)] ref object pvntSrcHeight);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Clear();
        /// <summary>
        /// Picture has no setter here and comes back as an IDispatch object.
        /// </summary>
        [DispId(6)]
        public virtual extern object Picture { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }

    /// <summary>
    /// Image-list wrapper whose methods take file paths as BSTRs and integer positions.
    /// </summary>
    [ComImport()]
    [Guid("bbd510df-9e6a-4088-8a3f-a36a55de578a")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBImageListClass : IWBImageList
    {
        /// <summary>
        /// Width and height are passed by value as VARIANTs, so boxed numbers or other
        /// VARIANT-compatible values are accepted by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Create([In][MarshalAs(UnmanagedType.Struct)] object vntWidth, [In][MarshalAs(UnmanagedType.Struct)] object vntHeight);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In][MarshalAs(UnmanagedType.BStr)] string bstrPath);
        [DispId(3)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Destroy();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Remove(int iIndex);
        /// <summary>
        /// Handle is read-only and returned as a raw IntPtr that this wrapper neither owns nor
        /// frees.
        /// </summary>
        [DispId(7)]
        public virtual extern IntPtr Handle { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        /// <summary>
        /// Takes a file path as a BSTR and returns the component's int result for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern int GetImageIndexOfImageFile([In][MarshalAs(UnmanagedType.BStr)] string bstrFilePath);
    }

    /// <summary>
    /// Image-list control wrapper; ImageHeight and ImageWidth are 16-bit shorts, so values outside
    /// short range cannot be assigned.
    /// </summary>
    [ComImport()]
    [Guid("416c03bd-4329-4620-9259-be25a35cd3df")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBImageListObjClass : IWBImageListObj
    {
        [DispId(1)]
        public virtual extern short ImageHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        public virtual extern short ImageWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        [DispId(3)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr MaskColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        [DispId(7)]
        public virtual extern bool UseMaskColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        /// <summary>
        /// ListImages is typed as the IWBImages interface, which _WBImagesClass below also
        /// implements.
        /// </summary>
        [DispId(4)]
        public virtual extern IWBImages ListImages { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(5)]
        public virtual extern IntPtr hImageList { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
        /// <summary>
        /// DispId -501 is the standard OLE stock BackColor id, kept for containers that look the
        /// property up by that id.
        /// </summary>
        [DispId(-501)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr BackColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-501)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Overlay([In][MarshalAs(UnmanagedType.Struct)] ref object Key1, [In][MarshalAs(UnmanagedType.Struct)] ref object Key2);
        /// <summary>
        /// DispId -552 is the standard OLE AboutBox id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();
        [DispId(8)]
        public virtual extern bool UseImageRemoval { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
    }

    /// <summary>
    /// Image-collection wrapper that also implements IEnumerable, so it can be used with foreach.
    /// </summary>
    [ComImport()]
    [Guid("b35b0ca5-464b-4d0c-baf7-232c0d40aa3f")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBImagesClass : IWBImages, IEnumerable
    {
        /// <summary>
        /// Count has both a getter and a setter here.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        /// <summary>
        /// DispId 0 makes this indexer the default dispatch member; the index is a VARIANT, so the
        /// value kinds it accepts are decided by the COM object.
        /// </summary>
        [DispId(0)]
        public virtual extern IWBImage this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBImage Add([In][MarshalAs(UnmanagedType.Struct)] ref object Index, [In][MarshalAs(UnmanagedType.Struct)] ref object Key, [In][MarshalAs(UnmanagedType.Struct)] ref object Picture);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Clear();
        /// <summary>
        /// get_Item and set_Item share DispId 4, distinct from the default indexer's DispId 0, and
        /// take the index by reference, so callers pass a variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBImage get_Item([In][MarshalAs(UnmanagedType.Struct)] ref object Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void set_Item([In][MarshalAs(UnmanagedType.Struct)] ref object Index, [In][MarshalAs(UnmanagedType.Interface)] IWBImage Item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Remove([In][MarshalAs(UnmanagedType.Struct)] ref object Index);
        /// <summary>
        /// DispId -4 is the standard enumerator id; the custom marshaler converts the returned COM
        /// enumerator into a managed IEnumerator, which is what makes foreach work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(-820)]
        public virtual extern bool UseImageRemoval { [MethodImpl(MethodImplOptions.InternalCall), DispId(-820)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-820)] [param: In] set; }
    }

    /// <summary>
    /// Key-event wrapper: KeyCode and Shift are public and read-only, while their setters exist
    /// only through IWBKeyEventArgsIUO.
    /// </summary>
    [ComImport()]
    [Guid("627ac1b2-7c29-4ff7-bfd8-1331f767c50e")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBKeyEventArgsClass : IWBKeyEventArgs, IWBKeyEventArgsIUO
    {
        [DispId(1)]
        public virtual extern short KeyCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        public virtual extern short Shift { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// Explicit implementation with no DispId, so this setter is reachable only after casting
        /// to IWBKeyEventArgsIUO.
        /// </summary>
        extern short IWBKeyEventArgsIUO.KeyCode { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern short IWBKeyEventArgsIUO.Shift { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }

    /// <summary>
    /// Hit-test result wrapper whose three ints are all readable and writable through
    /// IWBLVCtrlHitTestInfo.
    /// </summary>
    [ComImport()]
    [Guid("fe54d38a-63de-4c08-8935-287eb806cf20")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBLVCtrlHitTestInfoClass : IWBLVCtrlHitTestInfo
    {
        [DispId(1)]
        public virtual extern int Flags { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        public virtual extern int ItemIndex { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        [DispId(3)]
        public virtual extern int SubItemIndex { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
    }

    /// <summary>
    /// List-control wrapper exposing identity, hosting objects, a tag and focus control.
    /// </summary>
    [ComImport()]
    [Guid("ffa72995-62f1-4d38-96ea-66db1441abb1")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _WBListControlClass : IWBListControl
    {
        [DispId(1)]
        public virtual extern string Key { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        public virtual extern int Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        /// <summary>
        /// Read-only BSTR; the name suggests either a ProgID or an HTML page, but the wrapper only
        /// passes the string through.
        /// </summary>
        [DispId(3)]
        public virtual extern string ProgIDorHtmlPage { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Host comes back as IDispatch while HostedControl below comes back as IUnknown, so
        /// HostedControl must be cast to a specific interface before use.
        /// </summary>
        [DispId(4)]
        public virtual extern object Host { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        public virtual extern object HostedControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(6)]
        public virtual extern object Tag { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Takes no arguments and returns nothing; any failure reported by the COM object surfaces
        /// as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetFocus();
    }
}
