/*
 * Declares a COM dual interface that exposes a write-only FilePath, an AddFeatureByName method and
 * a WriteFile method, all forwarded through a runtime callable wrapper under DispIds 101, 102 and
 * 110.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Interface IAnsBladeNDFWriterExecution
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("f43d7a53-01a0-4b34-8199-d18078f28d11")]
    public interface IAnsBladeNDFWriterExecution
    {
        
        /// <summary>
        /// Set-only: managed code can assign the path but cannot read it back through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        string FilePath
        {
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Each call passes one name as a BSTR and returns nothing. A name the server refuses would
        /// surface only as an exception from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddFeatureByName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFeaName);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Whatever it writes comes from state the COM
        /// object already holds, and a failure arrives as a thrown exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WriteFile();
    }
}

#pragma warning restore CS1591
