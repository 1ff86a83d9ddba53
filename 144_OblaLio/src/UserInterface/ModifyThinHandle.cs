using System;

namespace OblaLio.UserInterface
{
    using OblaLio.Core;

    /// <summary>
    /// Handle for pulling thin face
    /// </summary>
    internal class ModifyThinHandle : PullHandle
    {
        /// <summary>
        /// Get offset value
        /// </summary>
        protected override double DimensionReferenceOffset
        {
            get
            {
                if (referenceFixed)
                    return initialOffset;
                else
                {
                    // A deleted relationship counts as offset 0.
                    double offset = (this.relationship.IsDeleted) ? 0.0 : this.relationship.Offset;
                    // With a free reference, the offset lies halfway between the initial offset
                    // and the current absolute offset; for example, initial 2 and offset 6 give 4.
                    return initialOffset + ((System.Math.Abs(offset) - initialOffset) / 2);
                }
            }
        }

        /// <summary>
        /// Indicates to use initialization "half cap" or "total cap" offset value
        /// </summary>
        private readonly double initialOffset;

        private readonly IOffsetRelationship relationship;

        private readonly bool referenceFixed;

        private readonly bool referenceReversed;

        /// <summary>
        /// The handle pulls along the face's normal. A first- or second-face baseline holds that
        /// face still (a fixed reference); any other baseline moves both faces, so an entered
        /// thickness is shared between them. The initial offset is the thickness when the pull starts.
        /// </summary>
        public ModifyThinHandle(IInteractionWindow window, Geometry.Point3D location, INominalFace nomFace, Geometry.IFrame frame, IOffsetRelationship relationship)
            : base(window, location, nomFace, null, frame, null)
        {
            this.relationship = relationship;
            referenceFixed = relationship.Baseline == OffsetRelationshipBaseline.FirstFace || relationship.Baseline == OffsetRelationshipBaseline.SecondFace;
            referenceReversed = relationship.IsReversed;
            initialOffset = System.Math.Abs(relationship.Offset);
        }

        /// <summary>
        /// Render handle
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Argument.IsNotNull("render", render);

            if (relationship.IsDeleted)
                return false;

            base.Render(render, pixelSize, highLight);

            if (!this.IsEffectivelyLocked)
            {
                LengthDimensionHelper.DrawDimension(render,
                    Units,
                    this.DimensionReferenceLocation,
                    Transformation * Location,
                    Geometry.Direction.DirX,
                    Geometry.Direction.DirY,
                    Direction,
                    DimensionAppearance.Length,
                    false);
            }

            // This always returns false, even after drawing.
            return false;
        }

        public override Geometry.Point3D DimensionReferenceLocation
        {
            get
            {
                // The reference point lies on the side given by referenceReversed, at
                // DimensionReferenceOffset from Location.
                if (referenceReversed)
                    return this.Location + this.Direction * this.DimensionReferenceOffset;
                else
                    return this.Location - this.Direction * this.DimensionReferenceOffset;
            }
        }

        public override double ProcessEnteredDimension(double value)
        {
            double result;
            // A fixed reference takes the distance beyond the reference offset; otherwise the
            // entered value is split between both sides, so initial 2 and an entered 6 give 2.
            if (referenceFixed)
                result = value - this.DimensionReferenceOffset;
            else
                result = (value - initialOffset) / 2.0;

            // The sign follows the reversed reference so the handle moves toward the entered
            // value.
            return referenceReversed ? -result : result;
        }

        protected override bool IsCurrentlyDraggingForward
        {
            get { return true; }
        }
    }
}
