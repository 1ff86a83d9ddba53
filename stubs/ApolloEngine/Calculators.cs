// Stand-in for the simulation engine's calculators (ApolloEngineManaged: ICalcManagerManaged, BaseCalculatorWrapper,
// DataCalculatorWrapper, SpatialCalculatorWrapper, DiffCalculatorWrapper, ModalFrequencyCalculatorWrapper,
// DataCalculatorSettings, ResultDataSetWrapper, ResultMetadataWrapper), a native engine reached through a managed
// wrapper that no registry serves. Calculators keep their names, settings and domains; with no solver there are no
// results, so a calculator's value is NaN and it has no data sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ApolloAdapter;

namespace ApolloEngineManaged
{
    public interface ICalcManagerManaged
    {
        bool AssignDomain(DataCalculatorWrapper calculator, CalculationDomainBase domain);
        bool AssignDiffDomains(DiffCalculatorWrapper calculator, Tuple<CalculationDomainBase, CalculationDomainBase> domains);
        BaseCalculatorWrapper CreateCalculator(DataCalculatorSettings settings, CalculationDomainBase domain);
        BaseCalculatorWrapper CreateDiffCalculator(DataCalculatorSettings settings, CalculationDomainBase domain1, CalculationDomainBase domain2);
        BaseCalculatorWrapper CreateModalFrequencyCalculator(int frequencyIndex);
        IEnumerable<BaseCalculatorWrapper> GetAllCalculators();
        int QueryNumberOfComponents(ResultType resultType, DiscreteOperatorType discreteOperatorType);
        void RemoveCalculator(BaseCalculatorWrapper calculator);
    }

    /// <summary>The calculators of one document, numbered from 1 in the order they are created.</summary>
    class CalcManagerManaged : ICalcManagerManaged
    {
        readonly List<BaseCalculatorWrapper> calculators = new List<BaseCalculatorWrapper>();
        uint lastId;

        T Add<T>(T calculator) where T : BaseCalculatorWrapper
        {
            calculator.Id = ++lastId;
            calculators.Add(calculator);
            return calculator;
        }

        public bool AssignDomain(DataCalculatorWrapper calculator, CalculationDomainBase domain)
        {
            if (calculator == null || domain == null)
                return false;
            calculator.Domain = domain;
            return true;
        }

        public bool AssignDiffDomains(DiffCalculatorWrapper calculator, Tuple<CalculationDomainBase, CalculationDomainBase> domains)
        {
            if (calculator == null || domains.Item1 == null || domains.Item2 == null)
                return false;
            calculator.Domain = domains.Item1;
            calculator.Domain2 = domains.Item2;
            return true;
        }

        public BaseCalculatorWrapper CreateCalculator(DataCalculatorSettings settings, CalculationDomainBase domain)
        {
            return Add(new SpatialCalculatorWrapper { Settings = settings, Domain = domain });
        }

        public BaseCalculatorWrapper CreateDiffCalculator(DataCalculatorSettings settings, CalculationDomainBase domain1, CalculationDomainBase domain2)
        {
            return Add(new DiffCalculatorWrapper { Settings = settings, Domain = domain1, Domain2 = domain2 });
        }

        public BaseCalculatorWrapper CreateModalFrequencyCalculator(int frequencyIndex)
        {
            return Add(new ModalFrequencyCalculatorWrapper { FrequencyIndex = frequencyIndex });
        }

        public IEnumerable<BaseCalculatorWrapper> GetAllCalculators() => calculators.ToList();

        /// <summary>No result is known to the engine, so no result has components.</summary>
        public int QueryNumberOfComponents(ResultType resultType, DiscreteOperatorType discreteOperatorType) => 0;

        public void RemoveCalculator(BaseCalculatorWrapper calculator) => calculators.Remove(calculator);
    }

    public class DataCalculatorSettings
    {
        public DataCalculatorSettings(ResultType resultType, DiscreteOperatorType discreteOperatorType,
            StatisticalOperatorType statisticalOperatorType, IntegrantType integrantType, Vector3 direction, ComponentType componentType)
        {
            ResultType = resultType;
            DiscreteOperator = discreteOperatorType;
            StatisticalOperator = statisticalOperatorType;
            Integrant = integrantType;
            Direction = direction;
            Component = componentType;
        }

        public ResultType ResultType { get; set; }
        public DiscreteOperatorType DiscreteOperator { get; set; }
        public StatisticalOperatorType StatisticalOperator { get; set; }
        public IntegrantType Integrant { get; set; }
        public Vector3 Direction { get; set; }
        public ComponentType Component { get; set; }
    }

    public class BaseCalculatorWrapper : IDisposable
    {
        public uint Id { get; internal set; }

        public string Name { get; set; }

        public void ClearHistory()
        {
        }

        public IEnumerable<ResultDataSetWrapper> GetDataSets() => Enumerable.Empty<ResultDataSetWrapper>();

        public float Value() => float.NaN;

        public void Dispose()
        {
        }
    }

    public class DataCalculatorWrapper : BaseCalculatorWrapper
    {
        internal DataCalculatorSettings Settings { get; set; }

        internal CalculationDomainBase Domain { get; set; }

        public void ApplySettings(DataCalculatorSettings settings) => Settings = settings;

        public CalculationDomainBase GetCalculationDomain() => Domain;
    }

    public class SpatialCalculatorWrapper : DataCalculatorWrapper
    {
        public DataCalculatorSettings GetSettings() => Settings;
    }

    public class DiffCalculatorWrapper : SpatialCalculatorWrapper
    {
        internal CalculationDomainBase Domain2 { get; set; }

        public CalculationDomainBase GetCalculationDomain1() => Domain;

        public CalculationDomainBase GetCalculationDomain2() => Domain2;
    }

    public class ModalFrequencyCalculatorWrapper : BaseCalculatorWrapper
    {
        /// <summary>The frequency index that stands for every modal frequency at once.</summary>
        public const int AllModalFrequencies = -1;

        public int FrequencyIndex { get; set; }
    }

    public class ResultDataSetWrapper : IDisposable
    {
        public ResultType ResultType { get; set; }

        public void Dispose()
        {
        }
    }

    public class ResultMetadataWrapper
    {
        public ResultType Type { get; set; }

        public uint ComponentCount { get; set; }

        public string GetResultName() => Type.ToString();

        public override string ToString() => GetResultName();
    }
}
