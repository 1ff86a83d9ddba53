/*
 * Declares a managed wrapper for a COM coclass: ComImport plus the Guid make `new
 * _AQWASnapshotClass()` create the COM object by its class identifier, and every member is an
 * extern stub the runtime forwards to that object, so no logic runs in managed code. Most
 * common-helper members come in pairs: a public virtual one for callers holding the class type and
 * an explicit IAQWAObjectCommonHelper one for callers holding that interface. Each pair carries
 * the same DispId, the number late-bound callers use to name that member. The second region adds
 * snapshot text, image path and file operations. All state lives in the COM object and is shared
 * by every call on one instance. Strings cross as BSTRs, and failing HRESULTs come back as .NET
 * exceptions.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// ComImport tells the runtime the type is defined in COM, so the Guid below acts as the class
/// identifier that construction uses to create the object. That is why no member here can have a
/// managed body, and a mismatched Guid makes construction fail or bind a different class.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("3f9f50a5-c1f1-484c-823c-6844c1845d0a")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
public class _AQWASnapshotClass : IAQWASnapshot, IAQWAObjectCommonHelper
{
    #region IAQWAObjectCommonHelper Implementation

    /// <summary>
    /// This is a read-only identifier fetched from the COM object on every read, with nothing
    /// cached in managed code. DispId 11 matches the explicit IAQWAObjectCommonHelper.ID below, so
    /// both views name the same dispatch member.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern uint ID
    {
        // InternalCall marks the accessor as runtime-supplied. On a ComImport class this means the
        // call is forwarded to the underlying COM object instead of running a managed body.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        get;
    }

    /// <summary>
    /// This explicit form is reachable only through an IAQWAObjectCommonHelper reference. It
    /// repeats DispId 11 so the interface view and the class view stay aligned, and changing one
    /// number without the other splits them.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    extern uint IAQWAObjectCommonHelper.ID 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        get;
    }

    /// <summary>
    /// Returns a KAQWAClassID enum value supplied by the COM object. The enum crosses the boundary
    /// as its underlying integer, so a value outside the declared members still arrives unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    public virtual extern KAQWAClassID Class
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        get;
    }

    [System.Runtime.InteropServices.DispId(12)]
    extern KAQWAClassID IAQWAObjectCommonHelper.Class 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        get;
    }

    /// <summary>
    /// This read-write string uses DispId 1 and is marshaled as a BSTR in both directions. A null
    /// assigned here is passed as a null BSTR, and how the COM object treats it is decided there.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern string Name
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        // The [In] attribute means the new value is only marshaled into the callee, and no string
        // is copied back after the call.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// This explicit form mirrors the public Name, setter included, so assignment compiles through
    /// either the class type or the IAQWAObjectCommonHelper reference.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    extern string IAQWAObjectCommonHelper.Name 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// This read-only flag uses DispId 24. A bool in COM interop is marshaled by default as a
    /// VARIANT_BOOL, which is why no MarshalAs attribute appears on it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(24)]
    public virtual extern bool IsPropagated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        get;
    }

    [System.Runtime.InteropServices.DispId(24)]
    extern bool IAQWAObjectCommonHelper.IsPropagated 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        get;
    }

    /// <summary>
    /// This read-only flag uses DispId 25, and neither the public nor the explicit form offers a
    /// setter.
    /// </summary>
    [System.Runtime.InteropServices.DispId(25)]
    public virtual extern bool IsLinked
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        get;
    }

    [System.Runtime.InteropServices.DispId(25)]
    extern bool IAQWAObjectCommonHelper.IsLinked 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        get;
    }

    /// <summary>
    /// This read-only BSTR uses DispId 23. Its value is whatever the COM object reports, and the
    /// wrapper adds no check tying it to IsLinked.
    /// </summary>
    [System.Runtime.InteropServices.DispId(23)]
    public virtual extern string LinkedItemName
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    [System.Runtime.InteropServices.DispId(23)]
    extern string IAQWAObjectCommonHelper.LinkedItemName 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// This read-write BSTR uses DispId 5 and follows the same In-only marshaling on the setter as
    /// Name.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    public virtual extern string NameSuffix
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    [System.Runtime.InteropServices.DispId(5)]
    extern string IAQWAObjectCommonHelper.NameSuffix 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// This read-write BSTR uses DispId 6. The string is passed through unchanged, and any format
    /// rule for it is enforced by the COM object, not here.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    public virtual extern string Hash
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    [System.Runtime.InteropServices.DispId(6)]
    extern string IAQWAObjectCommonHelper.Hash 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// The public form has a setter, but the explicit IAQWAObjectCommonHelper.Image below has only
    /// a getter. Assigning Image therefore compiles only through a reference typed as this class.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    public virtual extern string Image
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// This explicit form is getter-only, so code holding the interface can read the image string
    /// but cannot change it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    extern string IAQWAObjectCommonHelper.Image 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// This read-only BSTR uses DispId 14 and has no setter on either form.
    /// </summary>
    [System.Runtime.InteropServices.DispId(14)]
    public virtual extern string SelectedImage
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    [System.Runtime.InteropServices.DispId(14)]
    extern string IAQWAObjectCommonHelper.SelectedImage
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// This read-only count uses DispId 15. get_Children below takes an int index, and which
    /// indexes it accepts is decided by the COM object because nothing here checks the range.
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    public virtual extern int ChildrenCount
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        get;
    }

    [System.Runtime.InteropServices.DispId(15)]
    extern int IAQWAObjectCommonHelper.ChildrenCount 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        get;
    }

    /// <summary>
    /// Unlike its neighbours, this property carries no DispId on itself or its accessors and has no
    /// explicit IAQWAObjectCommonHelper form in this class.
    /// </summary>
    public virtual extern string Visibility
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        // Only [In] is given, so the string uses the default COM-interop parameter marshaling,
        // which is BSTR.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Both arguments are input only. pDisp is marshaled as an IDispatch pointer, so the callee
    /// receives an interface pointer to the caller's object rather than a copy, while dispid is
    /// passed as a plain int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(19)]
    public virtual extern void ButtonPress(
        [System.Runtime.InteropServices.In] int dispid, 
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

    /// <summary>
    /// This explicit form shares DispId 19 with the public ButtonPress, so either reference type
    /// reaches the same dispatch member with identical marshaling.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(19)]
    extern void IAQWAObjectCommonHelper.ButtonPress(
        [System.Runtime.InteropServices.In] int dispid, 
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
    
    /// <summary>
    /// This read-write enum uses DispId 4 and crosses as its underlying integer. The COM object
    /// alone decides which values it accepts, because the setter performs no managed validation.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    public virtual extern KAQWAUpdateType UpdateType
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// This explicit form mirrors the public UpdateType getter and setter under the same DispId 4.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// This read-write flag uses DispId 7 and, like the other bools, is marshaled as a VARIANT_BOOL
    /// by default.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern bool ShowIfBetaOnly
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    [System.Runtime.InteropServices.DispId(7)]
    extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// This read-only KAQWAIconState uses DispId 20. It is computed by the COM object on each read,
    /// so the result can change between reads without any managed-side event.
    /// </summary>
    [System.Runtime.InteropServices.DispId(20)]
    public virtual extern KAQWAIconState UptoDateState
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        get;
    }

    [System.Runtime.InteropServices.DispId(20)]
    extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        get;
    }

    /// <summary>
    /// This read-only flag uses DispId 21, with no setter on either form.
    /// </summary>
    [System.Runtime.InteropServices.DispId(21)]
    public virtual extern bool IsAnalysisSpecific
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        get;
    }

    [System.Runtime.InteropServices.DispId(21)]
    extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        get;
    }

    /// <summary>
    /// This read-only flag uses DispId 22, with no setter on either form.
    /// </summary>
    [System.Runtime.InteropServices.DispId(22)]
    public virtual extern bool IsHiddenFromTree
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        get;
    }

    [System.Runtime.InteropServices.DispId(22)]
    extern bool IAQWAObjectCommonHelper.IsHiddenFromTree 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        get;
    }

    /// <summary>
    /// This is a parameterized property exposed as a method under DispId 8. It takes a dispatch
    /// number and returns a BSTR, and this class declares no explicit IAQWAObjectCommonHelper
    /// counterpart for it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(8)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);

    /// <summary>
    /// This is also a parameterized accessor, under DispId 9. It maps a dispatch number to a
    /// KAQWAType value, which arrives as its underlying integer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern KAQWAType get_UnitType([System.Runtime.InteropServices.In] int dispid);

    /// <summary>
    /// The result is marshaled from a VARIANT, so its runtime type depends on what the COM object
    /// puts in it. An empty VARIANT becomes null and an interface pointer becomes a
    /// runtime-callable wrapper, so callers must check before casting.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(17)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    public virtual extern object get_Children([System.Runtime.InteropServices.In] int i);

    /// <summary>
    /// This read-only uint carries no DispId and has no explicit interface form in this class.
    /// </summary>
    public virtual extern uint ParentID
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    #endregion

    #region IAQWASnapshot Implementation

    /// <summary>
    /// The snapshot members use DispIds 101 to 106, apart from the 1 to 25 used above, so the two
    /// sets do not collide. This call takes no arguments and returns nothing, so any failure it
    /// reports reaches the caller only as an exception from a failing HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(102)]
    public virtual extern void StateCheck();

    /// <summary>
    /// This read-write BSTR uses DispId 101, with the same In-only setter marshaling as the common
    /// string properties.
    /// </summary>
    [System.Runtime.InteropServices.DispId(101)]
    public virtual extern string Text
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(101)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// This read-write BSTR uses DispId 103. The path string is passed through without managed
    /// checks for existence or format.
    /// </summary>
    [System.Runtime.InteropServices.DispId(103)]
    public virtual extern string ImagePath
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// The path is passed in as a BSTR exactly as given. Whether it must exist, be absolute or be
    /// writable is decided by the COM object, and a refusal surfaces as an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(104)]
    public virtual extern void SnapshotCopyFile([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path);

    /// <summary>
    /// Both arguments are input only. mode is forwarded as a raw int with no managed range check,
    /// so its accepted values are whatever the COM object defines.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(105)]
    public virtual extern void CaptureToFile(
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path, 
        [System.Runtime.InteropServices.In] int mode);

    /// <summary>
    /// This call takes no arguments and returns nothing, so it acts only on state already held by
    /// this COM instance, and any failure surfaces as an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(106)]
    public virtual extern void RemoveFile();

    #endregion
}
