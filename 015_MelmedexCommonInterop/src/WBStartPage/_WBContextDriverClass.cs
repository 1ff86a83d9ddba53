/*
 * Declares a runtime-callable wrapper for a COM coclass: `new` activates the COM class identified
 * by the Guid, and each extern member forwards its call through the runtime to that COM object.
 * The driver is the top of the type chain. GetGroups and GetAllGroups return group collections,
 * whose items return task collections, whose items are tasks. Arguments declared as IDispatch or
 * BStr are converted by the interop marshaler on every call, so callers pass ordinary managed
 * objects and strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBStartPage
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("973E8787-3660-4963-B58B-97EAD5DA82D5")]
    public class _WBContextDriverClass : IWBContextDriver
    {
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so it has to be a COM object or a
        /// COM-visible managed object that the runtime can expose through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetWB([In] [MarshalAs(UnmanagedType.IDispatch)] object pIWB);

        /// <summary>
        /// AddListener and RemoveListener key on an int id, while InvokeTask takes a uint, the same
        /// type as a task's ID property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddListener([In] int lId, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveListener([In] int lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InvokeTask([In] uint lId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadTasksFile([In] [MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBContextTaskGroups GetGroups();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBContextTaskGroups GetAllGroups();

        public virtual extern object StringTable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add3rdPartyHook([In] [MarshalAs(UnmanagedType.IDispatch)] object pIXMLDOMNode);
    }
}
