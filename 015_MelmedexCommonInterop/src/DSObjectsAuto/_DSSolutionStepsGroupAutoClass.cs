/*
 * Declares a managed COM wrapper for a group of solution steps. It carries the group's identity
 * and tree links, analysis settings, read-only status values and string tags. It also offers
 * per-step access by integer index through paired get and set methods. Each member is an extern
 * InternalCall that the runtime forwards to the COM object. AddSolutionStep and DeleteSolutionStep
 * change the set of steps that NumSolutionSteps counts and that the indexed accessors address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// As with the step class, ComImport plus this Guid makes `new` create the COM coclass itself.
    /// With ClassInterfaceType.None, the members are reached through IDSSolutionStepsGroupAuto.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("deea427c-e46d-4991-8e07-4b586f3323a8")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSSolutionStepsGroupAutoClass : IDSSolutionStepsGroupAuto
    {
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1)] set; }

        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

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

        /// <summary>
        /// NumSolutionSteps is read-only. It can change only through calls such as AddSolutionStep
        /// and DeleteSolutionStep, so callers should read it again after either one.
        /// </summary>
        [DispId(11)]
        public virtual extern int NumSolutionSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }

        /// <summary>
        /// get_EnvironmentId and set_EnvironmentId share dispatch ID 12 as the halves of one
        /// indexed property, one value per step. The same pattern holds for SolutionStepId under ID
        /// 13. The shown code does not check the index range; that is left to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int get_EnvironmentId([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void set_EnvironmentId([In] int index, [In] int newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int get_SolutionStepId([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void set_SolutionStepId([In] int index, [In] int newVal);

        [DispId(14)]
        public virtual extern object ResultCharts { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// UseWeakSprings uses an enum from DSObjectTypes rather than a bool, unlike
        /// UseLargeDeformation below. Each value crosses as its underlying integer.
        /// </summary>
        [DispId(15)]
        public virtual extern DSObjectTypes.DSWeakSpringsType UseWeakSprings { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [param: In] set; }

        [DispId(16)]
        public virtual extern bool UseLargeDeformation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: In] set; }

        /// <summary>
        /// AnalysisType, NonLinear, WorkingDir and SolverMessages have getters only. They can be
        /// read here but never set through this wrapper.
        /// </summary>
        [DispId(17)]
        public virtual extern DSObjectTypes.DSSolutionType AnalysisType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get; }

        [DispId(18)]
        public virtual extern uint NonLinear { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] get; }

        /// <summary>
        /// WorkingDir is converted from a BSTR into a .NET string on each read.
        /// </summary>
        [DispId(19)]
        public virtual extern string WorkingDir { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(20)]
        public virtual extern bool SolverMessages { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// AddSolutionStep takes no arguments and returns the new step as an untyped IDispatch
        /// object. Callers cast it, for example to IDSSolutionStepAuto, before setting its
        /// properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddSolutionStep();

        /// <summary>
        /// DeleteSolutionStep uses the same int index as the per-step accessors. Any index kept
        /// from before the deletion may point at a different step afterwards, or at none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void DeleteSolutionStep([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddResultChart([In][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);

        [DispId(21)]
        public virtual extern object Images { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// These are the get and put halves of one indexed tag property under dispatch ID 10006.
        /// Unlike the step accessors above, they take a uint index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Tags are managed by string value. The group shares dispatch IDs 10002 to 10006 with the
        /// step class, so the same tag calls work on both kinds of object.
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

        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }

    }
}
