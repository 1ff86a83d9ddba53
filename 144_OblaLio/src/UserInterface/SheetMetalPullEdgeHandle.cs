using System;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// This class represents a draggable handle which can be used to pull outer edges of a sheet metal automatically.
	/// </summary>
	internal class SheetMetalPullEdgeHandle : SelectablePullEdgeHandle
    {
        /// <summary>
        /// Captured at MouseDown so the dimension shift uses one sheet thickness for the whole
        /// drag, even if the behavior changes while dragging.
        /// </summary>
        private readonly HandleType type;
        private readonly PullToolOptions toolOptions;
        /// <summary>
        /// True while the dimension base point is shifted one thickness away from where the base
        /// handle put it; each successful shift toggles it, so it also records which way the next
        /// shift must go.
        /// </summary>
        private bool bFlippedBasePointInDragging;
        private double thicknessInDragging;
        private bool pullPerpendicularlyInDragging = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SheetMetalPullEdgeHandle"/> class.
        /// </summary>
        /// <param name="name">The name of the handle.</param>
        /// <param name="window">The host interaction window.</param>
        /// <param name="snapPlane">The snap plane of the handle.</param>
        /// <param name="nomEdge">The nominal edge.</param>
        /// <param name="info">The info of the handle.</param>
        /// <param name="selectable">Flag indicating whether the handle can be selected.</param>
        /// <param name="type">The type of the handle.</param>
        /// <param name="toolOptions">The tool options.</param>
        public SheetMetalPullEdgeHandle(string name, IInteractionWindow window, IPlane snapPlane, INominalEdge nomEdge, PullEdgeHandleInfo info, bool selectable, HandleType type, PullToolOptions toolOptions) : base(name, window, snapPlane, nomEdge, info, selectable)
        {
            this.type = type;
            this.toolOptions = toolOptions;
        }

        /// <summary>
        /// Gets the type of the handle.
        /// </summary>
        /// <value>
        /// The type of the handle.
        /// </value>
        public HandleType Type
        {
            get { return this.type; }
        }

        /// <summary>
        /// Gets a value indicating whether the pull is in the direction perpendicular to the outer faces.
        /// </summary>
        /// <value>
        ///   <c>true</c> if pull is in the direction perpendicular to the outer faces; otherwise, <c>false</c>.
        /// </value>
        public bool PullPerpendicularly
        {
            get
            {
                // Frozen at MouseDown so the perpendicular test is not re-run on the live,
                // changing geometry during the drag.
                if (this.IsDragging)
                {
                    return this.pullPerpendicularlyInDragging;
                }
                else
                {
                    try
                    {
                        // Read only so a sheet-metal edge without a behavior throws into the catch
                        // below and counts as not perpendicular.
                        var thickness = SheetMetalBehavior.GetBehavior(this.Edge).Thickness;

                        var sheetFace = SheetMetalGeometry.GetSheetFace(this.Edge);
                        // A dead or non-planar sheet face has no single normal to compare against,
                        // so the pull is treated as not perpendicular.
                        if (!NominalHelper.IsAlive(sheetFace) || sheetFace.ModelerFace.GetGeometry<IPlane>() == null)
                        {
                            return false;
                        }

                        var normal = FaceGeometry.Normal(sheetFace.ModelerFace);
                        return normal.IsParallelTo(this.Direction);
                    }
                    catch
                    {
                        // Any failure while resolving the sheet geometry means no thickness shift
                        // is applied.
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the mouse is down.
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        public override void MouseDown(ILine cursorRay)
        {
            // Reset before base.MouseDown so a new drag starts with the dimension unshifted.
            this.bFlippedBasePointInDragging = false;

            var sheetMetalBehavior = SheetMetalBehavior.GetBehavior(this.Edge);
            this.thicknessInDragging = sheetMetalBehavior.Thickness;

            // Must be read before base.MouseDown sets IsDragging, otherwise the getter would
            // return the stale cached value.
            this.pullPerpendicularlyInDragging = this.PullPerpendicularly;

            base.MouseDown(cursorRay);
        }

		/// <summary>
		/// Called when the mouse is moved even when the mouse is not down.
		/// </summary>
		/// <param name="cursorRay">The cursor ray.</param>
		/// <returns>True, if the handle is to be redrawn. False, if redraw is not needed.</returns>
		public override bool MouseMoved(ILine cursorRay)
        {
            var result = base.MouseMoved(cursorRay);

            if (!this.IsDragging)
            {
                return result;
            }

            // Middle measuring needs no thickness shift, and a slanted pull moves the far face by
            // more than one thickness along Direction, so both keep the base dimension.
            if (this.toolOptions.SheetMetalPullDimensionReference == SheetMetalPullDimensionReference.Middle || !this.pullPerpendicularlyInDragging)
            {
                return result;
            }

            var pullOffset = this.Value;

            var dimension = this.RulerDimension ?? this.OffsetDimension;
            // At zero offset the sign is undecided, so the base point is left where it is to avoid
            // flipping back and forth.
            if (dimension != null && !Accuracy.LengthIsZero(pullOffset))
            {
                var basePoint = dimension.BasePoint;
                var targetPoint = dimension.TargetPoint;
                var dimensionValue = dimension.Value;

                Point3D? newBasePoint = null;

                switch (this.toolOptions.SheetMetalPullDimensionReference)
                {
                    // Inside measuring: once the pull turns negative the base point moves forward by
                    // one thickness; when it turns positive again it moves back and the shift
                    // is undone.
                    case SheetMetalPullDimensionReference.Inside:
                        {
                            if (!this.bFlippedBasePointInDragging && Accuracy.LengthIsNegative(pullOffset))
                            {
                                newBasePoint = basePoint + this.thicknessInDragging * this.Direction;
                            }
                            else if (this.bFlippedBasePointInDragging && Accuracy.LengthIsPositive(pullOffset))
                            {
                                newBasePoint = basePoint - this.thicknessInDragging * this.Direction;
                            }
                            break;
                        }

                    // Outside measuring is the mirror case: the shift happens for positive offsets
                    // and is undone for negative ones.
                    case SheetMetalPullDimensionReference.Outside:
                        {
                            if (!this.bFlippedBasePointInDragging && Accuracy.LengthIsPositive(pullOffset))
                            {
                                newBasePoint = basePoint - this.thicknessInDragging * this.Direction;
                            }
                            else if (this.bFlippedBasePointInDragging && Accuracy.LengthIsNegative(pullOffset))
                            {
                                newBasePoint = basePoint + this.thicknessInDragging * this.Direction;
                            }
                            break;
                        }
                    default:
                        break;
                }

                if (newBasePoint.HasValue)
                {
                    // The flag toggles only if the dimension accepted the new point, so flag and
                    // dimension never disagree.
                    if (dimension.TrySetBasePoint(newBasePoint.Value))
                    {
                        this.bFlippedBasePointInDragging = !this.bFlippedBasePointInDragging;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Goes to value in drag.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void GoToValueInDrag(double value)
        {
            // Middle measuring: the typed value goes through unchanged, both in a drag and outside
            // one.
            if (this.toolOptions.SheetMetalPullDimensionReference == SheetMetalPullDimensionReference.Middle)
            {
                base.GoToValueInDrag(value);
                return ;
            }

            if (this.IsDragging)
            {
                // A typed value refers to the shifted dimension, so it is converted back to the
                // raw pull. Example: thickness 2, Inside, shifted, typed -5 gives a pull of -3.
                if (this.bFlippedBasePointInDragging)
                {
                    switch (toolOptions.SheetMetalPullDimensionReference)
                    {
                        case SheetMetalPullDimensionReference.Inside:
                        {
                            value += this.thicknessInDragging;
                            break;
                        }
                        case SheetMetalPullDimensionReference.Outside:
                        {
                            value -= this.thicknessInDragging;
                            break;
                        }

                        default:
                            break;
                    }
                }

                base.GoToValueInDrag(value);
            } else
            {
                // Outside a drag only CustomAngle handles convert the value; the other types pass
                // it through.
                if (this.type != HandleType.CustomAngle)
                {
                    base.GoToValueInDrag(value);
                    return ;
                }

                if (!this.PullPerpendicularly)
                {
                    base.GoToValueInDrag(value);
                    return;
                }

                // Outside a drag there is no flip flag, so the value's sign decides the shift.
                // Example: thickness 2, Outside, typed 5 gives a pull of 3; typed -5 stays -5.
                var thickness = SheetMetalBehavior.GetBehavior(this.Edge).Thickness;
                switch (this.toolOptions.SheetMetalPullDimensionReference)
                {
                    case SheetMetalPullDimensionReference.Inside:
                        {
                            // Inside: a positive value is used as is; zero or negative gains
                            // one thickness.
                            value = Accuracy.LengthIsPositive(value) ? value : value + thickness;
                            base.GoToValueInDrag(value);
                            break;
                        }
                    case SheetMetalPullDimensionReference.Outside:
                        {
                            // Outside: a positive value loses one thickness; zero or negative is
                            // used as is.
                            value = Accuracy.LengthIsPositive(value) ? value - thickness : value;
                            base.GoToValueInDrag(value);
                            break;
                        }
                    default:
                        base.GoToValueInDrag(value);
                        break;
                }
            }
        }

        public enum HandleType
        {
            NormalToEndFace = 0,
            TangentToEndFace = 1,
            CustomAngle = 2,
            UpTo = 3,
            // The edge puller's spellings: Normal is normal to the end face (the sheet carried on),
            // NormalToAdjacentFace is normal to the sheet face beside the edge (tangent to the end face).
            Normal = NormalToEndFace,
            NormalToAdjacentFace = TangentToEndFace
        }
    }
}
