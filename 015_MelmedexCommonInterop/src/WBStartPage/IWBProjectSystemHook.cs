/*
 * Declares two dual COM interfaces. One is a project-system hook that loads a task file, registers
 * context task drivers, saves project items and reports whether they are dirty. It also reads and
 * writes icon and start-screen settings keyed by applet or data type, and returns each applet's
 * active IWBStartPageFileList. The other is a projects collection that can be counted, indexed,
 * enumerated, added to, removed from and cleared. Because neither interface is dispatch-only, the
 * runtime calls members through vtable slots in declaration order, so members must not be
 * reordered, inserted or removed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBStartPage
{
    /// <summary>
    /// ComImport with this Guid makes the runtime treat the type as the COM interface with this
    /// IID, so the Guid must equal the one the COM object implements. If it does not, casting the
    /// object to this interface fails.
    /// </summary>
    [ComImport()]
    [Guid("32F1681B-D631-4DDB-9856-E3D80DCE6DC2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBProjectSystemHook
    {

        /// <summary>
        /// InternalCall means there is no managed body to edit: each call is forwarded through the
        /// runtime's COM interop path to the underlying object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Load3rdPartyTasksFile([In(), MarshalAs(UnmanagedType.BStr)] string bsFileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddContextTaskDriver([In(), MarshalAs(UnmanagedType.IDispatch)] object pWBContextTaskDriver);

        object IWBdisp
        {

            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void itemDoubleClicked([MarshalAs(UnmanagedType.IDispatch)] object selectedItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save([MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItemDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAll([MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItemsDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsDirty([In(), MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItemsDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isSDKApplet([In(), MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAs([MarshalAs(UnmanagedType.IDispatch)] object pIWBProjectItemDisp);

        /// <summary>
        /// C# cannot declare a named property that takes an argument, so the keyed DataTypeIcon
        /// property appears as this get_ method and the set_ method below it, each with its own
        /// vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DataTypeIcon([In(), MarshalAs(UnmanagedType.BStr)] string bsDataType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_DataTypeIcon([In(), MarshalAs(UnmanagedType.BStr)] string bsDataType, [In(), MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_AppletIcon([In(), MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_AppletIcon([In(), MarshalAs(UnmanagedType.BStr)] string bsAppletName, [In(), MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Unlike the icon pairs, the key here is an object marshalled as a VARIANT rather than a
        /// BSTR, so any VARIANT-compatible value can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_StartScreenFile([In(), MarshalAs(UnmanagedType.Struct)] object bsAppletName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_StartScreenFile([In(), MarshalAs(UnmanagedType.Struct)] object bsAppletName, [In(), MarshalAs(UnmanagedType.BStr)] string newVal);

        int StartScreenFileCount
        {

            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RecentFileClicked([In(), MarshalAs(UnmanagedType.BStr)] string bsAppletName, [MarshalAs(UnmanagedType.BStr)] string bsFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanUp();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanApplet([In(), MarshalAs(UnmanagedType.BStr)] string bsAppletName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBStartPageFileList get_ActiveFile([In(), MarshalAs(UnmanagedType.BStr)] string bsAppletName);
    }

    [ComImport()]
    [Guid("571AFBF2-48D8-4D46-ADF5-5D783A32A5DD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBProjects : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]get;}

        /// <summary>
        /// DispId 0 makes Item the default member for late-bound callers; the index is a VARIANT
        /// passed by ref, so callers must pass a variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBProject Item([In(), MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);

        /// <summary>
        /// DispId -4 is the standard COM new-enum id, and the custom marshaler wraps the returned
        /// IEnumVARIANT as a .NET IEnumerator. The new modifier hides IEnumerable.GetEnumerator, so
        /// a foreach over an IWBProjects variable uses this marshalled slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(- 4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBProject Add([In(), MarshalAs(UnmanagedType.BStr)] string bsProjName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Remove([In(), MarshalAs(UnmanagedType.Struct)] object vtIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clear();
    }
}
