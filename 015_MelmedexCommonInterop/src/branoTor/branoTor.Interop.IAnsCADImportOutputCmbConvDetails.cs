/*
 * Declares a COM dual interface of five read-write int properties in two groups, three prefixed
 * AngleDef and two prefixed ThicknessDef, plus LocalizePropertyName. A SegType and NumPts pair
 * appears in both groups, named like the nSegType and nNumPts arguments of ConvertSegAs. The
 * DispIds run from 1 to 5 in declaration order, with each get and set pair sharing its id, and
 * every accessor forwards through a runtime callable wrapper.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Interface IAnsCADImportOutputCmbConvDetails
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("dfec4bfe-bb3d-41df-a7ed-3145a9a076ee")]
    public interface IAnsCADImportOutputCmbConvDetails
    {
        
        /// <summary>
        /// Under DispId 1. The AngleDef group has this extra Type member, which has no ThicknessDef
        /// counterpart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int AngleDefType
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A raw int under DispId 2. The interface attaches no enum, so values pass through
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int AngleDefSegType
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A signed int under DispId 3, so zero or negative counts compile and reach the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int AngleDefNumPts
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Under DispId 4, the first of the ThicknessDef pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int ThicknessDefSegType
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A signed int under DispId 5, parallel to AngleDefNumPts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int ThicknessDefNumPts
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Takes and returns BSTR strings under DispId 101, after the five property ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
    }
}

#pragma warning restore CS1591
