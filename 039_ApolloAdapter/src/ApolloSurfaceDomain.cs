/*
 * Represents a surface-based calculation domain. It either wraps an existing SurfaceDomainWrapper
 * or stores surface locations until CreateCalcDomainWrapper builds a wrapper from them.
 * GetSurfaceLocations reads from the wrapper once one exists and from the stored sequence
 * otherwise.
 */
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using System.Collections.Generic;

namespace ApolloAdapter
{
    public class ApolloSurfaceDomain : ApolloCalculatorDomain, IApolloSurfaceDomain
    {
        private IEnumerable<SurfaceLocationWrapper> surfaceLocations;

        internal ApolloSurfaceDomain(SurfaceDomainWrapper surfaceDomainWrapper)
        {
            this.calculationDomainBase = surfaceDomainWrapper;
        }

        internal ApolloSurfaceDomain(IApolloSurfaceDomain origDomain)
        {
            this.surfaceLocations = origDomain.GetSurfaceLocations();
        }

        internal ApolloSurfaceDomain(IEnumerable<SurfaceLocationWrapper> surfaceLocations)
        {
            this.surfaceLocations = surfaceLocations;
        }

        public override void CreateCalcDomainWrapper()
        {
            if (this.HasCalcDomainWrapper)
            {
                return;
            }

            // The stored locations are dropped once the wrapper is built, because
            // GetSurfaceLocations reads from the wrapper from then on.
            this.calculationDomainBase = new SurfaceDomainWrapper(this.surfaceLocations);
            this.surfaceLocations = null;
        }

        internal SurfaceDomainWrapper SurfaceDomainWrapper => calculationDomainBase as SurfaceDomainWrapper;

        public IEnumerable<SurfaceLocationWrapper> GetSurfaceLocations()
        {
            return this.HasCalcDomainWrapper ? this.SurfaceDomainWrapper.GetSurfaceLocations() : this.surfaceLocations;
        }
    }
}
