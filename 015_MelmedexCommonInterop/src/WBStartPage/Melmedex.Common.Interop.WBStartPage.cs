/*
 * Gives managed code typed access to five COM classes: a project item, a collection of project
 * items, a collection of projects, a project-system hook and an error handler. Every member is
 * extern with InternalCall, so the runtime forwards each call through COM interop to the native
 * object, and a failing HRESULT surfaces as an exception rather than a return code. Strings cross
 * as BSTR and loose objects as VARIANT or IDispatch. The collections hand out items through Item
 * and Add, and the hook takes items and collections back as IDispatch objects, so all state lives
 * in the native objects.
 */
namespace Melmedex.Common.Interop.WBStartPage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    using ComTypes = System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Constructing this class with new makes the runtime create the COM object registered under
    /// this GUID. TypeLibType(2) is TypeLibTypeFlags.FCanCreate, and ClassInterface None means no
    /// class interface is generated, so callers work through IWBProjectItem.
    /// </summary>
    [TypeLibType(2)]
    [Guid("6f71f8f9-adbd-468a-84ef-8d77966ce3e7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _WBProjectItemClass : IWBProjectItem
    {
        /// <summary>
        /// Each string property is marshalled as a BSTR; the setter's In attribute means the value
        /// is only copied to the native side, never back.
        /// </summary>
        public virtual extern string Id { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string DataType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string Description { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string AssociatedApplet { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string TagString { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern EnumStatus Status { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ObjectType has no setter, so it can be read from managed code but not assigned.
        /// </summary>
        public virtual extern LinkContentType ObjectType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern ItemStateType ItemState { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Implementing IEnumerable lets foreach walk this collection through the native enumerator
    /// exposed under DISPID_NEWENUM below.
    /// </summary>
    [Guid("cd211454-2501-41a6-864e-8900a6937008")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _WBProjectItemsClass : IWBProjectItems, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Dispatch ID 0 makes Item the default member. The index travels as a VARIANT passed by
        /// reference, so callers must pass an object variable rather than a literal, and that
        /// variable can hold whatever index type the native collection accepts.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBProjectItem Item([In, MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        /// <summary>
        /// Dispatch ID -4 is DISPID_NEWENUM; the custom marshaler turns the native IEnumVARIANT
        /// into a managed IEnumerator, which is what foreach over this class uses.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Add takes no arguments and returns an IWBProjectItem, so any values must be set through
        /// that returned object.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBProjectItem Add();
        /// <summary>
        /// Unlike Item, Remove takes its VARIANT index by value, so a boxed value or literal can be
        /// passed directly.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object vtIndex);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Its methods take items and collections as IDispatch objects, so instances of the item and
    /// collection classes above, or any other IDispatch implementation, can be handed in.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("53e16267-6477-48ea-a5b6-0b1f69dd9fab")]
    [TypeLibType(2)]
    [ComImport]
    public class _WBProjectSystemHookClass : IWBProjectSystemHook
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load3rdPartyTasksFile([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddContextTaskDriver([In, MarshalAs(UnmanagedType.IDispatch)] object pWBContextTaskDriver);
        /// <summary>
        /// IWBdisp is read and written as an IDispatch pointer; a managed object assigned here must
        /// be reachable through IDispatch for marshalling to succeed.
        /// </summary>
        public virtual extern object IWBdisp { [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// These parameters carry no In attribute, but a by-value reference parameter still
        /// defaults to inward-only marshalling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void itemDoubleClicked([MarshalAs(UnmanagedType.IDispatch)] object selectedItem);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItemDisp);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveAll([MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItemsDisp);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsDirty([In, MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItemsDisp);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isSDKApplet([In, MarshalAs(UnmanagedType.BStr)] string bsAppletName);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItemDisp);
        /// <summary>
        /// C# cannot declare named properties with parameters, so the keyed DataTypeIcon,
        /// AppletIcon and StartScreenFile values appear as get_ and set_ method pairs that take the
        /// key as their first argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DataTypeIcon([In, MarshalAs(UnmanagedType.BStr)] string bsDataType);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_DataTypeIcon([In, MarshalAs(UnmanagedType.BStr)] string bsDataType, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_AppletIcon([In, MarshalAs(UnmanagedType.BStr)] string bsAppletName);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_AppletIcon([In, MarshalAs(UnmanagedType.BStr)] string bsAppletName, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// StartScreenFile keys on a VARIANT rather than a BSTR, so the key can be passed as any
        /// boxed value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_StartScreenFile([In, MarshalAs(UnmanagedType.Struct)] object bsAppletName);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_StartScreenFile([In, MarshalAs(UnmanagedType.Struct)] object bsAppletName, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        public virtual extern int StartScreenFileCount { [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)] get; }
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RecentFileClicked([In, MarshalAs(UnmanagedType.BStr)] string bsAppletName, [MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanUp();
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanApplet([In, MarshalAs(UnmanagedType.BStr)] string bsAppletName);
        /// <summary>
        /// ActiveFile has only a get_ method, so the IWBStartPageFileList for an applet can be
        /// fetched but not assigned from managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBStartPageFileList get_ActiveFile([In, MarshalAs(UnmanagedType.BStr)] string bsAppletName);
    }

    /// <summary>
    /// Mirrors _WBProjectItemsClass with the same dispatch IDs for Count, Item, the enumerator,
    /// Add, Remove and Clear, except that Add takes a name as a BSTR.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("30a8ad43-e28d-4733-89c0-5965caeeae00")]
    [TypeLibType(2)]
    [ComImport]
    public class _WBProjectsClass : IWBProjects, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// As with the item collection, the index is a by-reference VARIANT, so a variable must be
        /// passed.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBProject Item([In, MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        /// <summary>
        /// foreach over this class goes through this DISPID_NEWENUM member and the same enumerator
        /// marshaler.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBProject Add([In, MarshalAs(UnmanagedType.BStr)] string bsProjName);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object vtIndex);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Wraps a coclass whose only member here is the read-only OnWarning property.
    /// </summary>
    [Guid("1a52e136-05db-4c9b-863e-a0fc95faf492")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(2)]
    public class _WBStartPageErrorHandlerClass : IWBStartPageErrorHandler
    {
        /// <summary>
        /// OnWarning returns an IDispatch object under dispatch ID 1 and has no setter, so callers
        /// can obtain it but not replace it.
        /// </summary>
        [DispId(1)]
        public virtual extern object OnWarning { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
