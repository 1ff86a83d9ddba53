/*
 * Declares a managed COM wrapper for a solution step object, one that exposes its name, identity,
 * tree links, solver and time-stepping settings, child collections and string tags. Every member
 * is an extern InternalCall, so it has no managed body and the runtime forwards each call to the
 * COM object behind it. Collections and new items come back as IDispatch objects that callers must
 * cast or late-bind. Strings cross the boundary as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes `new` ask COM for the coclass with that CLSID instead of
    /// allocating a managed object, and FCanCreate marks that coclass as creatable.
    /// ClassInterfaceType.None adds no class interface, so callers reach the members through
    /// IDSSolutionStepAuto.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("050463b6-abe5-4e35-8ec7-3c70562eaf0d")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSSolutionStepAutoClass : IDSSolutionStepAuto
    {
        /// <summary>
        /// The BStr marshalling converts between a .NET string and a COM BSTR in both directions.
        /// The setter passes its value in only.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        /// <summary>
        /// The parent comes back as a bare IDispatch, which the runtime wraps in an untyped object.
        /// Callers must cast it to a known interface or call it late-bound.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }

        [DispId(10)]
        public virtual extern object Comments { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(11)]
        public virtual extern int EnvironmentId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [param: In] set; }

        [DispId(12)]
        public virtual extern object Results { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Dispatch IDs are matched by number, not by where a member is declared. This is why
        /// SolverType can carry 19 while sitting ahead of IDs 13 to 18.
        /// </summary>
        [DispId(19)]
        public virtual extern DSObjectTypes.DSSolverType SolverType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [param: In] set; }

        [DispId(13)]
        public virtual extern DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In] set; }

        /// <summary>
        /// The step counts are uint, so a negative count cannot be passed. No check ties the
        /// minimum, initial and maximum values together on this side of the call.
        /// </summary>
        [DispId(14)]
        public virtual extern uint InitialSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param: In] set; }

        [DispId(15)]
        public virtual extern uint MaximumSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [param: In] set; }

        [DispId(16)]
        public virtual extern uint MinimumSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: In] set; }

        [DispId(17)]
        public virtual extern uint NumberOfSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [param: In] set; }

        [DispId(18)]
        public virtual extern DSObjectTypes.DSLineSearchType LineSearch { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResult([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddStressSafetyTool([In] uint toolType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddContactTool([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        [DispId(20)]
        public virtual extern object Images { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share dispatch ID 10006 because they are the get and put halves of
        /// one indexed COM property. C# cannot declare a named property with a parameter, so the
        /// two halves appear as separate methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Tags are added, removed and looked up by their string value. What a duplicate or unknown
        /// tag does is left to the COM server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is read-only and changes only through AddTag and RemoveTag, or through set_Tag
        /// if the server allows it. It is a uint, matching the index type of get_Tag.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }

    }
}
