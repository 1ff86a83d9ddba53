/*
 * Adapts an engine calculation manager to IApolloCalcManager. Each call unwraps the adapter
 * arguments (calculators, settings and domains) into engine objects, forwards them, and rewraps
 * any returned calculator through ApolloCalculator.Create. Domains are unwrapped by
 * ApolloCalculatorDomainHelper, which first builds a domain's engine wrapper if it has none, so
 * passing a value-only domain here gives it a wrapper as a side effect. Dispose only drops the
 * reference and does not dispose the engine manager.
 */
using ApolloEngineManaged;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApolloAdapter
{
    public class ApolloCalcManager : IApolloCalcManager, IDisposable
    {
        private ICalcManagerManaged calcManagerManaged;

        internal static IApolloCalcManager Create(ICalcManagerManaged calcManagerManaged)
        {
            return new ApolloCalcManager(calcManagerManaged);
        }

        private ApolloCalcManager(ICalcManagerManaged calcManagerManaged)
        {
            this.calcManagerManaged = calcManagerManaged;
        }

        public bool AssignDomain(IApolloDataCalculator calculator, IApolloCalculatorDomain calcDomain)
        {
            // GetDataCalculatorWrapper uses an as-cast, so a calculator whose engine wrapper is
            // not a DataCalculatorWrapper reaches the engine as null.
            return calcManagerManaged.AssignDomain(
                CalculatorWrapperHelper.GetDataCalculatorWrapper(calculator),
                ApolloCalculatorDomainHelper.GetCalculatorDomainWrapper(calcDomain));
        }

        public bool AssignDiffDomains(IApolloDataCalculator calculator, IApolloCalculatorDomain calcDomain1, IApolloCalculatorDomain calcDomain2)
        {
            // The two domains go into the Tuple in argument order, first domain then second.
            return calcManagerManaged.AssignDiffDomains(
                CalculatorWrapperHelper.GetDiffCalculatorWrapper(calculator), 
                new Tuple<CalculationDomainBase, CalculationDomainBase>(
                    ApolloCalculatorDomainHelper.GetCalculatorDomainWrapper(calcDomain1),
                    ApolloCalculatorDomainHelper.GetCalculatorDomainWrapper(calcDomain2)));
        }

        public IApolloDataCalculator CreateCalculator(IApolloDataCalculatorSettings settings, IApolloCalculatorDomain calcDomain)
        {
            // The trailing as-cast gives null when Create falls through to a plain
            // ApolloCalculator or another type that is not an IApolloDataCalculator.
            return ApolloCalculator.Create(calcManagerManaged.CreateCalculator(
                ApolloDataCalculatorSettings.GetApolloWrapper(settings),
                ApolloCalculatorDomainHelper.GetCalculatorDomainWrapper(calcDomain))) as IApolloDataCalculator;
        }

        public IApolloDiffCalculator CreateDiffCalculator(IApolloDataCalculatorSettings settings, IApolloCalculatorDomain domain1, IApolloCalculatorDomain domain2)
        {
            return ApolloCalculator.Create(calcManagerManaged.CreateDiffCalculator(
                ApolloDataCalculatorSettings.GetApolloWrapper(settings),
                ApolloCalculatorDomainHelper.GetCalculatorDomainWrapper(domain1),
                ApolloCalculatorDomainHelper.GetCalculatorDomainWrapper(domain2))) as IApolloDiffCalculator;

        }

        public IApolloModalFrequencyCalculator CreateModalFrequencyCalculator(int frequencyIndex)
        {
            // This is null unless the engine returns a ModalFrequencyCalculatorWrapper, because
            // only that type is mapped to ApolloModalFrequencyCalculator.
            return ApolloCalculator.Create(calcManagerManaged.CreateModalFrequencyCalculator(frequencyIndex)) as IApolloModalFrequencyCalculator;
        }

        public IEnumerable<IApolloCalculator> GetAllCalculators()
        {
            // The result is lazy, so the engine list is wrapped anew on each enumeration.
            return calcManagerManaged.GetAllCalculators().Select(c => ApolloCalculator.Create(c));
        }

        public int QueryNumberOfComponents(ResultType resultType, DiscreteOperatorType discreteOperatorType)
        {
            return calcManagerManaged.QueryNumberOfComponents(resultType, discreteOperatorType);
        }

        public void RemoveCalculator(IApolloCalculator item)
        {
            // This direct cast throws InvalidCastException for any IApolloCalculator that is not
            // an ApolloCalculator, unlike the as-casts used elsewhere.
            calcManagerManaged.RemoveCalculator(((ApolloCalculator)item).Calculator);
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (calcManagerManaged != null)
                    {
                        // Only the reference is cleared. Later calls on this adapter reach a null
                        // field.
                        calcManagerManaged = null;
                    }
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
}
