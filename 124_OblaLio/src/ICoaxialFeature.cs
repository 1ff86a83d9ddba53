using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A GD&amp;T feature made of coaxial cylindrical faces.
    /// </summary>
    public interface ICoaxialFeature : IFeature
    {
        new ICoaxialFeatureDef Definition { get; }

        bool TryGetGeometry(out ICylinder cylinder);

        IEnumerable<ICylinder> Geometries { get; }
    }
}
