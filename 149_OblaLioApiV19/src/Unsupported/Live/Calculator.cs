/*
 * Wraps an internal ISpecialResultsCalculation as a public Calculator document object, and offers
 * factory methods and read-only properties over it. The public Create, CreatePointCalculator and
 * CreatePlaneCalculator overloads only fill in the domain, the point or a one-element location
 * list, then forward to a lazily created CalculatorStatic. Each property reads the wrapped subject
 * inside RemoteObject.Result with read access on the main thread. Value, PointLocation and Region
 * throw InvalidOperationException when the underlying data is missing. Wrap and Unwrap convert
 * between the two forms, and the nested Creator lets the extension mechanism build a Calculator
 * for an internal calculation.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    using System.Collections.Generic;
    using System.Linq;
    using System;

    using Geometry;
    using OblaLio.Api.V19.Modeler;
    using SpecialResultsFoundation.Commands;
    using SpecialResultsFoundation.Commands.Calculators;

    using Point = OblaLio.Api.V19.Geometry.Point;
    using OblaLio.Api.V19.Geometry;
    using UserInterface;

    /// <summary>
    /// Public handle for a results calculation; it holds the internal object through the DocObject
    /// base and reads it only through Subject.
    /// </summary>
    public class Calculator : DocObject
    {
        /// <summary>
        /// Shared across all Calculator instances; filled on first access to Static and reused
        /// afterwards.
        /// </summary>
        static CalculatorStatic factory;

        internal Calculator(ISpecialResultsCalculation subject)
            : base(subject)
        { }

        /// <summary>
        /// Recovered through Unwrap on every access, so each property goes through the same
        /// DocObject.Unwrap path that the static helpers use.
        /// </summary>
        ISpecialResultsCalculation Subject
        {
            get { return Calculator.Unwrap("this", this); }
        }

        /// <summary>
        /// Hides the base DocObject.Wrap so that callers holding an ISpecialResultsCalculation get
        /// a Calculator rather than a general DocObject.
        /// </summary>
        internal static new Calculator Wrap(ISpecialResultsCalculation subject)
        {
            return new Calculator(subject);
        }

        /// <summary>
        /// Wraps each element with the single-object Wrap through CollectionHelper.ToArray.
        /// </summary>
        internal static ICollection<Calculator> Wrap(ICollection<ISpecialResultsCalculation> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Calculator> Wrap(IList<ISpecialResultsCalculation> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the wrapper holds an evaluation that is not an
        /// ISpecialResultsCalculation.
        /// </summary>
        internal static ISpecialResultsCalculation Unwrap(string argName, Calculator wrapper)
        {
            return (ISpecialResultsCalculation)DocObject.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// The same argName is passed for every element, so any failure is reported against the
        /// collection argument as a whole.
        /// </summary>
        internal static ICollection<ISpecialResultsCalculation> Unwrap(string argName, ICollection<Calculator> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper =>
                Unwrap(argName, wrapper));
        }

        internal static IList<ISpecialResultsCalculation> Unwrap(string argName, IList<Calculator> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper =>
                Unwrap(argName, wrapper));
        }

        static CalculatorStatic Static
        {
            // Builds CalculatorStatic through SingleCall.Create on first use, then returns the
            // cached instance from factory.
            get { return factory ?? (factory = SingleCall.Create<CalculatorStatic>()); }
        }

        public static ICollection<Calculator> Create(Solution parentSolution, string name, CalculatorType calcType, int frequencyIndex, CalculatorDomainType domainType, CalculatorDisplayType displayType, IDocObject location)
        {
            // Places the single location in a new one-element list so that one CalculatorStatic
            // overload serves both the single and collection forms.
            return Static.Create(parentSolution, name, calcType, frequencyIndex, domainType, displayType, new List<IDocObject>() { location });
        }

        public static ICollection<Calculator> Create(Solution parentSolution, string name, CalculatorType calcType, int frequencyIndex, CalculatorDomainType domainType, CalculatorDisplayType displayType, ICollection<IDocObject> locations)
        {
            return Static.Create(parentSolution, name, calcType, frequencyIndex, domainType, displayType, locations);
        }

        public static ICollection<Calculator> Create(Solution parentSolution, string name, CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType, ComponentType componentType, System.Numerics.Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, IDocObject location)
        {
            // Passes a null point; CalculatorStatic then substitutes a default-constructed Point3D
            // for the internal point.
            return Static.Create(parentSolution, name, domainType, resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType, new List<IDocObject>() { location }, null);
        }

        public static ICollection<Calculator> Create(Solution parentSolution, string name, CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType, ComponentType componentType, System.Numerics.Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, ICollection<IDocObject> locations)
        {
            return Static.Create(parentSolution, name, domainType, resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType, locations, null);
        }

        public static ICollection<Calculator> CreatePointCalculator(Solution parentSolution, string name, ResultType resultType, IntegrantType integrantType, ComponentType componentType, System.Numerics.Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, Point point, IDocObject location)
        {
            // Fixes the domain to Point and forwards the caller's point, unlike the plain Create
            // overloads, which always pass null.
            return Static.Create(parentSolution, name, CalculatorDomainType.Point, resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType, new List<IDocObject>() { location }, point);
        }

        public static ICollection<Calculator> CreatePointCalculator(Solution parentSolution, string name, ResultType resultType, IntegrantType integrantType, ComponentType componentType, System.Numerics.Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, Point point, ICollection<IDocObject> locations)
        {
            return Static.Create(parentSolution, name, CalculatorDomainType.Point, resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType, locations, point);
        }

        public static ICollection<Calculator> CreatePlaneCalculator(Solution parentSolution, string name, ResultType resultType, IntegrantType integrantType, ComponentType componentType, System.Numerics.Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, IDocObject location)
        {
            // Fixes the domain to Plane with no point, so the internal call receives a default
            // Point3D.
            return Static.Create(parentSolution, name, CalculatorDomainType.Plane, resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType, new List<IDocObject>() { location }, null);
        }

        public static ICollection<Calculator> CreatePlaneCalculator(Solution parentSolution, string name, ResultType resultType, IntegrantType integrantType, ComponentType componentType, System.Numerics.Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, ICollection<IDocObject> locations)
        {
            return Static.Create(parentSolution, name, CalculatorDomainType.Plane, resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType, locations, null);
        }

        public string Name
        {
            get
            {
                string externalName = RemoteObject.Result(
                      RemoteObject.Access.Read,
                      RemoteObject.UseThread.Main,
                      () => ((OblaLio.IHasName)Subject).Name
                      );
                return externalName;
            }
        }

        public CalculatorDomainType Type
        {
            get
            {
                CalculatorDomainType internalType = RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Main,
                    () => ((CalculationDomainType?)Subject.DomainType).ToExternal()
                    );
                return internalType;
            }
        }

        public double Value
        {
            get
            {
                double value = RemoteObject.Result(
                  RemoteObject.Access.Read,
                  RemoteObject.UseThread.Main,
                  GetValue
                  );
                return value;
            }
        }

        public ICollection<DocObject> Location
        {
            get
            {
                ICollection<DocObject> location = RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Main,
                    () => DocObject.Wrap(Subject.Evals)
                    );
                return location;
            }
        }

        public Point PointLocation
        {
            get
            {
                var location = RemoteObject.Result(
                  RemoteObject.Access.Read,
                  RemoteObject.UseThread.Main,
                  () =>
                  {
                      // A missing location throws instead of returning a default point, so callers
                      // cannot mistake it for the origin.
                      if (Subject.Location == null)
                      {
                          throw new System.InvalidOperationException("Calculator point location is currently invalid.");
                      }
                      return Point.Wrap(Subject.Location.Value);
                  });

                return location;
            }
        }

        public Box Region
        {
            get
            {
                var region = RemoteObject.Result(
                  RemoteObject.Access.Read,
                  RemoteObject.UseThread.Main,
                  () =>
                  {
                      // A calculator without a region throws, so Region is usable only for
                      // calculators that define one.
                      if (Subject.Region == null)
                      {
                          throw new System.InvalidOperationException("Calculator region not defined.");
                      }
                      return Box.Wrap(Subject.Region.RegionBox);
                  });

                return region;
            }
        }

        public override void Delete()
        {
            base.Delete();
        }

        /// <summary>
        /// Converts the subject's nullable value to double; a null value throws rather than
        /// returning zero, so "no result" is not read as 0.0.
        /// </summary>
        double GetValue()
        {
            if (Subject.Value == null)
            {
                throw new System.InvalidOperationException("Calculator value is currently invalid.");
            }

            return (double)Subject.Value;
        }

        /// <summary>
        /// Registered for ISpecialResultsCalculation through the Extension attribute; CreateWrapper
        /// casts the incoming IEvaluation, which throws if it is some other evaluation type.
        /// </summary>
        [Extension(typeof(ISpecialResultsCalculation))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Calculator((ISpecialResultsCalculation)subject);
            }
        }
    }
}
