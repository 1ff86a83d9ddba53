/*
 * Managed bindings let .NET code call COM components: a dual string-encryption interface with a
 * creatable class that implements it, and, in the image namespace, an IUnknown-only auxiliary
 * interface plus a dual imaging interface. No member has a managed body; the runtime marshals each
 * call, turning strings into BSTRs and object arguments into IUnknown pointers or VARIANTs as the
 * attributes specify. GUIDs, member order and DispIds must match the native interfaces exactly, or
 * calls land on the wrong member.
 */
namespace Melmedex.Common.Interop.AnsHelper {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Callers can bind through the vtable, where declaration order fixes each method's slot after
    /// the IDispatch methods, or through IDispatch, where the DispId selects the method. Reordering
    /// these members breaks the first path, and renumbering them breaks the second.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("3c5be019-08da-4281-8e3e-b4b0cb9b1701")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ICryptoHelper {
        
        /// <summary>
        /// The argument goes in as a BSTR, and the returned BSTR is converted to a managed string
        /// by the marshaller. A failing HRESULT surfaces as an exception rather than a return
        /// value.
        /// </summary>
        [DispIdAttribute(1)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string Encrypt([MarshalAsAttribute(UnmanagedType.BStr)] [In()] string bstrPlainText);
        
        [DispIdAttribute(2)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string Decrypt([MarshalAsAttribute(UnmanagedType.BStr)] [In()] string bstrCipherTextBase64Encoded);
        
        [DispIdAttribute(3)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GenerateKey();
    }
    
    /// <summary>
    /// Because the class is ComImport, constructing it with new asks COM to create the object whose
    /// CLSID is the Guid above. Having no class interface, the object is reached through
    /// ICryptoHelper.
    /// </summary>
    [TypeLibTypeAttribute(((short)(2)))]
    [GuidAttribute("a6b245cb-3eee-49bb-959f-20253fb2b26c")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class _CryptoHelperClass : ICryptoHelper {
        
        /// <summary>
        /// Each extern member forwards to the matching slot on the COM object. Keep signatures,
        /// marshalling attributes and DispIds identical to the interface so both call paths agree.
        /// </summary>
        [DispIdAttribute(1)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string Encrypt([MarshalAsAttribute(UnmanagedType.BStr)] [In()] string bstrPlainText);
        
        [DispIdAttribute(2)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string Decrypt([MarshalAsAttribute(UnmanagedType.BStr)] [In()] string bstrCipherTextBase64Encoded);
        
        [DispIdAttribute(3)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GenerateKey();
    }
}
namespace Melmedex.Common.Interop.AnsImage {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// With an IUnknown-only interface, WriteBitmap is reached solely through its vtable slot after
    /// the three IUnknown methods, so declaration order, not the DispId, decides binding.
    /// EditorBrowsable hides it from completion lists, but it can still be called.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("b526f588-cb49-4c77-b896-4ba1bf6c943b")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsImageAuxiliaryItf {

        [DispIdAttribute(1)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteBitmap([In()] int key, [MarshalAsAttribute(UnmanagedType.BStr)] [In()] string fname);
    }
    
    /// <summary>
    /// Vtable order runs Write, then the seven properties as getter-then-setter pairs, then
    /// SetGfxStream, the two DIB writers and Readpng. No member has DispId 10, and that leaves no
    /// gap in the vtable.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("8e81555b-f18b-4ba9-8f9e-b20409082fb4")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsImageItf {

        [DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Write([In()] int key, [MarshalAsAttribute(UnmanagedType.BStr)] [In()] string fname);
        
        /// <summary>
        /// A property's getter and setter share one DispId, told apart by the dispatch call kind.
        /// The value is a plain int, and no range is checked on this side.
        /// </summary>
        [DispIdAttribute(2)]
        int Orientation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(3)]
        int Color {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(4)]
        int ReverseVideo {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(5)]
        int PNGCompression {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(6)]
        int JPGQuality {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(7)]
        int TIFCompression {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(8)]
        int EPSTIFPreview {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The stream goes across as a raw IUnknown pointer, so no interface type is checked here.
        /// </summary>
        [DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGfxStream([MarshalAs(UnmanagedType.IUnknown)] object gfxStream);
        
        /// <summary>
        /// Marshalled as Struct, vDIB travels as a VARIANT, and a managed array inside it becomes a
        /// SAFEARRAY. The length parameter is sent separately and nothing here ties it to the
        /// array's real size.
        /// </summary>
        [DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteJPGFromDIB([MarshalAsAttribute(UnmanagedType.BStr)] [In()] string fname, [In()] int length, [MarshalAs(UnmanagedType.Struct)] [In()] object vDIB);
        
        [DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WritePNGFromDIB([MarshalAsAttribute(UnmanagedType.BStr)] [In()] string fname, [In()] int length, [MarshalAs(UnmanagedType.Struct)] [In()] object vDIB);
        
        /// <summary>
        /// The dptr argument passes the caller's double by reference, and wid and hgt come back as
        /// out values. Because image is an IntPtr passed by value, the native side cannot return a
        /// new pointer and can only write to memory already at that address.
        /// </summary>
        [DispIdAttribute(13)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Readpng([In()] int key, [MarshalAsAttribute(UnmanagedType.BStr)] [In()] string fname, [In()] ref double dptr, out int wid, out int hgt, [Out()] System.IntPtr image);
    }
}
