/*
 * Wraps a collection of mesh faces as a value. The collection reference is stored, not copied.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Modeler;
namespace SyreNor.Utilities
{
    internal struct MeshFaceCollection
    {
        public readonly ICollection<MeshFace> Faces;
        public MeshFaceCollection(ICollection<MeshFace> faces)
        {
            Faces = faces;
        }
    }
}
