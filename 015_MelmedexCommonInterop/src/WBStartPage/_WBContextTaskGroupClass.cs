/*
 * Wraps the COM coclass for one task group, which is the element type of a group collection, and
 * forwards each member to the COM object through the runtime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBStartPage
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D765373D-7F1E-4986-A49F-7297C727569D")]
    public class _WBContextTaskGroupClass : IWBContextTaskGroup
    {
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Both methods return the task collection interface; its items are IWBContextTask
        /// references, and it can be walked with foreach through its GetEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBContextTasks GetTasks();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBContextTasks GetEnabledTasks();

        public virtual extern bool Collapsed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Collapsed is the only writable property on a group; the setter passes the bool to
            // COM as an input parameter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
