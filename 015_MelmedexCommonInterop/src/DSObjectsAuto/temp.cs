/*
 * Declares two IUnknown-based COM interfaces for a dependency graph that is addressed by int keys
 * and node numbers. IDSDependencyManager writes the children or parents of a key into a list the
 * caller supplies, reports the dependency type between two nodes and hands out an iterator. It
 * also gets and sets an int model and exposes four event sources as raw IUnknown objects.
 * IDSDependencyNodeEventArgs returns a single int node. Neither interface declares DispIds, so
 * only the vtable order of members matters, and since every method returns void, a failing HRESULT
 * appears as a COMException.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4f7ab24e-a07b-4c50-a70f-6619cd1ae671")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDependencyManager {
        
        /// <summary>
        /// pList is neither out nor ref, so the caller must create and pass the list object, and
        /// the callee cannot hand back a different one. A call that omits eType passes
        /// kDependencyUnknown, a default that C# compiles into each call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getChildren([System.Runtime.InteropServices.InAttribute()] int key, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pList, Melmedex.Common.Interop.DSObjectsAuto.DSDependencyType eType = Melmedex.Common.Interop.DSObjectsAuto.DSDependencyType.kDependencyUnknown);
        
        /// <summary>
        /// getParents has the same shape as getChildren, taking a list supplied by the caller and
        /// the same default type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getParents([System.Runtime.InteropServices.InAttribute()] int key, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pList, Melmedex.Common.Interop.DSObjectsAuto.DSDependencyType eType = Melmedex.Common.Interop.DSObjectsAuto.DSDependencyType.kDependencyUnknown);
        
        /// <summary>
        /// The dependency type between startNode and endNode comes back through the out parameter
        /// rather than a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getDependency([System.Runtime.InteropServices.InAttribute()] int startNode, [System.Runtime.InteropServices.InAttribute()] int endNode, out Melmedex.Common.Interop.DSObjectsAuto.DSDependencyType eType);
        
        /// <summary>
        /// pIter is an out interface pointer, so the manager creates the iterator and the caller
        /// receives it, with eType choosing the DSDependencyIteratorType to use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getIterator([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectsAuto.DSDependencyIteratorType eType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.DSObjectsAuto.IDSDependencyIterator pIter);
        
        /// <summary>
        /// getModel and setModel are a get/set pair on an int, written as two methods instead of a
        /// property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getModel(out int pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setModel([System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// OnNodeAdded, OnNodeRemoved, OnEdgeAdded and OnEdgeRemoved return bare IUnknown pointers
        /// as object, so a caller must cast each one to the interface it expects. The cast makes
        /// the runtime call QueryInterface, and it throws InvalidCastException if the object does
        /// not support that interface.
        /// </summary>
        object OnNodeAdded {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        object OnNodeRemoved {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        object OnEdgeAdded {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        object OnEdgeRemoved {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// Takes one int in, and nothing comes back apart from an exception on failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void initSetLinkedEnvs([System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// Takes a key and returns nothing, so a caller can observe only whether the call throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getIsValidDependency([System.Runtime.InteropServices.InAttribute()] int key);
    }

    /// <summary>
    /// IDSDependencyNodeEventArgs hands back one int through an out parameter, the same type as the
    /// keys that IDSDependencyManager takes.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3601be28-6bbe-49f3-8eab-aeecd7e1f94d")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDependencyNodeEventArgs {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getNode(out int pVal);
    }
}
