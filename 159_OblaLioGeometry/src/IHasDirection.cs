using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IHasDirection
    {
        Direction Direction { get; }
    }
}
