/*
 * Declares a COM dual interface, identified by its Guid IID, whose only member is a read-only Name
 * string reached through a runtime callable wrapper under DispId 1.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Interface IAnsBMUserDefSkItem
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("c52d4acd-f21f-47d8-8bd3-50865abd4dee")]
    public interface IAnsBMUserDefSkItem
    {
        
        /// <summary>
        /// Only a getter is declared, so managed code cannot assign Name through this interface.
        /// The BSTR from the server becomes a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}

#pragma warning restore CS1591
