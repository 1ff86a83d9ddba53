/*
 * Creates boundary conditions on the active window's root part from public API arguments, and
 * converts boundary condition kinds between the public BoundaryConditionType and the
 * OblaLio.BoundaryConditionType used internally. Create checks its arguments on the calling side.
 * It then runs the rest inside RemoteObject.Result, asking for write access on the main thread.
 * There it unwraps the solution and locations, looks up the root part, picks the vector or scalar
 * NominalBoundaryCondition.Create overload, and wraps what that returns.
 * BoundaryConditionTypeHelper supplies the ToInternal conversion that Create relies on, plus the
 * reverse ToExternal mapping; both match enum members by name.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    using System.Collections.Generic;
    using System.Linq;
    using Geometry;
    using OblaLio.Api.V19.Modeler;
    using SpecialResultsFoundation.Commands;
    using UserInterface;

    /// <summary>
    /// Server-side half of the boundary condition API, derived from RemoteStatic; its Create does
    /// the work on the main thread and hands back public wrappers.
    /// </summary>
    class BoundaryConditionStatic : RemoteStatic
    {
        /// <summary>
        /// Returns the wrapped boundary conditions that the internal factory created for the given
        /// locations, or null when the active window has no root part. For vector types all of x, y
        /// and z are used; for any other type only x is used and y and z are ignored.
        /// </summary>
        public ICollection<BoundaryCondition> Create(Solution solution, ICollection<IDocObject> locations, BoundaryConditionType type, double x, double y, double z)
        {
            // These checks run outside the lambda, so a null solution or location collection fails
            // before any main-thread work is queued.
            Argument.ObjectIsNotNull("solution", solution);
            Argument.ObjectIsNotNull("locations", locations);
            BoundaryConditionType inType = type;
            // Everything inside the lambda, including the enum conversion and every unwrap, runs
            // under write access on the main thread, as the Access.Write and UseThread.Main
            // arguments request.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                OblaLio.BoundaryConditionType boundaryConditionType = inType.ToInternal();
                // The target part comes from whichever window is active when the lambda runs, not
                // from the solution argument.
                var window = Window.Unwrap("window", Window.ActiveWindow);
                ISpecialResultsSolution internalSolution = Solution.Unwrap("solution", solution);
                // Each location must be a DocObject; Cast throws InvalidCastException for any
                // element of another IDocObject type before unwrapping begins.
                IList<IEvaluation> internalLocations = DocObject.Unwrap("locations", locations.Cast<DocObject>().ToList());
                OblaLio.IPart currentPart = OblaLio.CurrentPartHelper.GetRootPart(window);
                // A missing root part is not an error here: the method returns null rather than
                // throwing, so callers must check the result.
                if (currentPart != null)
                {
                    ICollection<INominalBoundaryCondition> boundaries;
                    // Chooses the overload by the converted type. If IsVectorBCType accepts it, a
                    // call with (0, 0, -9.81) passes all three components; otherwise a call with
                    // (5, 1, 2) passes only 5 as the scalar magnitude.
                    if (NominalBoundaryCondition.IsVectorBCType(inType.ToInternal()))
                    {
                        boundaries = NominalBoundaryCondition.Create(currentPart, internalSolution, internalLocations, boundaryConditionType, x, y, z);
                    }
                    else
                    {
                        boundaries = NominalBoundaryCondition.Create(currentPart, internalSolution, internalLocations, boundaryConditionType, x);
                    }
                    return BoundaryCondition.Wrap(boundaries);
                }
                return null;
            });
        }
    }

    /// <summary>
    /// Extension methods that translate boundary condition kinds across the API boundary by
    /// matching member names.
    /// </summary>
    static class BoundaryConditionTypeHelper
    {
        /// <summary>
        /// A null input returns Acceleration. A named member returns the public member of the same
        /// name. The CJ_ members and any value not listed fall out of the switch and also end at
        /// Acceleration.
        /// </summary>
        public static BoundaryConditionType ToExternal(this OblaLio.BoundaryConditionType? internalBoundaryConditionType)
        {
            if (!internalBoundaryConditionType.HasValue)
                return BoundaryConditionType.Acceleration;

            if (internalBoundaryConditionType.HasValue)
            {
                switch (internalBoundaryConditionType.Value)
                {
                    case OblaLio.BoundaryConditionType.Acceleration:
                        return BoundaryConditionType.Acceleration;
                    // These CJ_ members have no public counterpart in this mapping; break leaves
                    // the switch and reaches the Acceleration return at the end.
                    case OblaLio.BoundaryConditionType.CJ_FocusedWindow:
                    case OblaLio.BoundaryConditionType.CJ_PointEvaluation:
                    case OblaLio.BoundaryConditionType.CJ_PointHistory:
                    case OblaLio.BoundaryConditionType.CJ_PointProgress:
                    case OblaLio.BoundaryConditionType.CJ_Reach:
                    case OblaLio.BoundaryConditionType.CJ_SurfaceAverage:
                    case OblaLio.BoundaryConditionType.CJ_SurfaceEvaluation:
                    case OblaLio.BoundaryConditionType.CJ_Unknown:
                        break;
                    case OblaLio.BoundaryConditionType.Convection:
                        return BoundaryConditionType.Convection;
                    case OblaLio.BoundaryConditionType.CurrentDensity:
                        return BoundaryConditionType.CurrentDensity;
                    case OblaLio.BoundaryConditionType.Displacement:
                        return BoundaryConditionType.Displacement;
                    case OblaLio.BoundaryConditionType.ElectricCurrent:
                        return BoundaryConditionType.ElectricCurrent;
                    case OblaLio.BoundaryConditionType.ElectricPotential:
                        return BoundaryConditionType.ElectricPotential;
                    case OblaLio.BoundaryConditionType.FixedSupport:
                        return BoundaryConditionType.FixedSupport;
                    case OblaLio.BoundaryConditionType.Force:
                        return BoundaryConditionType.Force;
                    case OblaLio.BoundaryConditionType.FrictionlessSupport:
                        return BoundaryConditionType.FrictionlessSupport;
                    case OblaLio.BoundaryConditionType.FullConvection:
                        return BoundaryConditionType.FullConvection;
                    case OblaLio.BoundaryConditionType.FullConvectionRadiation:
                        return BoundaryConditionType.FullConvectionRadiation;
                    case OblaLio.BoundaryConditionType.HeatFlow:
                        return BoundaryConditionType.HeatFlow;
                    case OblaLio.BoundaryConditionType.HeatFlux:
                        return BoundaryConditionType.HeatFlux;
                    case OblaLio.BoundaryConditionType.InitialTemperature:
                        return BoundaryConditionType.InitialTemperature;
                    case OblaLio.BoundaryConditionType.InsulatedFace:
                        return BoundaryConditionType.InsulatedFace;
                    case OblaLio.BoundaryConditionType.Joint:
                        return BoundaryConditionType.Joint;
                    case OblaLio.BoundaryConditionType.Mass:
                        return BoundaryConditionType.Mass;
                    case OblaLio.BoundaryConditionType.MaterialAssignment:
                        return BoundaryConditionType.MaterialAssignment;
                    case OblaLio.BoundaryConditionType.Moment:
                        return BoundaryConditionType.Moment;
                    case OblaLio.BoundaryConditionType.MovingWall:
                        return BoundaryConditionType.MovingWall;
                    case OblaLio.BoundaryConditionType.Outflow:
                        return BoundaryConditionType.Outflow;
                    case OblaLio.BoundaryConditionType.Pressure:
                        return BoundaryConditionType.Pressure;
                    case OblaLio.BoundaryConditionType.RemoteForce:
                        return BoundaryConditionType.RemoteForce;
                    case OblaLio.BoundaryConditionType.RotationalVelocity:
                        return BoundaryConditionType.RotationalVelocity;
                    case OblaLio.BoundaryConditionType.Symmetry:
                        return BoundaryConditionType.Symmetry;
                    case OblaLio.BoundaryConditionType.Temperature:
                        return BoundaryConditionType.Temperature;
                    // Unknown maps to Unknown explicitly, so it is kept apart from the
                    // Acceleration fallback used for null and unmatched values.
                    case OblaLio.BoundaryConditionType.Unknown:
                        return BoundaryConditionType.Unknown;
                    case OblaLio.BoundaryConditionType.Velocity:
                        return BoundaryConditionType.Velocity;
                    case OblaLio.BoundaryConditionType.Wall:
                        return BoundaryConditionType.Wall;
                }
            }
            // Reached for the CJ_ members and for any internal value that no case names.
            return BoundaryConditionType.Acceleration;
        }

        /// <summary>
        /// Maps each public member to the internal member of the same name; Create calls this
        /// before choosing between the vector and scalar factory overloads.
        /// </summary>
        public static OblaLio.BoundaryConditionType ToInternal(this BoundaryConditionType boundaryConditionType)
        {
            switch (boundaryConditionType)
            {
                case BoundaryConditionType.Acceleration:
                    return OblaLio.BoundaryConditionType.Acceleration;
                case BoundaryConditionType.Convection:
                    return OblaLio.BoundaryConditionType.Convection;
                case BoundaryConditionType.CurrentDensity:
                    return OblaLio.BoundaryConditionType.CurrentDensity;
                case BoundaryConditionType.Displacement:
                    return OblaLio.BoundaryConditionType.Displacement;
                case BoundaryConditionType.ElectricCurrent:
                    return OblaLio.BoundaryConditionType.ElectricCurrent;
                case BoundaryConditionType.ElectricPotential:
                    return OblaLio.BoundaryConditionType.ElectricPotential;
                case BoundaryConditionType.FixedSupport:
                    return OblaLio.BoundaryConditionType.FixedSupport;
                case BoundaryConditionType.Force:
                    return OblaLio.BoundaryConditionType.Force;
                case BoundaryConditionType.FrictionlessSupport:
                    return OblaLio.BoundaryConditionType.FrictionlessSupport;
                case BoundaryConditionType.FullConvection:
                    return OblaLio.BoundaryConditionType.FullConvection;
                case BoundaryConditionType.FullConvectionRadiation:
                    return OblaLio.BoundaryConditionType.FullConvectionRadiation;
                case BoundaryConditionType.HeatFlow:
                    return OblaLio.BoundaryConditionType.HeatFlow;
                case BoundaryConditionType.HeatFlux:
                    return OblaLio.BoundaryConditionType.HeatFlux;
                case BoundaryConditionType.InitialTemperature:
                    return OblaLio.BoundaryConditionType.InitialTemperature;
                case BoundaryConditionType.InsulatedFace:
                    return OblaLio.BoundaryConditionType.InsulatedFace;
                case BoundaryConditionType.Joint:
                    return OblaLio.BoundaryConditionType.Joint;
                case BoundaryConditionType.Mass:
                    return OblaLio.BoundaryConditionType.Mass;
                case BoundaryConditionType.MaterialAssignment:
                    return OblaLio.BoundaryConditionType.MaterialAssignment;
                case BoundaryConditionType.Moment:
                    return OblaLio.BoundaryConditionType.Moment;
                case BoundaryConditionType.MovingWall:
                    return OblaLio.BoundaryConditionType.MovingWall;
                case BoundaryConditionType.Outflow:
                    return OblaLio.BoundaryConditionType.Outflow;
                case BoundaryConditionType.Pressure:
                    return OblaLio.BoundaryConditionType.Pressure;
                case BoundaryConditionType.RemoteForce:
                    return OblaLio.BoundaryConditionType.RemoteForce;
                case BoundaryConditionType.RotationalVelocity:
                    return OblaLio.BoundaryConditionType.RotationalVelocity;
                case BoundaryConditionType.Symmetry:
                    return OblaLio.BoundaryConditionType.Symmetry;
                case BoundaryConditionType.Temperature:
                    return OblaLio.BoundaryConditionType.Temperature;
                case BoundaryConditionType.Unknown:
                    return OblaLio.BoundaryConditionType.Unknown;
                case BoundaryConditionType.Velocity:
                    return OblaLio.BoundaryConditionType.Velocity;
                case BoundaryConditionType.Wall:
                    return OblaLio.BoundaryConditionType.Wall;
                // An undefined public value, such as (BoundaryConditionType)999, becomes the
                // internal Unknown instead of throwing.
                default:
                    return OblaLio.BoundaryConditionType.Unknown;
            }
        }
    }
}
