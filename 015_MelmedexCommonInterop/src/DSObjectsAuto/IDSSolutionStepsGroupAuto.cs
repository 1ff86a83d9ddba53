/*
 * Declares the managed binding for a dual COM interface whose object holds an indexed set of steps
 * and settings shared across them. Steps are created with AddSolutionStep and removed by index
 * with DeleteSolutionStep, and NumSolutionSteps reports the count. Each step's environment id and
 * step id are read and written through index-taking accessor pairs. The interface also exposes
 * analysis type, working directory and solver flags as read-only values, adds result charts,
 * comments and images as IDispatch objects, and manages tags by index in the same way as the
 * single-step interface.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

/// <summary>
/// The runtime binds this type through this IID. Member declaration order fixes the vtable layout
/// for early-bound calls, and the DispIds serve late-bound calls, so do not reorder members.
/// </summary>
[ComImport]
[Guid("268B4E05-63E9-4E3B-B051-001E388E33CD")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSSolutionStepsGroupAuto
{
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

    /// <summary>
    /// This count is a signed int, matching the int indexes taken by the per-step accessors and
    /// DeleteSolutionStep below.
    /// </summary>
    [DispId(11)]
    int NumSolutionSteps
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        get;
    }

    /// <summary>
    /// The environment id of one step is addressed by index through a get/set pair that shares
    /// DispId 12. C# cannot declare a named indexed property, so the pair is written as two
    /// methods.
    /// </summary>
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_EnvironmentId([In] int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    void set_EnvironmentId([In] int index, [In] int newVal);

    /// <summary>
    /// The step id per index works the same way under DispId 13.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    int get_SolutionStepId([In] int index);

    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SolutionStepId([In] int index, [In] int newVal);

    [DispId(14)]
    object? ResultCharts
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [DispId(15)]
    DSWeakSpringsType UseWeakSprings
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [param: In]
        set;
    }

    /// <summary>
    /// The bool property is marshaled with the COM interop default, VARIANT_BOOL.
    /// </summary>
    [DispId(16)]
    bool UseLargeDeformation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [param: In]
        set;
    }

    /// <summary>
    /// AnalysisType, NonLinear, WorkingDir and SolverMessages have getters only. Changing them from
    /// managed code requires other members.
    /// </summary>
    [DispId(17)]
    DSSolutionType AnalysisType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        get;
    }

    [DispId(18)]
    uint NonLinear
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        get;
    }

    [DispId(19)]
    string? WorkingDir
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(20)]
    bool SolverMessages
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        get;
    }

    [return: MarshalAs(UnmanagedType.IDispatch)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    object? AddComment();

    /// <summary>
    /// The new step is returned as IDispatch and needs a cast to be used through a typed interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(31)]
    object? AddSolutionStep();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(32)]
    void DeleteSolutionStep([In] int index);

    /// <summary>
    /// This takes the same selection-manager and raw result-code arguments as AddResult on the
    /// single-step interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object? AddResultChart([In] [MarshalAs(UnmanagedType.IDispatch)] object? piSelectMgr, [In] uint resType);

    /// <summary>
    /// DispIds are scoped to each interface, so Images is 21 here but 20 on the step interface.
    /// </summary>
    [DispId(21)]
    object? Images
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object? AddImage();

    /// <summary>
    /// The indexed tag accessors share DispId 10006 and are split into methods for the same reason
    /// as the environment-id pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(10006)]
    string? get_Tag([In] uint index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10006)]
    void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10004)]
    void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    /// <summary>
    /// TagCount reports the size of the tag list that the index-taking tag accessors address.
    /// </summary>
    [DispId(10002)]
    uint TagCount
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10002)]
        get;
    }
}
