/*
 * Declares a dual COM interface for an element with a read-only Index, a read-only NumNodes count
 * and get_NodeIndex, which takes an int and returns an int; every call is forwarded to the COM
 * object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("ed8ef51b-c151-44dd-9e0a-81c8e0b0b921")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSElementAuto {
        
        /// <summary>
        /// Unlike most parameters in these interfaces, index carries no In attribute, but a
        /// by-value int is passed in only anyway. The COM object decides whether it counts from 0
        /// or 1 and how it relates to NumNodes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_NodeIndex(int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int NumNodes {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Index {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
    }
}
