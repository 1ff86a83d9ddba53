#pragma warning disable CS1591

namespace Melmedex.Common.Interop.VelmeLia
{
    
    
    /// <summary>
    /// The coclass _AnsMeshControlCollClass.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8D1877BC-F493-48F4-9236-82CC461489BC")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    public class _AnsMeshControlCollClass : IAnsMeshControlColl
    {
        
        /// <summary>
        /// Returns the current number of IAnsMeshControl in the collection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count
        {
            // The DispId on the accessor must match the one on the property, because late-bound
            // callers reach the getter by this number rather than by name.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Get the IAnsMeshControl item from the collection with the given 1-based index
        /// </summary>
        /// <param name="lNum">Index of item to retrieve</param>
        /// <returns>Returns IAnsMeshControl</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsMeshControl get_Item([System.Runtime.InteropServices.InAttribute()] int lNum);
        
        /// <summary>
        /// Adds a IAnsMeshControl object to the collection, if not already contained.
        /// </summary>
        /// <param name="piControl">IAnsMeshControl to be added</param>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsMeshControl piControl);
        
        /// <summary>
        /// Removes a IAnsMeshControl object to the collection.
        /// </summary>
        /// <param name="piControl">IAnsMeshControl to be removed</param>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsMeshControl piControl);
        
        /// <summary>
        /// Clears the collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Saves the collection to an XML file
        /// </summary>
        /// <param name="bstrFileName">Full path name to XML file</param>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveToXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);
        
        /// <summary>
        /// Loads the collection from an XML file
        /// </summary>
        /// <param name="bstrFileName">Full path name to XML file</param>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromXML([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);
        
        /// <summary>
        /// --- Persistence
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Save();
        
        /// <summary>
        /// Both flags come from the stream header. Reading is expected to swap byte order when the
        /// file's endianness differs from the host's. Each byte is read as a flag, so callers pass
        /// zero or nonzero.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Resume([System.Runtime.InteropServices.InAttribute()] byte cReadLittleEndian, [System.Runtime.InteropServices.InAttribute()] byte cHostLittleEndian);
        
        /// <summary>
        /// --- Copy Members
        /// </summary>
        /// <param name="piColl">Deep copy source collectino</param>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsMeshControlColl piColl);
        
        /// <summary>
        /// Shallow copy members from <paramref name="piColl"/>
        /// </summary>
        /// <param name="piColl">Shallow copy source collection</param>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShallowCopy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsMeshControlColl piColl);
        
        /// <summary>
        /// --- Specialized functionality
        /// </summary>
        /// <param name="piColl">Collection to compare</param>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.VelmeLia._eControlCollCompare Compare([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsMeshControlColl piColl);
        
        /// <summary>
        /// Returns number of elements containing given control
        /// </summary>
        /// <param name="piControl">Mesh control to check</param>
        /// <returns>Number of elements containing given control</returns>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAnsMeshControl piControl);
        
        /// <summary>
        /// Returns count of elements with unit system dependence
        /// </summary>
        /// <returns>Count of elements with unit system dependence</returns>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ContainsUnitSystemDependence();
        
        /// <summary>
        /// The out parameter is a raw pointer, so the marshaler copies nothing back. The caller has
        /// to supply valid native memory and read the checksums from it directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GenerateChecksums([System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppulChecksum);

        /// <summary>
        /// The returned control is a new object and is not placed in the collection here. Call Add
        /// if it should be counted by Count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsMeshControl CreateNewControl();

        /// <summary>
        /// The flag is passed as an int in the COM boolean style, so zero means false and any other
        /// value means true. It applies to the controls in the collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPersistentFlags([System.Runtime.InteropServices.InAttribute()] int bPersistent);
        
        /// <summary>
        /// Returns the current number of enabled IAnsMeshControl in the collection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int EnabledCount
        {
            // This count covers enabled controls only, so it can be lower than Count. Use it as
            // the bound for get_EnabledItem, not for get_Item.
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The index runs over enabled controls only, so position n here is generally not the same
        /// control as get_Item(n). Keep the bound within EnabledCount.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsMeshControl get_EnabledItem([System.Runtime.InteropServices.InAttribute()] int lNum);
        
        /// <summary>
        /// Saves (serializes) the object to the stream
        /// </summary>
        /// <param name="piStream">Stream to save to</param>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
        
        /// <summary>
        /// Loads (de-serializes) the object from the stream
        /// </summary>
        /// <param name="piStream">Stream to load from</param>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Resume2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
    }
}
