/*
 * Declares the managed view of a COM class that answers dependency queries between integer-keyed
 * nodes: child and parent lookups, the dependency kind between two nodes, iterators, a model value
 * and four notification sources. Every member is extern and marked InternalCall, so no managed
 * body runs and the runtime forwards each call to the underlying COM object. Results come back
 * either in a list the caller supplies or through out parameters.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with the GUID means that constructing this class creates the COM object with that
    /// class ID, and ClassInterfaceType value 0 (None) stops the runtime from generating a class
    /// interface, leaving IDSDependencyManager as the contract.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.GuidAttribute("dd004695-57a9-4bbf-9353-1ead477c86c1")]
    public class _DSDependencyManagerClass : IDSDependencyManager {
        
        /// <summary>
        /// Results are written into pList, which the caller must create and pass in; omitting eType
        /// sends kDependencyUnknown to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getChildren(
                    [In()] int key, 
                    [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pList, 
                    DSDependencyType eType = DSDependencyType.kDependencyUnknown) ;
        
        /// <summary>
        /// Mirrors getChildren with the same key, list and default-type arguments, asking for
        /// parents instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getParents(
                    [In()] int key, 
                    [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pList, 
                    DSDependencyType eType = DSDependencyType.kDependencyUnknown) ;
        
        /// <summary>
        /// The dependency kind between startNode and endNode comes back only through eType; the
        /// call itself returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getDependency(
                    [In()] int startNode, 
                    [In()] int endNode, 
                    out DSDependencyType eType) ;
        
        /// <summary>
        /// The requested iterator is marshalled back as a COM interface through the out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getIterator(
                    [In()] DSDependencyIteratorType eType, 
                    [Out()] [MarshalAs(UnmanagedType.Interface)] out IDSDependencyIterator pIter) ;
        
        /// <summary>
        /// The model is exchanged as a plain int here and in setModel, not as an object reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getModel(out int pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setModel([In()] int newVal);
        
        /// <summary>
        /// Each event getter returns a raw IUnknown as object, so callers must cast it to a
        /// concrete interface before use.
        /// </summary>
        public virtual extern object OnNodeAdded {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        public virtual extern object OnNodeRemoved {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        public virtual extern object OnEdgeAdded {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        public virtual extern object OnEdgeRemoved {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void initSetLinkedEnvs([In()] int newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getIsValidDependency([In()] int key);
    }
}
