/*
 * Wraps a COM component that reads, writes and deletes values by string name and has a separate
 * save call. Values travel as VARIANTs, so any .NET object the marshaler can convert may be
 * passed. RegSave takes no arguments and acts on state held inside the instance.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("6ce0d7e5-f807-4a9e-b293-a2b8abd73568")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _WBAnsRegHelperClass : global::Melmedex.Common.Interop.WBUtils.IWBAnsRegHelper
    {
        
        /// <summary>
        /// The VARIANT result is converted by its VARIANT type, so the caller must check the
        /// returned object's type before casting; VT_EMPTY arrives as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object RegRead([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Value and Type are both VARIANTs built from their runtime types; passing null for either
        /// sends VT_EMPTY, and an int goes as VT_I4.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void RegWrite([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void RegDelete([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// RegSave passes nothing, so anything it writes comes from state the instance already
        /// holds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void RegSave();
    }
}
