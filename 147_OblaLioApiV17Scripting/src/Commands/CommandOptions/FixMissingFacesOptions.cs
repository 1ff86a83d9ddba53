using System;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// FixMethodType helper class
    /// </summary>
    [OblaLio.Commands.ScriptEnumConverter]
    internal static class FixMethodTypeHelper
    {
        /// <summary>
        /// Fill, PatchBlend and TryBoth map by name in both directions; anything else throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static OblaLio.Commands.FixMissingFacesCommand.FixMethods GetInternal(this FixMethodsType type)
        {
            switch (type)
            {
                case FixMethodsType.Fill:
                    return OblaLio.Commands.FixMissingFacesCommand.FixMethods.Fill;
                case FixMethodsType.PatchBlend:
                    return OblaLio.Commands.FixMissingFacesCommand.FixMethods.PatchBlend;
                case FixMethodsType.TryBoth:
                    return OblaLio.Commands.FixMissingFacesCommand.FixMethods.TryBoth;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        public static FixMethodsType GetExternal(this OblaLio.Commands.FixMissingFacesCommand.FixMethods type)
        {
            switch (type)
            {
                case OblaLio.Commands.FixMissingFacesCommand.FixMethods.Fill:
                    return FixMethodsType.Fill;
                case OblaLio.Commands.FixMissingFacesCommand.FixMethods.PatchBlend:
                    return FixMethodsType.PatchBlend;
                case OblaLio.Commands.FixMissingFacesCommand.FixMethods.TryBoth:
                    return FixMethodsType.TryBoth;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}




namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines options used when using <see cref="IDesignFace.FixMissing(FixMissingFacesOptions)"/> or <see cref="IDesignEdge.FixImprint(FixMissingFacesOptions)"/>.
    /// </summary>
    public class FixMissingFacesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Default maximum edge angle used.
        /// </summary>
        public static readonly double DefaultMaxEdgeAngle = OblaLio.Geometry.AngleHelper.ToRadians(10.0);
        /// <summary>
        /// Default Maximum edge distance.
        /// </summary>
        public static readonly double DefaultMaxEdgeDistance = 1e-4;
        /// <summary>
        /// Gets or sets the maximum angle allowed for fixing.
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        ///  Gets or sets the maximum distance allowed for fixing.
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// Gets or sets the fix method to be used.
        /// </summary>
        public FixMethodsType FixMethod { get;  set; }
        /// <summary>
        /// Gets or sets value whether the the option AllowMultiPatch is on
        /// </summary>
        public bool AllowMultiPatch { get;  set; }

        /// <summary>
        /// Constructor for FixMissingFacesOptions.
        /// </summary>
        public FixMissingFacesOptions()
        {
            // Unlike FixGapsOptions, which defaults to Fill, the fix method here defaults to
            // PatchBlend; the angle is 10 degrees in radians.
            Angle = DefaultMaxEdgeAngle;
            Distance = DefaultMaxEdgeDistance;
            FixMethod = FixMethodsType.PatchBlend;
            AllowMultiPatch = false;
        }
    }
}
