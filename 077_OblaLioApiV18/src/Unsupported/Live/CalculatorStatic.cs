/*
 * Performs the creation of calculators for the static Calculator.Create overloads. Each Create
 * checks that solution and locations are not null. Then, inside Result with write access on the
 * main thread, it converts every public enum to its internal counterpart, unwraps the solution and
 * locations, builds a creation command and executes it in the current session. On success it
 * refreshes the active graphics scene and returns the command's calculator, if any, wrapped in a
 * collection; a null command or a failed execution throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using OblaLio.Api.V18.Geometry;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;
using OblaLio.Api.V18.Unsupported.Live.Extensions;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V18.Geometry.Point;
using Direction = OblaLio.Api.V18.Geometry.Direction;
using ScResultType = OblaLio.SpecialResultsFoundation.Commands.ScResultType;

namespace OblaLio.Api.V18.Unsupported.Live
{
  using Session = OblaLio.UserInterface.Session;
  internal class CalculatorStatic : RemoteStatic
  {
    public ICollection<Calculator> Create(Solution solution, String name,
      CalculatorType calcType, Int32 frequencyIndex, CalculatorDomainType domainType,
      CalculatorDisplayType displayType, ICollection<IDocObject> locations)
    {
      // Arguments are checked before Result is entered, so a null solution or locations list fails
      // before any write access is requested.
      Argument.ObjectIsNotNull("solution", solution);
      Argument.ObjectIsNotNull("locations", locations);

      return Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        QuickCalcType internalCalcType = calcType.ToInternal();
        CalculationDomainType internalDomainType = domainType.ToInternal();
        ISpecialResultsSolution internalSolution = Solution.Unwrap("solution", solution);
        global::ApolloAdapter.CalculatorDisplayType internalDisplayType = displayType.ToInternal();
        ICollection<ISpecialResultsCalculation> res = new List<ISpecialResultsCalculation>();
        // Each location is cast to DocObject, so a location that implements IDocObject but is not
        // a DocObject throws InvalidCastException here.
        var internalEvaluations = DocObject.Unwrap("locations", locations.Cast<DocObject>().ToList());
        // Quick calculations pass an empty list as the final evaluation argument.
        var command = SpecialResultsCalculationCreator.CreateQuickCalculation(
            internalSolution,
            name,
            internalCalcType,
            frequencyIndex,
            internalDomainType,
            internalDisplayType,
            internalEvaluations,
            new List<IEvaluation>());

        // The && short-circuits, so a null command is never executed and goes straight to the
        // exception.
        if (command != null && Session.Current.ExecuteCommand(command))
        {
          GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene(default(UpdateSceneType), false, false);
          // Worked case: if execution succeeds but the command is not a
          // CreateCalculatorCommandBase, or its Calculator is null, an empty collection is
          // returned instead of an exception. Callers therefore receive zero or one calculator.
          var calc = (command as CreateCalculatorCommandBase);
          if (calc != null && calc.Calculator != null)
          {
            res.Add(calc.Calculator);
          }
          return Calculator.Wrap(res);
        }
        else
        {
          throw new Exception("Failed to create calculator.");
        }
      });
    }

    public ICollection<Calculator> Create(Solution solution, String name,
      CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType,
      ComponentType componentType, DirectionType directionType, DiscreteOperatorType discreteType,
      StatisticalOperatorType statisticalType, CalculatorDisplayType displayType,
      ICollection<IDocObject> locations, Point? point = null, Direction? direction = null)
    {
      Argument.ObjectIsNotNull("solution", solution);
      Argument.ObjectIsNotNull("locations", locations);

      return Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
      {
        CalculationDomainType internalDomainType = domainType.ToInternal();
        ScResultType internalResultType = resultType.ToInternal();
        ScIntegrantType internalIntegrantType = integrantType.ToInternal();
        ScComponentType internalComponentType = componentType.ToInternal();
        // Direction types become unit axes; Arbitrary uses the supplied direction (the X axis when
        // none is given), and an unknown value becomes the zero vector.
        Vector3 internalDirectionType = CalculationDirectionTypeHelper.ToInternal(directionType);
        // A supplied direction replaces the axis only for Arbitrary; with XAxis plus a direction,
        // the direction is dropped. Its doubles are narrowed to float, so 0.1 becomes about
        // 0.1000000015.
        if (directionType == DirectionType.Arbitrary && direction != null)
        {
          Direction dir = (Direction)direction;
          internalDirectionType = new Vector3((float)dir.X, (float)dir.Y, (float)dir.Z);
        }
        ScDiscreteOperatorType internalDiscreteType = discreteType.ToInternal();
        ScStatisticalOperatorType internalStatisticalType = statisticalType.ToInternal();
        global::ApolloAdapter.CalculatorDisplayType internalDisplayType = displayType.ToInternal();
        ISpecialResultsSolution internalSolution = Solution.Unwrap("solution", solution);

        var internalEvaluations = DocObject.Unwrap("locations", locations.Cast<DocObject>().ToList());
        // Without a point, a default Point3D is passed.
        OblaLio.Geometry.Point3D internalPoint = point == null ? new OblaLio.Geometry.Point3D() : OblaLio.Api.V18.Geometry.Point.Unwrap("point", (Point)point);

        ICollection<ISpecialResultsCalculation> res = new List<ISpecialResultsCalculation>();
        var command = SpecialResultsCalculationCreator.CreateCalculation(
            internalSolution, 
            name, 
            internalDomainType, 
            internalResultType, 
            internalIntegrantType, 
            internalComponentType, 
            internalDirectionType, 
            internalDiscreteType, 
            internalStatisticalType, 
            internalDisplayType,
            internalEvaluations,
            internalPoint);

        // Success and failure are handled exactly as in the quick overload.
        if (command != null && Session.Current.ExecuteCommand(command))
        {
          GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene(default(UpdateSceneType), false, false);
          var calc = (command as CreateCalculatorCommandBase);
          if (calc != null && calc.Calculator != null)
          {
            res.Add(calc.Calculator);
          }
          return Calculator.Wrap(res);
        }
        else
        {
          throw new Exception("Failed to create calculator.");
        }
      });
    }
  }
}
