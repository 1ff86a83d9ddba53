/*
 * Represents a calculation domain made of a group of polygons, with an origin and two axis
 * directions. It either wraps an existing PolygonGroupDomainWrapper or stores origin, axes and
 * polygon definitions until CreateCalcDomainWrapper hands them to a new wrapper and clears the
 * fields. The properties and GetPolygons read from the wrapper when one exists and from the fields
 * otherwise. Equality compares only the polygons, ignoring order, and the hash is kept consistent
 * with that.
 */
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace ApolloAdapter
{
    public class ApolloPolygonGroupDomain : ApolloCalculatorDomain, IApolloPolygonGroupDomain
    {
        private Vector3? origin;
        /// <summary>
        /// The nullable fields hold values only before a wrapper exists. Reading a property with no
        /// wrapper and no stored value throws InvalidOperationException from Value.
        /// </summary>
        public Vector3 Origin => HasCalcDomainWrapper ? PolygonGroupDomainWrapper.Origin : origin.Value;
        private Vector3? dirX;
        public Vector3 DirX => HasCalcDomainWrapper ? PolygonGroupDomainWrapper.DirX : dirX.Value;
        private Vector3? dirY;
        public Vector3 DirY => HasCalcDomainWrapper ? PolygonGroupDomainWrapper.DirY : dirY.Value;
        private IEnumerable<IApolloPolygonDefinition> polygons;

        internal ApolloPolygonGroupDomain(PolygonGroupDomainWrapper polygonGroupDomainWrapper)
        { 
            this.calculationDomainBase = polygonGroupDomainWrapper;
        }

        internal ApolloPolygonGroupDomain(Vector3 origin, Vector3 dirX, Vector3 dirY, IEnumerable<IApolloPolygonDefinition> polygons)
        {
            this.origin = origin;
            this.dirX = dirX;
            this.dirY = dirY;
            this.polygons = polygons;
        }

        internal ApolloPolygonGroupDomain(IApolloPolygonGroupDomain origPolygonDomain)
        {
            this.origin = origPolygonDomain.Origin;
            this.dirX = origPolygonDomain.DirX;
            this.dirY = origPolygonDomain.DirY;
            this.polygons = origPolygonDomain.GetPolygons();
        }

        internal PolygonGroupDomainWrapper PolygonGroupDomainWrapper => calculationDomainBase as PolygonGroupDomainWrapper;

        public IEnumerable<IApolloPolygonDefinition> GetPolygons()
        {
            // With a wrapper, every enumeration converts the engine polygons into new definitions
            // through ApolloPolygonDefinition.Create.
            return HasCalcDomainWrapper ? PolygonGroupDomainWrapper.GetPolygons().Select(p => ApolloPolygonDefinition.Create( p)) : this.polygons;
        }

        public override void CreateCalcDomainWrapper()
        {
            if (this.HasCalcDomainWrapper)
            {
                return;
            }

            // Each definition is converted to its engine form for the wrapper. The fields are then
            // nulled because the wrapper now holds the data, and the properties read from it.
            this.calculationDomainBase = new PolygonGroupDomainWrapper(this.origin.Value, this.dirX.Value, this.dirY.Value, 
                this.polygons.Select( p=> ApolloPolygonDefinition.GetPolygonDefinition(p)));
            this.origin = null;
            this.dirX = null; 
            this.dirY = null;
            this.polygons = null;
        }

        /// <summary>
        /// Order-insensitive match: every local polygon must equal some polygon of the other with
        /// equal counts. Duplicates are counted: each polygon of the other matches at most one
        /// local polygon. Origin and axes are not compared.
        /// </summary>
        public bool Equals(IApolloPolygonGroupDomain other)
        {
            if (other == null)
            {
                return false;
            }

            // Both sequences are turned into arrays so that each is enumerated only once during
            // the match.
            IApolloPolygonDefinition[] otherPolygons = other.GetPolygons().ToArray();
            IApolloPolygonDefinition[] polygons = this.GetPolygons().ToArray();

            if (otherPolygons.Length != polygons.Length)
            {
                return false;
            }

            // matched[i] marks polygons of the other group that are already used. For local [P,P]
            // against other [P,Q], the first P takes index 0; the second P skips index 0, fails on
            // Q, and the method returns false.
            bool[] matched = new bool[otherPolygons.Length];
            foreach( IApolloPolygonDefinition polygon in polygons)
            {
                bool foundEqual = false;
                for (int i = 0; i < otherPolygons.Length; i++)
                {
                    if (!matched[i] && otherPolygons[i].Equals(polygon))
                    {
                        matched[i] = true;
                        foundEqual = true;
                        break;
                    }
                }

                if (!foundEqual)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Works like the plane domain: null gives false, the same reference gives true, and any
        /// other object goes through the typed Equals after an as cast.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return this.Equals(obj as IApolloPolygonGroupDomain);
        }

        /// <summary>
        /// The hash combines the polygons independent of order, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the sum of polygon hashes wrap around on overflow instead of throwing
            // OverflowException when overflow checking is enabled.
            unchecked
            {
                int hash = 0;
                foreach (IApolloPolygonDefinition polygon in GetPolygons())
                    hash += polygon.GetHashCode();
                return hash;
            }
        }
    }
}
