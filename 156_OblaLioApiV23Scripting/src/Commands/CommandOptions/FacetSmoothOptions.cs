/*
 * Carries the scripting options for facet smoothing and converts SmoothType values in both
 * directions between the scripting enum and OblaLio.Commands.MeshSmoothCommand.SmoothType. New
 * instances start with approximate smoothing and the published default angle tolerance. Both
 * converters match members by name and throw ArgumentOutOfRangeException for any value they do not
 * list.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetSmoothOptions
    {
        /// <summary>
        /// Math.PI / 3 is about 1.0472 radians, or 60 degrees; being static readonly, unlike the
        /// shell and thicken defaults, it cannot be reassigned after type initialization.
        /// </summary>
        [OblaLio.Scripting.ValueParameterAttribute("DefaultAngleTolerance", OblaLio.ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDefaultAngleTolerance")]
        public static readonly double DefaultAngleTolerance = Math.PI / 3;

        [OblaLio.Scripting.LocalizedParameterAttribute("SmoothType", "ScriptSmoothType")]
        public OblaLio.Api.V23.Scripting.Commands.CommandOptions.SmoothType SmoothType
        {
            get;
            set;
        }


        /// <summary>
        /// The constructor sets AngleTolerance to DefaultAngleTolerance.
        /// </summary>
        [OblaLio.Scripting.ValueParameterAttribute("AngleTolerance", OblaLio.ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngleTolerance")]
        public double AngleTolerance
        {
            get;
            set;
        }

        public FacetSmoothOptions()
        {
            // Inside this class the name SmoothType could mean the property or the enum; C#
            // resolves SmoothType.ApproximateSmoothing to the enum member because the property's
            // type has the same name as the property.
            SmoothType = SmoothType.ApproximateSmoothing;
            AngleTolerance = DefaultAngleTolerance;
        }
    }
    /// <summary>
    /// Unlike MeshInfillTypeHelper, these converters have no fallback: an undefined value such as
    /// (SmoothType)99 throws, carrying the parameter name and the offending value.
    /// </summary>
    internal static class SmoothTypeHelper
    {
        /// <summary>
        /// Maps the command-side enum to the scripting one; each of the six members has a case, and
        /// GetInternal lists the same six in reverse, so a round trip returns the starting value.
        /// </summary>
        public static SmoothType GetExternal(this OblaLio.Commands.MeshSmoothCommand.SmoothType type)
        {
            switch(type)
            {
                case OblaLio.Commands.MeshSmoothCommand.SmoothType.None:
                    return SmoothType.None;
                case OblaLio.Commands.MeshSmoothCommand.SmoothType.Regularize:
                    return SmoothType.Regularize;
                case OblaLio.Commands.MeshSmoothCommand.SmoothType.LocalSmoothing:
                    return SmoothType.LocalSmoothing;
                case OblaLio.Commands.MeshSmoothCommand.SmoothType.ApproximateSmoothing:
                    return SmoothType.ApproximateSmoothing;
                case OblaLio.Commands.MeshSmoothCommand.SmoothType.BilateralSmoothing:
                    return SmoothType.BilateralSmoothing;
                case OblaLio.Commands.MeshSmoothCommand.SmoothType.Interpolate:
                    return SmoothType.Interpolate;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type),type,null);
            }
        }
        
        public static OblaLio.Commands.MeshSmoothCommand.SmoothType GetInternal(this SmoothType type)
        {
            switch (type)
            {
                case SmoothType.None:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.None;
                case SmoothType.Regularize:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.Regularize;
                case SmoothType.LocalSmoothing:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.LocalSmoothing;
                case SmoothType.ApproximateSmoothing:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.ApproximateSmoothing;
                case SmoothType.BilateralSmoothing:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.BilateralSmoothing;
                case SmoothType.Interpolate:
                    return OblaLio.Commands.MeshSmoothCommand.SmoothType.Interpolate;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
