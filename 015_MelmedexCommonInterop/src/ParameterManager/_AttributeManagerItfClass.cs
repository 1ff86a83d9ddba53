/*
 * Lets managed code drive a COM attribute manager through a class with no managed bodies: each
 * extern member marked InternalCall is forwarded by the runtime to the COM object behind
 * IAttributeManagerItf. The default indexer hands back one IAttributeItf, Filter hands back an
 * IAttributeCollectionItf, and Count returns an int, so all state and all range checks live in the
 * COM object.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid makes new create the COM object by its class identifier, and
    /// ClassInterfaceType.None generates no class interface, so callers reach the members through
    /// IAttributeManagerItf.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("26830013-2546-47E5-916C-58E4A9491869")]
    public class _AttributeManagerItfClass : IAttributeManagerItf
    {
        
        /// <summary>
        /// DispId 0 is the dispatch default member, so late-bound callers reach this indexer
        /// without naming it. The key travels as a VARIANT, and how it is read is decided by the
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IAttributeItf this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vt_Idx0BasedOrID] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The search text is passed as a BSTR, and vbInverse as a COM boolean. The returned
        /// interface pointer is wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IAttributeCollectionItf Filter([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.filterflags.FilterFlags flags, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSearchString, [System.Runtime.InteropServices.In()] bool vbInverse);
        
        /// <summary>
        /// Each read is a fresh COM call, so cache the result in tight loops instead of reading it
        /// per iteration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int Count {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
