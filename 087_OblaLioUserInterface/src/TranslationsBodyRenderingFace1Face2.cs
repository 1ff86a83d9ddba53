/*
 * A plain value type that groups a list of matrices, a solid body, its rendering and two faces.
 * The constructor stores each argument as a reference, so the list stays shared with the caller
 * and with every copy of the struct.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal struct TranslationsBodyRenderingFace1Face2
    {
        internal IList<Matrix> translations;
        internal ISolidBody body;
        internal IBodyRendering rendering;
        internal IFace face1;
        internal IFace face2;

        internal TranslationsBodyRenderingFace1Face2(IList<Matrix> translations, ISolidBody body, IBodyRendering rendering, IFace face1, IFace face2)
        {
            this.translations = translations;
            this.body = body;
            this.rendering = rendering;
            this.face1 = face1;
            this.face2 = face2;
        }
    }
}
