/*
 * Declares the managed binding for a dual COM interface, so that an object obtained from the COM
 * host can be used through typed members. Every member is implemented by the runtime through the
 * interface, and .NET code provides none of the logic. The members cover three areas: readable and
 * writable settings (a name, an environment id, solver, stepping and line-search choices, and step
 * counts); factory methods that create comment, result, tool and image objects and return them as
 * IDispatch; and a tag list that is read and written by index. Child objects come back typed as
 * object, so callers must cast them to another interop interface or use late binding.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

/// <summary>
/// The Guid is the interface's IID, and the runtime uses it when a COM object is cast to this type.
/// Early-bound calls go through vtable slots in the order the members are declared, while
/// late-bound callers look members up by DispId. For that reason, moving a member in this file
/// changes the slots even when its DispId stays the same.
/// </summary>
[ComImport]
[Guid("0192F73D-2F84-4B94-8751-017C9F67851A")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSSolutionStepAuto
{
    /// <summary>
    /// The getter and setter share DispId 1, so IDispatch clients see one property with a propget
    /// and a propput. The string crosses the boundary as a BSTR in both directions.
    /// </summary>
    [DispId(1)]
    string? Name
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(2)]
    int ID
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
    }

    [DispId(3)]
    int Class
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
    }

    /// <summary>
    /// The parent, children and parameters come back as IDispatch pointers wrapped in object.
    /// Callers need a cast or dynamic dispatch to use them.
    /// </summary>
    [DispId(4)]
    object? Parent
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(5)]
    object? Children
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(6)]
    object? Parameters
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// The enum crosses the boundary as its underlying integer value.
    /// </summary>
    [DispId(7)]
    eObjectState State
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        get;
    }

    [DispId(10)]
    object? Comments
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(11)]
    int EnvironmentId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [param: In]
        set;
    }

    [DispId(12)]
    object? Results
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    /// <summary>
    /// SolverType has DispId 19 but is declared before DispIds 13 to 18. It therefore occupies an
    /// earlier vtable slot than its DispId order suggests.
    /// </summary>
    [DispId(19)]
    DSSolverType SolverType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [param: In]
        set;
    }

    [DispId(13)]
    DSAutoTimeSteppingType UseAutoTimeStepping
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [param: In]
        set;
    }

    /// <summary>
    /// The step counts are unsigned, so negative values cannot be passed. Nothing in this interface
    /// enforces any ordering among the minimum, initial, maximum and total counts.
    /// </summary>
    [DispId(14)]
    uint InitialSteps
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [param: In]
        set;
    }

    [DispId(15)]
    uint MaximumSteps
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [param: In]
        set;
    }

    [DispId(16)]
    uint MinimumSteps
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [param: In]
        set;
    }

    [DispId(17)]
    uint NumberOfSteps
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [param: In]
        set;
    }

    [DispId(18)]
    DSLineSearchType LineSearch
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [param: In]
        set;
    }

    /// <summary>
    /// The new comment object is returned as IDispatch, and the nullable annotation allows null.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(30)]
    object? AddComment();

    /// <summary>
    /// The selection manager is passed in as an IDispatch pointer. resType is a raw unsigned code
    /// rather than an enum, so its valid values are not visible here.
    /// </summary>
    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object? AddResult([In] [MarshalAs(UnmanagedType.IDispatch)] object? piSelectMgr, [In] uint resType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(32)]
    object? AddStressSafetyTool([In] uint toolType);

    [DispId(33)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object? AddContactTool([In] [MarshalAs(UnmanagedType.IDispatch)] object? piSelectMgr);

    /// <summary>
    /// Images is declared after the Add methods and before AddImage. That position sets its vtable
    /// slot.
    /// </summary>
    [DispId(20)]
    object? Images
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(34)]
    object? AddImage();

    /// <summary>
    /// A named property that takes an index cannot be declared as a C# property. It is therefore
    /// split into get_Tag and set_Tag, which share DispId 10006.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string? get_Tag([In] uint index);

    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    /// <summary>
    /// The bool return uses the COM interop default for interface methods, which is VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10005)]
    bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    /// <summary>
    /// TagCount is read-only, and the tag list changes only through AddTag, RemoveTag and set_Tag.
    /// </summary>
    [DispId(10002)]
    uint TagCount
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10002)]
        get;
    }
}
