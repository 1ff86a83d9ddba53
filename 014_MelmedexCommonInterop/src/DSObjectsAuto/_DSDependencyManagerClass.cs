/*
 * Declares the managed face of a COM class that implements IDSDependencyManager. Through it, code
 * can ask for child, parent and pairwise dependency links between integer keys, obtain an
 * iterator, and read or set an integer model value. Every member is extern with InternalCall, so
 * there is no managed body and the runtime forwards each call to the underlying COM object.
 * Results come back either through a caller-supplied IDSListWrapper or through out parameters,
 * never as return values.
 */
using Melmedex.Common.Interop.idlDSLibrary;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID makes the runtime activate the COM class registered under that
    /// CLSID when the type is constructed. ClassInterfaceType.None means no class interface is
    /// generated, so COM sees only the implemented interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("dd004695-57a9-4bbf-9353-1ead477c86c1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSDependencyManagerClass : IDSDependencyManager
    {
        
        /// <summary>
        /// Returns nothing, so any result has to come back through pList, which is marshaled as a
        /// COM interface pointer and must be created by the caller before the call. Omitting eType
        /// passes kDependencyUnknown, a default that C# compiles into the calling code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getChildren([System.Runtime.InteropServices.In()] int key, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDSListWrapper pList, DSDependencyType eType = DSDependencyType.kDependencyUnknown);
        
        /// <summary>
        /// Same calling pattern as getChildren: the caller supplies the list, and eType falls back
        /// to kDependencyUnknown when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getParents([System.Runtime.InteropServices.In()] int key, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDSListWrapper pList, DSDependencyType eType = DSDependencyType.kDependencyUnknown);
        
        /// <summary>
        /// The dependency type between startNode and endNode reaches the caller only through the
        /// out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getDependency([System.Runtime.InteropServices.In()] int startNode, [System.Runtime.InteropServices.In()] int endNode, [System.Runtime.InteropServices.Out()] out DSDependencyType eType);
        
        /// <summary>
        /// The iterator comes back as an out interface pointer, and the DSDependencyIteratorType
        /// passed in selects which kind is requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getIterator([System.Runtime.InteropServices.In()] DSDependencyIteratorType eType, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IDSDependencyIterator pIter);
        
        /// <summary>
        /// getModel and setModel form a method pair rather than a property, so the value is read
        /// through out pVal instead of a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getModel([System.Runtime.InteropServices.Out()] out int pVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setModel([System.Runtime.InteropServices.In()] int newVal);
        
        /// <summary>
        /// OnNodeAdded, OnNodeRemoved, OnEdgeAdded and OnEdgeRemoved are get-only and return the
        /// COM object as IUnknown, typed here as plain object. Callers must cast the result to the
        /// interface they expect.
        /// </summary>
        public virtual extern object OnNodeAdded
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        public virtual extern object OnNodeRemoved
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        public virtual extern object OnEdgeAdded
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        public virtual extern object OnEdgeRemoved
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// Like every member here, this has no PreserveSig, so a failing HRESULT from the COM
        /// object surfaces as a managed exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void initSetLinkedEnvs([System.Runtime.InteropServices.In()] int newVal);
        
        /// <summary>
        /// Returns void and takes only a key, with no out parameter, so the managed caller gets no
        /// value back from this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getIsValidDependency([System.Runtime.InteropServices.In()] int key);
    }
}
