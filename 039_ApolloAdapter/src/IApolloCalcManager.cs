/*
 * Contracts for calculators over simulation results. A disposable manager creates, lists and
 * removes calculators and assigns their domains. Each calculator has an id, a name, data sets, a
 * scalar Value, and settings it can return or apply. Data calculators add the result type,
 * component, direction and operators that the settings carry, and diff calculators add a second
 * domain.
 */
using ApolloEngineManaged;
using System;
using System.Collections.Generic;

namespace ApolloAdapter
{
    public interface IApolloCalcManager : IDisposable
    {
        bool AssignDomain(IApolloDataCalculator calculator, IApolloCalculatorDomain calcDomain);
        /// <summary>
        /// The two-domain counterpart of AssignDomain, matching the pair of domains a diff
        /// calculator holds.
        /// </summary>
        bool AssignDiffDomains(IApolloDataCalculator calculator, IApolloCalculatorDomain calcDomain1, IApolloCalculatorDomain calcDomain2);
        /// <summary>
        /// Instantiates a new ApolloCalculator, but does not assign a domain.  Use AssignDomain.
        /// </summary>
        IApolloDataCalculator CreateCalculator(IApolloDataCalculatorSettings settings, IApolloCalculatorDomain calcDomain);
        IApolloDiffCalculator CreateDiffCalculator(IApolloDataCalculatorSettings settings, IApolloCalculatorDomain domain1, IApolloCalculatorDomain domain2);
        IApolloModalFrequencyCalculator CreateModalFrequencyCalculator(int frequencyIndex);
        IEnumerable<IApolloCalculator> GetAllCalculators();
        /// <summary>
        /// Takes a result type and a discrete operator and returns the number of components for
        /// that pairing.
        /// </summary>
        int QueryNumberOfComponents(ResultType resultType, DiscreteOperatorType discreteOperatorType);
        void RemoveCalculator(IApolloCalculator item);
    }

    public interface IApolloCalculator : IDisposable
    {
        uint Id { get; }
        string Name { get; set; }

        /// <summary>
        /// Vector calculations like probe and probelist must clear their data history 
        /// periodically, since otherwise they will grow constantly
        /// while the sim runs.
        /// </summary>
        void ClearHistory();
        IEnumerable<IApolloResultDataSet> GetDataSets();
        IApolloDataCalculatorSettings GetSettings();
        void ApplySettings(IApolloDataCalculatorSettings settings);
        float Value();
    }

    /// <summary>
    /// A domain carries a separate wrapper; CreateCalcDomainWrapper builds it and
    /// HasCalcDomainWrapper reports whether one exists.
    /// </summary>
    public interface IApolloCalculatorDomain : IDisposable
    {
        void CreateCalcDomainWrapper();
        bool HasCalcDomainWrapper { get; }
    }

    public interface IApolloDataCalculator : IApolloCalculator
    {
        ComponentType Component { get; }
        System.Numerics.Vector3 Direction { get; }
        IntegrantType Integrant { get; }
        StatisticalOperatorType StatisticalOperator { get; }
        DiscreteOperatorType DiscreteOperator { get; }
        ResultType ResultType { get; }

        IApolloCalculatorDomain GetCalculationDomain();
    }

    /// <summary>
    /// Has the same six members as IApolloDataCalculator, but settable, so it can carry a
    /// calculator's configuration into CreateCalculator or ApplySettings.
    /// </summary>
    public interface IApolloDataCalculatorSettings
    {
        ComponentType Component { get; set; }
        System.Numerics.Vector3 Direction { get; set; }
        IntegrantType Integrant { get; set; }
        StatisticalOperatorType StatisticalOperator { get; set; }
        DiscreteOperatorType DiscreteOperator { get; set; }
        ResultType ResultType { get; set; }
    }

    public interface IApolloDiffCalculator : IApolloDataCalculator
    {
        IApolloCalculatorDomain GetCalculationDomain2();
    }
}
