using System;

namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Options for how the mesh is created, simplified and optimized.
        /// 
        /// Simplification flags: these dictate how the mesh is simplified.
        /// Usage flags: these provide details as to how the mesh is to be used.
        /// Optimization flags: provide a way of optimizing the mesh.
        /// </summary>
        public enum MeshFlags
        {
            /// <summary>
            /// Several names share one bit, so a set value cannot tell those names apart.
            /// </summary>
            None = 0x0,	                        // Default behavior

            // Simplification flags 
            SimplifyVertex = 0x1,	            // Simplify the mesh by vertex count.
            /// <summary>
            /// Shares bit 0x1 with SimplifyVertex; its meaning depends on the call that takes it.
            /// </summary>
            Use32Bit = 0x1,	                    // Meshes will contain 32-bit, rather than 16, indices.
            SimplifyFace = 0x2,	                // Simplify the mesh by face count.
            /// <summary>
            /// Shares bit 0x2 with SimplifyFace; a test for one also matches the other.
            /// </summary>
            DoNotClip = 0x2,	                // Triangles will not be clipped during rendering.
            Points = 0x4,	                    // Buffers will be used for drawing points.
            RtPatches = 0x8,	                // Buffers will be used for drawing high-order primitives.

                                                // Usage flags
            VertexBufferSystemMemory = 0x10,	// Vertex buffers will be created in system memory.
            VertexBufferManaged = 0x20,   	    // Vertex buffers will be created in device accessible memory.
            VertexBufferWriteOnly = 0x40,	    // Vertex buffers will be hinted as write-only.
            VertexBufferDynamic = 0x80,	        // Vertex buffers will be hinted as dynamic.

            IndexBufferSystemMemory = 0x100,	// Index buffer will be created in system memory.
            /// <summary>
            /// Combined masks equal the OR of their two parts; for example 0x10 | 0x100 = 0x110.
            /// </summary>
            SystemMemory = 0x110,               // VertexBufferSystemMemory + IndexBufferSystemMemory
            IndexBufferManaged = 0x200,         // Index buffers will be created in device accessible memory.
            /// <summary>
            /// 0x20 | 0x200 = 0x220, so one test on this mask does not prove both bits are set.
            /// </summary>
            Managed = 0x220,                    // VertexBufferManaged + IndexBufferManaged
            IndexBufferWriteOnly = 0x400,	    // Index buffers will be hinted as write-only.
            /// <summary>
            /// 0x40 | 0x400 = 0x440.
            /// </summary>
            WriteOnly = 0x440,                 // VertexBufferWriteOnly + IndexBufferWriteOnly
            IndexBufferDynamic = 0x800,         // Index buffers will be hinted as dynamic.
            /// <summary>
            /// 0x80 | 0x800 = 0x880.
            /// </summary>
            Dynamic = 0x880,                    // VertexBufferDynamic + IndexBufferDynamic

            VertexBufferShare = 0x1000,

            NPatches = 0x4000,	                // Allow N patch higher-order surface generation.

            /// <summary>
            /// 0x2000 sits between 0x1000 and 0x4000, so the bits are not listed in numeric order.
            /// </summary>
            UseHardwareOnly = 0x2000,           // Use hardware vertex processing only.
            VertexBufferSoftwareProcessing = 0x8000,    // Force software vertex processing for mesh's vertex buffers

            IndexBufferSoftwareProcessing = 0x10000,    // Force software index buffer for mesh's index buffers
            /// <summary>
            /// 0x8000 | 0x10000 = 0x18000.
            /// </summary>
            SoftwareProcessing = 0x18000,        // VertexBufferSoftwareProcessing + IndexBufferSoftwareProcessing

            // Optimization flags
            OptimizeDeviceIndependent = 0x400000,   // Use a default vertex cache size that works well on most hardware.

            /// <summary>
            /// Optimization flags use the high bits from 0x400000 up, clear of the usage bits.
            /// </summary>
            OptimizeCompact = 0x1000000,	    // Optimize to eliminate unused vertices and faces.

            OptimizeAttributeSort = 0x2000000,  // Reorder faces to group them by attribute.
            OptimizeVertexCache = 0x4000000,    // Reorder faces to improve vertex cache performance.
            OptimizeStripeReorder = 0x8000000,	// Reorder faces to maximize the length of adjacent triangles.
            OptimizeIgnoreVerts = 0x10000000,	// Optimize the faces only, not the vertices.
            OptimizeDoNotSplit = 0x20000000,    // Do not split vertices shared between attribute groups.
        }
    }
}
