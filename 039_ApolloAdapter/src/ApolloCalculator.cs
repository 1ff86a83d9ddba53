/*
 * Wraps engine calculator and settings objects in adapter classes. ApolloCalculator.Create checks
 * the runtime type of an engine calculator wrapper and picks the matching adapter subclass.
 * CalculatorWrapperHelper and ApolloDataCalculatorSettings.GetApolloWrapper go the other way,
 * taking the engine object back out of an adapter. Settings adapters forward every property to one
 * engine settings object, editing it in place. Data calculators ask the engine for settings on
 * every read, and changes reach the calculator only through ApplySettings.
 */
using ApolloEngineManaged;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApolloAdapter
{
    /// <summary>
    /// The inner as-cast makes a non-ApolloCalculator argument throw NullReferenceException. The
    /// outer as-casts turn a wrapper of the wrong kind into null.
    /// </summary>
    internal static class CalculatorWrapperHelper
    {
        public static BaseCalculatorWrapper GetCalculatorWrapper(IApolloCalculator apolloCalculator)
        {
            return (apolloCalculator as ApolloCalculator).Calculator;
        }

        public static DataCalculatorWrapper GetDataCalculatorWrapper(IApolloCalculator apolloCalculator)
        {
            return GetCalculatorWrapper(apolloCalculator) as DataCalculatorWrapper;
        }
        public static DiffCalculatorWrapper GetDiffCalculatorWrapper(IApolloCalculator apolloCalculator)
        {
            return GetCalculatorWrapper(apolloCalculator) as DiffCalculatorWrapper;
        }
    }

    /// <summary>
    /// Holds a single engine DataCalculatorSettings. Every getter and setter reads or writes that
    /// object directly, with no copy and no checks.
    /// </summary>
    public class ApolloDataCalculatorSettings : IApolloDataCalculatorSettings
    {
        private DataCalculatorSettings settings;

        /// <summary>
        /// This public entry builds a new engine settings object from the six values.
        /// </summary>
        public static IApolloDataCalculatorSettings Create(ResultType resultType, DiscreteOperatorType discreteOperatorType,
            StatisticalOperatorType statisticalOperatorType, IntegrantType integrantType,
            System.Numerics.Vector3 direction, ComponentType componentType)
        {
            return new ApolloDataCalculatorSettings(resultType, discreteOperatorType,
                statisticalOperatorType, integrantType,
                direction, componentType);
        }

        internal static IApolloDataCalculatorSettings Create(DataCalculatorSettings apolloSettings)
        {
            return new ApolloDataCalculatorSettings(apolloSettings);
        }

        /// <summary>
        /// Returns null for a null argument and for any implementation other than
        /// ApolloDataCalculatorSettings, through the as-cast and the null-conditional access.
        /// </summary>
        internal static DataCalculatorSettings GetApolloWrapper(IApolloDataCalculatorSettings calcSettings)
        {
            return (calcSettings as ApolloDataCalculatorSettings)?.settings;
        }

        public ComponentType Component
        {
            get
            {
                return settings.Component;
            }
            set
            {
                settings.Component = value;
            }
        }

        public System.Numerics.Vector3 Direction
        {
            get
            {
                return settings.Direction;
            }
            set
            {
                settings.Direction = value;
            }
        }

        public IntegrantType Integrant
        {
            get
            {
                return settings.Integrant;
            }
            set
            {
                settings.Integrant = value;
            }
        }

        public StatisticalOperatorType StatisticalOperator
        {
            get
            {
                return settings.StatisticalOperator;
            }
            set
            {
                settings.StatisticalOperator = value;
            }
        }

        public DiscreteOperatorType DiscreteOperator
        {
            get
            {
                return settings.DiscreteOperator;
            }
            set
            {
                settings.DiscreteOperator = value;
            }
        }

        public ResultType ResultType
        {
            get
            {
                return settings.ResultType;
            }
            set
            {
                settings.ResultType = value;
            }
        }


        internal ApolloDataCalculatorSettings(DataCalculatorSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// The source's engine settings object is shared, not copied, so both adapters then edit
        /// the same settings.
        /// </summary>
        internal ApolloDataCalculatorSettings(ApolloDataCalculatorSettings settings)
        {
            this.settings = settings.settings;
        }

        internal ApolloDataCalculatorSettings(ResultType resultType, DiscreteOperatorType discreteOperatorType,
            StatisticalOperatorType statisticalOperatorType, IntegrantType integrantType,
            System.Numerics.Vector3 direction, ComponentType componentType)
        {

            settings = new DataCalculatorSettings(resultType, discreteOperatorType,
                statisticalOperatorType, integrantType,
                direction, componentType);
        }
    }

    public class ApolloCalculator : IApolloCalculator, IDisposable
    {
        protected BaseCalculatorWrapper calculator;

        /// <summary>
        /// The checks run in order: data, then diff, then modal frequency, and the first match
        /// wins. Any other wrapper, including null, becomes a plain ApolloCalculator.
        /// </summary>
        public static IApolloCalculator Create(BaseCalculatorWrapper calculatorWrapper)
        {
            if (((calculatorWrapper as DataCalculatorWrapper) is DataCalculatorWrapper wrapper) == true)
            {
                return new ApolloDataCalculator(wrapper);
            }
            if (((calculatorWrapper as DiffCalculatorWrapper) is DiffCalculatorWrapper dWrapper) == true)
            {
                return new ApolloDiffCalculator(dWrapper);
            }
            if (((calculatorWrapper as ModalFrequencyCalculatorWrapper) is ModalFrequencyCalculatorWrapper mfWrapper) == true)
            {
                return new ApolloModalFrequencyCalculator(mfWrapper);
            }
            return new ApolloCalculator(calculatorWrapper);
        }

        /// <summary>
        /// Lets other adapter classes unwrap this calculator for engine calls. It is null after
        /// Dispose.
        /// </summary>
        internal BaseCalculatorWrapper Calculator => calculator;

        protected ApolloCalculator(BaseCalculatorWrapper calculator)
        {
            this.calculator = calculator;
        }

        public uint Id => calculator.Id;

        public string Name
        {
            get
            {
                return calculator.Name;
            }
            set
            {
                calculator.Name = value;
            }
        }

        public void ClearHistory()
        {
            calculator.ClearHistory();
        }

        public IEnumerable<IApolloResultDataSet> GetDataSets()
        {
            return calculator.GetDataSets().Select(r=>ApolloResultDataSet.Create(r));
        }

        /// <summary>
        /// The base adapter has no settings. Only ApolloDataCalculator and its subclass override
        /// these, so plain and modal frequency calculators throw NotSupportedException.
        /// </summary>
        public virtual IApolloDataCalculatorSettings GetSettings()
        {
            throw new NotSupportedException();
        }

        public virtual void ApplySettings(IApolloDataCalculatorSettings settings)
        {
            throw new NotSupportedException();
        }

        public float Value()
        {
            return calculator.Value();
        }

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// The flag and the null check make a second Dispose do nothing. The first disposes the
        /// engine wrapper and clears the field, after which members that use it reach null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing && calculator != null)
                {
                    calculator.Dispose();
                    calculator = null;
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

    public class ApolloDataCalculator : ApolloCalculator, IApolloDataCalculator
    {
        internal ApolloDataCalculator(BaseCalculatorWrapper calculator) : base(calculator) { }

        internal DataCalculatorWrapper DataCalculator => calculator as DataCalculatorWrapper;
        /// <summary>
        /// DataCalculator and SpatialCalculator view the same wrapper through separate as-casts,
        /// and each is null if the wrapper is not of that type.
        /// </summary>
        internal SpatialCalculatorWrapper SpatialCalculator => calculator as SpatialCalculatorWrapper;

        /// <summary>
        /// Settings are read through the spatial view but applied through the data view, so the
        /// wrapper must pass both casts. Each call queries the engine again and wraps what it
        /// returns.
        /// </summary>
        public override IApolloDataCalculatorSettings GetSettings()
        {
            return ApolloDataCalculatorSettings.Create(SpatialCalculator.GetSettings());
        }

        public override void ApplySettings(IApolloDataCalculatorSettings newSettings)
        {
            DataCalculator.ApplySettings(ApolloDataCalculatorSettings.GetApolloWrapper(newSettings));
        }

        /// <summary>
        /// Each of these properties calls GetSettings again, so reading all six makes six engine
        /// queries and six settings wrappers.
        /// </summary>
        public ComponentType Component => GetSettings().Component;
        public System.Numerics.Vector3 Direction => GetSettings().Direction;
        public DiscreteOperatorType DiscreteOperator => GetSettings().DiscreteOperator;
        public IntegrantType Integrant => GetSettings().Integrant;
        public ResultType ResultType => GetSettings().ResultType;
        public StatisticalOperatorType StatisticalOperator => GetSettings().StatisticalOperator;

        public virtual IApolloCalculatorDomain GetCalculationDomain()
        {
            return ApolloCalculatorDomainFactory.Create(DataCalculator.GetCalculationDomain());
        }
    }

    public class ApolloDiffCalculator : ApolloDataCalculator, IApolloDiffCalculator
    {
        /// <summary>
        /// Accepts only a DiffCalculatorWrapper but stores it through the data calculator base.
        /// </summary>
        internal ApolloDiffCalculator(DiffCalculatorWrapper calculator) : base(calculator) { }

        internal DiffCalculatorWrapper DiffCalculatorWrapper => calculator as DiffCalculatorWrapper;

        /// <summary>
        /// Settings go through the diff wrapper, while the inherited GetSettings still reads
        /// through the spatial view.
        /// </summary>
        public override void ApplySettings(IApolloDataCalculatorSettings newSettings)
        {
            DiffCalculatorWrapper.ApplySettings(ApolloDataCalculatorSettings.GetApolloWrapper(newSettings));
        }

        /// <summary>
        /// The inherited single-domain accessor returns the first of the two domains.
        /// </summary>
        public override IApolloCalculatorDomain GetCalculationDomain()
        {
            return ApolloCalculatorDomainFactory.Create(DiffCalculatorWrapper.GetCalculationDomain1());
        }

        public IApolloCalculatorDomain GetCalculationDomain2()
        {
            return ApolloCalculatorDomainFactory.Create(DiffCalculatorWrapper.GetCalculationDomain2());
        }
    }    

    public class ApolloModalFrequencyCalculator : ApolloCalculator, IApolloModalFrequencyCalculator
    {
        internal ApolloModalFrequencyCalculator(ModalFrequencyCalculatorWrapper calculator) : base(calculator) { }

        internal ModalFrequencyCalculatorWrapper ModalFrequencyCalculator => calculator as ModalFrequencyCalculatorWrapper;

        public int FrequencyIndex
        {
            get
            {
                return ModalFrequencyCalculator.FrequencyIndex;
            }
            set
            {
                ModalFrequencyCalculator.FrequencyIndex = value;
            }
        }

        /// <summary>
        /// A public mutable static field set from the engine constant once, when the type is
        /// initialized.
        /// </summary>
        public static int AllModalFrequencies = ModalFrequencyCalculatorWrapper.AllModalFrequencies;
    }
}
