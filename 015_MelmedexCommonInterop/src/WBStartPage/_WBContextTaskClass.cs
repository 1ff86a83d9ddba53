/*
 * Wraps the COM coclass for a single task, which is reached as an item of a task collection or
 * created directly with `new` through its Guid. Every member is a read-only getter except
 * InvokeCustomDrawMethod, and each call is forwarded through the runtime to the COM object. BStr
 * results arrive as managed strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBStartPage
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3C61C788-5809-4DDF-A5AF-D7D4C7EB027A")]
    public class _WBContextTaskClass : IWBContextTask
    {
        public virtual extern uint ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern string DisplayName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        public virtual extern string IconFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        public virtual extern bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool IsCustomDrawTask
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The argument is marshaled as IDispatch, so the caller has to pass a COM-callable object
        /// rather than a string or a value type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InvokeCustomDrawMethod([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        public virtual extern bool IsDeadTask
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
