using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The body records of a binary facets file, as BodyDisplay.WriteBodyInfo writes them and
    /// GraphicsSceneContext reads them back.
    /// </summary>
    internal static class FacetFileInfo
    {
        /// <summary>
        /// The flag word that starts each body record. The writer also sets 1 (UV ready), 2 (a
        /// mesh), 4 (a connected mesh), 16 (incremental), 32 (a transform pending) and 64 (a
        /// subdivision body).
        /// </summary>
        [Flags]
        internal enum FacetBits
        {
            /// <summary>The body shares the connected mesh of the body whose id follows.</summary>
            CloneId = 8
        }
    }
}
