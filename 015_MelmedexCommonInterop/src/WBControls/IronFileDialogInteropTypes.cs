using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// Structure to communicate to WB that the dialogue shown is a collection of favorites or places.
    /// 
    /// For backwards compatibility: Do not touch the interfaces if the Iron FileDialog
    /// is to be consumed by application that use the Iron shell that was released in 221.7x
    /// and still use file dialog functions.
    /// Create new interfaces or crate newer version interfaces if needed.
    /// </summary>
    [ComImport, Guid("3bb9a79e-419b-470a-b4bc-82c0b738f911"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBFileDialog2Place
    {
        // IDL :     HRESULT Name([out, retval] BSTR* retval);
        // IDL :     HRESULT Name([in] BSTR retval);
        [DispId(1)] string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)]
            set; }

        // IDL :     HRESULT Type([out, retval] long* retval);
        // IDL :     HRESULT Type([in] long retval);
        [DispId(2)] int Type { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.I4)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)]
            set; }

        // IDL :     HRESULT Location([out, retval] BSTR* retval);
        // IDL :     HRESULT Location([in] BSTR retval);
        [DispId(3)] string Location { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)]
            set; }

        // IDL :      HRESULT AddFile([in] BSTR bsFileName, [out, retval] IDispatch** retval);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBFileDialog2CustomFile AddFile([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
    }

    /// <summary>
    /// For backwards compatibility: Do not touch the interfaces if the Iron FileDialog
    /// is to be consumed by application that use the Iron shell that was released in 221.7x
    /// and still use file dialog functions.
    /// Create new interfaces or crate newer version interfaces if needed.
    /// </summary>
    [ComImport, Guid("76070e31-7d16-4349-9cc1-b02e3e95ef49"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBFileDialogSettings
    {
        /// <summary>
        /// The DispIds here are part of the wire contract with shells built against this interface:
        /// reordering or renumbering members breaks late-bound callers that invoke by id.
        /// </summary>
        [DispId(1)] string DefaultDirectory { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)]
            set; }

        /// <summary>
        /// Marshalled as a BSTR both ways, so the native side owns and frees the string it returns
        /// and the one passed in.
        /// </summary>
        [DispId(2)] string Filter { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)]
            set; }

        /// <summary>
        /// Plain 32-bit integer in both directions; the same DispId is shared by getter and setter,
        /// which is how a dual interface pairs propget and propput.
        /// </summary>
        [DispId(3)] int FilterIndex { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.I4)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)]
            set; }

        /// <summary>
        /// Kept as a raw int rather than an enum so the vtable layout and the values the native
        /// side sends stay exactly as declared; an enum would only be safe if it also mapped to a
        /// 4-byte integer.
        /// </summary>
        [DispId(4)] int Mode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.I4)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)]
            set; }
    }
}
