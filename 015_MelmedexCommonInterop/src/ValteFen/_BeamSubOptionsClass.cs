/*
 * Declares a COM-imported collection of beam sub-options implementing IBeamSubOptions and
 * ITemplatedCollection. It offers a uint Count, unsigned-index access, LastItem, and Add, Insert,
 * Remove and Clear, all forwarded to the COM object. It has the same shape as the sections
 * collection, minus Library and MatchItem.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// `new` creates the registered COM object, used through either of the two interfaces.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("734240C1-ACA0-467b-8954-E5A9741688FD")]
    public class _BeamSubOptionsClass : IBeamSubOptions, ITemplatedCollection
    {
        [DispIdAttribute(1)]
        public virtual extern uint Count
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
        }
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Items are fetched by calling get_Item with a uint index rather than through an indexer.
        /// </summary>
        [DispIdAttribute(3)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern IBeamSubOption get_Item(uint Index);
        
        [DispIdAttribute(4)]
        public virtual extern IBeamSubOption LastItem
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Add and Remove take their argument without an In attribute but still pass it as an
        /// interface pointer.
        /// </summary>
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAsAttribute(UnmanagedType.Interface)] IBeamSubOption newVal);
        
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAsAttribute(UnmanagedType.Interface)] IBeamSubOption newVal);
        
        /// <summary>
        /// The insert position is unsigned, so callers holding an int index must cast it.
        /// </summary>
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([InAttribute()] uint index, [MarshalAsAttribute(UnmanagedType.Interface)] IBeamSubOption pVal);
    }
}
