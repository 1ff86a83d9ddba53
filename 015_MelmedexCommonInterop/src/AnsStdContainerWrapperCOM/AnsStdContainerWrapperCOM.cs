/*
 * Declares four COM coclass wrappers, one for each key and value pairing: uint to string, uint to
 * uint, uint to wide string and wide string to uint. All four have the same shape: Find and Add, a
 * ReverseMapping property typed as the container with key and value kinds swapped, and Begin and
 * End properties that return the pairing's iterator interface. No member has a managed body; each
 * is an extern implementation of its interface, so every call passes through the runtime's COM
 * interop to the native object. Creating an instance with new asks COM for the class registered
 * under the Guid attribute, so that Guid must match the native registration.
 */
namespace Melmedex.Common.Interop.AnsStdContainerWrapperCOM
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the object
    /// only through IAnsStdMultiMapUIntToStringCOM. Each member here must keep that interface's
    /// signature exactly, and dispatch follows the interface's slot order, not the order of members
    /// in this class.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("35b0841a-10e2-4182-95ee-328f4149434a")]
    [global::System.Runtime.InteropServices.ComImport()]
    public class _AnsStdMultiMapUIntToStringCOMClass : global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToStringCOM
    {
        /// <summary>
        /// The returned interface pointer is wrapped by the runtime in a runtime callable wrapper,
        /// which holds a native reference until it is collected or released with
        /// Marshal.ReleaseComObject.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToStringItrCOM Find([global::System.Runtime.InteropServices.In] uint key);

        /// <summary>
        /// The key is passed by value, while _value is copied into a BSTR for the call. The runtime
        /// frees that BSTR afterwards, so the native side must copy the text to keep it. A null
        /// string arrives as a null BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In] uint key, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string _value);

        /// <summary>
        /// The property is typed as the string-to-uint container, with key and value kinds reversed
        /// relative to this class. Each read is a native call that returns a wrapped interface
        /// pointer.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapStringToUIntCOM ReverseMapping
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Each read of End is a separate native call, so a loop that tests against End in its
        /// condition makes that call on every pass.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToStringItrCOM End
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Begin returns the same iterator interface type as Find and End, so values from all three
        /// can be handled by the same iterator code.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToStringItrCOM Begin
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// This wrapper is reached only through IAnsStdMultiMapUIntToUIntCOM and follows the same
    /// creation and dispatch rules as the other classes in this file.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("43b0accc-712e-48cb-9ab0-baa8f696f783")]
    [global::System.Runtime.InteropServices.ComImport()]
    public class _AnsStdMultiMapUIntToUIntCOMClass : global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToUIntCOM
    {
        /// <summary>
        /// The returned iterator is wrapped by the runtime like the one from the uint-to-string
        /// Find, and its native reference is held until release.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToUIntItrCOM Find([global::System.Runtime.InteropServices.In] uint key);

        /// <summary>
        /// Both arguments are blittable uints passed by value, so this call involves no string
        /// allocation or copy.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In] uint key, [global::System.Runtime.InteropServices.In] uint _value);

        /// <summary>
        /// Because keys and values share the same type here, the reverse container is typed as the
        /// very interface this class implements.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToUIntCOM ReverseMapping
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Each read of End is a native call that returns a wrapped iterator interface.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToUIntItrCOM End
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Begin returns the same iterator type as Find and End for this uint-to-uint pairing.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToUIntItrCOM Begin
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// This wrapper is reached only through IAnsStdMultiMapUIntToWStringCOM. It is created through
    /// COM by its own Guid.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("9d094442-247e-42d7-a567-58b3b86abc4b")]
    [global::System.Runtime.InteropServices.ComImport()]
    public class _AnsStdMultiMapUIntToWStringCOMClass : global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToWStringCOM
    {
        /// <summary>
        /// The iterator type here is the wide-string variant, which is distinct from the one used
        /// by the uint-to-string class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToWStringItrCOM Find([global::System.Runtime.InteropServices.In] uint key);

        /// <summary>
        /// The marshaling is identical to the uint-to-string Add: both send a BSTR of UTF-16 text.
        /// From managed code the two containers differ only in their interfaces and Guids.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In] uint key, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string _value);

        /// <summary>
        /// The reverse container is typed as the wide-string-to-uint interface, which the last
        /// class in this file implements.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapWStringToUIntCOM ReverseMapping
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Each read of End is a native call that returns the wide-string iterator wrapper.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToWStringItrCOM End
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Begin returns the same iterator type as Find and End for this pairing.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToWStringItrCOM Begin
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// This wrapper is reached only through IAnsStdMultiMapWStringToUIntCOM. Its ReverseMapping
    /// type is the interface the uint-to-wide-string class implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.Guid("ac8feab9-c95f-4f3b-ad4c-7c651aeff62a")]
    [global::System.Runtime.InteropServices.ComImport()]
    public class _AnsStdMultiMapWStringToUIntCOMClass : global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapWStringToUIntCOM
    {
        /// <summary>
        /// The key is copied into a BSTR that the runtime frees after the call. A null key arrives
        /// as a null BSTR, and how the native side treats that is up to the native code.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapWStringToUIntItrCOM Find([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string key);

        /// <summary>
        /// The string is the key here and the uint is the value, the reverse of the
        /// uint-to-wide-string Add. Swapping the arguments would not compile.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string key, [global::System.Runtime.InteropServices.In] uint _value);

        /// <summary>
        /// The reverse container is typed as the uint-to-wide-string interface.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapUIntToWStringCOM ReverseMapping
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Each read of End is a native call that returns the wide-string-to-uint iterator wrapper.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapWStringToUIntItrCOM End
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Begin returns the same iterator type as Find and End for this pairing.
        /// </summary>
        public virtual extern global::Melmedex.Common.Interop.AnsStdContainerWrapperCOM.IAnsStdMultiMapWStringToUIntItrCOM Begin
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
