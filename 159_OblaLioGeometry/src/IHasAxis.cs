using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IHasAxis : IHasOrigin, IHasDirection
    {
        ILine Axis { get; }
    }
}
