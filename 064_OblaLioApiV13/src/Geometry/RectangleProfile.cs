using System;
using System.Collections.Generic;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// A rectangular profile (IBarcode.Bars: the rectangles that make up the drawn bars).
    /// </summary>
    [Serializable]
    public class RectangleProfile : Profile
    {
        internal RectangleProfile(Plane plane, IList<ITrimmedCurve> boundary)
            : base(plane, boundary)
        {
        }
    }
}
