namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Represents the runtime class _WBMeshManagerClass.<br/>
    /// This class implements the following interface: <see cref="IWBMeshManager"/>.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("e07b5136-3fdb-4e81-b6aa-ded40e450948")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBMeshManagerClass : IWBMeshManager
    {
        /// <summary>
        /// Represents the interface property getter AcmoMeshCount.<br/>
        /// The property type is "int".
        /// </summary>
        public virtual extern int AcmoMeshCount 
        {
            // This count is returned as a signed int, while IDs elsewhere in this class are uint.
            // Convert carefully when comparing the two.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Represents the interface property getter AcmoMeshIds.<br/>
        /// The property type is "Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl".
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl AcmoMeshIds 
        {
            // This returns the mesh IDs as a native uint collection. These are the keys accepted
            // by GetItem and Remove.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Represents the interface method Add.<br/>
        /// The return type is "uint".
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piAsmMesh);

        /// <summary>
        /// Represents the interface method Remove.<br/>
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.In] uint ID);

        /// <summary>
        /// Represents the interface method SaveToFile.<br/>
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName);

        /// <summary>
        /// Represents the interface method LoadFromFile.<br/>
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName);

        /// <summary>
        /// Represents the interface method GetId.<br/>
        /// The return type is "uint".
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetId([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piAsmMesh);

        /// <summary>
        /// Represents the interface method GetItem.<br/>
        /// The return type is "object".
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object GetItem([global::System.Runtime.InteropServices.In] uint ID);

        /// <summary>
        /// Represents the interface method Clear.<br/>
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
