/*
 * Declares a COM dual interface of three read-write int counts, NumPtAlongBlade, NumPtForLE and
 * NumPtForTE, plus LocalizePropertyName. The property DispIds run from 1 to 3 in declaration
 * order, each get and set pair shares its id, and LocalizePropertyName takes 101. Every accessor
 * forwards through a runtime callable wrapper.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Interface IAnsBladeGeomAdvPropDetails
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("759229cf-2db1-4a67-bc7e-c22812dfeafc")]
    public interface IAnsBladeGeomAdvPropDetails
    {
        
        /// <summary>
        /// Get and set share DispId 1. The value is a signed int, so zero or negative counts
        /// compile and reach the server unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int NumPtAlongBlade
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Same shape as NumPtAlongBlade under DispId 2. Setting one count through this interface
        /// passes no value for the others.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int NumPtForLE
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Under DispId 3. It sits in the vtable slot after NumPtForLE's accessors, so reordering
        /// these properties would shift the slots that early-bound callers use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int NumPtForTE
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Takes a BSTR name and returns a BSTR, both marshaled to and from managed strings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
    }
}

#pragma warning restore CS1591
