/*
 * Declares COM contracts for describing, listing and editing object properties. Each IAnsProperty
 * carries a name, display and group names, an ID, a type, a VARIANT value and tag, an access mode
 * and an owner. IAnsProvideProperty hands out properties singly by ID, IAnsProvideProperties hands
 * them out as an IAnsPropertyColl, and IAnsProvideAdditionProperties returns further providers.
 * IWBPropertyBrowsing and IWBPropertyBrowsing2 answer the same display, edit, range, type,
 * validity, increment and validation queries: the first is keyed by an int dispid and the second
 * by an IAnsProperty. The plain structs lay out counted arrays and VARIANT range bounds exchanged
 * with native code.
 */
namespace Melmedex.Common.Interop.WBPropertyBrowsing
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.WBPrimeMesh;
    
    
    /// <summary>
    /// The values combine as bits: Both (3) equals Get (1) | Set (2). So (access &amp;
    /// AnsPropertyAccess_Set) != 0 is true for Set and Both, while Unknown (0) fails every such
    /// test.
    /// </summary>
    public enum AnsPropertyAccess
    {
        
        AnsPropertyAccess_Unknown = 0,
        
        AnsPropertyAccess_Get = 1,
        
        AnsPropertyAccess_Set = 2,
        
        AnsPropertyAccess_Both = 3,
    }
    
    /// <summary>
    /// Every interface here is IUnknown-based, so its members map to vtable slots in declaration
    /// order. Reordering, inserting or removing a member misaligns every later call against the
    /// native object.
    /// </summary>
    [Guid("6A5E7D60-14A0-43ED-B94D-5BDB2C976447")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAnsPerPropertyBrowsing
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDisplayString([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [MarshalAs(UnmanagedType.BStr)] [Out()] out string pBstr);
        
        /// <summary>
        /// The two IntPtr arguments pass through untouched, so the caller must supply valid
        /// addresses and read any results itself, for example through the counted-array structs
        /// tagCALPOLESTR and tagCADWORD.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPredefinedStrings([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, IntPtr pCaStringsOut, IntPtr pCaCookiesOut);
    }
    
    [Guid("DE961BA6-EA56-4F44-9720-E3DEB6B08D0A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAnsProperty
    {
        /// <summary>
        /// Properties take vtable slots too: a get-only property takes one slot and a get/set
        /// property takes two, getter before setter. Name's getter therefore comes first, then
        /// DisplayName's getter and setter, and so on down the list.
        /// </summary>
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        string DisplayName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        string GroupName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        ushort Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// UnmanagedType.Struct marshals object as a VARIANT: a managed int goes out as VT_I4, a
        /// double as VT_R8 and a string as VT_BSTR. A returned VARIANT is unpacked into the
        /// matching boxed type.
        /// </summary>
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        AnsPropertyAccess Access
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        object Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// The owner arrives as a raw IUnknown and is wrapped as a plain object. Casting it to an
        /// imported interface performs a QueryInterface before it can be called.
        /// </summary>
        object Owner
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
    
    [Guid("8DD699F1-5582-4706-9222-FA8B3E5F67EA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAnsPropertyColl
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Items are addressed by position with a uint index, while get_ItemByID looks one up by an
        /// int ID value.
        /// </summary>
        [DispId(0)]
        IAnsProperty this[[In()] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsProperty get_ItemByID([In()] int idVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pdVal);
    }
    
    [Guid("EBF7DC44-1FE5-4D80-9177-63DFD9DDD2EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAnsProvideAdditionProperties
    {
        /// <summary>
        /// Each element of the returned collection is a VARIANT, so the caller casts it to the
        /// interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl GetPropertyProviders();
    }
    
    [Guid("22E73299-648E-4418-BDAD-2DAB81EDB781")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAnsProvideProperties
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetClassName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPropertyColl GetProperties();
    }
    
    [Guid("5EAEDDB0-4EFF-4C81-8DD8-34CBE0F96DFB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAnsProvideProperty
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsProperty GetProperty([In()] int idVal);
    }
    
    [Guid("A122FBA6-7B91-4CCF-9B74-AC5691B203C8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IWBFileDialogUtil
    {
        /// <summary>
        /// Both getters are keyed by dispid and return their string through an out BSTR, with a
        /// void return, so a failing HRESULT becomes an exception instead of a status code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_DefaultDirectory([In()] int dispid, [MarshalAs(UnmanagedType.BStr)] [Out()] out string bsDir);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_FileFilter([In()] int dispid, [MarshalAs(UnmanagedType.BStr)] [Out()] out string bsFilter);
    }
    
    [Guid("6cb58b7e-3bb7-4cb3-861d-fa2621729360")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IWBPropertyBrowsing
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_AllowDisplay([In()] int dispid, [Out()] out bool pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_AllowEdit([In()] int dispid, [Out()] out bool pFlag);
        
        /// <summary>
        /// pBounds goes both ways: the caller's WBRangeBounds is marshalled in, and whatever the
        /// native side writes is copied back. A default struct sends two empty VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Range([In()] int dispid, [Out()] [In()] ref WBRangeBounds pBounds);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Type([In()] int dispid, [Out()] out uint pType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_IsValid([In()] int dispid, [Out()] out bool pFlag);
        
        /// <summary>
        /// pFlag is an in/out VARIANT, so the caller passes a ref object and reads back whatever
        /// type the native side stores in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Increment([In()] int dispid, [MarshalAs(UnmanagedType.Struct)] [Out()] [In()] ref object pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_CanParameterize([In()] int dispid, [Out()] out bool pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_IsLazy([In()] int dispid, [Out()] out bool pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_HasValidation([In()] int dispid, [Out()] out bool pFlag);
    }
    
    /// <summary>
    /// Matches IWBPropertyBrowsing query for query but identifies the property by an IAnsProperty
    /// pointer, so a caller holding the property object needs no dispid. Its distinct GUID means it
    /// is obtained separately, by casting, which performs a QueryInterface.
    /// </summary>
    [Guid("972255d2-89e5-46da-ab8b-007f9ec3c662")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IWBPropertyBrowsing2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_AllowDisplay([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [Out()] out bool pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_AllowEdit([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [Out()] out bool pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Range([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [Out()] [In()] ref WBRangeBounds pBounds);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Type([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [Out()] out uint pType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_IsValid([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [Out()] out bool pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Increment([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [MarshalAs(UnmanagedType.Struct)] [Out()] [In()] ref object pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_CanParameterize([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [Out()] out bool pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_IsLazy([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [Out()] out bool pFlag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_HasValidation([In()] [MarshalAs(UnmanagedType.Interface)] IAnsProperty pProperty, [Out()] out bool pFlag);
    }
    
    /// <summary>
    /// Without a StructLayout attribute, a C# struct still marshals sequentially: cElems first,
    /// then pElems, padded to pointer alignment on 64-bit. Element i is a 32-bit value at pElems +
    /// i * 4, so with cElems = 3 the elements sit at offsets 0, 4 and 8, readable with
    /// Marshal.ReadInt32.
    /// </summary>
    public struct tagCADWORD
    {
        
        public uint cElems;
        
        public IntPtr pElems;
    }
    
    /// <summary>
    /// Uses the same counted layout, but each element is a pointer to a wide-character string
    /// stored at pElems + i * IntPtr.Size. On 64-bit, cElems = 2 puts the pointers at offsets 0 and
    /// 8, and Marshal.PtrToStringUni turns each into a string.
    /// </summary>
    public struct tagCALPOLESTR
    {
        
        public uint cElems;
        
        public IntPtr pElems;
    }
    
    /// <summary>
    /// The object fields marshal as VARIANTs, so the struct is not blittable and is copied field by
    /// field on each call; a null field goes out as an empty VARIANT.
    /// </summary>
    public struct WBRangeBounds
    {
        
        [MarshalAs(UnmanagedType.Struct)]
        public object vLower;
        
        [MarshalAs(UnmanagedType.Struct)]
        public object vUpper;
    }
}
