namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents the proxy object for the input data for creating a new <see cref="IModelPropertyCOM"/> object.
    /// </summary>
    [ComImport]
    [Guid("1920711a-5d01-4b1a-b1a7-ec97ca0b8a41")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelPropertyDataCOM
    {
        /// <summary>
        /// The name of the <see cref="IModelPropertyDataCOM"/>.
        /// </summary>
        string Name
        {
            // The getter is declared before the setter because each accessor takes its own vtable
            // slot in declaration order. The string crosses as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // The setter must stay directly after the getter to keep the slot order. The BSTR is
            // copied for the call and the managed string is left unchanged.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The value of the <see cref="IModelPropertyDataCOM"/>.
        /// </summary>
        object Value
        {
            // The value crosses as a VARIANT, so only types that marshal to a VARIANT can be
            // stored. A null reference marshals as an empty VARIANT.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // Keep this setter immediately after the Value getter. Moving it shifts every later
            // slot in the vtable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
