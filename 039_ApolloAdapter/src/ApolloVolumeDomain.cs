/*
 * A volume domain with no data of its own. It either wraps a given VolumeDomainWrapper or, after
 * the parameterless constructor, creates an empty one on the first CreateCalcDomainWrapper call;
 * later calls keep the existing wrapper.
 */
using ApolloEngineManaged;

namespace ApolloAdapter
{
    public class ApolloVolumeDomain : ApolloCalculatorDomain, IApolloVolumeDomain
    {
        internal ApolloVolumeDomain(VolumeDomainWrapper volumeDomainWrapper)
        {
            this.calculationDomainBase = volumeDomainWrapper;
        }

        internal ApolloVolumeDomain()
        { }

        public override void CreateCalcDomainWrapper()
        {
            if (this.HasCalcDomainWrapper)
            {
                return;
            }

            this.calculationDomainBase = new VolumeDomainWrapper();
        }

        internal VolumeDomainWrapper VolumeDomainWrapper => this.calculationDomainBase as VolumeDomainWrapper;
    }
}
