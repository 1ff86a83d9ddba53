using System;
using OblaLio.Annotations;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The contour of a weld and the finishing method that gives it.
    /// </summary>
    [Serializable]
    public class WeldContour
    {
        public WeldContour(ContourSymbol contour, FinishingSymbol method)
        {
            Contour = contour;
            Method = method;
        }

        public ContourSymbol Contour { get; private set; }

        public FinishingSymbol Method { get; private set; }
    }
}
