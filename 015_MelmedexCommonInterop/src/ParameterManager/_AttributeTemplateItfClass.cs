/*
 * Wraps a COM attribute template object whose members take and return entries made of a Types
 * value and a BSTR name. AddAttributeValueType supplies both halves, the two get_ methods read
 * them back by an int index, Count returns an int, and Clear and RemoveAttributeValueType change
 * the entries. Every member is an extern InternalCall forwarded to IAttributeTemplateItf, so the
 * entries live only in the COM object and it alone decides which indexes are valid.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("80544CE6-C663-41FD-B845-E5FFB2656B2C")]
    public class _AttributeTemplateItfClass : IAttributeTemplateItf
    {
        
        /// <summary>
        /// Both arguments are inputs only. The name crosses as a BSTR, and the Types value crosses
        /// as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddAttributeValueType([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.attributetypes.Types t, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
        
        /// <summary>
        /// Reads by the index parameter lIndex0Based. An index the COM object rejects comes back as
        /// a failure HRESULT, which the runtime raises as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.attributetypes.Types get_AttributeValueType([System.Runtime.InteropServices.In()] int lIndex0Based);
        
        /// <summary>
        /// Takes the same index parameter as get_AttributeValueType, so the two calls read the two
        /// halves of one entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_AttributeValueName([System.Runtime.InteropServices.In()] int lIndex0Based);
        
        /// <summary>
        /// The count is fetched from the COM object on each read. It can change after Clear or
        /// RemoveAttributeValueType, so re-read it after either call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int Count {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// After a removal, indexes read earlier may no longer match the same entries, so re-read
        /// Count and look entries up again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAttributeValueType([System.Runtime.InteropServices.In()] int lIndex0Based);
    }
}
