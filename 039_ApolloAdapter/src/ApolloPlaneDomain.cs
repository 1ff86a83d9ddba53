/*
 * Represents a plane calculation domain, given by a point and a normal. It either wraps an
 * existing PlaneDomainWrapper or stores both vectors until CreateCalcDomainWrapper builds a
 * wrapper from them. Point and Normal read from the wrapper once one exists and from the stored
 * fields otherwise. Equality and hashing go through these properties, so they give the same result
 * before and after the wrapper is created.
 */
using ApolloEngineManaged;
using System;
using System.Numerics;

namespace ApolloAdapter
{
    public class ApolloPlaneDomain : ApolloCalculatorDomain, IApolloPlaneDomain
    {
        private Vector3 origin;
        private Vector3 normal;

        internal ApolloPlaneDomain(PlaneDomainWrapper planeDomainWrapper)
        {
            this.calculationDomainBase = planeDomainWrapper;
        }

        internal ApolloPlaneDomain(IApolloPlaneDomain origDomain)
        {
            this.origin = origDomain.Point;
            this.normal = origDomain.Normal;
        }

        internal ApolloPlaneDomain(Vector3 origin, Vector3 normal)
        {
            this.origin = origin;
            this.normal = normal;
        }

        public override void CreateCalcDomainWrapper()
        {
            if (this.HasCalcDomainWrapper)
            {
                return;
            }

            this.calculationDomainBase = new PlaneDomainWrapper(this.origin, this.normal);
        }

        internal PlaneDomainWrapper PlaneDomainWrapper => calculationDomainBase as PlaneDomainWrapper;
        /// <summary>
        /// The stored origin is exposed as Point, so the copying constructor reads Point back into
        /// origin.
        /// </summary>
        public Vector3 Normal => HasCalcDomainWrapper ? PlaneDomainWrapper.Normal : normal;
        public Vector3 Point => HasCalcDomainWrapper ? PlaneDomainWrapper.Point : origin;

        /// <summary>
        /// Compares Vector3 values component by component, with exact float equality. Opposite
        /// normals such as (0,0,1) and (0,0,-1), or two different points on the same plane,
        /// therefore count as unequal.
        /// </summary>
        public bool Equals(IApolloPlaneDomain other)
        {
            if (other == null)
            {
                return false;
            }

            return other.Point.Equals(this.Point) && other.Normal.Equals(this.Normal);
        }

        /// <summary>
        /// An object that does not implement IApolloPlaneDomain becomes null through the as cast,
        /// and the typed Equals then returns false.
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
            return this.Equals(obj as IApolloPlaneDomain);
        }

        /// <summary>
        /// The hash is taken from the point and normal, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Point.GetHashCode() ^ Normal.GetHashCode();
        }
    }
}
