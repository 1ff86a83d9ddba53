/*
 * Builds, without executing, the calculator-creation command that matches a domain or calculation
 * kind. GetCalculatorCommand switches on CalculationDomainType to pick the concrete command class
 * and passes each class only the arguments it takes. Its nullable-point overload substitutes the
 * origin first. GetDiffCalculatorCommand builds a difference calculator with two domains, two
 * location sets and two optional points. GetModalCalculatorCommand wraps a frequency index.
 */
using ApolloAdapter;
using System.Collections.Generic;
using System.Linq;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;
using System.Numerics;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Helper for creating calculator commands
    /// </summary>
    public static class SpecialResultsCalculatorCommandHelper
    {
        /// <summary>
        /// Gets a calculator command
        /// </summary>
        public static CreateModalFrequencyCalculatorCommand GetModalCalculatorCommand(
            ISpecialResultsSolution solution, 
            string name,
            CalculatorDisplayType displayType,
            int frequencyIndex)
        {
            // The modal command takes only display type, frequency index, solution and name: no
            // locations, domain or result settings.
            var command = new CreateModalFrequencyCalculatorCommand(displayType, frequencyIndex, solution, name);

            return command;
        }

        /// <summary>
        /// Gets a calculator command
        /// </summary>
        /// <summary>
        /// The form without locations (the surface probe and face cut differences): neither side has
        /// locations or a point yet.
        /// </summary>
        public static CreateDiffCalculatorCommand GetDiffCalculatorCommand(ISpecialResultsSolution solution, string name, CalculationDomainType domainType, CalculationDomainType diffDomainType, ResultType resultType,
            IntegrantType integrantType, ComponentType componentType, Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType)
        {
            // Each call creates new empty lists, so commands made by this form never share a
            // location collection.
            return GetDiffCalculatorCommand(solution, name, domainType, diffDomainType, resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType,
                new List<IEvaluation>(), new List<IEvaluation>(), null, null);
        }

        /// <summary>
        /// This is the full form: both sides get their own domain, location set and optional point.
        /// </summary>
        public static CreateDiffCalculatorCommand GetDiffCalculatorCommand(ISpecialResultsSolution solution, string name, CalculationDomainType domainType, CalculationDomainType diffDomainType, ResultType resultType,
            IntegrantType integrantType, ComponentType componentType, Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType,
            ICollection<IEvaluation> locations, ICollection<IEvaluation> diffLocations, Point3D? point, Point3D? diffPoint)
        {
            // The constructor's argument order differs from this method's: the result settings
            // come first, the solution and domains follow, and the name is last.
            var command = new CreateDiffCalculatorCommand(resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType, solution,
                domainType, diffDomainType, locations, diffLocations, point, diffPoint, name);

            return command;
        }

        /// <summary>
        /// Gets a calculator command from params. Uses the origin when no point is given.
        /// </summary>
        public static CreateCalculatorCommandBase GetCalculatorCommand(ISpecialResultsSolution solution, string name, CalculationDomainType domainType, ResultType resultType,
            IntegrantType integrantType, ComponentType componentType, Vector3 direction, DiscreteOperatorType discreteType, StatisticalOperatorType statisticalType, CalculatorDisplayType displayType,
            ICollection<IEvaluation> locations, Point3D? point)
        {
            // Because point ?? Point3D.Origin has type Point3D, overload resolution picks the
            // non-nullable overload below rather than this one. For example, a null point becomes
            // (0, 0, 0) for a point calculator.
            return GetCalculatorCommand(solution, name, domainType, resultType, integrantType, componentType, direction, discreteType, statisticalType, displayType, locations, point ?? Point3D.Origin);
        }

        /// <summary>
        /// Gets a calculator command
        /// </summary>
        public static CreateCalculatorCommandBase GetCalculatorCommand(ISpecialResultsSolution solution, string name, CalculationDomainType domainType, ResultType apolloResultType,
            IntegrantType apolloIntegrantType, ComponentType apolloComponentType, Vector3 apolloDirection, DiscreteOperatorType apolloDiscreteType,
            StatisticalOperatorType apolloStatisticalType, CalculatorDisplayType dispType, ICollection<IEvaluation> locations, Point3D point)
        {
            CreateCalculatorCommandBase command = null;

            // Each domain maps to one command class. Unlisted domains such as CapGroup match no
            // case and return null, which is why SpecialResultsCalculationCreator turns the group
            // kinds into Surface before calling.
            switch (domainType)
            {
                case CalculationDomainType.Plane:
                    command = new CreatePlaneCalculatorCommand(apolloResultType, apolloIntegrantType, apolloComponentType, apolloDirection, apolloDiscreteType,
                        apolloStatisticalType, dispType, solution, locations, name);
                    break;
                case CalculationDomainType.Point:
                    // The point calculator takes no statistical operator, and it receives the
                    // point's coordinates narrowed to float.
                    command = new CreatePointCalculatorCommand(apolloResultType, apolloIntegrantType, apolloComponentType, apolloDirection, apolloDiscreteType,
                        dispType, (float)point.X, (float)point.Y, (float)point.Z, solution, locations, name);
                    break;
                case CalculationDomainType.PolyLine:
                    // The polyline command comes from a static GetCommand factory rather than a
                    // constructor. Besides the Point case, it is the only case that uses the
                    // point.
                    command = CreatePolyLineCalculatorCommand.GetCommand(apolloResultType, apolloIntegrantType, apolloComponentType, apolloDirection, apolloDiscreteType,
                        apolloStatisticalType, dispType, point, solution, locations, name);
                    break;
                case CalculationDomainType.PolygonGroup:
                    // Only the first INominalFace among the locations is passed on. If no location
                    // is a face, FirstOrDefault gives null.
                    command = new CreatePolygonGroupCalculatorCommand(
                        apolloResultType, apolloIntegrantType, apolloComponentType, apolloDirection, apolloDiscreteType,
                        apolloStatisticalType, dispType, solution, locations.OfType<INominalFace>().FirstOrDefault(), name);
                    break;
                case CalculationDomainType.Surface:
                // Surface and SurfaceGroup share one class, and domainType is passed along so the
                // command can tell them apart.
                case CalculationDomainType.SurfaceGroup:
                    command = new CreateSurfaceCalculatorCommand(apolloResultType, apolloIntegrantType, apolloComponentType, apolloDirection, apolloDiscreteType,
                        apolloStatisticalType, dispType, solution, locations, name, domainType);
                    break;
                case CalculationDomainType.Body:
                    command = new CreateBodyCalculatorCommand(apolloResultType, apolloIntegrantType, apolloComponentType, apolloDirection, apolloDiscreteType,
                        apolloStatisticalType, dispType, solution, locations, name);
                    break;
                case CalculationDomainType.Volume:
                    // The volume calculator receives neither locations nor a point, so the
                    // caller's selection has no effect for this domain.
                    command = new CreateVolumeCalculatorCommand(
                        apolloResultType, apolloIntegrantType, apolloComponentType, apolloDirection, apolloDiscreteType,
                        apolloStatisticalType, dispType, solution, name);
                    break;
            }

            return command;
        }
    }
}
