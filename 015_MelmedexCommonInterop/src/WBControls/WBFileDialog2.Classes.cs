/*
 * Declares COM-imported coclasses for a file dialog, its places and its custom files, each created
 * by new from its Guid and driven only through extern InternalCall members forwarded to the COM
 * interface it implements. On _WBFileDialog2Class, DefaultFile, DefaultDirectory, Filter, ForOpen
 * and ForSave have only setters, so values go in and cannot be read back. Results come out through
 * the read-only SelectedFile and SelectedCustomFile. Popup takes a window handle and returns a
 * bool. AddPlace returns a place whose AddFile returns a custom file, giving a chain from dialog
 * to place to file.
 */
namespace Melmedex.Common.Interop.WBControls {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    #pragma warning disable 108

    /// <summary>
    /// CoClass for WBFileDialog2.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("AE8F22B5-4081-4756-8AC9-513C7F14F821")]
    public class _WBFileDialog2Class : IWBFileDialog2 {
    
        /// <summary>
        /// <para>Function: Popup</para>
        /// <para>Property Type: bool</para>
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool Popup([In] IntPtr hWnd);
    
        /// <summary>
        /// <para>Function: SelectedFile</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(2)]
        public virtual extern string SelectedFile {
            // Read-only result: the marshaler converts the returned BSTR to a managed string. With
            // no setter, this property only reports what the COM object holds.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    
        /// <summary>
        /// <para>Function: DefaultFile</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(3)]
        public virtual extern string DefaultFile {
            // Write-only, because there is no getter, so C# code cannot read this property back. A
            // caller that needs the value again must keep its own copy.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// <para>Function: DefaultDirectory</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(4)]
        public virtual extern string DefaultDirectory {
            // Write-only BSTR under DispId 4, passed [In] like DefaultFile.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// <para>Function: Filter</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(5)]
        public virtual extern string Filter {
            // Write-only string. Its format is interpreted by the COM object and is not checked
            // here.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// <para>Function: ForOpen</para>
        /// <para>Property Type: int</para>
        /// </summary>
        [DispId(6)]
        public virtual extern int ForOpen {
            // Write-only int rather than bool, so any integer value, including zero, is passed
            // exactly as given.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: ForSave</para>
        /// <para>Property Type: int</para>
        /// </summary>
        [DispId(7)]
        public virtual extern int ForSave {
            // Write-only int under its own DispId 7, set independently of ForOpen. Nothing in this
            // class ties the two values together.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: AddPlace</para>
        /// <para>Property Type: IWBFileDialog2Place*</para>
        /// </summary>
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBFileDialog2Place AddPlace(
                        [In, MarshalAs(UnmanagedType.BStr)] string bsName);
    
        /// <summary>
        /// <para>Function: SelectedCustomFile</para>
        /// <para>Property Type: IWBFileDialog2CustomFile*</para>
        /// </summary>
        [DispId(9)]
        public virtual extern IWBFileDialog2CustomFile SelectedCustomFile {
            // Returns an IWBFileDialog2CustomFile wrapper, the same type that
            // _WBFileDialog2PlaceClass.AddFile returns, so its Name and Tag are read the same way.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    #pragma warning restore 108

    #pragma warning disable 108
    /// <summary>
    /// CoClass for WBFileDialog2CustomFile.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("3505642B-DDBD-4093-89D1-9126B86861D0")]
    public class _WBFileDialog2CustomFileClass : IWBFileDialog2CustomFile {
    
        /// <summary>
        /// <para>Function: Name</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            // The name is read as a BSTR converted to a managed string.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The name is writable as well as readable, so a file returned by AddFile can be
            // renamed afterwards.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// <para>Function: Tag</para>
        /// <para>Property Type: object</para>
        /// </summary>
        [DispId(2)]
        public virtual extern object Tag {
            // Unlike the edit box Tag, which is a VARIANT, this Tag is marshaled as IDispatch. It
            // holds only COM-dispatchable objects or null, not plain numbers or strings.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            // Passing a value that cannot be exposed as IDispatch fails during marshaling, before
            // the COM object is called.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
    #pragma warning restore 108

    #pragma warning disable 108
    /// <summary>
    /// CoClass for WBFileDialog2Place.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("D5BEFBF2-F928-4C2C-8044-4A6D1C8F37C7")]
    public class _WBFileDialog2PlaceClass : IWBFileDialog2Place {
    
        /// <summary>
        /// <para>Function: Name</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            // Name is a get/put pair under DispId 1, returned as a managed string.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The place name can be changed after AddPlace has created the place with its first
            // name.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// <para>Function: Type</para>
        /// <para>Property Type: int</para>
        /// </summary>
        [DispId(2)]
        public virtual extern int Type {
            // Type is a plain int, not an enum, so the managed side gives its values no names or
            // range.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            // Any integer is passed through unchanged to the COM object.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    
        /// <summary>
        /// <para>Function: Location</para>
        /// <para>Property Type: string</para>
        /// </summary>
        [DispId(3)]
        public virtual extern string Location {
            // Location is read as a BSTR converted to a managed string.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The managed string is sent [In] as a BSTR under DispId 3.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    
        /// <summary>
        /// <para>Function: AddFile</para>
        /// <para>Property Type: IWBFileDialog2CustomFile*</para>
        /// </summary>
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBFileDialog2CustomFile AddFile(
                        [In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
    }
    #pragma warning restore 108
}
