#pragma warning disable 108, 114
namespace Melmedex.Common.Interop.WBRibbonDriver
{
    #pragma warning disable 108, 114
    /// <summary>
    /// The coclass WBObjectMap.
    /// </summary>
    /// <remarks>
    /// COM Component.  User should query for <see cref="IWBObjectMap"/> for operations.
    /// </remarks>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Int16)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("17f2c7a3-4d08-477b-8fd7-dc58e5fc8580")]
    public class _WBObjectMapClass : global::Melmedex.Common.Interop.WBRibbonDriver.IWBObjectMap, global::System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count, like every member here, is virtual and extern, so the COM object computes its
        /// value. No member uses PreserveSig, so a failing HRESULT from the object reaches the
        /// caller as a .NET exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count
        {
            // The accessor repeats dispatch ID 1 and InternalCall because the runtime binds the
            // accessor method, not the property, to the interface slot.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// The name is sent as a BSTR, and a null string goes as a null BSTR. The object is sent as
        /// an IDispatch pointer, and a managed object passed here reaches COM through a
        /// runtime-created wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispObject);
        
        /// <summary>
        /// Clear takes no arguments and returns nothing, so a failure can reach the caller only as
        /// an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Clear();
        
        /// <summary>
        /// get_Item is a plain method rather than an indexer, so C# callers write get_Item(name).
        /// The returned IDispatch pointer arrives typed as object, and a null pointer arrives as
        /// null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_Item([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// Remove takes the same BSTR argument shape as get_Item. What happens for a name that is
        /// not present is up to the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
        
        /// <summary>
        /// Dispatch ID -4 is the standard COM ID for the new-enumerator member. The custom
        /// marshaler turns the IEnumVARIANT the object returns into an IEnumerator, and that is
        /// what backs the class's IEnumerable. The marshaler is loaded by its assembly-qualified
        /// name, so that assembly must resolve at run time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Add2 takes Add's two arguments plus a bool, which COM interop marshals as a VARIANT_BOOL
        /// by default. Add2 is its own dispatch member (6), so a call to Add never passes that
        /// flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void Add2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispObject, [global::System.Runtime.InteropServices.InAttribute()] bool vbCacheDispId);
        
        /// <summary>
        /// get_CacheDispId takes a BSTR name and returns a VARIANT_BOOL converted to bool. The COM
        /// object decides the result for any given name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern bool get_CacheDispId([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName);
    }
}
