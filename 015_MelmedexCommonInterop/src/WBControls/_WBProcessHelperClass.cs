/*
 * Wraps a second creatable COM class in the same way: new asks COM for the class under the Guid,
 * and every extern member is forwarded to that object by DispId. Five read-write properties (three
 * strings, a bool and a uint) can be set. Calling the parameterless CreateProcess returns nothing,
 * and ProcessId and ThreadId can only be read back.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.WBControls
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("408ED4AF-CB7E-4AAF-BDB3-CA9528DD89A7")]
    public class _WBProcessHelperClass : IWBProcessHelper
    {
        [DispId(1)]
        public virtual extern string ApplicationName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern string CommandLine
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        public virtual extern bool InheritHandles
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// uint maps to an unsigned 32-bit COM value, so flag bits above 31 cannot be expressed.
        /// </summary>
        [DispId(4)]
        public virtual extern uint CreationFlags
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        public virtual extern string CurrentDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so managed code cannot assign this value; it is read from the
        /// component on each access.
        /// </summary>
        [DispId(6)]
        public virtual extern uint ProcessId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
        }

        [DispId(7)]
        public virtual extern uint ThreadId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }

        /// <summary>
        /// No arguments and no return value, so any input must already be held by the component,
        /// and a failing HRESULT surfaces as a thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void CreateProcess();
    }
}
