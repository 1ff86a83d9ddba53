/*
 * Declares managed views of COM interfaces for an image list control, its image collection and
 * single images, a picture-painting helper, key and hit-test argument objects, and a list control
 * host, so .NET code can call a COM server through runtime-callable wrappers. Control reaches
 * images through IWBImageListObj.ListImages, which yields IWBImages. Its indexer, get_Item, Add
 * and enumerator hand back the images, and an IWBImage can draw into a device context. No member
 * has a managed body, so every call crosses into the COM object. Each interface's GUID and member
 * order must match the server's layout.
 */
namespace Melmedex.Common.Interop.WBControls
{
  using System;

  /// <summary>
  /// ComImport with this Guid makes a cast to IWBImage issue QueryInterface for this IID. Because
  /// the interface is dual, early-bound calls use the vtable slots after IDispatch's seven, in
  /// declaration order. Inserting, removing or reordering members shifts every later slot and calls
  /// the wrong server method.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.GuidAttribute("f0be9f9c-da63-4bd2-9b8b-f4d22334731a")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IWBImage
  {
    /// <summary>
    /// Index is a plain 32-bit integer; getter and setter share dispatch id 1, as a COM property
    /// get/put pair.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Index
    {
      // InternalCall on each accessor tells the runtime there is no managed body, so the call is
      // routed to the COM object.
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// Key crosses as a BSTR both ways. A null string is passed as a null BSTR. The BSTR the server
    /// returns is copied into a managed string and then freed by the marshaler.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    string Key
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// UnmanagedType.Struct on an object means a VARIANT, so any value the runtime can convert to a
    /// VARIANT can be stored. Tag carries dispatch id 6 yet sits before Picture (id 3); the vtable
    /// slot follows position, not id.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    object Tag
    {
      [System.Runtime.InteropServices.DispIdAttribute(6)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(6)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
      set;
    }

    /// <summary>
    /// Hidden from IntelliSense by EditorBrowsableState.Never but still callable. The IntPtr moves
    /// a raw pointer-sized value with no marshaling or ownership transfer, so the caller handles
    /// whatever it refers to.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    System.IntPtr Picture
    {
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// The device context arrives as a raw IntPtr, so the caller must keep that DC valid for the
    /// whole call. x, y and Style go as VARIANTs by reference, so C# needs assignable variables,
    /// not literals. Because they are marked [In] only, changes the server makes to them are not
    /// copied back into those variables.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Draw([System.Runtime.InteropServices.In()] System.IntPtr hDC, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object x, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object y, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Style);

    /// <summary>
    /// Takes no arguments and returns nothing; whatever it changes can only be observed through
    /// other members of this object. It is hidden from IntelliSense but callable.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    void ExtractIcon();

    /// <summary>
    /// Let_Tag hands the tag over as a by-value VARIANT through its own vtable slot after
    /// ExtractIcon. For late-bound callers it reuses dispatch id 6, the id of the Tag property.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Let_Tag([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvTag);
  }

  /// <summary>
  /// Derived from IUnknown only, so calls use the slots right after QueryInterface, AddRef and
  /// Release, and the DispId attributes play no part in how members are called. The order Next,
  /// Skip, Reset, Clone matches the standard IEnumVARIANT method order.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("6d69305b-9faf-43ce-9a1a-02ff31eea0fe")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  public interface IWBImageEnumVariants
  {
    /// <summary>
    /// Because the method returns void, a failing HRESULT surfaces as a COMException. Any success
    /// code, including S_FALSE, is discarded, so pcFetched is the only count the caller gets. Read
    /// pcFetched rather than assuming ulNum items arrived in pdVals.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Next([System.Runtime.InteropServices.In()] uint ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pdVals, out uint pcFetched);

    /// <summary>
    /// ulNum is unsigned, so a negative skip cannot be expressed; a failure HRESULT from the server
    /// throws.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Skip([System.Runtime.InteropServices.In()] uint ulNum);

    /// <summary>
    /// Takes and returns nothing; a failure HRESULT throws a COMException.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Reset();

    /// <summary>
    /// The out parameter is marshaled as an interface pointer and wrapped in a runtime-callable
    /// wrapper of this same interface type. That wrapper holds its own COM reference until it is
    /// collected or released with Marshal.ReleaseComObject.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IWBImageEnumVariants ppEnumVnts);
  }

  /// <summary>
  /// Dual interface for a drawing surface with a size, a background value, a paint call, a clear
  /// call and a read-only picture. Early-bound calls depend on the member order shown.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("ca0373b8-ad99-4172-878d-a0b409e3f3f0")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IWBImageHelper
  {
    /// <summary>
    /// Width and Height are 32-bit ints sent by value; what range the server accepts is decided on
    /// the COM side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Width
    {
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    [System.Runtime.InteropServices.DispIdAttribute(2)]
    int Height
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// BackColor moves a raw pointer-sized value, not a managed colour type, and is hidden from
    /// IntelliSense. A managed Color must be turned into that value by the caller.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    System.IntPtr BackColor
    {
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// The picture must be reachable through IDispatch, per UnmanagedType.IDispatch. The
    /// destination origin goes as plain ints, while the six size and source values travel as [In]
    /// VARIANTs by reference, so each needs a caller variable. A boxed int such as 0 is sent as
    /// VT_I4, and server changes are not copied back.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void PaintPicture([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispPicture, [System.Runtime.InteropServices.In()] int lDestX, [System.Runtime.InteropServices.In()] int lDestY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvntDestWidth, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvntDestHeight, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvntSrcX, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvntSrcY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvntSrcWidth, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvntSrcHeight);

    /// <summary>
    /// No arguments and no result; its effect is visible only through Picture or later painting.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clear();

    /// <summary>
    /// Read-only here. The result is marshaled as IDispatch, the same form PaintPicture's first
    /// argument takes. It is declared last although its dispatch id 6 follows Clear's 5, and that
    /// position fixes its slot.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    object Picture
    {
      [System.Runtime.InteropServices.DispIdAttribute(6)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      get;
    }
  }

  /// <summary>
  /// Dual interface for an image list driven by sizes, file paths and integer positions. It exposes
  /// a count and a raw handle.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("abf63a9e-5503-4101-901d-1df03f6c9085")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IWBImageList
  {
    /// <summary>
    /// Both sizes go as by-value VARIANTs, so literals can be passed directly, unlike the ref
    /// VARIANT parameters elsewhere. A literal 16 boxes to an int and is sent as VT_I4.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Create([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntWidth, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntHeight);

    /// <summary>
    /// The path is sent as a BSTR; a null string becomes a null BSTR, and what the server does with
    /// it is decided on the COM side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPath);

    /// <summary>
    /// Count is read-only here; the list changes only through Add, Remove, Clear or Destroy.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    int Count
    {
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Destroy and Clear are separate slots with no arguments; their difference lies in the server.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Destroy();

    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clear();

    /// <summary>
    /// The position is a plain int sent by value, unlike IWBImages.Remove, which takes any VARIANT
    /// by reference.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Remove(int iIndex);

    /// <summary>
    /// Read-only raw handle; the runtime neither copies nor frees what it refers to.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    System.IntPtr Handle
    {
      [System.Runtime.InteropServices.DispIdAttribute(7)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// The file path goes as a BSTR and the index comes back as the method result. With default
    /// HRESULT translation, an error HRESULT throws instead of returning a value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    int GetImageIndexOfImageFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath);
  }

  /// <summary>
  /// Dual interface for the image list control object itself. Its ListImages property is the entry
  /// to the IWBImages collection. It also carries the standard back-colour and about-box dispatch
  /// ids used by COM hosts.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("0716d606-1bb5-45b1-992c-b0e9c51a600a")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IWBImageListObj
  {
    /// <summary>
    /// ImageHeight and ImageWidth are 16-bit shorts, so C# ints need an explicit cast. An unchecked
    /// cast of 40000 gives -25536, because values above 32767 wrap.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    short ImageHeight
    {
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    [System.Runtime.InteropServices.DispIdAttribute(2)]
    short ImageWidth
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// Raw pointer-sized value, hidden from IntelliSense; the runtime applies no conversion in
    /// either direction.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    System.IntPtr MaskColor
    {
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// For COM interface members a bool is marshaled as a VARIANT_BOOL by default. It is declared
    /// with id 7 between ids 3 and 4, and only its position fixes its vtable slot.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    bool UseMaskColor
    {
      [System.Runtime.InteropServices.DispIdAttribute(7)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(7)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// The getter wraps the server's collection as IWBImages. The setter passes the COM interface
    /// pointer of any object implementing IWBImages, which the server then holds a reference to.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    Melmedex.Common.Interop.WBControls.IWBImages ListImages
    {
      [System.Runtime.InteropServices.DispIdAttribute(4)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(4)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      set;
    }

    /// <summary>
    /// Both accessors move the raw handle value unchanged, with no marshaling or ownership transfer
    /// by the runtime.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    System.IntPtr hImageList
    {
      [System.Runtime.InteropServices.DispIdAttribute(5)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(5)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// Dispatch id -501 is the standard DISPID_BACKCOLOR that COM hosts use for a control's
    /// background colour. It sits apart from the image-list-specific ids above.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-501)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    System.IntPtr BackColor
    {
      [System.Runtime.InteropServices.DispIdAttribute(-501)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(-501)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// Both keys go as [In] VARIANTs by reference, so the caller needs variables for them. Any
    /// change the server makes is not copied back.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    void Overlay([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key1, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key2);

    /// <summary>
    /// Dispatch id -552 is the standard DISPID_ABOUTBOX that COM hosts call to show a control's
    /// about dialog.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-552)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void AboutBox();

    /// <summary>
    /// A VARIANT_BOOL flag under dispatch id 8; IWBImages declares a property with the same name
    /// under a different id.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(8)]
    bool UseImageRemoval
    {
      [System.Runtime.InteropServices.DispIdAttribute(8)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(8)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }
  }

  /// <summary>
  /// Dual collection interface that also derives from IEnumerable, so foreach works on it. The
  /// redeclared GetEnumerator, not the base one, is what binds to the server's enumeration slot.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("0d39d7d4-c365-471e-a3c9-5305ba6132ae")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IWBImages : System.Collections.IEnumerable
  {
    /// <summary>
    /// Count has a setter as well as a getter; what assigning it does to the collection is decided
    /// by the server.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Count
    {
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// Dispatch id 0 is DISPID_VALUE, which makes this the default member for late-bound callers.
    /// In C# it is the indexer and takes any value as a VARIANT, so images[1] sends VT_I4 and
    /// images["k"] sends VT_BSTR. The server decides which forms resolve.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    Melmedex.Common.Interop.WBControls.IWBImage this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
    {
      [System.Runtime.InteropServices.DispIdAttribute(0)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      get;
      // The setter passes the COM interface pointer of the given IWBImage into the collection at
      // the given index.
      [System.Runtime.InteropServices.DispIdAttribute(0)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      set;
    }

    /// <summary>
    /// All three arguments are [In] VARIANTs by reference, so even unused ones need caller
    /// variables. The returned IWBImage wrapper holds a COM reference until it is collected or
    /// released.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.WBControls.IWBImage Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Picture);

    /// <summary>
    /// No arguments and no result; afterwards, Count and the indexer reflect whatever the server
    /// keeps.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clear();

    /// <summary>
    /// get_Item and set_Item do the indexer's work as explicit methods under dispatch id 4. They
    /// take the index by ref, so they need a variable where the indexer accepts a plain value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.WBControls.IWBImage get_Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Index);

    /// <summary>
    /// The item is passed as an interface pointer and the index as an [In] VARIANT by reference;
    /// neither is copied back.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void set_Item([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.WBControls.IWBImage Item);

    /// <summary>
    /// The index is any VARIANT by reference, like the indexer's key, so it can carry an int or a
    /// string.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Index);

    /// <summary>
    /// Dispatch id -4 is DISPID_NEWENUM, which COM collections use to hand out an IEnumVARIANT. The
    /// custom marshaler converts that into an IEnumerator, so foreach yields plain objects that
    /// need a cast before use. The new keyword hides IEnumerable.GetEnumerator so this slot is the
    /// one called.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();

    /// <summary>
    /// Declared after GetEnumerator, which places it in the last vtable slot of this interface.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-820)]
    bool UseImageRemoval
    {
      [System.Runtime.InteropServices.DispIdAttribute(-820)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(-820)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }
  }

  /// <summary>
  /// Dual, read-only view of a key event: a key code and a shift value, both 16-bit shorts.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("5e8895c0-3f56-44b0-88e7-50a9ade29511")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IWBKeyEventArgs
  {
    /// <summary>
    /// Read-only short; how codes map to keys is defined by the server.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    short KeyCode
    {
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Read-only short; the meaning of its bits is defined by the server.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    short Shift
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
  }

  /// <summary>
  /// IUnknown-only interface with no DispIds, so it is reachable only through early-bound vtable
  /// calls. It carries the same names and types as IWBKeyEventArgs but setters only.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("47ac3c98-6966-40e2-8a1a-ad04c1bb9cae")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  public interface IWBKeyEventArgsIUO
  {
    /// <summary>
    /// Write-only here; reading a key code goes through IWBKeyEventArgs.
    /// </summary>
    short KeyCode
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// Write-only here; reading a shift value goes through IWBKeyEventArgs.
    /// </summary>
    short Shift
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }
  }

  /// <summary>
  /// Dual interface carrying three settable ints that describe a hit test: flags, an item position
  /// and a sub-item position.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("f857f260-c9d3-4395-b388-340cf54ff1a4")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IWBLVCtrlHitTestInfo
  {
    /// <summary>
    /// Flags is a raw int whose bit meanings are defined by the server, not here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Flags
    {
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// A plain int; the values returned when nothing was hit are decided by the server.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    int ItemIndex
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// A plain int, set and read the same way as ItemIndex.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    int SubItemIndex
    {
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }
  }

  /// <summary>
  /// Dual interface for a control hosted under a key and index, created from a ProgID or HTML page.
  /// It exposes its host, the hosted object and a tag.
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.GuidAttribute("92015a17-8177-4441-8747-42b7de6823b2")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
  public interface IWBListControl
  {
    /// <summary>
    /// Key travels as a BSTR both ways, with null strings passed as null BSTRs.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    string Key
    {
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(1)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// A plain int with getter and setter under dispatch id 2.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    int Index
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// Read-only BSTR copied into a managed string.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    string ProgIDorHtmlPage
    {
      [System.Runtime.InteropServices.DispIdAttribute(3)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      get;
    }

    /// <summary>
    /// The host comes back as an IDispatch object, so without a matching managed interface it can
    /// only be called late-bound, for example through dynamic.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    object Host
    {
      [System.Runtime.InteropServices.DispIdAttribute(4)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      get;
    }

    /// <summary>
    /// Returned as IUnknown. Casting the object to an interface makes the runtime call
    /// QueryInterface and throws InvalidCastException if the object lacks that interface.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    object HostedControl
    {
      [System.Runtime.InteropServices.DispIdAttribute(5)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      get;
    }

    /// <summary>
    /// Tag is a VARIANT both ways, under dispatch id 6 as on IWBImage.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    object Tag
    {
      [System.Runtime.InteropServices.DispIdAttribute(6)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
      get;
      [System.Runtime.InteropServices.DispIdAttribute(6)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
      set;
    }

    /// <summary>
    /// No arguments and no result; a failure HRESULT from the server surfaces as a COMException.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetFocus();
  }
}
