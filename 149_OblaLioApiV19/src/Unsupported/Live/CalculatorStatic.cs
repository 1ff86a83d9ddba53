/*
 * Implements the calculator factory behind Calculator's static methods, along with the enum
 * conversions it needs. Both Create overloads check their arguments on the calling side. Inside
 * RemoteObject.Result, with write access on the main thread, they convert every public enum to its
 * internal form and unwrap the solution and locations. They then build a creation command through
 * SpecialResultsCalculationCreator and run it with Session.Current.ExecuteCommand. On success they
 * refresh the active special-results scene and return the created calculator wrapped in a
 * collection; a missing command or a failed execution throws. The helper classes map
 * QuickCalcType, ScIntegrantType and ScDiscreteOperatorType to and from their public counterparts,
 * each with its own fallback.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    using System.Collections.Generic;
    using System.Linq;

    using SpecialResultsFoundation.Commands;
    using SpecialResultsFoundation.Commands.Calculators;
    using OblaLio.Api.V19.Modeler;

    using Point = OblaLio.Api.V19.Geometry.Point;
    using OblaLio.Api.V19.Geometry;
    using UserInterface;

    /// <summary>
    /// Main-thread side of calculator creation; Calculator reaches it through its cached Static
    /// property.
    /// </summary>
    class CalculatorStatic : RemoteStatic
    {
        /// <summary>
        /// Quick-calculation path: the calculation is chosen by a CalculatorType together with a
        /// frequency index, instead of by result, component and operator settings.
        /// </summary>
        public ICollection<Calculator> Create(Solution solution, string name, CalculatorType calcType, int frequencyIndex, CalculatorDomainType domainType, CalculatorDisplayType displayType, ICollection<IDocObject> locations)
        {
            Argument.ObjectIsNotNull("solution", solution);
            Argument.ObjectIsNotNull("locations", locations);
            CalculatorType inCalcType = calcType;
            CalculatorDomainType inDomainType = domainType;
            CalculatorDisplayType inDisplayType = displayType;

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                // All enum conversion happens inside the lambda, after the write-access
                // main-thread call has started.
                var quickCalcType = inCalcType.ToInternal();
                var calculationDomain = inDomainType.ToInternal();
                var internalDisplayType = inDisplayType.ToInternal();

                ISpecialResultsSolution internalSolution = Solution.Unwrap("solution", solution);
                // Every location must be a DocObject, or Cast throws InvalidCastException before
                // unwrapping.
                IList<IEvaluation> internalLocations = DocObject.Unwrap("locations", locations.Cast<DocObject>().ToList());
                var outCalcs = new List<ISpecialResultsCalculation>();

                // The creator only builds a command here; nothing changes until ExecuteCommand
                // runs it. An empty evaluation list is always passed as the last argument.
                var command = SpecialResultsCalculationCreator.CreateQuickCalculation(internalSolution, name,
                  quickCalcType, frequencyIndex, calculationDomain, internalDisplayType,
                  internalLocations, new List<IEvaluation>());

                // A null command and a failed execution both skip this block and end at the
                // exception below.
                if (command != null && Session.Current.ExecuteCommand(command) == true)
                {
                    // Refreshes the active special-results scene only after the command has
                    // succeeded, so a failed creation leaves the scene untouched.
                    OblaLio.UserInterface.GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene(UpdateSceneType.Post);
                    // The created calculator is read back from the command object, which is only
                    // possible when the command derives from CreateCalculatorCommandBase.
                    if (command is CreateCalculatorCommandBase)
                    {
                        var retVal = ((CreateCalculatorCommandBase)command).Calculator;
                        if (retVal != null)
                        {
                            outCalcs.Add(retVal);
                        }
                    }

                    // The result holds at most one calculator. It is empty when the command type
                    // differs or its Calculator is null, even though execution succeeded.
                    return Calculator.Wrap(outCalcs);
                }

                // Thrown from inside the main-thread lambda whenever no command was built or its
                // execution did not succeed.
                throw new System.Exception("Failed to create calculator.");

            });
        }

        /// <summary>
        /// General path: the calculation is described by domain, result, integrant, component,
        /// direction and operators. The optional point is used by the point overloads in
        /// Calculator.
        /// </summary>
        public ICollection<Calculator> Create(Solution solution, string name, CalculatorDomainType domainType, ResultType resultType, IntegrantType integrantType, ComponentType componentType, System.Numerics.Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType, ICollection<IDocObject> locations, Point? point = null)
        {
            Argument.ObjectIsNotNull("solution", solution);
            Argument.ObjectIsNotNull("locations", locations);
            CalculatorDomainType inDomainType = domainType;
            ResultType inResultType = resultType;
            IntegrantType inIntegrantType = integrantType;
            ComponentType inComponentType = componentType;
            DiscreteOperatorType inDiscreteType = discreteType;
            StatisticalOperatorType inStatisticalType = statisticalType;
            CalculatorDisplayType inDisplayType = displayType;
            Point? inPoint = point;
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                // Each public enum is converted by its ToInternal extension; any value a helper
                // does not recognise gets that helper's fallback rather than an error.
                var internalDomainType = inDomainType.ToInternal();
                var internalResultType = inResultType.ToInternal();
                var internalIntegrantType = inIntegrantType.ToInternal();
                var internalComponentType = inComponentType.ToInternal();
                var internalDiscreteType = inDiscreteType.ToInternal();
                var internalStatisticalType = inStatisticalType.ToInternal();
                var internalDisplayType = inDisplayType.ToInternal();

                // Without a point, a default-constructed Point3D is passed. For example,
                // CreatePlaneCalculator passes null, so the internal call receives new Point3D().
                var internalPoint = inPoint == null ? new OblaLio.Geometry.Point3D() : Point.Unwrap("point", inPoint.Value);

                ISpecialResultsSolution internalSolution = Solution.Unwrap("solution", solution);
                IList<IEvaluation> internalLocations = DocObject.Unwrap("locations", locations.Cast<DocObject>().ToList());
                var outCalcs = new List<ISpecialResultsCalculation>();

                // The direction vector is passed through unchanged; it is the only setting here
                // that has no internal conversion.
                var command = SpecialResultsCalculationCreator.CreateCalculation(internalSolution, name,
                    internalDomainType, internalResultType, internalIntegrantType, internalComponentType,
                    direction, internalDiscreteType, internalStatisticalType, internalDisplayType,
                    internalLocations, internalPoint);

                // Same success test as the quick path: the command must exist and ExecuteCommand
                // must report success.
                if (command != null && Session.Current.ExecuteCommand(command) == true)
                {
                    UserInterface.GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene(UpdateSceneType.Post);
                    if (command is CreateCalculatorCommandBase)
                    {
                        var retVal = ((CreateCalculatorCommandBase)command).Calculator;
                        if (retVal != null)
                        {
                            outCalcs.Add(retVal);
                        }
                    }

                    // As with the quick path, this returns zero or one calculator, depending on
                    // the command's type and its Calculator property.
                    return Calculator.Wrap(outCalcs);
                }

                // Reached when the command is null or execution fails; the caller sees a general
                // Exception, not a typed one.
                throw new System.Exception("Failed to create calculator.");

            });
        }

    }

    /// <summary>
    /// Conversions between the public CalculatorType and the internal QuickCalcType, matched by
    /// member name.
    /// </summary>
    static class CalculatorTypeHelper
    {
        /// <summary>
        /// A null input returns ForceX; so does any internal value that no case names, through the
        /// final return.
        /// </summary>
        public static CalculatorType ToExternal(this OblaLio.QuickCalcType? internalQuickCalcType)
        {
            if (!internalQuickCalcType.HasValue)
                return CalculatorType.ForceX;

            if (internalQuickCalcType.HasValue)
            {
                switch (internalQuickCalcType.Value)
                {
                    case OblaLio.QuickCalcType.ForceX:
                        return CalculatorType.ForceX;
                    case OblaLio.QuickCalcType.ForceY:
                        return CalculatorType.ForceY;
                    case OblaLio.QuickCalcType.ForceZ:
                        return CalculatorType.ForceZ;
                    case OblaLio.QuickCalcType.MaxVelocity:
                        return CalculatorType.MaxVelocity;
                    case OblaLio.QuickCalcType.MaxPressure:
                        return CalculatorType.MaxPressure;
                    case OblaLio.QuickCalcType.MinPressure:
                        return CalculatorType.MinPressure;
                    case OblaLio.QuickCalcType.MaxFluidTemperature:
                        return CalculatorType.MaxFluidTemperature;
                    case OblaLio.QuickCalcType.MinFluidTemperature:
                        return CalculatorType.MinFluidTemperature;
                    case OblaLio.QuickCalcType.MeanTemperature:
                        return CalculatorType.MeanTemperature;
                    case OblaLio.QuickCalcType.MaxTemperature:
                        return CalculatorType.MaxTemperature;
                    case OblaLio.QuickCalcType.MinTemperature:
                        return CalculatorType.MinTemperature;
                    case OblaLio.QuickCalcType.HeatTransferOnFace:
                        return CalculatorType.HeatTransferOnFace;
                    case OblaLio.QuickCalcType.MaxStress:
                        return CalculatorType.MaxStress;
                    case OblaLio.QuickCalcType.MaxDeformation:
                        return CalculatorType.MaxDeformation;
                    case OblaLio.QuickCalcType.TotalVolume:
                        return CalculatorType.TotalVolume;

                }
            }
            return CalculatorType.ForceX;
        }

        /// <summary>
        /// Converts the public calculator type for CreateQuickCalculation; an undefined value such
        /// as (CalculatorType)99 becomes ForceX.
        /// </summary>
        public static OblaLio.QuickCalcType ToInternal(this CalculatorType calculatorType)
        {
            switch (calculatorType)
            {
                case CalculatorType.ForceX:
                    return OblaLio.QuickCalcType.ForceX;
                case CalculatorType.ForceY:
                    return OblaLio.QuickCalcType.ForceY;
                case CalculatorType.ForceZ:
                    return OblaLio.QuickCalcType.ForceZ;
                case CalculatorType.MaxVelocity:
                    return OblaLio.QuickCalcType.MaxVelocity;
                case CalculatorType.MaxPressure:
                    return OblaLio.QuickCalcType.MaxPressure;
                case CalculatorType.MinPressure:
                    return OblaLio.QuickCalcType.MinPressure;
                case CalculatorType.MaxFluidTemperature:
                    return OblaLio.QuickCalcType.MaxFluidTemperature;
                case CalculatorType.MinFluidTemperature:
                    return OblaLio.QuickCalcType.MinFluidTemperature;
                case CalculatorType.MeanTemperature:
                    return OblaLio.QuickCalcType.MeanTemperature;
                case CalculatorType.MaxTemperature:
                    return OblaLio.QuickCalcType.MaxTemperature;
                case CalculatorType.MinTemperature:
                    return OblaLio.QuickCalcType.MinTemperature;
                case CalculatorType.HeatTransferOnFace:
                    return OblaLio.QuickCalcType.HeatTransferOnFace;
                case CalculatorType.MaxStress:
                    return OblaLio.QuickCalcType.MaxStress;
                case CalculatorType.MaxDeformation:
                    return OblaLio.QuickCalcType.MaxDeformation;
                case CalculatorType.TotalVolume:
                    return OblaLio.QuickCalcType.TotalVolume;
                default:
                    return OblaLio.QuickCalcType.ForceX;
            }
        }
    }

    /// <summary>
    /// Conversions between the public IntegrantType and the internal ScIntegrantType; the four
    /// members keep the same names on both sides.
    /// </summary>
    static class CalculationIntegrantTypeHelper
    {
        /// <summary>
        /// Null and unmatched internal values both come back as f.
        /// </summary>
        public static IntegrantType ToExternal(this ScIntegrantType? internalIntegrantType)
        {
            if (!internalIntegrantType.HasValue)
                return IntegrantType.f;

            if (internalIntegrantType.HasValue)
            {
                switch (internalIntegrantType.Value)
                {
                    case ScIntegrantType.f:
                        return IntegrantType.f;
                    case ScIntegrantType.fD:
                        return IntegrantType.fD;
                    case ScIntegrantType.fN:
                        return IntegrantType.fN;
                    case ScIntegrantType.fND:
                        return IntegrantType.fND;
                }
            }
            return IntegrantType.f;
        }

        /// <summary>
        /// Used by the general Create path; an undefined public value falls back to f.
        /// </summary>
        public static ScIntegrantType ToInternal(this IntegrantType integrantType)
        {
            switch (integrantType)
            {
                case IntegrantType.f:
                    return ScIntegrantType.f;
                case IntegrantType.fD:
                    return ScIntegrantType.fD;
                case IntegrantType.fN:
                    return ScIntegrantType.fN;
                case IntegrantType.fND:
                    return ScIntegrantType.fND;
                default:
                    return ScIntegrantType.f;
            }
        }
    }

    /// <summary>
    /// Conversions between the public DiscreteOperatorType and the internal ScDiscreteOperatorType,
    /// matched by member name.
    /// </summary>
    static class CalculationDiscreteOperatorTypeHelper
    {
        /// <summary>
        /// A null input returns Curl, and so does any unmatched internal value through the final
        /// return.
        /// </summary>
        public static DiscreteOperatorType ToExternal(this ScDiscreteOperatorType? internalDiscreteOperatorType)
        {
            if (!internalDiscreteOperatorType.HasValue)
                return DiscreteOperatorType.Curl;

            if (internalDiscreteOperatorType.HasValue)
            {
                switch (internalDiscreteOperatorType.Value)
                {
                    case ScDiscreteOperatorType.Curl:
                        return DiscreteOperatorType.Curl;
                    case ScDiscreteOperatorType.Divergence:
                        return DiscreteOperatorType.Divergence;
                    case ScDiscreteOperatorType.Gradient:
                        return DiscreteOperatorType.Gradient;
                    case ScDiscreteOperatorType.Laplacian:
                        return DiscreteOperatorType.Laplacian;
                    case ScDiscreteOperatorType.Unity:
                        return DiscreteOperatorType.Unity;
                    case ScDiscreteOperatorType.Value:
                        return DiscreteOperatorType.Value;
                }
            }
            return DiscreteOperatorType.Curl;
        }

        /// <summary>
        /// Used by the general Create path; each of the six named members maps to the internal
        /// member of the same name.
        /// </summary>
        public static ScDiscreteOperatorType ToInternal(this DiscreteOperatorType discreteOperatorType)
        {
            switch (discreteOperatorType)
            {
                case DiscreteOperatorType.Curl:
                    return ScDiscreteOperatorType.Curl;
                case DiscreteOperatorType.Divergence:
                    return ScDiscreteOperatorType.Divergence;
                case DiscreteOperatorType.Gradient:
                    return ScDiscreteOperatorType.Gradient;
                case DiscreteOperatorType.Laplacian:
                    return ScDiscreteOperatorType.Laplacian;
                case DiscreteOperatorType.Unity:
                    return ScDiscreteOperatorType.Unity;
                case DiscreteOperatorType.Value:
                    return ScDiscreteOperatorType.Value;
                // An undefined public value, such as (DiscreteOperatorType)42, becomes the
                // internal Value.
                default:
                    return ScDiscreteOperatorType.Value;
            }
        }
    }

}
