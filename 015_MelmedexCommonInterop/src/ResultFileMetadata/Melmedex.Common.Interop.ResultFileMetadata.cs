/*
 * Declares two IUnknown-based COM interfaces for reading which results a result file holds.
 * IResultFileMetadata gives a count and lookup by index or by name, and each lookup returns an
 * IResultMetadata. That object exposes the result's name, component count and component names,
 * availability, data type and style, id and a calculated flag. Both are vtable interfaces, so the
 * order of their members sets the slot order and must match the native definition.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.ResultFileMetadata
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IResultFileOperations.getResultFileMetadata returns this interface for a given file path.
    /// Its getter-only property makes the result count read-only from .NET.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("79947591-4e14-4f33-a70d-b5059ebef456")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IResultFileMetadata
    {
        
        int NumResults {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// idx goes straight to the COM method as a 32-bit int, and no range check is made on the
        /// managed side.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IResultMetadata GetResultByIndex([System.Runtime.InteropServices.In()] int idx);
        
        /// <summary>
        /// The name is sent as an in-only BSTR, and the match comes back wrapped as an
        /// IResultMetadata.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IResultMetadata GetResultByName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6c60b4e8-0b95-4b72-ba99-68a08f3c2ab1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IResultMetadata
    {
        
        /// <summary>
        /// A getter-only property in an IUnknown interface still takes a vtable slot, placed where
        /// it is declared.
        /// </summary>
        string Name {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Pairs with GetComponentName in the same way that NumResults pairs with GetResultByIndex:
        /// a count, then lookup by int position.
        /// </summary>
        int NumComponents {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetComponentName([System.Runtime.InteropServices.In()] int idx);
        
        /// <summary>
        /// Available and Calculated are bools with no MarshalAs, so they cross as VARIANT_BOOL.
        /// </summary>
        bool Available {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Enum values cross the interface as their underlying integer. The enum definitions must
        /// therefore stay numerically in step with the native side.
        /// </summary>
        Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataType ResultDataType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        Melmedex.Common.Interop.WBResultReaderPlugIn.WBResultDataStyle ResultDataStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        int ResultDataID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        bool Calculated {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
