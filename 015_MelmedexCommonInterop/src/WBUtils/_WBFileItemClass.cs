/*
 * Wraps a COM file-item object that is set up from a full path and exposes name and path forms,
 * keyed attributes held as VARIANTs, a path comparison and a stamp call. Most getters return their
 * strings through out BSTR parameters rather than return values. No member carries a dispatch id,
 * so all are bound through the IWBFileItem interface. A failing HRESULT from any call is raised as
 * an exception.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("1f1884bd-4f0d-40a8-85ea-8004d8f4230c")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _WBFileItemClass : global::Melmedex.Common.Interop.WBUtils.IWBFileItem
    {
        
        /// <summary>
        /// The name comes back through an out BSTR that the marshaler turns into a managed string;
        /// a null BSTR leaves the out string null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Name([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbsFileName);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FullPath([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbsFullPath);
        
        /// <summary>
        /// Attribute returns the VARIANT stored under the key, converted by its VARIANT type;
        /// VT_EMPTY arrives as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object Attribute([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsKey);
        
        /// <summary>
        /// The attribute value is sent as a VARIANT built from vAttrib's runtime type, and null
        /// sends VT_EMPTY.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddAttribute([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsKey, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vAttrib);
        
        /// <summary>
        /// The comparison result crosses as a boolean; a false return is distinct from a failing
        /// HRESULT, which throws.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CompareToPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOtherName);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FullFolder([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbsFullFolder);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RelativePath([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbsRelativePath);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AbsoluteFolder([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbsAbsoluteFolder);
        
        /// <summary>
        /// Takes the path as a BSTR that exists only for the call, so the item must copy whatever
        /// it keeps.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void initByFullPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFullPath);
        
        /// <summary>
        /// recordStamp takes and returns nothing, so it acts only on state already held by the
        /// item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void recordStamp();
    }
}
