using System;
using System.Collections.Generic;

using OblaLio.Api.V19.Geometry;
using OblaLio.Commands.SheetMetal;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Represents options for customized forms.
    /// </summary>
    [Serializable]
    public struct CustomFormOptions
    {
        private double draftAngle;
        private double topRadius;
        private double bottomRadius;

        /// <summary>
        /// Gets or sets the draft angle of for the form.
        /// </summary>
        /// <value>The draft angle.</value>
        /// <remarks>This is in radians. Supply 0.0 for a straight edge.</remarks>
        public double DraftAngle
        {
            get { return this.draftAngle; }
            set
            {
                // The allowed range is 0 (a straight wall) up to, but not including, π/2.
                // Comparing with an angle tolerance means values within tolerance of 90 degrees
                // are rejected too.
                Argument.AngleIsNotNegative("value", value);
                if (Accuracy.CompareAngles(Math.PI / 2, value) <= 0)
                    throw new ArgumentOutOfRangeException("value", "The draft angle must be less than 90 degrees.");
                this.draftAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the top radius for the form.
        /// </summary>
        /// <value>The top radius.</value>
        /// <remarks>
        /// A radius greater than zero rounds the edge with the specified radius.
        /// Supply 0.0 for a straight edge.
        /// </remarks>
        public double TopRadius
        {
            get { return this.topRadius; }
            set
            {
                // Zero means the edge is not rounded. Negative lengths are rejected.
                Argument.LengthIsNotNegative("value", value);
                this.topRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom radius for the form.
        /// </summary>
        /// <value>The bottom radius.</value>
        /// <remarks>
        /// A radius greater than zero rounds the edge with the specified radius.
        /// Supply 0.0 for a straight edge.
        /// </remarks>
        public double BottomRadius
        {
            get { return this.bottomRadius; }
            set
            {
                Argument.LengthIsNotNegative("value", value);
                this.bottomRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to remove the top of the form.
        /// </summary>
        /// <value><c>true</c> to remove the top face; otherwise, <c>false</c> (default).</value>
        public bool RemoveTopFace { get; set; }
    }

    internal static class CustomFormOptionsHelper
    {
        public static CustomFormOptions ToExternal(this EmbossSheetMetalCommand.EmbossOptions options)
        {
            return new CustomFormOptions
            {
                DraftAngle = options.DraftAngle.GetValueOrDefault(),
                TopRadius = options.TopRoundRadius != null ? options.TopRoundRadius.Inner : 0.0,
                BottomRadius = options.BottomRoundRadius != null ? options.BottomRoundRadius.Inner : 0.0,
                RemoveTopFace = options.RemoveTopFace
            };
        }

        public static EmbossSheetMetalCommand.EmbossOptions ToInternal(this CustomFormOptions options)
        {
            EmbossSheetMetalCommand.EmbossOptions result = new EmbossSheetMetalCommand.EmbossOptions();
            // The thickness treatment is always PreserveSolid. CustomFormOptions has no way to set
            // it.
            result.ThicknessTreatment = OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.FormThicknessTreatment.PreserveSolid;
            // Only values greater than zero within tolerance are passed on. A zero, or a value
            // that is zero within tolerance, leaves the option unset, so the round-trip through
            // ToExternal gives 0.0 again.
            if (Accuracy.AngleIsPositive(options.DraftAngle))
                result.DraftAngle = options.DraftAngle;
            // The radius is stored as a RoundRadius built from the length. ToExternal reads it
            // back through Inner.
            if (Accuracy.LengthIsPositive(options.TopRadius))
                result.TopRoundRadius = new EmbossSheetMetalCommand.RoundRadius(options.TopRadius);
            if (Accuracy.LengthIsPositive(options.BottomRadius))
                result.BottomRoundRadius = new EmbossSheetMetalCommand.RoundRadius(options.BottomRadius);
            result.RemoveTopFace = options.RemoveTopFace;
            return result;
        }
    }
}
