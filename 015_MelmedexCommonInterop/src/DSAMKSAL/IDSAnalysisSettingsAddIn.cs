/*
 * Settings object for an analysis as seen by a solver add-in. It covers saving to and resuming
 * from a DOM node passed as IDispatch, copying from another settings object, and the physics and
 * simulation types. It also holds step counts and end times, directories, mode count and intent as
 * get/set method pairs. Methods that return values directly, such as GetNumberOfSteps, use the
 * default COM signature mapping: the result comes from the native method's final out parameter,
 * and a failing HRESULT is raised as an exception. Because the interface is IUnknown-based, the
 * declaration order fixes the vtable layout.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("5f9006e7-d206-468b-b6b6-2f2e08ae0fb8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAnalysisSettingsAddIn
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetSolverAddInName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In] [MarshalAs(UnmanagedType.IDispatch)] object pDispDOMNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume([In] [MarshalAs(UnmanagedType.IDispatch)] object pDispDOMNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShallowCopy([In] [MarshalAs(UnmanagedType.IUnknown)] object piSettingsUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPhysicsAndAnalysisTypes([In] DSPhysicsType ePhysicsType, [In] DSSimulationType eSimulationType);

        /// <summary>
        /// The object crosses as a raw IUnknown, so the marshaler does not check for any particular
        /// interface. ReleaseDSObjectForAddInService takes no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDSObjectForAddInService([In] [MarshalAs(UnmanagedType.IUnknown)] object piDSObjSrvUnk);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseDSObjectForAddInService();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetNumberOfSteps();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetNumberOfSteps([In] uint newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetCurrentStepNumber();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentStepNumber([In] uint newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEndTime();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEndTime([In] double newVal);

        /// <summary>
        /// Step numbers are unsigned 32-bit values, so a signed C# int needs an explicit cast, and
        /// a negative one wraps to a large number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetStepEndTime([In] uint ulStepNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStepEndTime([In] uint ulStepNumber, [In] double dEndTime);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetCurrentTransientTime();

        /// <summary>
        /// This setter has no matching get/set pair: the time is read through
        /// GetCurrentTransientTime and set through a differently named method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStepControlPointerForCurrentTransientTime([In] double newVal);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetSolverFilesDirectory();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSolverFilesDirectory([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetSolverFilesRelativeDirectory();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSolverFilesRelativeDirectory([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNumberOfModesToFind();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetNumberOfModesToFind([In] int newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        DSFutureIntentType GetFutureIntent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetUseLargeDeformation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddStep([In] double newVal);

        /// <summary>
        /// The source settings are identified by a uint id, unlike ShallowCopy, which receives the
        /// object itself as IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyCopy([In] uint sourceDSAnalysisSettingsId);
    }
}
