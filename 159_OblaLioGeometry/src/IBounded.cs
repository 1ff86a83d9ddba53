using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IBounded
    {
        Box GetBoundingBox(Matrix trans);
    }
}
