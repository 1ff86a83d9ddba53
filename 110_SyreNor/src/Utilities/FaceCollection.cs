/*
 * Wraps a collection of design faces as a value. The collection reference is stored, not copied.
 */
using System.Collections.Generic;
using OblaLio.Api.V23;
namespace SyreNor.Utilities
{
    internal struct FaceCollection
    {
        public readonly ICollection<DesignFace> Faces;
        public FaceCollection(ICollection<DesignFace> faces)
        {
            Faces = faces;
        }
    }
}
