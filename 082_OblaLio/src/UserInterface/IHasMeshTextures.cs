/*
 * Declares a map from meshes to their textures.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IHasMeshTextures
    {
        IDictionary<IMesh, MeshTexture> MeshTextures { get; }
    }
}
