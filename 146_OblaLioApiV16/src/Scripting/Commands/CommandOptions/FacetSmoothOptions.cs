#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    using System;
    using SCUserInterface = OblaLio.UserInterface;

    /// <summary>
    /// Options for FacetSmooth command
    /// </summary>
    public class FacetSmoothOptions
    {

        /// <summary>
        /// Default value for angle tolerance
        /// </summary>
        public static readonly double DefaultAngleTolerance = Math.PI / 3;

        /// <inheritdoc cref="SCUserInterface.SmoothMeshDialog.Regularize"/>
        public bool Regularize { get; set; }

        /// <inheritdoc cref="SCUserInterface.SmoothMeshDialog.LocalSmoothing"/>
        public bool LocalSmoothing { get; set; }

        /// <inheritdoc cref="SCUserInterface.SmoothMeshDialog.AngleTolerance"/>
        public double AngleTolerance { get; set; }

        /// <summary>
        /// Create an instance of FacetSmoothOptions
        /// </summary>
        public FacetSmoothOptions()
        {
            // AngleTolerance starts at DefaultAngleTolerance until the caller sets it.
            // DefaultAngleTolerance is pi/3, about 1.047 rad, which is 60 degrees.
            AngleTolerance = DefaultAngleTolerance;
            Regularize = false;
            LocalSmoothing = false;
        }
    }
}
