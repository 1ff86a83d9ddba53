/*
 * Declares a COM-imported collection of beam sections that implements both IBeamSections and
 * ITemplatedCollection, forwarding every member to the underlying COM object. Items are counted
 * with a uint and read by unsigned index, at the end, or by matching against a given section. Add,
 * Insert, Remove and Clear change the contents, and Library is readable and settable.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creating this class with `new` creates the COM object registered under the GUID. Because
    /// there is no class interface, members are reached through IBeamSections or
    /// ITemplatedCollection.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("7CE8CCB5-6D46-41e4-AF69-D45A09B00310")]
    public class _BeamSectionsClass : IBeamSections, ITemplatedCollection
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
        /// There is no C# indexer, so items are fetched by calling get_Item with a uint. A loop
        /// should use a uint counter compared against Count, since an int counter needs a cast on
        /// every call.
        /// </summary>
        [DispIdAttribute(3)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern IBeamSection get_Item(uint Index);
        
        [DispIdAttribute(4)]
        public virtual extern IBeamSection LastItem
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Unlike most parameters in these classes, newVal has no In attribute. It is still
        /// marshaled as an interface pointer.
        /// </summary>
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAsAttribute(UnmanagedType.Interface)] IBeamSection newVal);
        
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAsAttribute(UnmanagedType.Interface)] IBeamSection newVal);
        
        [DispIdAttribute(7)]
        public virtual extern ILibrary Library
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// vbMatchName is a bool, so it crosses to COM as a VARIANT_BOOL. The matching rule itself
        /// is decided by the COM object, not by managed code.
        /// </summary>
        [DispIdAttribute(8)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern IBeamSection MatchItem([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IBeamSection pIBeamSection, [InAttribute()] bool vbMatchName);
        
        /// <summary>
        /// The position is an unsigned integer, so a negative index cannot be expressed and must be
        /// cast or rejected by the caller.
        /// </summary>
        [DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([InAttribute()] uint index, [MarshalAsAttribute(UnmanagedType.Interface)] IBeamSection pVal);
    }
}
