/*
 * Exposes a special-results calculation as a public document object: each instance wraps an
 * ISpecialResultsCalculation, and the static Wrap and Unwrap helpers convert between wrappers and
 * subjects, one at a time or per collection. The static Create overloads turn a single location
 * into a one-item list and pass everything to a lazily created CalculatorStatic, which does the
 * creation. Every property reads the wrapped subject inside Result with read access on the main
 * thread. The Value, PointLocation and Region getters throw InvalidOperationException when the
 * subject has nothing to report. The nested Creator lets the wrapper framework build a Calculator
 * for such a calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18.Geometry;
using OblaLio.Collections;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;
using OblaLio.UserInterface;

using Point = OblaLio.Api.V18.Geometry.Point;

namespace OblaLio.Api.V18.Unsupported.Live
{
  /// <summary>
  /// Instances declare no fields; the subject given to the base constructor is read back through
  /// Subject on every access.
  /// </summary>
  public class Calculator : DocObject
  {
    #region Lifetime

    internal Calculator(ISpecialResultsCalculation subject)
      : base(subject)
    {
    }

    /// <summary>
    /// Recovers the wrapped calculation by passing this wrapper, under the argument name "this", to
    /// the static Unwrap, which casts the DocObject result to ISpecialResultsCalculation.
    /// </summary>
    private ISpecialResultsCalculation Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static Calculator Wrap(ISpecialResultsCalculation subject)
    {
      return new Calculator(subject);
    }

    /// <summary>
    /// The collection overloads build arrays through ToArray with the single-item Wrap, giving one
    /// wrapper per subject.
    /// </summary>
    internal static ICollection<Calculator> Wrap(ICollection<ISpecialResultsCalculation> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<Calculator> Wrap(IList<ISpecialResultsCalculation> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    /// <summary>
    /// Casts whatever the DocObject Unwrap returns to ISpecialResultsCalculation, so a wrapper
    /// around another kind of object fails here with InvalidCastException.
    /// </summary>
    internal static ISpecialResultsCalculation Unwrap(String argName, Calculator wrapper)
    {
      return (ISpecialResultsCalculation) Unwrap(argName, (DocObject) wrapper);
    }

    internal static ICollection<ISpecialResultsCalculation> Unwrap(String argName,
      ICollection<Calculator> wrappers)
    {
      // Every element is unwrapped with the same argName, the one that names the whole collection.
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<ISpecialResultsCalculation> Unwrap(String argName, IList<Calculator> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    #endregion

    #region Factory

    // The methods here forward to the static helper, so that they run on the server with
    // automatic marshalling of arguments and results.

    private static CalculatorStatic factory;

    /// <summary>
    /// Created through SingleCall on first access and kept in factory, so later calls reuse the
    /// same CalculatorStatic.
    /// </summary>
    private static CalculatorStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<CalculatorStatic>()); }
    }

    /// <summary>
    /// Quick-calculator overload: the single location becomes a one-element list and reaches the
    /// same CalculatorStatic.Create as the collection overload below. A null location is still
    /// placed in the list, because only the list itself is null-checked there.
    /// </summary>
    public static ICollection<Calculator> Create(Solution parentSolution, String name,
      CalculatorType calcType, Int32 frequencyIndex, CalculatorDomainType domainType,
      CalculatorDisplayType displayType, IDocObject location)
    {
      return Static.Create(parentSolution, name, calcType, frequencyIndex, domainType, displayType,
        new List<IDocObject>() {location});
    }

    public static ICollection<Calculator> Create(Solution parentSolution, String name,
      CalculatorType calcType, Int32 frequencyIndex, CalculatorDomainType domainType,
      CalculatorDisplayType displayType, ICollection<IDocObject> locations)
    {
      return Static.Create(parentSolution, name, calcType, frequencyIndex, domainType, displayType,
        locations);
    }

    /// <summary>
    /// The full-calculator overloads come in pairs, one location or many, at three depths: no
    /// point, a point, and a point with a direction. Omitted trailing arguments fall back to the
    /// null defaults of CalculatorStatic.Create.
    /// </summary>
    public static ICollection<Calculator> Create(Solution parentSolution, String name,
      CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType,
      ComponentType componentType, DirectionType directionType, DiscreteOperatorType discreteType,
      StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, IDocObject location)
    {
      return Static.Create(parentSolution, name, domainType, resultType, integrantType,
        componentType, directionType, discreteType, statisticalType, displayType,
        new List<IDocObject>() {location});
    }

    public static ICollection<Calculator> Create(Solution parentSolution, String name,
      CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType,
      ComponentType componentType, DirectionType directionType, DiscreteOperatorType discreteType,
      StatisticalOperatorType statisticalType, CalculatorDisplayType displayType,
      ICollection<IDocObject> locations)
    {
      return Static.Create(parentSolution, name, domainType, resultType, integrantType,
        componentType, directionType, discreteType, statisticalType, displayType, locations);
    }

    /// <summary>
    /// Point is passed after the locations to match the optional-parameter order of
    /// CalculatorStatic.Create.
    /// </summary>
    public static ICollection<Calculator> Create(Solution parentSolution, String name,
      CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType,
      ComponentType componentType, DirectionType directionType, DiscreteOperatorType discreteType,
      StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, Point point,
      IDocObject location)
    {
      return Static.Create(parentSolution, name, domainType, resultType, integrantType,
        componentType, directionType, discreteType, statisticalType, displayType,
        new List<IDocObject>() {location}, point);
    }

    public static ICollection<Calculator> Create(Solution parentSolution, String name,
      CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType,
      ComponentType componentType, DirectionType directionType, DiscreteOperatorType discreteType,
      StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, Point point,
      ICollection<IDocObject> locations)
    {
      return Static.Create(parentSolution, name, domainType, resultType, integrantType,
        componentType, directionType, discreteType, statisticalType, displayType, locations, point);
    }

    /// <summary>
    /// The direction takes effect only when directionType is Arbitrary; with any axis type it is
    /// ignored.
    /// </summary>
    public static ICollection<Calculator> Create(Solution parentSolution, String name,
      CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType,
      ComponentType componentType, DirectionType directionType, DiscreteOperatorType discreteType,
      StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, Point point,
      Direction direction, IDocObject location)
    {
      return Static.Create(parentSolution, name, domainType, resultType, integrantType,
        componentType, directionType, discreteType, statisticalType, displayType,
        new List<IDocObject>() {location}, point, direction);
    }

    public static ICollection<Calculator> Create(Solution parentSolution, String name,
      CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType,
      ComponentType componentType, DirectionType directionType, DiscreteOperatorType discreteType,
      StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, Point point,
      Direction direction, ICollection<IDocObject> locations)
    {
      return Static.Create(parentSolution, name, domainType, resultType, integrantType,
        componentType, directionType, discreteType, statisticalType, displayType, locations, point,
        direction);
    }

    #endregion

    #region Methods

    public String Name
    {
      get
      {
        return Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => Subject.Name);
      }
    }

    /// <summary>
    /// The subject's domain type is cast to a nullable so the null-accepting ToExternal is chosen;
    /// a null or unmapped value reports as Point.
    /// </summary>
    public CalculatorDomainType Type
    {
      get
      {
        return Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
          () => ((CalculationDomainType?) Subject.DomainType).ToExternal());
      }
    }

    /// <summary>
    /// Delegates to GetCurrentValue inside Result, so a missing value surfaces from this getter as
    /// an InvalidOperationException.
    /// </summary>
    public Double Value
    {
      get { return Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => { return GetCurrentValue(); } ); }
    }

    /// <summary>
    /// Wraps the subject's Evals as document objects on each read, so the collection reflects the
    /// subject at that moment.
    /// </summary>
    public ICollection<DocObject> Location
    {
      get
      {
        return Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
          () => DocObject.Wrap(Subject.Evals));
      }
    }

    public Point PointLocation
    {
      get
      {
        return Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
          {
            // Throws while the subject's Location has no value, rather than returning a default
            // point.
            if (!Subject.Location.HasValue)
              throw new InvalidOperationException("Calculator point location is currently invalid.");
            return Point.Wrap(Subject.Location.Value);
          });
      }
    }

    public Box Region
    {
      get
      {
        return Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
        {
          // Only a null Region is checked; its RegionBox is wrapped as it is returned.
          if (Subject.Region == null)
            throw new InvalidOperationException("Calculator region not defined.");
          return Box.Wrap(Subject.Region.RegionBox);
        });
      }
    }

    /// <summary>
    /// Adds nothing to the base deletion.
    /// </summary>
    public override void Delete()
    {
      base.Delete();
    }

    private double GetCurrentValue()
    {
      // Subject.Value is read twice, once for HasValue and once for Value; a missing value throws
      // rather than returning zero or NaN.
      if (!Subject.Value.HasValue)
        throw new InvalidOperationException("Calculator value is currently invalid.");
      return Subject.Value.Value;
    }

    #endregion

    /// <summary>
    /// The Extension attribute ties this creator to ISpecialResultsCalculation. CreateWrapper casts
    /// the incoming evaluation, so any other IEvaluation throws InvalidCastException.
    /// </summary>
    [Extension(typeof (ISpecialResultsCalculation))]
    internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new Calculator((ISpecialResultsCalculation) subject);
      }
    }
  }
}
