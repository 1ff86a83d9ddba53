/*
 * Declares three COM-imported dual interfaces through which managed code talks to native objects,
 * with no managed implementation behind them. IWBRichEditCtrl exposes text, selection, clipboard,
 * undo and line-query members of an edit control, plus getters that hand back callback objects for
 * input and focus events. IWBSaveEventArgs accepts a storage object and creates named stream
 * objects. IWBScreenHelper is read-only and reports rectangles, sizes and twip-to-pixel ratios.
 * Every member carries an explicit DispId, so late-bound callers bind by number while early-bound
 * callers go through the vtable.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Melmedex.Common.Interop;
    
    
    /// <summary>
    /// Because the interface is dual and ComImport, the runtime maps each member to a vtable slot
    /// in declaration order, so inserting, removing or reordering members here shifts every later
    /// slot and breaks early-bound calls even if the DispIds stay unchanged.
    /// </summary>
    [ComImport()]
    [Guid("9cc20a86-b4d9-49a5-8812-49809d83b103")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBRichEditCtrl
    {
        
        /// <summary>
        /// Both accessors marshal the string as a BSTR, so the native side frees what it receives,
        /// and the runtime frees what is returned after copying it into a managed string.
        /// </summary>
        [DispId(1)]
        string Text
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The font travels as a raw IntPtr with no marshaling, so the interop layer neither wraps
        /// nor releases whatever it points to. EditorBrowsable Never only hides it from
        /// IntelliSense.
        /// </summary>
        [DispId(2)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr Font
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Shares dispatch id 2 with Font, so late-bound calls by number reach the same dispatch
        /// member. Its own vtable slot is the one right after the Font setter.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Let_Font();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
        
        /// <summary>
        /// The getter and setter carry no MarshalAs attribute, so the WordWrapType value crosses
        /// the boundary in the enum's default integer form. AppearanceConstants and
        /// BorderStyleConstants below are handled the same way.
        /// </summary>
        [DispId(4)]
        WordWrapType WrapText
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
        AppearanceConstants Appearance
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(6)]
        BorderStyleConstants BorderStyle
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Copy();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cut();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Paste();
        
        /// <summary>
        /// When the argument is omitted, C# callers pass 0, since DefaultParameterValue supplies it
        /// at the call site.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPaste([In()] [Optional()] [DefaultParameterValue(0)] int lFormat);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Undo();
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanUndo();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EmptyUndoBuffer();
        
        /// <summary>
        /// The handle comes back as a plain IntPtr with no wrapper, so nothing on the managed side
        /// tracks or releases it.
        /// </summary>
        [DispId(14)]
        IntPtr hWnd
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(15)]
        int LineCount
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes a zero-based index, as the parameter name states, and returns the line as a BSTR
        /// that the runtime converts into a managed string.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLine([In()] int lIndexZeroBased);
        
        [DispId(17)]
        int FirstVisibleLine
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// When the argument is omitted, callers pass -1. The two methods below use the same -1
        /// default for their character index. Their get_ prefix makes them plain methods on the
        /// managed side, not indexed properties.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_CharIndexForLine([In()] [Optional()] [DefaultParameterValue(-1)] int lLineIndexZeroBased);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_LineIndexForChar([In()] [Optional()] [DefaultParameterValue(-1)] int lCharIndexZeroBased);
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_LineLengthForChar([In()] [Optional()] [DefaultParameterValue(-1)] int lCharIndexZeroBased);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LineScroll([In()] int lLines);
        
        /// <summary>
        /// SelStart and SelLength are separate plain int properties, so setting a selection from
        /// managed code takes two calls into the native object.
        /// </summary>
        [DispId(22)]
        int SelStart
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(23)]
        int SelLength
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(23)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Like Text, both directions use BSTR marshaling.
        /// </summary>
        [DispId(24)]
        string SelText
        {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        
        [DispId(26)]
        bool ReadOnly
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Exposes only a setter, so managed code can assign a file path through this member but
        /// can never read it back.
        /// </summary>
        [DispId(27)]
        string TextFromFile
        {
            [DispId(27)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Each of these event getters returns an IDispatch reference typed as object, so callers
        /// reach its members late-bound through IDispatch, and the returned COM object is held by a
        /// runtime callable wrapper until it is released or collected.
        /// </summary>
        [DispId(28)]
        object OnKeyDown
        {
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(29)]
        object OnKeyUp
        {
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(30)]
        object OnKeyPress
        {
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(31)]
        object OnMouseDown
        {
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(32)]
        object OnMouseMove
        {
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(33)]
        object OnMouseUp
        {
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(34)]
        object OnClick
        {
            [DispId(34)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(35)]
        object OnDblClick
        {
            [DispId(35)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Unlike the IDispatch-typed event getters above, the two focus getters marshal as a
        /// specific interface, giving callers early-bound access to IAnsDelegate.
        /// </summary>
        [DispId(36)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGotFocus
        {
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(37)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnLostFocus
        {
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Also ComImport and dual, so the same vtable-order rule applies to these two members.
    /// </summary>
    [ComImport()]
    [Guid("8b88ca07-361b-4576-92c3-1b74b473c5d2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBSaveEventArgs
    {
        
        /// <summary>
        /// Write-only and marshaled as IUnknown, so any COM object can be passed in, and the native
        /// side must query it for whatever interface it needs.
        /// </summary>
        [DispId(1)]
        object Storage
        {
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Sends the name as a BSTR and returns the created object through IDispatch, typed as
        /// object, so managed callers must cast it or use it late-bound.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateAnsMultiplatformStream([In()] [MarshalAs(UnmanagedType.BStr)] string bsName);
    }
    
    /// <summary>
    /// Every member here is a getter, so this interface only reports values and never changes
    /// native state.
    /// </summary>
    [ComImport()]
    [Guid("415c4a1c-f592-4ddc-8ece-dd8d33583937")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBScreenHelper
    {
        
        /// <summary>
        /// Its DispId is 1, not the 14 used by IWBRichEditCtrl.hWnd, because dispatch ids are
        /// scoped to their own interface.
        /// </summary>
        [DispId(1)]
        IntPtr hWnd
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ClientRect and WindowRect each return an IWBRect marshaled as an interface, so each call
        /// yields a COM object reference rather than a copied struct.
        /// </summary>
        [DispId(2)]
        IWBRect ClientRect
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        IWBRect WindowRect
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        int Width
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        int Height
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        int AvailWidth
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(7)]
        int AvailHeight
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A twip is 1/1440 inch, so at 96 pixels per inch the ratio is 1440 / 96 = 15. Both this
        /// ratio and TwipsPerPixelY are ints, so fractional ratios cannot be represented.
        /// </summary>
        [DispId(8)]
        int TwipsPerPixelX
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(9)]
        int TwipsPerPixelY
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
