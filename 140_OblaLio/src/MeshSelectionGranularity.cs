using System.Xml.Serialization;

namespace OblaLio
{
    public enum MeshSelectionGranularity
    {
        /// <summary>
        /// Fine is 0 and is therefore the default.
        /// </summary>
        Fine = 0,
        Coarse = 1,
        /// <summary>
        /// Soft picking: 087 GraphicsScene's mesh hit test takes soft hits.
        /// </summary>
        Soft = 3,
        /// <summary>
        /// Whole meshes are picked: Coarse.
        /// </summary>
        Meshes = Coarse,
        /// <summary>
        /// Only faces are picked, with no point marker at the hit (the next value).
        /// </summary>
        FacesOnly = 2
    }
}
