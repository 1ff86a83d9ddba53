// Stand-in for the simulation engine's calculation domains (ApolloEngineManaged: CalculationDomainBase, PointDomainWrapper,
// PolyLineDomainWrapper, PolygonGroupDomainWrapper, PolygonDefinition, PlaneDomainWrapper, SurfaceDomainWrapper,
// PartDomainWrapper, VolumeDomainWrapper), a native engine reached through a managed wrapper that no registry serves.
// Each domain keeps the geometry or locations it is made from and gives them back.
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ApolloSolutionDefinitionManaged;

namespace ApolloEngineManaged
{
    public abstract class CalculationDomainBase
    {
    }

    public class PointDomainWrapper : CalculationDomainBase
    {
        public PointDomainWrapper(Vector3 point)
        {
            Point = point;
        }

        public Vector3 Point { get; private set; }
    }

    public class PolyLineDomainWrapper : CalculationDomainBase
    {
        readonly List<Vector3> points;

        public PolyLineDomainWrapper(IEnumerable<Vector3> points)
        {
            this.points = points.ToList();
        }

        public IEnumerable<Vector3> GetPoints() => points.ToList();
    }

    public class PolygonDefinition
    {
        readonly List<Vector2> vertices;
        readonly bool subtracted;

        public PolygonDefinition(IEnumerable<Vector2> vertices)
            : this(vertices, false)
        {
        }

        public PolygonDefinition(IEnumerable<Vector2> vertices, bool subtracted)
        {
            this.vertices = vertices.ToList();
            this.subtracted = subtracted;
        }

        public IEnumerable<Vector2> GetVertices() => vertices.ToList();

        public bool IsSubtracted() => subtracted;
    }

    public class PolygonGroupDomainWrapper : CalculationDomainBase
    {
        readonly List<PolygonDefinition> polygons;

        public PolygonGroupDomainWrapper(Vector3 origin, Vector3 dirX, Vector3 dirY, IEnumerable<PolygonDefinition> polygons)
        {
            Origin = origin;
            DirX = dirX;
            DirY = dirY;
            this.polygons = polygons.ToList();
        }

        public Vector3 Origin { get; private set; }
        public Vector3 DirX { get; private set; }
        public Vector3 DirY { get; private set; }

        public IEnumerable<PolygonDefinition> GetPolygons() => polygons.ToList();
    }

    public class PlaneDomainWrapper : CalculationDomainBase
    {
        public PlaneDomainWrapper(Vector3 point, Vector3 normal)
        {
            Point = point;
            Normal = normal;
        }

        public Vector3 Point { get; private set; }
        public Vector3 Normal { get; private set; }
    }

    public class SurfaceDomainWrapper : CalculationDomainBase
    {
        readonly List<SurfaceLocationWrapper> locations;

        public SurfaceDomainWrapper(IEnumerable<SurfaceLocationWrapper> locations)
        {
            this.locations = locations.ToList();
        }

        public IEnumerable<SurfaceLocationWrapper> GetSurfaceLocations() => locations.ToList();
    }

    public class PartDomainWrapper : CalculationDomainBase
    {
        readonly List<PartLocationWrapper> locations;

        public PartDomainWrapper(IEnumerable<PartLocationWrapper> locations)
        {
            this.locations = locations.ToList();
        }

        public IEnumerable<PartLocationWrapper> GetPartLocations() => locations.ToList();
    }

    /// <summary>The whole volume of the model.</summary>
    public class VolumeDomainWrapper : CalculationDomainBase
    {
    }
}
