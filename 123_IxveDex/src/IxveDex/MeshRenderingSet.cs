/*
 * Pairs vertex and index buffer arrays; both are null by default.
 */
namespace DxWrapper
{
        public struct MeshRenderingSet
        {

            public VertexBuffer[] Vertices;

            public IndexBuffer[] Indices;
        }
}
