/*
 * Declares a COM dual interface pairing an int MeshSize that managed code can read and write with
 * a double MaxMeshSizeDeviation that it can only read, plus LocalizePropertyName. Each member
 * forwards through a runtime callable wrapper, by vtable slot when early-bound or by its DispId
 * when late-bound.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Interface IAnsBladeDesignAdvPropDetails
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("6b624083-4a5f-4a91-863b-79cdf75c0120")]
    public interface IAnsBladeDesignAdvPropDetails
    {
        
        /// <summary>
        /// Get and set share DispId 1. The value is a 32-bit int, so a fractional size cannot be
        /// passed, and nothing in the declaration rejects zero or negative values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int MeshSize
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Get-only: this interface offers no way to write it, and the value comes back as a
        /// double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double MaxMeshSizeDeviation
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Uses DispId 101, which leaves a gap after the 1 and 2 of the properties. The string goes
        /// in and comes back as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
    }
}

#pragma warning restore CS1591
