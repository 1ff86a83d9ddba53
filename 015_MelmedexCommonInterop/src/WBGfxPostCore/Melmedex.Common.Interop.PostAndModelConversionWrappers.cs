/*
 * Wraps COM coclasses from several interop namespaces in managed classes, and adds extension
 * methods that turn COM collections, enumerators and mesh getters into .NET sequences and arrays.
 * Each wrapper pairs a fixed Guid with a static constructor that registers a creation callback
 * through ExtensibleClassFactory. When the wrapper is constructed, the runtime calls that
 * callback, which gets the underlying object from
 * Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance by passing the wrapper's own Type. The
 * wrappers share no state, and each registers once, before its first instance exists.
 * ModelConversionCOMExtensions walks 1-based indexed collections and Reset/Next/Current
 * enumerators lazily, and copies mesh faces and edges out of unmanaged memory through a
 * pointer-sized CoTaskMem block that is freed in a finally clause.
 */
namespace Melmedex.Common.Interop.WBGfxPostCore
{
    #region Associated Coclasses
    
    #region PostAssyResult
    
    /// <summary>
    /// GuidAttribute fixes the value Type.GUID returns for PostAssyResult. Every wrapper in this
    /// file carries a different one, and the creation callback below receives the Type rather than
    /// this string.
    /// </summary>
    [System.Runtime.InteropServices.Guid("2a2823aa-6339-4522-a259-2747fc4a2484")]
    public class PostAssyResult : _PostAssyResultClass
    {
        /// <summary>
        /// The runtime runs this static constructor once, before the first PostAssyResult is
        /// constructed. ExtensibleClassFactory expects the registration to happen in the class
        /// constructor, so the callback is in place before any instance needs its underlying
        /// object.
        /// </summary>
        static PostAssyResult()
        {
            // Registration applies to PostAssyResult only. That is why each wrapper below repeats
            // this block with its own delegate instead of sharing one.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this while a PostAssyResult is being constructed, and takes the
        /// returned IntPtr as the IUnknown of the unmanaged object that backs the new wrapper.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Creation goes to AnsCoCreateInstance with this class's own Type and IntPtr.Zero.
            // Every copy of this line names its enclosing class, so a new wrapper built from this
            // block must update the typeof together with the class name and Guid.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBGfxPostCore.PostAssyResult), System.IntPtr.Zero);
        }
        
        /// <summary>
        /// The body stays empty because constructing the object first triggers the static
        /// constructor and then the registered callback, and together they supply the underlying
        /// object.
        /// </summary>
        public PostAssyResult() {}
    }
    #endregion
    
    #region PostPartResult
    
    /// <summary>
    /// PostPartResult follows the PostAssyResult pattern unchanged except for its Guid and the Type
    /// handed to the factory.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9a39c43b-834b-4821-a191-dfa89ac899e9")]
    public class PostPartResult : _PostPartResultClass
    {
        static PostPartResult()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Returns whatever AnsCoCreateInstance produces for typeof(PostPartResult) directly to the
        /// runtime, with no checks or conversion in between.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBGfxPostCore.PostPartResult), System.IntPtr.Zero);
        }
        
        public PostPartResult() {}
    }
    #endregion
    
    #region PostPartMesh
    
    /// <summary>
    /// PostPartMesh has the same registration-and-callback structure, with its own identity.
    /// </summary>
    [System.Runtime.InteropServices.Guid("e59e6985-fc97-4f26-bc5e-e6cdc1c4bb36")]
    public class PostPartMesh : _PostPartMeshClass
    {
        static PostPartMesh()
        {
            // Registered the first time a PostPartMesh is constructed, independently of when the
            // other wrappers in this namespace register theirs.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBGfxPostCore.PostPartMesh), System.IntPtr.Zero);
        }
        
        public PostPartMesh() {}
    }
    #endregion
    
    #region PostNodalResult
    
    /// <summary>
    /// PostNodalResult is another wrapper of the same shape, with its own Guid.
    /// </summary>
    [System.Runtime.InteropServices.Guid("c31fcd44-06c8-4a72-9749-3e8a95e2ff1a")]
    public class PostNodalResult : _PostNodalResultClass
    {
        static PostNodalResult()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The Type passed here is PostNodalResult itself, matching the enclosing class as each
            // callback in this file does.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBGfxPostCore.PostNodalResult), System.IntPtr.Zero);
        }
        
        public PostNodalResult() {}
    }
    #endregion
    
    #region PostAssyResultSet
    
    /// <summary>
    /// PostAssyResultSet repeats the pattern; its callback is registered separately from the one
    /// for PostAssyResult.
    /// </summary>
    [System.Runtime.InteropServices.Guid("0a4e2af6-7a67-4579-bb4a-622dcc4248d0")]
    public class PostAssyResultSet : _PostAssyResultSetClass
    {
        static PostAssyResultSet()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Only the static constructor of PostAssyResultSet hands this private method to the
        /// runtime, and nothing else in the class calls it.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBGfxPostCore.PostAssyResultSet), System.IntPtr.Zero);
        }
        
        public PostAssyResultSet() {}
    }
    #endregion
    
    #region PostPreferences
    
    /// <summary>
    /// PostPreferences uses the same creation path, through the shared MiniCom factory.
    /// </summary>
    [System.Runtime.InteropServices.Guid("a7974633-e4e9-44b5-91e7-28ecd748ef24")]
    public class PostPreferences : _PostPreferencesClass
    {
        static PostPreferences()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Creation of PostPreferences depends entirely on this factory call, because the
            // public constructor below adds no logic of its own.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBGfxPostCore.PostPreferences), System.IntPtr.Zero);
        }
        
        public PostPreferences() {}
    }
    #endregion
    
    #region PostDataStore
    
    /// <summary>
    /// PostDataStore is the last wrapper in this namespace, and it is built the same way.
    /// </summary>
    [System.Runtime.InteropServices.Guid("987dbab3-0e50-4002-8d86-03fa9099f5b4")]
    public class PostDataStore : _PostDataStoreClass
    {
        static PostDataStore()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Requests the object for typeof(PostDataStore) with IntPtr.Zero as the second
            // argument, as the other callbacks do.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.WBGfxPostCore.PostDataStore), System.IntPtr.Zero);
        }
        
        public PostDataStore() {}
    }
    #endregion
    #endregion
}

namespace Melmedex.Common.Interop.DSPostMeshAttributes
{
    #region Associated Coclasses
    
    #region PostMeshAttributes
    
    /// <summary>
    /// PostMeshAttributes opens a second namespace but keeps the identical wrapper pattern with a
    /// distinct Guid.
    /// </summary>
    [System.Runtime.InteropServices.Guid("2307c048-3d27-43d5-8a70-d73400b7ff23")]
    public class PostMeshAttributes : _PostMeshAttributesClass
    {
        static PostMeshAttributes()
        {
            // The static constructor of PostMeshAttributes performs this registration once, before
            // its first instance.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSPostMeshAttributes.PostMeshAttributes), System.IntPtr.Zero);
        }
        
        public PostMeshAttributes() {}
    }
    #endregion
    
    #region PostMeshIDs
    
    /// <summary>
    /// PostMeshIDs is a wrapper of the same shape in this namespace.
    /// </summary>
    [System.Runtime.InteropServices.Guid("73c99c1d-28b9-41ea-833c-83e2f68e2ba1")]
    public class PostMeshIDs : _PostMeshIDsClass
    {
        static PostMeshIDs()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The Type given here is PostMeshIDs, fully qualified with the DSPostMeshAttributes
            // namespace.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSPostMeshAttributes.PostMeshIDs), System.IntPtr.Zero);
        }
        
        public PostMeshIDs() {}
    }
    #endregion
    #endregion
}

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    #region Associated Coclasses
    
    #region AbaqusAddin
    
    /// <summary>
    /// AbaqusAddin starts the solver add-in group of wrappers, each built the same way as
    /// PostAssyResult.
    /// </summary>
    [System.Runtime.InteropServices.Guid("67147bf8-835d-4c6b-a617-0b4b72becdbc")]
    public class AbaqusAddin : _AbaqusAddinClass
    {
        static AbaqusAddin()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // The fully qualified typeof keeps the Type unambiguous if same-named classes exist in
            // other namespaces.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AbaqusSolverAddin.AbaqusAddin), System.IntPtr.Zero);
        }
        
        public AbaqusAddin() {}
    }
    #endregion
    
    #region AbaqusSolverProxy
    
    /// <summary>
    /// AbaqusSolverProxy is the same wrapper pattern with its own Guid.
    /// </summary>
    [System.Runtime.InteropServices.Guid("f7b1edde-c83b-426c-b527-7a53190aa648")]
    public class AbaqusSolverProxy : _AbaqusSolverProxyClass
    {
        static AbaqusSolverProxy()
        {
            // This registration is bound to AbaqusSolverProxy and takes effect the first time one
            // is constructed.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AbaqusSolverAddin.AbaqusSolverProxy), System.IntPtr.Zero);
        }
        
        public AbaqusSolverProxy() {}
    }
    #endregion
    
    #region DSAbaqusSolver
    
    /// <summary>
    /// DSAbaqusSolver is another wrapper whose construction runs through the registered callback.
    /// </summary>
    [System.Runtime.InteropServices.Guid("21c56115-e3e6-4263-ac53-91eda018ff4c")]
    public class DSAbaqusSolver : _DSAbaqusSolverClass
    {
        static DSAbaqusSolver()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Asks the factory for the DSAbaqusSolver object and returns the pointer unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AbaqusSolverAddin.DSAbaqusSolver), System.IntPtr.Zero);
        }
        
        public DSAbaqusSolver() {}
    }
    #endregion
    
    #region AbaqusAnalysisSettings
    
    /// <summary>
    /// AbaqusAnalysisSettings closes the solver add-in group and keeps the same structure.
    /// </summary>
    [System.Runtime.InteropServices.Guid("4612aa7e-a163-4241-90a4-b7781212b772")]
    public class AbaqusAnalysisSettings : _AbaqusAnalysisSettingsClass
    {
        static AbaqusAnalysisSettings()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AbaqusSolverAddin.AbaqusAnalysisSettings), System.IntPtr.Zero);
        }
        
        /// <summary>
        /// Constructing an AbaqusAnalysisSettings needs no arguments, because the callback supplies
        /// the underlying object.
        /// </summary>
        public AbaqusAnalysisSettings() {}
    }
    #endregion
    #endregion
}

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    #region Associated Coclasses
    
    #region ExternalFileImport
    
    /// <summary>
    /// ExternalFileImport starts the import add-in group; its Guid differs from every other wrapper
    /// here.
    /// </summary>
    [System.Runtime.InteropServices.Guid("7ff477b6-15c4-4c32-abd3-0f388486b0f6")]
    public class ExternalFileImport : _ExternalFileImportClass
    {
        static ExternalFileImport()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Creation is handed to AnsCoCreateInstance with typeof(ExternalFileImport).
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ExternalFileImportAddin.ExternalFileImport), System.IntPtr.Zero);
        }
        
        public ExternalFileImport() {}
    }
    #endregion
    
    #region ExternalFileImportMetaData
    
    /// <summary>
    /// ExternalFileImportMetaData follows the same registration pattern.
    /// </summary>
    [System.Runtime.InteropServices.Guid("869a7970-609f-48b7-8009-33e620c035f5")]
    public class ExternalFileImportMetaData : _ExternalFileImportMetaDataClass
    {
        static ExternalFileImportMetaData()
        {
            // Registered once per type in its static constructor, like the other wrappers.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ExternalFileImportAddin.ExternalFileImportMetaData), System.IntPtr.Zero);
        }
        
        public ExternalFileImportMetaData() {}
    }
    #endregion
    
    #region ExternalFileImportProxy
    
    /// <summary>
    /// ExternalFileImportProxy is a wrapper of the same shape.
    /// </summary>
    [System.Runtime.InteropServices.Guid("a162521d-cda5-412b-822b-a93ccb91809a")]
    public class ExternalFileImportProxy : _ExternalFileImportProxyClass
    {
        static ExternalFileImportProxy()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns the factory's pointer for typeof(ExternalFileImportProxy).
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ExternalFileImportAddin.ExternalFileImportProxy), System.IntPtr.Zero);
        }
        
        public ExternalFileImportProxy() {}
    }
    #endregion
    
    #region ExternalFileImportCapability
    
    /// <summary>
    /// ExternalFileImportCapability is the last wrapper in the import group.
    /// </summary>
    [System.Runtime.InteropServices.Guid("c4bc03d0-bee0-4a19-8841-03a3037a8aa0")]
    public class ExternalFileImportCapability : _ExternalFileImportCapabilityClass
    {
        static ExternalFileImportCapability()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes ExternalFileImportCapability's own Type, so this callback matches its
            // enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ExternalFileImportAddin.ExternalFileImportCapability), System.IntPtr.Zero);
        }
        
        public ExternalFileImportCapability() {}
    }
    #endregion
    #endregion
}

namespace Melmedex.Common.Interop.DSFieldInterpolation
{
    #region Associated Coclasses
    
    #region DSFieldInterpolationManager
    
    /// <summary>
    /// DSFieldInterpolationManager is the only wrapper in its namespace, and it uses the same
    /// creation callback approach.
    /// </summary>
    [System.Runtime.InteropServices.Guid("8c998f2a-3528-45e8-8192-689f5f39f1fd")]
    public class DSFieldInterpolationManager : _DSFieldInterpolationManagerClass
    {
        static DSFieldInterpolationManager()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Creates the DSFieldInterpolationManager object through the shared MiniCom factory.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.DSFieldInterpolation.DSFieldInterpolationManager), System.IntPtr.Zero);
        }
        
        public DSFieldInterpolationManager() {}
    }
    #endregion
    #endregion
}

namespace Melmedex.Common.Interop.ModelConversion
{
    // Some usefull extension methods for some COM Interop objects.
    public static class ModelConversionCOMExtensions
    {
        /// <summary>
        /// Turns the 1-based Count/get_Item collection into a lazy sequence, so nothing is read
        /// until enumeration starts. A null coll therefore throws NullReferenceException at the
        /// first MoveNext, not at this call. With Count 3 the sequence yields get_Item(1),
        /// get_Item(2) and get_Item(3); with Count 0 it yields nothing.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ITopologyEntityCOM> ToEnumerable(this ITopologyEntityCollCOM coll)
        {
            // The bound is <= Count because indexes start at 1. Count is read again on every pass,
            // so a collection that changes size during enumeration changes where the loop stops.
            for (int i = 1; i <= coll.Count; i++)
            {
                // Items are fetched one at a time as the caller advances, so stopping early, for
                // example with First(), skips the remaining get_Item calls.
                yield return coll.get_Item(i);
            }
        }
        
        /// <summary>
        /// Uses the same 1-based walk as the topology version, but through get_ItemByIndex. Each
        /// new enumeration calls get_ItemByIndex again instead of reusing earlier results.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<IModelPropertyDataCOM> ToEnumerable(this IModelPropertyDataCollCOM coll)
        {
            for (int i = 1; i <= coll.Count; i++)
            {
                yield return coll.get_ItemByIndex(i);
            }
        }
        /// <summary>
        /// Model properties use the identical index loop, so enumerating the result twice repeats
        /// every COM call.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<IModelPropertyCOM> ToEnumerable(this IModelPropertyCollCOM coll)
        {
            for (int i = 1; i <= coll.Count; i++)
            {
                yield return coll.get_ItemByIndex(i);
            }
        }
        /// <summary>
        /// Wraps a Reset/Next/Current enumerator in a lazy sequence. The sequence keeps no cursor
        /// of its own, so every enumeration shares ite's position, and two nested or interleaved
        /// loops over the same ite reset and advance each other.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<MeshNode> ToEnumerable(this IMeshNodeEnumeratorCOM ite)
        {
            // Reset runs at the start of each enumeration, not at this call, so enumerating the
            // result twice yields the nodes from the beginning both times.
            ite.Reset();
            // Current is read only after Next returns true. When Next returns false the sequence
            // ends, and an enumerator with no nodes ends it at once.
            while(ite.Next())
                yield return ite.Current;
        }
        /// <summary>
        /// Element counterpart of the node wrapper, with the same deferred Reset and the same
        /// shared cursor on ite.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<MeshElement> ToEnumerable(this IMeshElementEnumeratorCOM ite)
        {
            ite.Reset();
            while(ite.Next())
                yield return ite.Current;
        }
        /// <param name="faceTopologyEntity">Retrieves the mesh faces for this surface.</param>
        /// <returns>The number of faces in the container upon output.</returns>
        public static int GetMeshFacesCount(this IFaceTopologyEntityCOM faceTopologyEntity)
        {
            // Allocates one pointer-sized CoTaskMem block as the holder that GetMeshFaces writes
            // the faces pointer into. Only the count is wanted here, so that pointer is never
            // read.
            System.IntPtr ppMFaces = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.IntPtr.Size);
            try
            {
                int retval; 
                // GetMeshFaces fills retval with the face count. If the call throws, the finally
                // clause still frees the holder.
                faceTopologyEntity.GetMeshFaces(out retval, ppMFaces);
                return retval;
            }
            finally
            {
                // Frees only the holder block allocated above, not the memory that the written
                // pointer refers to.
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ppMFaces);
            }
        }
        /// <param name="faceTopologyEntity">Retrieves the mesh faces for this surface.</param>
        /// <returns>The mesh faces.</returns>
        public static MeshFace[] GetMeshFacesAsArray(this IFaceTopologyEntityCOM faceTopologyEntity)
        {
            // Uses the same holder block as GetMeshFacesCount, but here the pointer written into
            // it is read back to locate the face data.
            System.IntPtr ppMFaces = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.IntPtr.Size);
            try
            {
                int nSize;
                // nSize gives the number of MeshFace structs at the written address. A negative
                // value would make the array allocation below throw OverflowException.
                faceTopologyEntity.GetMeshFaces(out nSize, ppMFaces);
                // ReadIntPtr reads the holder once to get the address of the first face. When
                // nSize is 0, this address is read but nothing is read through it.
                System.IntPtr pFaces = System.Runtime.InteropServices.Marshal.ReadIntPtr(ppMFaces);
                MeshFace[] faces = new MeshFace[nSize];
                for(int i = 0; i < faces.Length; i++)
                {
                    // Each element's address is pFaces plus i times
                    // Marshal.SizeOf(typeof(MeshFace)). If that size were 24 bytes, face 3 would
                    // be read at pFaces + 72.
                    System.IntPtr element = System.IntPtr.Add(pFaces, System.Runtime.InteropServices.Marshal.SizeOf(typeof(MeshFace)) * i);
                    // PtrToStructure builds a MeshFace from the bytes at that address and stores
                    // it in the managed array.
                    faces[i] = System.Runtime.InteropServices.Marshal.PtrToStructure<MeshFace>(element);
                }
                return faces;
            }
            finally
            {
                // Runs whether the copy loop succeeds or throws, so the holder never outlives the
                // call.
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ppMFaces);
            }
        }
        /// <param name="edgeTopologyEntity">Retrieves the mesh edges for this curve.</param>
        /// <returns>The number of edges in the container upon output.</returns>
        public static int GetMeshEdgesCount(this IEdgeTopologyEntityCOM edgeTopologyEntity)
        {
            // Same holder technique as GetMeshFacesCount, applied to edges; the edge pointer
            // written here is never read.
            System.IntPtr ppMEdges = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.IntPtr.Size);
            try
            {
                int retval;
                // Only retval from GetMeshEdges is used; the holder exists because the call takes
                // a location to write the edge pointer into.
                edgeTopologyEntity.GetMeshEdges(out retval, ppMEdges);
                return retval;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ppMEdges);
            }
        }
        /// <param name="edgeTopologyEntity">Retrieves the mesh edges for this curve.</param>
        /// <returns>The mesh edges.</returns>
        public static MeshEdge[] GetMeshEdgesAsArray(this IEdgeTopologyEntityCOM edgeTopologyEntity)
        {
            // Mirrors GetMeshFacesAsArray for MeshEdge, using the same holder, stride arithmetic
            // and finally clause.
            System.IntPtr ppMEdges = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.IntPtr.Size);
            try
            {
                int nSize;
                // nSize sizes the result array directly, so a zero count returns an empty array
                // and a negative one throws.
                edgeTopologyEntity.GetMeshEdges(out nSize, ppMEdges);
                // The address read from the holder is the start of the contiguous MeshEdge data
                // that the loop walks.
                System.IntPtr pEdges = System.Runtime.InteropServices.Marshal.ReadIntPtr(ppMEdges);
                MeshEdge[] retval = new MeshEdge[nSize];
                for(int i = 0; i < retval.Length; i++)
                {
                    // The stride is Marshal.SizeOf(typeof(MeshEdge)); with a 16-byte size, edge 2
                    // would be read at pEdges + 32.
                    System.IntPtr element = System.IntPtr.Add(pEdges, System.Runtime.InteropServices.Marshal.SizeOf(typeof(MeshEdge)) * i);
                    retval[i] = System.Runtime.InteropServices.Marshal.PtrToStructure<MeshEdge>(element);
                }
                return retval;
            }
            finally
            {
                // Releases only the holder block, as in the face methods.
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ppMEdges);
            }
        }
    }
    #region Associated Coclasses
    #region PmReferenceToTopologyEntityMapCOM
    /// <summary>
    /// PmReferenceToTopologyEntityMapCOM begins the ModelConversion wrappers, which use the same
    /// Guid-plus-callback pattern as PostAssyResult.
    /// </summary>
    [System.Runtime.InteropServices.Guid("e2898640-623a-45e1-a371-fba03a62572d")]
    public class PmReferenceToTopologyEntityMapCOM : _PmReferenceToTopologyEntityMapCOMClass
    {
        static PmReferenceToTopologyEntityMapCOM()
        {
            // Registered once, in the static constructor, before the first
            // PmReferenceToTopologyEntityMapCOM is constructed.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.PmReferenceToTopologyEntityMapCOM), System.IntPtr.Zero);
        }
        public PmReferenceToTopologyEntityMapCOM() {}
    }
    #endregion
    #region TopologyEntityFactoryCOM
    /// <summary>
    /// TopologyEntityFactoryCOM is the same wrapper shape with its own Guid.
    /// </summary>
    [System.Runtime.InteropServices.Guid("c3e65e25-7458-4030-b70e-28340152c650")]
    public class TopologyEntityFactoryCOM : _TopologyEntityFactoryCOMClass
    {
        static TopologyEntityFactoryCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns the factory's pointer for typeof(TopologyEntityFactoryCOM).
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.TopologyEntityFactoryCOM), System.IntPtr.Zero);
        }
        public TopologyEntityFactoryCOM() {}
    }
    #endregion
    #region MeshProviderFactoryCOM
    /// <summary>
    /// MeshProviderFactoryCOM is created through its own registered callback.
    /// </summary>
    [System.Runtime.InteropServices.Guid("160a474b-edcc-4591-aa19-782d937d54ad")]
    public class MeshProviderFactoryCOM : _MeshProviderFactoryCOMClass
    {
        static MeshProviderFactoryCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.MeshProviderFactoryCOM), System.IntPtr.Zero);
        }
        public MeshProviderFactoryCOM() {}
    }
    #endregion
    #region MeshContainerCOM
    /// <summary>
    /// MeshContainerCOM follows the same pattern.
    /// </summary>
    [System.Runtime.InteropServices.Guid("769ef9a6-d28c-433b-b269-f4c39b479b4c")]
    public class MeshContainerCOM : _MeshContainerCOMClass
    {
        static MeshContainerCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Hands MeshContainerCOM's own Type to AnsCoCreateInstance, as each callback here does
            // for its enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.MeshContainerCOM), System.IntPtr.Zero);
        }
        public MeshContainerCOM() {}
    }
    #endregion
    #region MeshElementGroupingFactoryCOM
    /// <summary>
    /// MeshElementGroupingFactoryCOM is another wrapper with an independent registration.
    /// </summary>
    [System.Runtime.InteropServices.Guid("63333900-cea6-4f8a-b498-57c210bfd69f")]
    public class MeshElementGroupingFactoryCOM : _MeshElementGroupingFactoryCOMClass
    {
        static MeshElementGroupingFactoryCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.MeshElementGroupingFactoryCOM), System.IntPtr.Zero);
        }
        public MeshElementGroupingFactoryCOM() {}
    }
    #endregion
    #region ModelPropertyDataCOM
    /// <summary>
    /// ModelPropertyDataCOM uses the same construction path.
    /// </summary>
    [System.Runtime.InteropServices.Guid("ec6a3ad7-973f-4565-b439-8a33d44bd9a8")]
    public class ModelPropertyDataCOM : _ModelPropertyDataCOMClass
    {
        static ModelPropertyDataCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.ModelPropertyDataCOM), System.IntPtr.Zero);
        }
        public ModelPropertyDataCOM() {}
    }
    #endregion
    #region ModelPropertyDataCollCOM
    /// <summary>
    /// ModelPropertyDataCollCOM is built the same way, with its own Guid.
    /// </summary>
    [System.Runtime.InteropServices.Guid("e00d6c21-4f5e-4a70-b349-4eea9cc9803d")]
    public class ModelPropertyDataCollCOM : _ModelPropertyDataCollCOMClass
    {
        static ModelPropertyDataCollCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.ModelPropertyDataCollCOM), System.IntPtr.Zero);
        }
        public ModelPropertyDataCollCOM() {}
    }
    #endregion
    #region ModelPropertyCOM
    /// <summary>
    /// ModelPropertyCOM is another wrapper of identical structure.
    /// </summary>
    [System.Runtime.InteropServices.Guid("043f2d8b-8dbe-4d6b-8fdd-c2427484460c")]
    public class ModelPropertyCOM : _ModelPropertyCOMClass
    {
        static ModelPropertyCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.ModelPropertyCOM), System.IntPtr.Zero);
        }
        public ModelPropertyCOM() {}
    }
    #endregion
    #region ModelPropertyCollCOM
    /// <summary>
    /// ModelPropertyCollCOM follows the same pattern; its registration runs only when this type is
    /// first constructed.
    /// </summary>
    [System.Runtime.InteropServices.Guid("91a3df1a-e10d-4c7f-8433-d8e9311d9b92")]
    public class ModelPropertyCollCOM : _ModelPropertyCollCOMClass
    {
        static ModelPropertyCollCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.ModelPropertyCollCOM), System.IntPtr.Zero);
        }
        public ModelPropertyCollCOM() {}
    }
    #endregion
    #region ModelPropertyAssignmentsCOM
    /// <summary>
    /// ModelPropertyAssignmentsCOM is created through its own callback.
    /// </summary>
    [System.Runtime.InteropServices.Guid("94d4963f-2326-45dc-82bf-ed538c9c15bb")]
    public class ModelPropertyAssignmentsCOM : _ModelPropertyAssignmentsCOMClass
    {
        static ModelPropertyAssignmentsCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.ModelPropertyAssignmentsCOM), System.IntPtr.Zero);
        }
        public ModelPropertyAssignmentsCOM() {}
    }
    #endregion
    #region ModelCreatorCOM
    /// <summary>
    /// ModelCreatorCOM repeats the pattern with a distinct Guid.
    /// </summary>
    [System.Runtime.InteropServices.Guid("e6d83272-fff5-44ad-b5a0-2ba7927c94e1")]
    public class ModelCreatorCOM : _ModelCreatorCOMClass
    {
        static ModelCreatorCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.ModelCreatorCOM), System.IntPtr.Zero);
        }
        public ModelCreatorCOM() {}
    }
    #endregion
    #region ModelCreatorTopologyUtilitiesCOM
    /// <summary>
    /// ModelCreatorTopologyUtilitiesCOM closes the ModelConversion wrappers and keeps the same
    /// structure.
    /// </summary>
    [System.Runtime.InteropServices.Guid("edef2568-f4e5-46fb-957d-43fafedef9bf")]
    public class ModelCreatorTopologyUtilitiesCOM : _ModelCreatorTopologyUtilitiesCOMClass
    {
        static ModelCreatorTopologyUtilitiesCOM()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Passes typeof(ModelCreatorTopologyUtilitiesCOM), the enclosing class.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.ModelConversion.ModelCreatorTopologyUtilitiesCOM), System.IntPtr.Zero);
        }
        public ModelCreatorTopologyUtilitiesCOM() {}
    }
    #endregion
    #endregion
}

namespace Melmedex.Common.Interop.AnsXMLCOMWrapper
{
    #region Associated Coclasses
    #region AnsXMLCOMWrapperDOMDocument
    /// <summary>
    /// AnsXMLCOMWrapperDOMDocument starts the XML wrapper group, built the same way as the others.
    /// </summary>
    [System.Runtime.InteropServices.Guid("b78153c8-2897-4047-84b7-e2476a0ca3db")]
    public class AnsXMLCOMWrapperDOMDocument : _AnsXMLCOMWrapperDOMDocumentClass
    {
        static AnsXMLCOMWrapperDOMDocument()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns the factory's pointer for the document type unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsXMLCOMWrapper.AnsXMLCOMWrapperDOMDocument), System.IntPtr.Zero);
        }
        public AnsXMLCOMWrapperDOMDocument() {}
    }
    #endregion
    #region AnsXMLCOMWrapperDOMNode
    /// <summary>
    /// AnsXMLCOMWrapperDOMNode is a wrapper of the same shape.
    /// </summary>
    [System.Runtime.InteropServices.Guid("91b301a4-724b-4a40-8c47-a021edf1a94c")]
    public class AnsXMLCOMWrapperDOMNode : _AnsXMLCOMWrapperDOMNodeClass
    {
        static AnsXMLCOMWrapperDOMNode()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsXMLCOMWrapper.AnsXMLCOMWrapperDOMNode), System.IntPtr.Zero);
        }
        public AnsXMLCOMWrapperDOMNode() {}
    }
    #endregion
    #region AnsXMLCOMWrapperDOMElement
    /// <summary>
    /// AnsXMLCOMWrapperDOMElement completes the XML group with its own Guid and callback.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9ca07818-6f8f-48dc-b5bf-d96adc9dd014")]
    public class AnsXMLCOMWrapperDOMElement : _AnsXMLCOMWrapperDOMElementClass
    {
        static AnsXMLCOMWrapperDOMElement()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.AnsXMLCOMWrapper.AnsXMLCOMWrapperDOMElement), System.IntPtr.Zero);
        }
        public AnsXMLCOMWrapperDOMElement() {}
    }
    #endregion
    #endregion
}

namespace Melmedex.Common.Interop.GBACore
{
    #region Associated Coclasses
    #region GBAQueryableEntity
    /// <summary>
    /// GBAQueryableEntity starts the GBACore wrappers, which use the same registration pattern.
    /// </summary>
    [System.Runtime.InteropServices.Guid("048f0dc0-3d4d-490e-88a6-c458e319d256")]
    public class GBAQueryableEntity : _GBAQueryableEntityClass
    {
        static GBAQueryableEntity()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.GBACore.GBAQueryableEntity), System.IntPtr.Zero);
        }
        public GBAQueryableEntity() {}
    }
    #endregion
    #region GBAPoint
    /// <summary>
    /// GBAPoint is created through its own registered callback.
    /// </summary>
    [System.Runtime.InteropServices.Guid("5b46c17b-f8a7-46dd-8e94-a5a5aa32287c")]
    public class GBAPoint : _GBAPointClass
    {
        static GBAPoint()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.GBACore.GBAPoint), System.IntPtr.Zero);
        }
        public GBAPoint() {}
    }
    #endregion
    #region GBAVector
    /// <summary>
    /// GBAVector is another wrapper of identical structure.
    /// </summary>
    [System.Runtime.InteropServices.Guid("7cb71583-5add-462e-ba06-75b9029a9428")]
    public class GBAVector : _GBAVectorClass
    {
        static GBAVector()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.GBACore.GBAVector), System.IntPtr.Zero);
        }
        public GBAVector() {}
    }
    #endregion
    #region GBABBox
    /// <summary>
    /// GBABBox is the last wrapper here, and it is built exactly like the first.
    /// </summary>
    [System.Runtime.InteropServices.Guid("265add40-8b17-4b8e-b4f9-864d6720a786")]
    public class GBABBox : _GBABBoxClass
    {
        static GBABBox()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Asks AnsCoCreateInstance for typeof(GBABBox) with IntPtr.Zero, like every other
            // callback here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Melmedex.Common.Interop.GBACore.GBABBox), System.IntPtr.Zero);
        }
        public GBABBox() {}
    }
    #endregion
    #endregion
}
