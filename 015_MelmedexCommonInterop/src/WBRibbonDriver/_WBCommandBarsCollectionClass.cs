/*
 * Declares a runtime-callable wrapper for a COM coclass whose CLSID is the Guid attribute, so
 * constructing it with new asks COM to create the native object. Every member is an extern call
 * that the runtime forwards to that object, which means no logic runs in managed code. Strings
 * cross as BSTRs and the two object arguments of Add cross as IDispatch pointers. Enumeration goes
 * through the standard DISPID_NEWENUM member, and that is what lets foreach walk the collection.
 */
namespace Melmedex.Common.Interop.WBRibbonDriver {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("58bc9971-2f72-41be-9f16-3d8916894ab7")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBCommandBarsCollectionClass : IWBCommandBarsCollection, System.Collections.IEnumerable {
        
        [DispId(1)]
        public virtual extern int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Whatever is passed for the two object arguments is handed to the native side as an
        /// IDispatch pointer. The result comes back as an interface pointer wrapped as
        /// IWBCommandBars, and a failed HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBCommandBars Add([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIDispCommandBars, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIDispCommandBarsGlobalSettings);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Clear();
        
        /// <summary>
        /// This is declared as an ordinary method rather than an indexer, so C# code calls
        /// get_Item(name) explicitly with the name as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBCommandBars get_Item([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Remove([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler turns the native IEnumVARIANT into a
        /// managed IEnumerator, which is what foreach over this wrapper relies on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVari" +
            "antMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToke" +
            "n=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void ConnectEvents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void DisconnectEvents();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SaveState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void LoadState();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetRibbonBarHeight([In()] int height);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SetTheme([In()] RibbonTheme theme);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void RefreshControl([In()] int nId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void SetCommandBarsOptions();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void UpdateToolbars();
    }
}
