namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Represents the runtime class _WBPatternComponentCollClass.<br/>
    /// This class implements the following interface: <see cref="IWBPatternComponentColl"/>.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("2f0952d3-9c59-4746-b185-f6fe682d2004")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBPatternComponentCollClass : IWBPatternComponentColl, System.Collections.IEnumerable
    {
        /// <summary>
        /// Represents the property getter Count.<br/>
        /// The return type is "uint".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern uint Count 
        {
            // This collection holds any IWBPatternComponent, so linear and rectangular patterns
            // can share it. Count covers both kinds.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Represents the default property getter accepting the given parameters.<br/>
        /// The return type is "IWBPatternComponent".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        public virtual extern IWBPatternComponent this[[global::System.Runtime.InteropServices.In] uint lNum] 
        {
            // The indexer returns the common pattern interface. Cast it to
            // IWBLinearPatternComponent or IWBRectangularPatternComponent for type-specific
            // members, or check PatternType first.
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
        public virtual extern void Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBPatternComponent dNewVal);

        /// <summary>
        /// Represents the interface method RemoveComponent.<br/>
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBPatternComponent piComponent);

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
