using OblaLio.Modeler;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandData
{
    /// <summary>Defines data for creating a circular pattern.</summary>
    public class CircularPatternData : CommandDataBase
    {
        #region Pattern Dimension
        /// <summary>Gets or sets the type of the pattern.</summary>
        /// <remarks>One-Dimensional or Two-Dimensional.</remarks>
        public PatternDimensionType PatternDimension { get; set; }
        #endregion Pattern Dimension

        #region Circular Parameters
        /// <summary>
        /// Starts as Direction.Zero, not null, so reading it before it is set gives a zero
        /// direction.
        /// </summary>
        public Geometry.Direction RadialDirection { get; set; } = Geometry.Direction.Zero;

        /// <summary>Gets or sets the axis of rotation.</summary>
        public ISelection CircularAxis { get; set; }

        /// <summary>Gets or sets the number of instances in the rotation direction.</summary>
        public int CircularCount { get; set; }

        /// <summary>Gets or sets the angle in the rotation.</summary>
        public double CircularAngle { get; set; }

        /// <summary>Gets or sets the number of instances in the linear direction.</summary>
        public int LinearCount { get; set; }

        /// <summary>Gets or sets the distance in the linear direction.</summary>
        public double LinearPitch { get; set; }
        #endregion Circular Parameters
    }

    /// <summary>
    /// Values for editing an existing circular pattern.
    /// </summary>
    public class CircularPatternModificationData : CommandDataBase
    {
        public int CircularCount { get; set; }

        /// <summary>
        /// Angle between neighbouring instances; CircularAngle on CircularPatternData plays the
        /// creation-time role.
        /// </summary>
        public double StepAngle { get; set; }

        public int LinearCount { get; set; }

        /// <summary>
        /// Distance between neighbouring instances in the linear direction.
        /// </summary>
        public double StepLinear { get; set; }
    }
}
