namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Represents the runtime class _WBCopyComponentCollClass.<br/>
    /// This class implements the following interface: <see cref="IWBCopyComponentColl"/>.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("f44dc5ae-6377-4015-a3a4-aabf21d39a68")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBCopyComponentCollClass : IWBCopyComponentColl, System.Collections.IEnumerable
    {
        /// <summary>
        /// Represents the property getter Count.<br/>
        /// The return type is "uint".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern uint Count 
        {
            // Count is read from the native collection on every call, so it reflects Add,
            // RemoveComponent, RemoveIndex and Clear made through any reference to the same
            // object. The value is unsigned, so a loop that counts down to zero needs care to
            // avoid wrapping.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Represents the default property getter accepting the given parameters.<br/>
        /// The return type is "IWBCopyComponent".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        public virtual extern IWBCopyComponent this[[global::System.Runtime.InteropServices.In] uint lNum] 
        {
            // DispId 0 makes this the COM default member, which late-bound callers reach without
            // naming it. The index is a uint, so a negative value cannot be passed, and the shown
            // code does not say whether indexing starts at zero or one.
            [global::System.Runtime.InteropServices.DispId(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Represents the interface method GetEnumerator.<br/>
        /// The return type is "System.Collections.IEnumerator".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(-4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Represents the interface method Add.<br/>
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBCopyComponent dNewVal);

        /// <summary>
        /// Represents the interface method RemoveComponent.<br/>
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBCopyComponent piComponent);

        /// <summary>
        /// Represents the interface method Clear.<br/>
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Represents the interface method RemoveIndex.<br/>
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveIndex([global::System.Runtime.InteropServices.In] uint idx);
    }
}
