/*
 * Declares the managed view of an existing COM object for a cable-failure item; it is imported,
 * not implemented, so every member forwards to the unmanaged object and has no managed body. A
 * caller gets the object elsewhere and casts it to this interface. Early-bound calls go through
 * vtable slots in declaration order, while late-bound calls look members up by the DispId on each
 * one. A general block of item members (DispIds 1 to 65) comes first, and the failure settings at
 * 101 to 106 follow it.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// The Guid is the interface identifier the runtime asks the COM object for when casting to this
/// interface; if the object does not answer to it, the cast throws InvalidCastException.
/// </summary>
[Guid("729892E3-7D0C-419B-86FA-32578F740A53")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[ComImport]
public interface IAQWACableFailure
{
    /// <summary>
    /// ID and Class have only getters, so they are read-only from managed code, and each read is a
    /// fresh call into the COM object rather than a cached field.
    /// </summary>
    [DispId(51)]
    uint ID { [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(52)]
    KAQWAClassID Class { [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Strings cross the boundary as BSTRs; the setter passes the new value in only, so nothing is
    /// copied back into the caller's string.
    /// </summary>
    [DispId(1)]
    string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(64)]
    bool IsPropagated { [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(65)]
    bool IsLinked { [DispId(65), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(63)]
    string LinkedItemName { [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    string NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(6)]
    string Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(53)]
    string Image { [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(54)]
    string SelectedImage { [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(55)]
    int ChildrenCount { [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(56)]
    int PropertiesCount { [DispId(56), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(2)]
    string Visibility { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// The second argument is marshalled as an IDispatch pointer, so it must be an object COM can
    /// expose through IDispatch.
    /// </summary>
    [DispId(59)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

    [DispId(4)]
    KAQWAUpdateType UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(7)]
    bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(60)]
    KAQWAIconState UptoDateState { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(61)]
    bool IsAnalysisSpecific { [DispId(61), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(62)]
    bool IsHiddenFromTree { [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// These are declared as plain methods, not indexed properties, so C# callers invoke them by
    /// these exact names with an int DispId argument.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    KAQWAType get_UnitType([In] int dispid);

    /// <summary>
    /// The result arrives as a VARIANT converted to a managed object, so callers must cast it to
    /// the interface they expect.
    /// </summary>
    [DispId(57)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Children([In] int i);

    /// <summary>
    /// The members particular to this interface start here at DispId 101; FailingCable is unsigned
    /// like ID, so a negative value cannot be passed without an explicit cast.
    /// </summary>
    [DispId(101)]
    uint FailingCable { [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(102)]
    KAQWACableFailMode FailureMode { [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(103)]
    double FailureTime { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(104)]
    double FailureForce1 { [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(105)]
    double FailureForce2 { [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// StateCheck takes nothing and returns nothing, so its effect can only be seen through the
    /// properties above or as a COMException when the call returns a failing HRESULT.
    /// </summary>
    [DispId(106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StateCheck();
}
