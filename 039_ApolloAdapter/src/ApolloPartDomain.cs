/*
 * Represents a part-based calculation domain. It either wraps an existing PartDomainWrapper or
 * stores part locations until CreateCalcDomainWrapper builds a wrapper from them. GetPartLocations
 * reads from the wrapper once one exists and from the stored sequence otherwise. The wrapper check
 * and calculationDomainBase come from the base class.
 */
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using System.Collections.Generic;

namespace ApolloAdapter
{
    public class ApolloPartDomain : ApolloCalculatorDomain, IApolloPartDomain
    {
        private IEnumerable<PartLocationWrapper> partLocations;

        internal ApolloPartDomain(PartDomainWrapper partDomainWrapper)
        {
            this.calculationDomainBase = partDomainWrapper;
        }

        /// <summary>
        /// Stores the sequence returned by the other domain's GetPartLocations; that sequence
        /// becomes the input when the wrapper is built later.
        /// </summary>
        internal ApolloPartDomain(IApolloPartDomain origDomain)
        {
            this.partLocations = origDomain.GetPartLocations();
        }

        internal ApolloPartDomain(IEnumerable<PartLocationWrapper> partLocations)
        {
            this.partLocations = partLocations;
        }

        /// <summary>
        /// Does nothing if a wrapper already exists, so repeated calls keep the first wrapper. The
        /// stored locations are kept after the wrapper is built.
        /// </summary>
        public override void CreateCalcDomainWrapper()
        {
            if (this.HasCalcDomainWrapper)
            {
                return;
            }

            this.calculationDomainBase = new PartDomainWrapper(this.partLocations);
        }

        internal PartDomainWrapper PartDomainWrapper => calculationDomainBase as PartDomainWrapper;

        public IEnumerable<PartLocationWrapper> GetPartLocations()
        {
            return this.HasCalcDomainWrapper ? this.PartDomainWrapper.GetPartLocations() : this.partLocations;
        }
    }
}
