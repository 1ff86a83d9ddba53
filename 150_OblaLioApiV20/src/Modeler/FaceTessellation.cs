using System;
using OblaLio.Modeler;

namespace OblaLio.Api.V20.Modeler
{
    /// <summary>
    /// One face's facet mesh (as V19's is written), with what the V20 callers use: it is made from
    /// the face's rendering.
    /// </summary>
    [Serializable]
    public class FaceTessellation
    {
        [NonSerialized]
        readonly IFaceRendering faceRendering;

        internal FaceTessellation(IFaceRendering faceRendering)
        {
            this.faceRendering = faceRendering;
        }
    }
}
