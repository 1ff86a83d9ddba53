/*
 * Declares a COM dual interface of two read-write int properties, LEEndType and
 * EllipticalRatioType, and two read-write double properties, LERatioAtHub and LERatioAtShroud,
 * plus LocalizePropertyName. The property DispIds run from 1 to 4 in declaration order, and each
 * get and set pair shares its id. Every accessor forwards through a runtime callable wrapper with
 * no range declared.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Interface IAnsCADImportLEDetails
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("3af68fcc-ec38-4952-a5a6-61f8cd83b03c")]
    public interface IAnsCADImportLEDetails
    {
        
        /// <summary>
        /// A raw int under DispId 1 with no enum attached, so any int value passes through
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int LEEndType
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A raw int under DispId 2 with the same layout as LEEndType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int EllipticalRatioType
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A double get and set under DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double LERatioAtHub
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A double under DispId 4, declared right after LERatioAtHub. Their vtable slots are
        /// adjacent, so swapping the two declarations would swap what early-bound callers read and
        /// write.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double LERatioAtShroud
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Takes and returns BSTR strings under DispId 101.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
    }
}

#pragma warning restore CS1591
