using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// Extensions methods for Model Conversion Wrappers
    /// </summary>
    public static class ModelConversionCOMExtensions
    {
        /// <summary>
        /// Returns an enumerable instead of the <see cref="ITopologyEntityCollCOM"/> and is designed to work better with LINQ.
        /// </summary>
        public static IEnumerable<ITopologyEntityCOM> ToEnumerable(this ITopologyEntityCollCOM coll)
        {
            // The collection is 1-based, so the loop runs from 1 through Count inclusive. Count is
            // re-read on every pass, so items added or removed during enumeration change how far
            // it runs.
            for (int i = 1; i <= coll.Count; i++)
            {
                yield return coll[i];
            }
        }

        /// <summary>
        /// Returns an enumerable instead of the <see cref="IModelPropertyDataCollCOM"/> and is designed to work better with LINQ.
        /// </summary>
        public static IEnumerable<IModelPropertyDataCOM> ToEnumerable(this IModelPropertyDataCollCOM coll)
        {
            // Indexing is 1-based. An empty collection yields nothing, and Count is queried again
            // on each step.
            for (int i = 1; i <= coll.Count; i++)
            {
                yield return coll.get_ItemByIndex(i);
            }
        }

        /// <summary>
        /// Returns an enumerable instead of the <see cref="IModelPropertyCollCOM"/> and is designed to work better with LINQ.
        /// </summary>
        public static IEnumerable<IModelPropertyCOM> ToEnumerable(this IModelPropertyCollCOM coll)
        {
            // The same 1-based loop as above, from 1 up to and including Count.
            for (int i = 1; i <= coll.Count; i++)
            {
                yield return coll.get_ItemByIndex(i);
            }
        }

        /// <summary>
        /// Returns an enumerable for the mesh node enumerator.
        /// </summary>
        /// <param name="ite">Mesh node enumerator</param>
        public static IEnumerable<MeshNode> ToEnumerable(this IMeshNodeEnumeratorCOM ite)
        {
            // Reset rewinds the shared native enumerator. Starting a second enumeration, or
            // enumerating twice at once, rewinds the same cursor and disturbs the other
            // enumeration.
            ite.Reset();
            while(ite.Next())
                yield return ite.Current;
        }

        /// <summary>
        /// Returns an enumerable for the mesh element enumerator.
        /// </summary>
        /// <param name="ite">Mesh element enumerator</param>
        public static IEnumerable<MeshElement> ToEnumerable(this IMeshElementEnumeratorCOM ite)
        {
            // Rewinds the enumerator first, so every enumeration starts at the first element. Two
            // enumerations running at the same time share one cursor.
            ite.Reset();
            while (ite.Next())
                yield return ite.Current;
        }

        /// <summary>
        /// Returns the number of mesh faces defined within a face topology. 
        /// </summary>
        /// <param name="faceTopologyEntity">Face topology</param>
        public static int GetMeshFacesCount(this IFaceTopologyEntityCOM faceTopologyEntity)
        {
            // Passing IntPtr.Zero asks only for the count. No array pointer is written back.
            faceTopologyEntity.GetMeshFaces(out var meshFacesCount, IntPtr.Zero);
            return meshFacesCount;
        }

        /// <summary>
        /// Returns the mesh faces defined within a face topology in the form of an array. 
        /// </summary>
        /// <param name="faceTopologyEntity">Face topology</param>
        public static MeshFace[] GetMeshFacesAsArray(this IFaceTopologyEntityCOM faceTopologyEntity)
        {
            // Allocates a pointer-sized slot into which GetMeshFaces writes the address of its
            // native face array.
            var meshFacesOutput = Marshal.AllocCoTaskMem(IntPtr.Size);
            try
            {
                faceTopologyEntity.GetMeshFaces(out var meshFacesCount, meshFacesOutput);

                // The slot holds the address of the native array. Only the slot is freed below;
                // the array it points to is never released here.
                var meshFacesPtr = Marshal.ReadIntPtr(meshFacesOutput);
                var meshFaces = new MeshFace[meshFacesCount];
                for (int i = 0; i < meshFaces.Length; i++)
                {
                    // Each entry is read at a fixed stride from the start of the array. For
                    // example, with a 24-byte MeshFace, entry 3 is read at offset 72. A count of
                    // zero returns an empty array.
                    var ptr = IntPtr.Add(meshFacesPtr, Marshal.SizeOf(typeof(MeshFace)) * i);
                    meshFaces[i] = Marshal.PtrToStructure<MeshFace>(ptr);
                }

                return meshFaces;
            }
            finally
            {
                Marshal.FreeCoTaskMem(meshFacesOutput);
            }
        }

        /// <summary>
        /// Returns the number of mesh edges defined within an edge topology. 
        /// </summary>
        /// <param name="edgeTopologyEntity">Edge topology</param>
        public static int GetMeshEdgesCount(this IEdgeTopologyEntityCOM edgeTopologyEntity)
        {
            // IntPtr.Zero requests the edge count without returning the edge data.
            edgeTopologyEntity.GetMeshEdges(out var meshEdgesCount, IntPtr.Zero);
            return meshEdgesCount;
        }

        /// <summary>
        /// Returns the mesh edges defined within an edge topology in the form of an array. 
        /// </summary>
        /// <param name="edgeTopologyEntity">Edge topology</param>
        public static MeshEdge[] GetMeshEdgesAsArray(this IEdgeTopologyEntityCOM edgeTopologyEntity)
        {
            // A pointer-sized slot receives the address of the native edge array.
            var meshEdgesOutput = Marshal.AllocCoTaskMem(IntPtr.Size);
            try
            {
                edgeTopologyEntity.GetMeshEdges(out var meshEdgesCount, meshEdgesOutput);

                // Only this slot is freed in the finally block; the edge array it points to is not
                // released here.
                var meshEdgesPtr = Marshal.ReadIntPtr(meshEdgesOutput);
                var meshEdges = new MeshEdge[meshEdgesCount];
                for (int i = 0; i < meshEdges.Length; i++)
                {
                    // Entries are read at a stride of SizeOf(MeshEdge). For example, a 16-byte
                    // size puts entry 2 at offset 32.
                    var ptr = IntPtr.Add(meshEdgesPtr, Marshal.SizeOf(typeof(MeshEdge)) * i);
                    meshEdges[i] = Marshal.PtrToStructure<MeshEdge>(ptr);
                }

                return meshEdges;
            }
            finally
            {
                Marshal.FreeCoTaskMem(meshEdgesOutput);
            }
        }
    }
}
