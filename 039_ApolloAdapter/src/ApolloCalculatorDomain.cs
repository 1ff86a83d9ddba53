/*
 * Represents calculation domains as adapters over engine domain wrappers. The point and polyline
 * adapters either wrap an engine domain they were given or hold plain values until
 * CreateCalcDomainWrapper builds one, and their accessors switch to the engine's data once a
 * wrapper exists. ApolloCalculatorDomainFactory builds adapters from engine wrappers by runtime
 * type, from raw values, or by copying another adapter. ApolloCalculatorDomainHelper triggers
 * wrapper creation before handing the engine object out. ApolloPolygonDefinition wraps engine
 * polygon definitions and compares them by their vertices.
 */
using ApolloEngineManaged;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace ApolloAdapter
{
    public static class ApolloCalculatorDomainFactory
    {
        /// <summary>
        /// The types are checked in a fixed order and the first match wins. A null or unrecognised
        /// engine domain gives null, not an exception.
        /// </summary>
        public static IApolloCalculatorDomain Create(CalculationDomainBase calcDomain)
        {
            if (((calcDomain as PointDomainWrapper) is PointDomainWrapper pointWrapper) == true)
            {
                return new ApolloPointDomain(pointWrapper);
            }
            if (((calcDomain as PolyLineDomainWrapper) is PolyLineDomainWrapper polylineWrapper) == true)
            {
                return new ApolloPolylineDomain(polylineWrapper);
            }
            if (((calcDomain as PolygonGroupDomainWrapper) is PolygonGroupDomainWrapper polygonWrapper) == true)
            {
                return new ApolloPolygonGroupDomain(polygonWrapper);
            }
            if (((calcDomain as PlaneDomainWrapper) is PlaneDomainWrapper planeWrapper) == true)
            {
                return new ApolloPlaneDomain(planeWrapper);
            }
            if (((calcDomain as SurfaceDomainWrapper) is SurfaceDomainWrapper surfaceWrapper) == true)
            {
                return new ApolloSurfaceDomain(surfaceWrapper);
            }
            if (((calcDomain as PartDomainWrapper) is PartDomainWrapper partWrapper) == true)
            {
                return new ApolloPartDomain(partWrapper);
            }
            if (((calcDomain as VolumeDomainWrapper) is VolumeDomainWrapper volumeWrapper) == true)
            {
                return new ApolloVolumeDomain(volumeWrapper);
            }
            return null;
        }

        /// <summary>
        /// For point and polyline domains, the copy reads the source's current values into a new
        /// adapter that has no engine wrapper until one is built. A volume copy takes nothing from
        /// the source, and a null or unknown domain gives null.
        /// </summary>
        public static IApolloCalculatorDomain Copy(IApolloCalculatorDomain origDomain)
        {
            if (((origDomain as IApolloPointDomain) is IApolloPointDomain pointDomain) == true)
            {
                return new ApolloPointDomain(pointDomain);
            }
            if (((origDomain as IApolloPolylineDomain) is IApolloPolylineDomain polylineWrapper) == true)
            {
                return new ApolloPolylineDomain(polylineWrapper);
            }
            if (((origDomain as IApolloPolygonGroupDomain) is IApolloPolygonGroupDomain polygonWrapper) == true)
            {
                return new ApolloPolygonGroupDomain(polygonWrapper);
            }
            if (((origDomain as IApolloPlaneDomain) is IApolloPlaneDomain planeWrapper) == true)
            {
                return new ApolloPlaneDomain(planeWrapper);
            }
            if (((origDomain as IApolloSurfaceDomain) is IApolloSurfaceDomain surfaceWrapper) == true)
            {
                return new ApolloSurfaceDomain(surfaceWrapper);
            }
            if (((origDomain as IApolloPartDomain) is IApolloPartDomain partWrapper) == true)
            {
                return new ApolloPartDomain(partWrapper);
            }
            if (origDomain is IApolloVolumeDomain)
            {
                return new ApolloVolumeDomain();
            }
            return null;
        }

        public static IApolloPointDomain CreatePointCalcDomain(Vector3 vector)
        {
            return new ApolloPointDomain(vector);
        }
        /// <summary>
        /// The point constructor narrows each double to float, so precision beyond float is lost.
        /// </summary>
        public static IApolloPointDomain CreatePointCalcDomain(double x, double y, double z)
        {
            return new ApolloPointDomain(x, y, z);
        }

        /// <summary>
        /// The list is kept by reference, so edits the caller makes to it show up in the domain
        /// until the engine wrapper is built.
        /// </summary>
        public static IApolloPolylineDomain CreatePolyLineCalcDomain(IList<Vector3> apolloVectors)
        {
            return new ApolloPolylineDomain(apolloVectors);
        }

        public static IApolloPolygonGroupDomain CreatePolygonGroupDomain(Vector3 origin, Vector3 dirX, Vector3 dirY, IEnumerable<IApolloPolygonDefinition> polygons)
        {
            return new ApolloPolygonGroupDomain(origin, dirX, dirY, polygons);
        }

        public static IApolloPlaneDomain CreatePlaneCalcDomain(Vector3 origin, Vector3 normal)
        {
            return new ApolloPlaneDomain(origin, normal);
        }

        public static IApolloSurfaceDomain CreateSurfaceCalcDomain(IEnumerable<ApolloSolutionDefinitionManaged.SurfaceLocationWrapper> surfaceLocations)
        {
            return new ApolloSurfaceDomain(surfaceLocations);
        }
        public static IApolloPartDomain CreatePartCalcDomain(IEnumerable<ApolloSolutionDefinitionManaged.PartLocationWrapper> partLocations)
        {
            return new ApolloPartDomain(partLocations);
        }

        /// <summary>
        /// Unlike the other creators, this builds the engine wrapper at once and sends it through
        /// Create.
        /// </summary>
        public static IApolloVolumeDomain CreateVolumeCalcDomain()
        {
            return Create(new VolumeDomainWrapper()) as IApolloVolumeDomain;
        }
    }

    internal static class ApolloCalculatorDomainHelper
    {
        /// <summary>
        /// A null argument throws at the first call. A domain that is not an ApolloCalculatorDomain
        /// makes the as-cast yield null, and the member access then throws NullReferenceException.
        /// </summary>
        public static CalculationDomainBase GetCalculatorDomainWrapper(IApolloCalculatorDomain apolloCalculatorDomain)
        {
            apolloCalculatorDomain.CreateCalcDomainWrapper();
            return (apolloCalculatorDomain as ApolloCalculatorDomain).DomainBase;
        }
    }

    /// <summary>
    /// calculationDomainBase stays null until a subclass sets it from a given engine wrapper or
    /// builds one in CreateCalcDomainWrapper, and HasCalcDomainWrapper reports which state applies.
    /// </summary>
    public class ApolloCalculatorDomain : IApolloCalculatorDomain, IDisposable
    {
        protected CalculationDomainBase calculationDomainBase;

        internal CalculationDomainBase DomainBase => calculationDomainBase;
        protected ApolloCalculatorDomain() { }

        /// <summary>
        /// The base does nothing, so a subclass that does not override this leaves DomainBase null
        /// after the helper calls it.
        /// </summary>
        virtual public void CreateCalcDomainWrapper()
        {
        }

        public bool HasCalcDomainWrapper => calculationDomainBase != null;

        /// <summary>
        /// The engine domain is disposed only if it implements IDisposable, and the field keeps its
        /// value afterwards.
        /// </summary>
        protected virtual void DisposeDomain()
        {
            (calculationDomainBase as IDisposable)?.Dispose();
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DisposeDomain();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }

    public class ApolloPointDomain : ApolloCalculatorDomain, IApolloPointDomain, IEquatable<IApolloPointDomain>
    {
        private Vector3 vector;

        internal ApolloPointDomain(PointDomainWrapper pointDomainWrapper)
        {
            calculationDomainBase = pointDomainWrapper;
        }

        internal ApolloPointDomain(IApolloPointDomain origPointDomain)
        {
            vector = origPointDomain.Point;
        }

        internal ApolloPointDomain(double x, double y, double z)
        {
            vector = new Vector3((float)x, (float)y, (float)z);
        }

        internal ApolloPointDomain(Vector3 vector)
        {
            this.vector = vector;
        }

        /// <summary>
        /// Calling this again is harmless. An existing wrapper, whether given or built earlier, is
        /// kept; otherwise the stored vector seeds a new one.
        /// </summary>
        public override void CreateCalcDomainWrapper()
        {
            if (HasCalcDomainWrapper)
            {
                return;
            }

            calculationDomainBase = new PointDomainWrapper(vector);
        }

        internal PointDomainWrapper PointDomainWrapper => calculationDomainBase as PointDomainWrapper;

        /// <summary>
        /// The stored vector is returned until a wrapper exists and the engine's point after that,
        /// so an adapter built from a wrapper never reads its own vector field.
        /// </summary>
        public Vector3 Point => HasCalcDomainWrapper == false ? vector : PointDomainWrapper.Point;

        public bool Equals(IApolloPointDomain other)
        {
            if (other == null) return false;

            // Equality uses the point value only, so this equals any IApolloPointDomain with the
            // same coordinates, whatever its class or wrapper state. Vector3.Equals compares the
            // float components exactly.
            return other.Point.Equals(Point);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this == obj)
            {
                return true;
            }

            return Equals(obj as IApolloPointDomain);
        }

        /// <summary>
        /// The hash is taken from the point coordinates, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Point.GetHashCode();
        }
    }

    public class ApolloPolylineDomain : ApolloCalculatorDomain, IApolloPolylineDomain
    {
        /// <summary>
        /// Holds the caller's points until the engine wrapper is built. It stays null for an
        /// adapter created from an engine wrapper.
        /// </summary>
        IList<Vector3> apolloVectors;

        internal ApolloPolylineDomain(PolyLineDomainWrapper polylineDomainWrapper)
        {
            calculationDomainBase = polylineDomainWrapper;
        }

        internal ApolloPolylineDomain(IApolloPolylineDomain origDomain)
        {
            // ToList takes a snapshot, so the copy does not share the source's list.
            apolloVectors = origDomain.GetPoints().ToList();
        }

        internal ApolloPolylineDomain(IList<Vector3> apolloVectors)
        {
            this.apolloVectors = apolloVectors;
        }

        public override void CreateCalcDomainWrapper()
        {
            if(HasCalcDomainWrapper)
            {
                return;
            }
            calculationDomainBase = new PolyLineDomainWrapper(apolloVectors);
        }

        internal PolyLineDomainWrapper PolyLineDomainWrapper => calculationDomainBase as PolyLineDomainWrapper;

        public IEnumerable<Vector3> GetPoints()
        {
            // With no wrapper this returns the stored list itself, not a copy.
            return HasCalcDomainWrapper ? PolyLineDomainWrapper.GetPoints() : apolloVectors;
        }
    }

    public class ApolloPolygonDefinition : IApolloPolygonDefinition, IEquatable<IApolloPolygonDefinition>
    {
        ApolloEngineManaged.PolygonDefinition polygonDef;

        internal static IApolloPolygonDefinition Create(PolygonDefinition polygonDef)
        {
            return new ApolloPolygonDefinition(polygonDef);
        }

        public static IApolloPolygonDefinition Create(IEnumerable<System.Numerics.Vector2> vertices)
        {
            return new ApolloPolygonDefinition(new PolygonDefinition(vertices));
        }

        public static IApolloPolygonDefinition Create(IEnumerable<System.Numerics.Vector2> vertices, bool subtracted)
        {
            return new ApolloPolygonDefinition(new PolygonDefinition(vertices,subtracted));
        }

        /// <summary>
        /// A copy builds a new engine definition from the source's vertices and subtracted flag.
        /// </summary>
        public static IApolloPolygonDefinition Copy(IApolloPolygonDefinition origPolygon)
        {
            return ApolloPolygonDefinition.Create(origPolygon.GetVertices(), origPolygon.IsSubtracted());
        }

        internal static PolygonDefinition GetPolygonDefinition(IApolloPolygonDefinition apolloPolygon)
        {
            // This direct cast throws InvalidCastException for any other IApolloPolygonDefinition
            // implementation.
            return ((ApolloPolygonDefinition)apolloPolygon).polygonDef;
        }

        internal ApolloPolygonDefinition(PolygonDefinition polygonDef)
        {
            this.polygonDef = polygonDef;
        }

        public IEnumerable<System.Numerics.Vector2> GetVertices()
        {
            return polygonDef.GetVertices();
        }

        public bool IsSubtracted()
        {
            return polygonDef.IsSubtracted();
        }

        /// <summary>
        /// Matching ignores vertex order but counts duplicates, and the subtracted flag is
        /// ignored; for example {a,a,b} does not equal {a,b,b}. Each lookup scans the whole list, so cost
        /// grows with the square of the vertex count.
        /// </summary>
        public bool Equals(IApolloPolygonDefinition other)
        {
            if (other == null)
                return false;

            // determine if the vertex lists are equal, ignoring the order since that shouldn't matter
            var otherVertices = other.GetVertices().ToArray();
            var myVertices = this.GetVertices().ToArray();

            if (myVertices.Length != otherVertices.Length)
                return false;

            // Example: mine {a,b,a} and other {a,a,b}. The lengths match at 3, and removing a,
            // then b, then a from this working copy of other succeeds each time, so the result is
            // true. Each Remove deletes one occurrence, which is why duplicates count.
            var remaining = otherVertices.ToList();
            foreach (var myvtx in myVertices)
            {
                if (!remaining.Remove(myvtx))
                    return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this == obj)
            {
                return true;
            }

            return Equals(obj as IApolloPolygonDefinition);
        }

        /// <summary>
        /// The hash combines the vertices independent of order, consistent with the value-based Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the sum wrap on overflow instead of throwing. Addition does not
            // depend on order, so any ordering of the same vertices gives the same hash, and the
            // subtracted flag is left out just as Equals ignores it.
            unchecked
            {
                int hash = 0;
                foreach (var vtx in GetVertices())
                    hash += vtx.GetHashCode();
                return hash;
            }
        }
    }
}
