/*
 * Declares a dual COM interface, so the runtime can forward each member either through the
 * interface's vtable or by its DispId through IDispatch, with arguments converted to the unmanaged
 * types the attributes name. No member has a managed body and none keeps managed state, so any
 * state lives in the unmanaged object behind the interface. Because no member uses PreserveSig, a
 * failing HRESULT from any call reaches the caller as a thrown exception, not as a return value.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    /// <summary>
    /// ComImport with this Guid makes the runtime treat the interface as an existing COM interface
    /// with that IID, so casting a COM object to it performs a QueryInterface for that IID.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6454a687-c0c4-47ef-99dd-6976879bd552")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFEUtils {
        /// <summary>
        /// The path crosses as a BSTR, and the result comes back as the _eSourceType value the call
        /// returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.FEControllerObjects._eSourceType DetermineFileType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilePath);

        /// <summary>
        /// This is a method rather than a C# property because it takes arguments. The bool crosses
        /// as a VARIANT_BOOL, which is the COM interop default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.FEControllerObjects._sTypeInfo get_TypeInfoForShape([System.Runtime.InteropServices.InAttribute()] int lShape, [System.Runtime.InteropServices.InAttribute()] bool vbFlag, [System.Runtime.InteropServices.InAttribute()] int lOption);

        /// <summary>
        /// These parameters have no In attribute, but ints and bools passed by value are marshaled
        /// in only anyway, so this behaves like the other calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        Melmedex.Common.Interop.FEControllerObjects._eContactElementType get_ContactType(int lElemType, bool vbIsTarget, int lNumNodesOnFace);

        /// <summary>
        /// plFaceIndex is a ref marked In and Out. The variable holds the index sent before the
        /// call and holds the value written back after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void ConvertFaceIndex([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.FEControllerObjects._eSourceType eSourceTypeFrom, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.FEControllerObjects._eSourceType eSourceTypeTo, [System.Runtime.InteropServices.InAttribute()] int lElementType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int plFaceIndex);

        /// <summary>
        /// The IntPtr arguments are passed as raw values with nothing marshaled, so the caller
        /// supplies memory in whatever form the unmanaged side expects. EditorBrowsable Never hides
        /// the method from IntelliSense but does not restrict who can call it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void AllocPropArrays([System.Runtime.InteropServices.InAttribute()] int n, [System.Runtime.InteropServices.InAttribute()] System.IntPtr bstr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr cVals);

        /// <summary>
        /// Only a setter is declared, so the value can be assigned but not read back through this
        /// interface. The assigned object must be exposable as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object StringTable { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        set; }

        /// <summary>
        /// The file name crosses as a BSTR, and the int result is returned directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        int GetFileVersion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName);
    }
}
