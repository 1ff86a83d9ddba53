/*
 * Declares a dual COM interface that managed code uses to read and set the properties of an
 * external body interaction object, such as its contact type, friction values and force and stress
 * limits, and to manage its comments, figures, images and string tags. Each member forwards to the
 * COM object, either early bound through the vtable or late bound through its DispId. Strings are
 * marshaled as BSTR and child objects are passed as IDispatch. No state is held on the managed
 * side, so every read or write is a call into the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The Guid must equal the interface identifier the COM object answers to. Because the interface is
/// dual and ComImport, the declaration order of the members below fixes their vtable slots.
/// Reordering, inserting or removing a member therefore shifts every later slot and calls the wrong
/// native method, even though the DispIds still match.
/// </summary>
[Guid("db492003-c31e-4915-a42c-17d768734e73")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSBodyInteractionAuto
{
    /// <summary>
    /// Returns the name of the object.
    /// </summary>
    [DispId(1)]
    string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Returns the identification value of the object.
    /// </summary>
    [DispId(2)]
    int ID { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Returns the class identification value of the object.
    /// </summary>
    [DispId(3)]
    int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Returns the parent of the object.
    /// </summary>
    [DispId(4)]
    object Parent { [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Returns the children of the object.
    /// </summary>
    [DispId(5)]
    object Children { [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Returns the object's state.
    /// </summary>
    [DispId(7)]
    Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Returns the comments of the object.
    /// </summary>
    [DispId(10)]
    object Comments { [DispId(10)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Returns the figures of the object.
    /// </summary>
    [DispId(11)]
    object Figures { [DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Returns the images of the object.
    /// </summary>
    [DispId(12)]
    object Images { [DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Each property here carries the same DispId on itself and on each of its accessors, so
    /// late-bound callers resolve the getter and the setter to one member.
    /// </summary>
    [DispId(20)]
    Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// This property is set-only: the selection is passed in as an IDispatch pointer and cannot be
    /// read back through this interface.
    /// </summary>
    [DispId(21)]
    object GeometrySelection { [DispId(21)] [param: MarshalAs(UnmanagedType.IDispatch)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// This is a plain int rather than an enum, so nothing on the managed side checks which values
    /// are meaningful.
    /// </summary>
    [DispId(22)]
    int ComponentSelection { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(22)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(23)]
    Melmedex.Common.Interop.DSObjectTypes.DSContactType ContactType { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(23)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// The friction, offset, limit and exponent values in this group are doubles passed straight
    /// through. This interface does no range checking, so any validation is left to the COM object.
    /// </summary>
    [DispId(24)]
    double StaticFrictionCoefficient { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(24)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(25)]
    double DynamicFrictionCoefficient { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(25)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(26)]
    double DecayFrictionConstant { [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(27)]
    double BondedMaximumOffset { [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(27)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Enum-typed values cross the boundary as their underlying integer, so a number cast to
    /// DSBondedBreakable that matches no named member is handed to the COM object unchanged.
    /// </summary>
    [DispId(28)]
    Melmedex.Common.Interop.DSObjectTypes.DSBondedBreakable BondedBreakable { [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(28)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(29)]
    double NormalForceLimit { [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(29)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(30)]
    double NormalForceExponent { [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(31)]
    double ShearForceLimit { [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(31)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(32)]
    double ShearForceExponent { [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(32)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(33)]
    double NormalStressLimit { [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(33)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(34)]
    double NormalStressExponent { [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(34)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(35)]
    double ShearStressLimit { [DispId(35)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(35)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [DispId(36)]
    double ShearStressExponent { [DispId(36)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(36)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Gets a list of all prototypes for the properties and methods available programmatically.
    /// </summary>
    [DispId(37)]
    object Prototypes { [DispId(37)] [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The get_ members taking an argument are declared as methods because a C# property cannot
    /// take a parameter. Each one takes an int dispid, such as one of the DispIds declared in this
    /// interface, and this one returns its unit type as an int.
    /// </summary>
    [DispId(38)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_UnitTypeByDispid([In] int dispid);

    [DispId(39)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_UnitStringByDispid([In] int dispid);

    [DispId(40)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    /// <summary>
    /// Suppressed uses DispId 13 but is declared after DispId 40. Its vtable slot follows this
    /// position, not its DispId, so it must stay here.
    /// </summary>
    [DispId(13)]
    bool Suppressed { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

    /// <summary>
    /// Each Add method returns its result as a bare IDispatch object, which callers must cast to a
    /// known interface or use through late binding.
    /// </summary>
    [DispId(50)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddComment();

    [DispId(51)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddFigure();

    [DispId(52)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddImage();

    /// <summary>
    /// get_Tag and set_Tag share DispId 10006 as the getter and setter of one indexed property.
    /// They are split into two methods because a C# interface cannot declare a named indexed
    /// property. The index is unsigned, so a negative value cannot be passed.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_Tag([In] uint index);

    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr)] [In] string newVal);

    /// <summary>
    /// AddTag and RemoveTag take the tag text as an input BSTR. What happens on a duplicate or
    /// unknown tag is decided by the COM object, not by this declaration.
    /// </summary>
    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddTag([MarshalAs(UnmanagedType.BStr)] [In] string newVal);

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveTag([MarshalAs(UnmanagedType.BStr)] [In] string tagToRemove);

    /// <summary>
    /// This is also a parameterized getter written as a method; it takes the tag text to look up
    /// and returns a bool.
    /// </summary>
    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr)] [In] string tagToCheck);

    /// <summary>
    /// TagCount is read-only and unsigned, matching the uint index taken by get_Tag and set_Tag, so
    /// loops over tags can use uint without casts.
    /// </summary>
    [DispId(10002)]
    uint TagCount { [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
}
