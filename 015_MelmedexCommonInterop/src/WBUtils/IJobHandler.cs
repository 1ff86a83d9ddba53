/*
 * Declares a COM interface through which managed code reads and writes job settings held by a
 * native object, as booleans, 32-bit integers and strings exposed as get/set property pairs. Every
 * accessor is an InternalCall stub with no managed body. An early-bound call goes through the
 * interface's vtable, and a late-bound call goes through IDispatch using the DispId. The interface
 * keeps no state of its own, since each value lives in the object behind the interface pointer.
 * The declaration enforces no order of calls between settings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBUtils
{
    /// <summary>
    /// ComImport with this Guid makes a cast of a runtime callable wrapper to IJobHandler issue a
    /// QueryInterface for exactly this interface identifier, so changing the Guid makes that cast
    /// fail with InvalidCastException. Because the interface is dual, the declaration order of the
    /// properties, and of each property's get and set accessors, fixes the vtable slots. Members
    /// must therefore not be reordered, inserted or removed.
    /// </summary>
    [ComImport]
    [Guid("ce5bcc26-d9fd-4e51-8043-31ea9a41e52e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IJobHandler
    {
        /// <summary>
        /// DispId 1 is the number late-bound callers use through IDispatch to reach this property.
        /// Both accessors repeat the same id because the getter and setter of one COM property
        /// share a dispatch id and differ only in invoke kind.
        /// </summary>
        [DispId(1)]
        bool Standard
        {
            // In a COM interface a bool marshals by default as VARIANT_BOOL, where true is -1 and
            // false is 0, rather than as a 4-byte Win32 BOOL.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // [param: In] marks the setter's implicit value argument as input only, so nothing is
            // copied back to the caller when the set call returns.
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }

        [DispId(2)]
        bool Local
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }

        /// <summary>
        /// Strings need MarshalAs BStr stated twice: once on the getter's return and once on the
        /// setter's parameter, because each accessor is marshaled as a separate COM method.
        /// </summary>
        [DispId(3)]
        string Queue
        {
            // The getter receives a BSTR allocated by the component, which the marshaler copies
            // into a managed string and then frees. The caller only ever holds the managed copy.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // On set, the managed string is copied into a fresh BSTR for the call and freed
            // afterwards, and a null string is passed as a null BSTR.
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }

        [DispId(4)]
        string WorkingFolder
        {
            // A null BSTR coming back from the component becomes a null managed string, so a
            // reader of this property may get null as well as empty text.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            set;
        }

        [DispId(5)]
        string License
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            set;
        }

        [DispId(6)]
        bool ManualUnixSettings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            set;
        }

        [DispId(7)]
        string UserName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }

        [DispId(8)]
        bool DistributeMelmedexSolution
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            set;
        }

        /// <summary>
        /// An int crosses as a 32-bit signed COM long with no managed-side range check. Whatever
        /// the caller sets, including zero or a negative number, is handed to the component
        /// unchanged.
        /// </summary>
        [DispId(9)]
        int MaxNumberProcessors
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }

        [DispId(10)]
        bool ManualMelmedexMemorySettings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            set;
        }

        [DispId(11)]
        int WorkspaceMemory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            set;
        }

        [DispId(12)]
        int DatabaseMemory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            set;
        }

        [DispId(13)]
        string SolveManager
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            set;
        }

        [DispId(14)]
        bool InProcess
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            set;
        }

        [DispId(15)]
        string AdditionalCmdLineArgs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            set;
        }

        [DispId(16)]
        string CustomExecutableName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            set;
        }

        [DispId(17)]
        bool ShareLicense
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            set;
        }

        [DispId(18)]
        bool RunSynchronousMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            set;
        }

        [DispId(19)]
        bool UseGPUAcceleration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            set;
        }

        [DispId(20)]
        string GPUAccelerationDevice
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            set;
        }

        [DispId(21)]
        bool WaitForLicense
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            set;
        }

        [DispId(22)]
        int NumberGPUDevices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            set;
        }

        [DispId(23)]
        string UserString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            set;
        }

        [DispId(24)]
        bool Portal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            set;
        }

        [DispId(25)]
        string PortalSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            set;
        }

        /// <summary>
        /// The DispIds jump from 25 to 27 here, and each number must stay exactly as declared,
        /// because late-bound callers reach a property only by the id the component publishes, not
        /// by its position.
        /// </summary>
        [DispId(27)]
        string JobName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            set;
        }

        [DispId(28)]
        string AdditionalUploadFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            set;
        }

        [DispId(29)]
        string AdditionalDownloadFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            set;
        }

        [DispId(30)]
        string DCSUrl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            set;
        }

        [DispId(31)]
        string SolutionExecutionTarget
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            set;
        }

        [DispId(32)]
        string DCSUserName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            set;
        }

        /// <summary>
        /// Appending a member after this last property leaves every earlier vtable slot where it
        /// is, whereas inserting one anywhere above shifts all the slots that follow.
        /// </summary>
        [DispId(33)]
        string DCSPassword
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            set;
        }
    }
}
