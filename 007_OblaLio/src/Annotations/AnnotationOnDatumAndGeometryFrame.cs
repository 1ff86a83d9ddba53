using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
	/// <summary>
	/// This is a companion to <see cref="AnnotationOnPlaneFrame"/>. It represents a <see cref="IEvaluatedAnnotationFrame"/> defined with respect to a point (from an underlying geometry, eg point on plane) on a <see cref="IPlanarEvaluation"/> and placed at a specific location and orientation on the screen.
	/// This class has been deprecated, as we now store in the owning <see cref="Annotation"/>'s <see cref="IEvaluatedAnnotationFrame"/> the general <see cref="FramePlacementOption"/> and <see cref="FrameOrientationOption"/>.
	/// </summary>
	[Serializable]
	public class AnnotationOnDatumAndGeometryFrame : EvaluatedAnnotationFrameBase, IAnnotationOnDatumAndGeometryFrame
	{
		/// <summary>
		/// Returns true if <see cref="FrameOrientationOption"/> is found from the arguments.
		/// The out parameter <see cref="FrameOrientationOption"/> is <see cref="FrameOrientationOption.FixedFlipAllowed"/> for
		/// <see cref="AttachmentMethod.OriginOnly"/>, <see cref="FrameOrientationOption.FlipAllowed"/> for
		/// <see cref="AttachmentMethod.PerpendicularManualFlip"/> and <see cref="FrameOrientationOption.AlongReferenceOrFixed"/> otherwise.
		/// The out parameter <paramref name="attachmentFlip"/> is false for
		///	<see cref="AttachmentMethod.PerpendicularManualFlip"/> and
		///	<see cref="AttachmentMethod.PerpendicularAutomaticFlip"/>, and null otherwise.
		/// </summary>
		public static bool TryGetFrameOrientationOption(AttachmentMethod method, out FrameOrientationOption orientationOption, out bool? attachmentFlip)
		{
			// These defaults are also the out values when the method returns false, which happens
			// only for None.
			orientationOption = FrameOrientationOption.AlongReferenceOrFixed;
			attachmentFlip = null;
			if (method == AttachmentMethod.None)
			{
				return false;
			}

			if (method == AttachmentMethod.OriginOnly)
			{
				orientationOption = FrameOrientationOption.FixedFlipAllowed;
			}
			else if (method == AttachmentMethod.PerpendicularManualFlip)
			{
				orientationOption = FrameOrientationOption.FlipAllowed;
				attachmentFlip = false;
			}
			else if (method == AttachmentMethod.PerpendicularAutomaticFlip)
			{
				orientationOption = FrameOrientationOption.AlongReferenceOrFixed;
				attachmentFlip = false;
			}

			return true;
		}

		private readonly IMoniker datumMoniker;
		private readonly IDerivedPointGeometry pointGeometry;
		private readonly IFrame preferredLocalFrame;
		private readonly ExtensibleEnum<FrameOrientationOption> orientationOption;
		private readonly ExtensibleEnum<FramePlacementOption> placementOption;
		private readonly bool? reverseFlip;

		/// <summary>
		/// Gets the DerivedPointGeometry used by this frame (can be null in which case the frame is defined only by 
		/// BasicPlacementOption and BasicOrientationOption).
		/// </summary>
		public IDerivedPointGeometry PointGeometry
		{
			get { return pointGeometry; }
		}

		/// <summary>
		/// Gets a flag that if present indicates that the orientation should be reversed from default reference orientation.
		/// </summary>
		public bool? ReverseFlip
		{
			get { return reverseFlip; }
		}

		private static IMoniker GetMoniker(IEvaluation eval)
		{
			return eval is null ? null : eval.Moniker;
		}

		private static Frame GetFrame(IFrame frame)
		{
			if (frame == null)
			{
				return Frame.World;
			}

			return Frame.Create(frame);
		}

		/// <summary>
		/// Basic constructor for class.
		/// </summary>
		/// <param name="planarEvaluation">The IPlanarEvaluation (eg point on plane). This provides the underlying geometric frame.</param>
		/// <param name="pointGeometry">The underlying point within/ association geometry on the point. This provides IDerivedPointGeometry (ie derived from IPlanarEvaluation), IDerivedProjectedPointGeometry (may be projected on faces) and IDerivedPointOnCurveGeometry(point on edge constrained).</param>
		/// <param name="preferredLocalFrame">An IFrame defined relative to the planarEvaluation frame.</param>
		/// <param name="placementOption">The FramePlacementOption. This determines how placement of frame is remapped.</param>
		/// <param name="orientationOption">The FrameOrientationOption. This determines how orientation of frame is remapped.</param>
		/// <param name="reverseFlip">If true this specifies that the orientation should be flipped about default reference Z-axis.</param>
		public AnnotationOnDatumAndGeometryFrame(IPlanarEvaluation planarEvaluation, IDerivedPointGeometry pointGeometry, IFrame preferredLocalFrame, ExtensibleEnum<FramePlacementOption> placementOption, ExtensibleEnum<FrameOrientationOption> orientationOption, bool? reverseFlip)
			: this(GetMoniker(planarEvaluation), pointGeometry, preferredLocalFrame, placementOption, orientationOption, reverseFlip)
		{}

		/// <summary>
		/// Protected copy constructor. Used to make a copy of an existing instance but setting the datum moniker to a replacement one.
		/// </summary>
		/// <param name="datumMoniker">The new datum moniker.</param>
		/// <param name="other">The original instance.</param>
		protected AnnotationOnDatumAndGeometryFrame(IMoniker datumMoniker, AnnotationOnDatumAndGeometryFrame other)
			: this(other)
		{
			this.datumMoniker = datumMoniker;
		}

		private AnnotationOnDatumAndGeometryFrame(IMoniker datumMoniker, IDerivedPointGeometry pointGeometry,
			AnnotationOnDatumAndGeometryFrame other)
			: this(datumMoniker, other)
		{
			this.pointGeometry = pointGeometry;
		}

		/// <summary>
		/// Public copy constructor. Used when constructing a clone with a different attachment flip value.
		/// </summary>
		public AnnotationOnDatumAndGeometryFrame(bool reverseFlip, AnnotationOnDatumAndGeometryFrame other)
			: this(other)
		{
			this.reverseFlip = reverseFlip;
		}

		/// <summary>
		/// Public copy constructor. Used to make a copy of an existing instance but setting the orientation option and flip to replacement ones.
		/// </summary>
		/// <param name="orientationOption">The new orientation option.</param>
		/// <param name="attachmentFlip">One whether the flip is allowed or not</param>
		/// <param name="other">The original instance.</param>
		public AnnotationOnDatumAndGeometryFrame(FrameOrientationOption orientationOption, bool? attachmentFlip,
			AnnotationOnDatumAndGeometryFrame other)
			: this(other)
		{
			this.orientationOption = orientationOption;
			this.reverseFlip = attachmentFlip;
		}

		/// <summary>
		/// Protected copy constructor. Used to make a copy of an existing instance but setting the frame to a replacement one.
		/// </summary>
		/// <param name="preferredLocalFrame">The new local frame.</param>
		/// <param name="other">The original instance.</param>
		protected AnnotationOnDatumAndGeometryFrame(AnnotationOnDatumAndGeometryFrame other, IFrame preferredLocalFrame)
			: this(other)
		{
			this.preferredLocalFrame = GetFrame(preferredLocalFrame);
		}

		/// <summary>
		/// Basic constructor for class with defaults provided for the orientation and placement.
		/// </summary>
		/// <param name="planarEvaluation">The IPlanarEvaluation (eg point on plane). This provides the underlying geometric frame.</param>
		/// <param name="pointGeometry">The underlying point within/ association geometry on the point. This provides IDerivedPointGeometry (ie derived from IPlanarEvaluation), IDerivedProjectedPointGeometry (may be projected on faces) and IDerivedPointOnCurveGeometry(point on edge constrained).</param>
		/// <param name="preferredLocalFrame">An IFrame defined relative to the planarEvaluation frame.</param>
		public AnnotationOnDatumAndGeometryFrame(IPlanarEvaluation planarEvaluation, IDerivedPointGeometry pointGeometry,
			IFrame preferredLocalFrame)
			: this(planarEvaluation, pointGeometry, preferredLocalFrame, FramePlacementOption.OnReference,
				FrameOrientationOption.AlongReferenceOrFixed, null)
		{}

		/// <summary>
		/// See documentation for comparable public constructor.
		/// </summary>
		protected AnnotationOnDatumAndGeometryFrame(IMoniker datumMoniker, IDerivedPointGeometry pointGeometry, IFrame preferredLocalFrame, ExtensibleEnum<FramePlacementOption> placementOption, ExtensibleEnum<FrameOrientationOption> orientationOption, bool? reverseFlip)
		{
			this.datumMoniker = datumMoniker;
			this.pointGeometry = pointGeometry;
			this.preferredLocalFrame = GetFrame(preferredLocalFrame);
			this.orientationOption = orientationOption;
			this.placementOption = placementOption;
			this.reverseFlip = reverseFlip;
		}

		/// <summary>
		/// See documentation for comparable public constructor.
		/// </summary>
		protected AnnotationOnDatumAndGeometryFrame(IMoniker datumMoniker, IDerivedPointGeometry pointGeometry, IFrame preferredLocalFrame)
			: this(datumMoniker, pointGeometry, preferredLocalFrame, FramePlacementOption.OnReference,
				FrameOrientationOption.AlongReferenceOrFixed, null)
		{}

		/// <summary>
		/// Protected copy constructor.
		/// </summary>
		protected AnnotationOnDatumAndGeometryFrame(AnnotationOnDatumAndGeometryFrame other)
			: base(other)
		{
			if (other != null)
			{
				datumMoniker = other.datumMoniker;
				pointGeometry = other.pointGeometry;
				preferredLocalFrame = GetFrame(other.preferredLocalFrame);
				placementOption = other.placementOption;
				reverseFlip = other.reverseFlip;
				orientationOption = other.orientationOption;
			}
		}

		/// <summary>
		/// Parameterless constructor used when deserializing over legacy Xml/ Binary formats.
		/// </summary>
		protected AnnotationOnDatumAndGeometryFrame()
		{ }

		#region Cloning

		/// <summary>
		/// See remarks in comparable method in <see cref="EvaluatedAnnotationFrameBase"/>.
		/// </summary>
		public IAnnotationOnDatumAndGeometryFrame Clone()
		{
			return new AnnotationOnDatumAndGeometryFrame(this);
		}

		#endregion

		#region Planar Evaluation & Point Geometry Alteration methods

		/// <summary>
		/// Use the Datum Moniker to find the owner's IPlanarEvaluation determinant
		/// </summary>
		/// <param name="owner"> The owner's annotation</param>
		protected IPlanarEvaluation Resolve(IAnnotation owner)
		{
			return AnnotationOnPlaneFrame.Resolve(owner, datumMoniker);
		}

		#endregion

		#region CopyAndSetForm

		/// <summary>
		/// See documentation in <see cref="EvaluatedAnnotationFrameBase"/>.
		/// </summary>
		protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps)
		{
			// we need to copy the preferred frame if we are going to attempt to preserve the preferred orientation on the
			// remapping
			Direction preferredDirX = preferredLocalFrame.DirX;
			Direction preferredDirY = preferredLocalFrame.DirY;
			Point3D preferredTranslation = preferredLocalFrame.Origin;

			bool mustUseExistingPointGeometry = false;

			// Get the evaluated frame, that frame is in the world frame
			var curFrame = EvaluatedObject(owner);
			if (curFrame == null)
			{
				return null;
			}

			// does the basic transform of anything other than a simple translation, as were attempting to remap the form basic
			// form first here (we still need to do form AND position I think).
			if (curFrame.DirX != frame.DirX || curFrame.DirY != frame.DirY)
			{
				// we have a transform in the ui frame, need to calculate the necessary transform to preserve this form in the
				// model frame
				if (!CalculateDefaultTransformToModel(owner, out _, out _, out bool referenceHasOrientation7,
					out Matrix planeToModel7))
				{
					return null;
				}

				// The rotation is stored in the local frame only when that frame's axes are
				// actually used: a non-AlongReference option, or a reference with no orientation
				// of its own. Otherwise the reference drives orientation and the stored axes are
				// left as they were.
				if ((BasicOrientationOption != FrameOrientationOption.AlongReferenceOrFixed) || !referenceHasOrientation7)
				{
					// Extract the rotation components of the in reference plane to model transforms
					Matrix r1 = planeToModel7.RotationElement;
					Matrix r2 = Matrix.CreateTransformToFrame(frame)
						.RotationElement;
					// Relative rotation from the plane-to-model axes to the requested frame, so
					// the local axes reproduce the requested orientation once planeToModel is
					// applied again.
					Matrix r = (r1.Inverse * r2).WellFormed;

					// extract directions from the planar to model transform
					preferredDirX = r * Direction.DirX;
					preferredDirY = r * Direction.DirY;

					// realign the transformed directions to the old ones where possible
					foreach (Direction dir in Walk.Over(Direction.DirX, Direction.DirY, -Direction.DirX,
						-Direction.DirY))
					{
						const double MaxAngle = 4.0 * Math.PI / 180.0;                            // 4 degrees
						if (preferredDirX.IsSameAs(dir, MaxAngle))
						{
							preferredDirX = dir;
							preferredDirY = Direction.Cross(Direction.DirZ, preferredDirX);
							break;
						}
					}

					// A rotated local frame means the point cannot be re-found on the plane, so
					// the existing point geometry is kept and the translation is left unchanged.
					mustUseExistingPointGeometry = true;
					// the points only exist relative to the plane, not relative to the bias frame, we cannot get new points,
					// so we need to just use the existing one.
				}
			}

			// move the reference point appropriately
			IDerivedPointGeometry newPointGeometry;

			if (mustUseExistingPointGeometry)
			{
				newPointGeometry = pointGeometry;
			}
			else
			{
				MoveReferencePoint(frame, owner, selectionEps, preferredDirX, preferredDirY, ref preferredTranslation,
					pointGeometry, out newPointGeometry);
			}

			// Returning null means the form change is rejected and no copy is made.
			if (newPointGeometry == null && pointGeometry != null)
			{
				return null;
			}

			var newLocalFrame = new Frame(preferredTranslation, preferredDirX, preferredDirY);
			return new AnnotationOnDatumAndGeometryFrame(datumMoniker, newPointGeometry, newLocalFrame, placementOption,
				orientationOption, reverseFlip);
		}

		private void MoveReferencePoint(IFrame frame, IAnnotation owner, double? selectionEps,
			Direction uDir, Direction vDir, ref Point3D uvTrans,
			IDerivedPointGeometry pointGeometry,
			out IDerivedPointGeometry newPointGeometry)
		{
			// Every placement except OffsetFromReferencePoint tries to move the reference point
			// onto the target origin. If that cannot be done, the old point is kept rather than
			// failing.
			if (BasicPlacementOption != FramePlacementOption.OffsetFromReferencePoint)
			{
				// this forces the on plane point to be the target frame origin
				newPointGeometry = pointGeometry?.CopyAndSetForm(owner.Context, frame.Origin);
				if (newPointGeometry == null)
				{
					// if we cannot place on that point, then we place it as close as we can
					newPointGeometry = pointGeometry;
				}
			}
			else
			{
				newPointGeometry = pointGeometry;
			}

			// only the offset placements are repositioned
			if ((BasicPlacementOption == FramePlacementOption.OffsetFromReferencePoint) ||
				(BasicPlacementOption == FramePlacementOption.OffsetFromReference))
			{
				if (CalculateDefaultTransformToModel(owner, newPointGeometry, out IPlane plane, out bool referenceHasOrigin,
					out bool referenceHasOrientation3, out Matrix planeToModel3))
				{
					Frame localFrame2 = new Frame(Point3D.Origin, uDir, vDir);

					// calculate the overall new frame for the new placement reference
					IFrame overallFrame = CalculateOverallFrameFromLocalFrameAndTransform(plane, referenceHasOrigin,
						referenceHasOrientation3, planeToModel3, localFrame2);

					// calculate the drawing offset to the overall frame
					Matrix newTransform = Annotation.CreateTransformToModel(owner.TransformToModelScale,
						overallFrame);
					Matrix frameTransform = Annotation.CreateTransformToModel(owner.TransformToModelScale, frame);

					Matrix inverseOldTransform = planeToModel3.Inverse;

					// The offset is the model-space gap between the requested origin and the frame
					// origin built from the new reference. It is mapped back into plane
					// coordinates with Z dropped, so the offset always lies in the plane.
					Vector offsettranslation =
						(frameTransform * Point3D.Origin) - (newTransform * Point3D.Origin);
					Vector uvTransV = inverseOldTransform * offsettranslation;
					uvTrans = new Point3D(uvTransV[0], uvTransV[1], 0);

					// If the offset is shorter than the selection tolerance, after scaling into
					// plane units, it snaps to zero. The annotation then sits exactly on its
					// reference.
					if (selectionEps.HasValue)
					{
						// snap to no offset
						double uvLenEps = inverseOldTransform * selectionEps.Value;
						if ((uvTrans - Point3D.Origin).MagnitudeSquared < uvLenEps * uvLenEps)
						{
							uvTrans = Point3D.Origin;
						}
					}
				}
			}
		}

		#endregion

		#region Interpretation Methods

		private FrameOrientationOption BasicOrientationOption
		{
			// The masks split the option values into a basic choice and separate flag bits such as
			// FlipAllowed and Project. Compare the basic values only after masking.
			get { return orientationOption.Value & FrameOrientationOption.BasicOrientationMask; }
		}

		private bool IsOrientationFlipAllowed
		{
			get { return (orientationOption.Value & FrameOrientationOption.FlipAllowed) != 0; }
		}

		private FramePlacementOption BasicPlacementOption
		{
			get { return placementOption.Value & FramePlacementOption.BasicPlacementMask; }
		}

		private bool ProjectToPlane
		{
			get { return (placementOption.Value & FramePlacementOption.Project) != 0; }
		}

		/// <summary>
		/// Projects onto the plane only when the Project flag is set and a plane is present;
		/// otherwise the point is returned as is.
		/// </summary>
		private Point3D GetOrigin(Point3D point, IPlane plane)
		{
			if ((plane == null) || !ProjectToPlane)
			{
				return point;
			}

			return plane.ProjectPoint(point).Point;
		}

		/// <summary>
		/// With no point, falls back to the plane origin, or to the world origin when there is no
		/// plane either.
		/// </summary>
		private Point3D GetOrigin(IPointCurve point, IPlane plane)
		{
			if (point == null)
			{
				if (plane != null)
				{
					return plane.Origin;
				}

				return Point3D.Origin;
			}

			return GetOrigin(point.Origin, plane);
		}

		private bool IsPreRelease4Frame
		{
			// True only for frames created before V80 that still hold both default options. Such
			// frames are evaluated by the legacy path, because they never recorded placement or
			// orientation choices.
			get
			{
				// This is a bit awkward, but basically it means that the attachment frames have been created in the 7.1 system
				// These did not contain information on placement options.
				// In this basic case we want to assume the legacy behaviors, orient with reference and bias to the reference frame
				// hence we must agree if orientation and placement are both bias with reference.
				// The fact these are both inverted in these normal pieces of enums with flags makes the signature clear though
				if (CreatedInVersion >= BuildVersion.MajorReleaseVersions.Release4)
				{
					return false;
				}

				if (orientationOption.Value != FrameOrientationOption.AlongReferenceOrFixed)
				{
					return false;
				}

				if (placementOption.Value != FramePlacementOption.OnReference)
				{
					return false;
				}

				return true;
			}
		}

		#endregion

		#region Override methods

		/// <summary>
		/// Calculates the IEvaluatedObject's form.
		/// </summary>
		/// <param name="parent"> The parent of this instance</param>
		/// <returns> returns the IEvaluatedObject's form </returns>
		protected override IFrame DoGetEvaluatedObject(IAnnotation parent)
		{
			if (parent == null)
			{
				return null;
			}

			// support m80 backwards compatibility
			if (IsPreRelease4Frame)
			{
				return this.DoGetEvaluatedObjectForPreRelease4Frame(parent);
			}

			// get default defining plane and points etc
			if (!CalculateDefaultTransformToModel(parent, out IPlane plane, out bool referenceHasOrigin,
				out bool referenceHasOrientation, out Matrix planeToModel))
			{
				return null;
			}

			// apply the specified preferred frame
			var localFrame = preferredLocalFrame;

			return this.CalculateOverallFrameFromLocalFrameAndTransform(plane, referenceHasOrigin,
				referenceHasOrientation, planeToModel, localFrame);
		}

		private IFrame CalculateOverallFrameFromLocalFrameAndTransform(IPlane plane, bool referenceHasOrigin,
			bool referenceHasOrientation, Matrix planeToModel, IFrame localFrame)
		{
			// positioning in the local frame, depends on the placement option
			Point3D translation = Point3D.Origin;

			// OnReference uses the local origin only when the reference has no origin of its own.
			// Otherwise the annotation sits exactly on the reference point.
			if (!referenceHasOrigin || BasicPlacementOption != FramePlacementOption.OnReference)
			{
				translation = localFrame.Origin;
			}

			// orientation in the local frame, depends on the orientation option
			Direction xAxis = Direction.DirX;
			Direction yAxis = Direction.DirY;

			// Likewise, the local axes are used unless the reference supplies an orientation and
			// the option is AlongReferenceOrFixed.
			if (!referenceHasOrientation || BasicOrientationOption != FrameOrientationOption.AlongReferenceOrFixed)
			{
				xAxis = localFrame.DirX;
				yAxis = localFrame.DirY;
			}

			// calculate in model space, fixing a flip
			IFrame modelFrame = this.FixFlippedOrientation(plane,
				new Frame(new Frame(translation, xAxis, yAxis), planeToModel));

			// The reverse flip turns the frame 180 degrees about its own Z through its origin,
			// which negates X and Y. A Fixed orientation ignores it.
			if (reverseFlip.HasValue && reverseFlip.Value && (BasicOrientationOption != FrameOrientationOption.Fixed))
			{
				modelFrame = modelFrame.CreateTransformedCopy(Matrix.CreateRotationAboutAxis(
					new Line(modelFrame.Origin, modelFrame.DirZ), Math.PI));
			}

			return modelFrame;
		}

		private bool CalculateDefaultTransformToModel(IAnnotation parent, out IPlane plane,
			out bool referenceHasOrigin, out bool referenceHasOrientation, out Matrix planeToModel)
		{
			return CalculateDefaultTransformToModel(parent, pointGeometry, out plane, out referenceHasOrigin,
				out referenceHasOrientation, out planeToModel);
		}

		private bool CalculateDefaultTransformToModel(IAnnotation parent, IDerivedPointGeometry pointGeometry,
			out IPlane plane, out bool referenceHasOrigin,
			out bool referenceHasOrientation,
			out Matrix planeToModel)
		{
			// calculate default (defaults being the evaluated reference plane, an the preferred local frame)
			IPlanarEvaluation planarEvaluation = Resolve(parent);
			if (planarEvaluation == null)
			{
				return TryGetHelper.Failed(out plane, out referenceHasOrigin, out referenceHasOrientation, out planeToModel);
			}

			plane = planarEvaluation.Plane;
			if (plane == null)
			{
				return TryGetHelper.Failed(out plane, out referenceHasOrigin, out referenceHasOrientation, out planeToModel);
			}

			// calculate default transform
			Point3D translation = plane.Origin;
			referenceHasOrigin = false;
			if (pointGeometry != null)
			{
				// See if it a projected point and project it if it is
				IPointCurve point = null;
				if (pointGeometry is IDerivedProjectedPointGeometry projPointGeometry)
				{
					point = projPointGeometry.GetDerivedGeometry(parent.Context, plane, false);
				}
				else
				{
					point = pointGeometry.GetDerivedGeometry(parent.Context, false);
				}

				if (point != null)
				{
					// set the reference to the point
					translation = GetOrigin(point, plane);
					referenceHasOrigin = true;
				}
			}

			Direction xAxis = plane.DirX;
			Direction yAxis = plane.DirY;
			referenceHasOrientation = false;
			// With a Fixed orientation the plane's own X and Y axes are always used, and
			// referenceHasOrientation stays false.
			if (BasicOrientationOption != FrameOrientationOption.Fixed)
			{
				// The normal drives Y, and X is then Y cross plane Z so the frame stays
				// right-handed. A normal parallel to plane Z is ignored because removing the Z
				// component would leave a zero vector.
				if (pointGeometry is IHasNormal hasNormal)
				{
					if (hasNormal.TryGetNormal(parent.Context, out Direction normal) &&
						!normal.IsParallelTo(plane.DirZ))
					{
						// set the reference normal, driving the yAxis, thus driving the xAxis orthogonally by rules of frame, so
						// flip xAxis after
						yAxis = normal.RemoveComponent(plane.DirZ);
						xAxis = Vector.Cross(yAxis, plane.DirZ)
							.Direction;
						referenceHasOrientation = true;
					}
				}

				// A tangent is applied after the normal, so when the geometry offers both the
				// tangent wins. A projected point geometry uses its projected tangent and never
				// falls through to the plain IHasTangent branch.
				if (pointGeometry is IDerivedProjectedPointGeometry derivedPointGeometry)
				{
					if (derivedPointGeometry.TryGetProjectedTangent(parent.Context, false, plane,
						out Direction tangent) &&
						!tangent.IsParallelTo(plane.DirZ))
					{
						xAxis = tangent.RemoveComponent(plane.DirZ); // set the reference tangent, driving the xAxis
						yAxis = Vector.Cross(plane.DirZ, xAxis)
							.Direction;
						referenceHasOrientation = true;
					}
				}
				else if (pointGeometry is IHasTangent hasTangent)
				{
					if (hasTangent.TryGetTangent(parent.Context, false, out Direction tangent) &&
						!tangent.IsParallelTo(plane.DirZ))
					{
						// set the reference tangent, driving the xAxis
						xAxis = tangent.RemoveComponent(plane.DirZ);
						yAxis = Vector.Cross(plane.DirZ, xAxis)
							.Direction;
						referenceHasOrientation = true;
					}
				}
			}

			planeToModel = Annotation.CreateTransformToModel(parent.TransformToModelScale,
				new Frame(translation, xAxis, yAxis));

			return true;
		}

		private IFrame DoGetEvaluatedObjectForPreRelease4Frame(IAnnotation parent)
		{
			// calculate the transform for the evaluated planar references
			IPlanarEvaluation planarEval = Resolve(parent);
			if (planarEval == null)
			{
				return null;
			}

			IPlane plane = planarEval.Plane;
			Matrix planeToModel = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);

			// apply the specified preferred frame
			IFrame localFrame = new Frame(preferredLocalFrame, planeToModel);

			if (pointGeometry == null)
			{
				return localFrame;
			}

			// we do not want to move the point to the match the direction of the line, this is used to create a new point
			IPointCurve point = pointGeometry.GetDerivedGeometry(parent.Context, false);
			if (point == null)
			{
				// defaults are returned
				return localFrame;
			}

			// set official orientation to parallel with physical entity wrt to reference plane, flip if necessary
			Direction uDir = localFrame.DirX;
			Direction vDir = localFrame.DirY;

			// if we have a line setup the vDir to be its normal, and the uDir to be perpendicular to it

			if ((pointGeometry is IHasNormal hasNormal) && hasNormal.TryGetNormal(parent.Context, out Direction normal) &&
				!normal.IsParallelTo(localFrame.DirZ))
			{
				vDir = normal.RemoveComponent(localFrame.DirZ);
				// Turns the normal-derived V so that it does not point against the local Y or
				// along the local X, which keeps the legacy orientation stable.
				if (Accuracy.LengthIsNegative(Vector.Dot(localFrame.DirY, vDir)) ||
					Accuracy.LengthIsPositive(Vector.Dot(localFrame.DirX, vDir)))
				{
					vDir = -vDir;
				}
				uDir = Vector.Cross(vDir, localFrame.DirZ)
					.Direction;
			}

			if ((pointGeometry is IHasTangent derivedPointGeometry) &&
				derivedPointGeometry.TryGetTangent(parent.Context, false, out Direction tangent) &&
				!tangent.IsParallelTo(localFrame.DirZ))
			{
				uDir = tangent.RemoveComponent(localFrame.DirZ);
				// The tangent-derived U is turned to point with the local X and Y where it can. A
				// tangent therefore overrides the axes set from a normal.
				if (Accuracy.LengthIsNegative(Vector.Dot(uDir, localFrame.DirX)) ||
					Accuracy.LengthIsNegative(Vector.Dot(localFrame.DirY, uDir)))
				{
					uDir = -uDir;
				}
				vDir = Vector.Cross(localFrame.DirZ, uDir)
					.Direction;
			}

			return new Frame(GetOrigin(point, plane), uDir, vDir);
		}

		/// <summary>
		/// Occassionally tangents will end up flipped and need to be fixed/
		/// </summary>
		private Frame FixFlippedOrientation(IPlane plane, Frame frame)
		{
			Direction correctedX = frame.DirX;
			Direction correctedY = frame.DirY;

			return this.FixFlippedOrientation(plane, ref correctedX, ref correctedY)
				? new Frame(frame.Origin, correctedX, correctedY)
				: frame;
		}

		private bool FixFlippedOrientation(IPlane plane, ref Direction correctedX,
			ref Direction correctedY)
		{
			bool flipped = false;

			// The correction applies only to frames from V80 on without FlipAllowed. Older frames
			// and flip-allowed frames keep whatever orientation they evaluate to.
			if (!IsOrientationFlipAllowed && CreatedInVersion >= BuildVersion.MajorReleaseVersions.Release4)
			{
				// fix when the orientation has been flipped because the normal is the opposite from that of what the
				// frame's Z would be.
				if (correctedX.IsPerpendicularTo(plane.DirX))
				{
					// we have found a correctly oriented frame, align Y.
					if (Vector.Dot(correctedX, plane.DirY) < 0)
					{
						// Occasionally we might have the freedom to 'flip' the orientation.  We do not do this, rather we
						// flip it back.
						correctedX = -correctedX;
						correctedY = -correctedY;
						flipped = true;
					}
				}
				else
				{
					// We are flipping the specified orientation. 
					if (Vector.Dot(correctedX, plane.DirX) < 0)
					{
						correctedX = -correctedX;
						correctedY = -correctedY;
						flipped = true;
					}
				}
			}

			return flipped;
		}

		/// <summary>
		/// See documentation in comparable method of <see cref="EvaluatedAnnotationFrameBase"/> for method description.
		/// </summary>
		public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
			RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy)
		{
			copy = null;

			// A frame with no datum needs no remapping, so it is copied unchanged.
			if (datumMoniker == null)
			{
				copy = Clone();
				return true;
			}

			IEvaluation datumEvaluation = datumMoniker.Resolve(myOldContext);
			if (datumEvaluation == null)
			{
				return false;
			}

			if (!(remapDelegate(datumEvaluation) is IPlanarEvaluation newDatumEvaluation))
			{
				return false;
			}

			// When present, the point geometry remap is required to succeed, and the copy takes the
			// remapped point geometry together with the replaced datum moniker.
			IDerivedGeometry newPointGeometry = null;
			if (pointGeometry != null && !pointGeometry.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate,
				out newPointGeometry))
			{
				return false;
			}

			copy = new AnnotationOnDatumAndGeometryFrame(newDatumEvaluation.GetTargetMoniker(myNewContext),
				(IDerivedPointGeometry)newPointGeometry, this);
			return true;
		}

		/// <summary>
		/// See documentation in comparable method of <see cref="EvaluatedAnnotationFrameBase"/> for method description.
		/// </summary>
		public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy)
		{
			copy = null;

			if (datumMoniker == null)
			{
				copy = Clone();
				return true;
			}

			var newDatumEvaluation = remapDelegate(datumMoniker) as IMoniker<IEvaluation>;

			if (newDatumEvaluation == null)
			{
				return false;
			}

			IDerivedGeometry newPointGeometry = null;
			if (pointGeometry != null && !pointGeometry.TryCreateRemappedCopy(remapDelegate, out newPointGeometry))
			{
				return false;
			}

			copy = new AnnotationOnDatumAndGeometryFrame(newDatumEvaluation, (IDerivedPointGeometry)newPointGeometry, this);
			return true;
		}

		/// Returns the determinants.
		protected override ICollection<IEvaluation> DoGetDeterminants(IAnnotation parent)
		{
			// The datum is always listed together with the base determinants, and the point
			// geometry's determinants are added when one exists. CreateNonNull drops any null
			// entries, such as an unresolved datum.
			IEvaluation datum = AnnotationOnPlaneFrame.GetPlanarEvaluationDeterminant(parent, datumMoniker);
			if (pointGeometry == null)
			{
				return CollectionHelper.CreateNonNull(Walk.Over(base.DoGetDeterminants(parent), datum));
			}

			ICollection<IEvaluation> pointGeometryDers = pointGeometry.Determinants(parent.Context);

			return ListHelper.CreateNonNull(Walk.Over(Walk.Over<IEvaluation>(base.DoGetDeterminants(parent), pointGeometryDers),
				datum));
		}

		/// <inheritdoc/>
		public override bool IsValid(IDocument doc)
		{
			if (base.IsValid(doc) == false)
			{
				return false;
			}

			if ((datumMoniker != null) && (datumMoniker.IsResolvable(doc) == false))
			{
				return false;
			}

			// A frame with no point geometry is reported as invalid, even though evaluation can
			// handle a null point.
			if (pointGeometry == null)
			{
				return false;
			}

			return pointGeometry.IsValid(doc);
		}

		/// <summary>
		/// See remarks in comparable method in <see cref="EvaluatedAnnotationFrameBase"/>.
		/// </summary>
		public override bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant)
		{
			if (base.IsDependentOn(owner, possibleDeterminant))
			{
				return true;
			}

			if (AnnotationOnPlaneFrame.IsDependentOnPlanarEval(owner, datumMoniker, possibleDeterminant))
			{
				return true;
			}

			if (pointGeometry != null && pointGeometry.IsDependentOn(possibleDeterminant))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Determines whether this frame is equal to another frame.
		/// </summary>
		public override bool Equals(IEvaluatedAnnotationFrame other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			if (!base.Equals(other))
			{
				return false;
			}

			if (!(other is AnnotationOnDatumAndGeometryFrame cast))
			{
				return false;
			}

			if (!object.Equals(datumMoniker, cast.datumMoniker))
			{
				return false;
			}

			if (!object.Equals(pointGeometry, cast.pointGeometry))
			{
				return false;
			}

			if (!object.Equals(preferredLocalFrame, cast.preferredLocalFrame))
			{
				return false;
			}

			if (placementOption != cast.placementOption)
			{
				return false;
			}

			if (orientationOption != cast.orientationOption)
			{
				return false;
			}

			if (reverseFlip != cast.reverseFlip)
			{
				return false;
			}

			return true;
		}

		#endregion

		IEvaluatedAnnotationFrame ICloneable<IEvaluatedAnnotationFrame>.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// True if an underlying pointGeometry exists that is not a free point.
		/// </summary>
		protected override bool IsRelativeToReferenceCore(IAnnotation owner)
		{
			if (pointGeometry == null)
			{
				return false;
			}

			// An exact type test: subclasses of FreePoint still count as relative to the
			// reference.
			if (pointGeometry.GetType() == typeof(FreePoint))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// custom internal helper
		/// </summary>
		/// <summary>
		/// A move is always taken: DoCopyAndSetForm re-places the reference point
		/// (MoveReferencePoint) to the new origin.
		/// </summary>
		protected override bool CanBeTranslatedCore(IAnnotation owner)
		{
			return true;
		}

		protected override bool CanBeRotatedCore(IAnnotation owner)
		{
			// Under AlongReferenceOrFixed, rotation is allowed only when the reference gives no
			// orientation. If the transform cannot be computed, rotation is allowed.
			switch (BasicOrientationOption)
			{
				case FrameOrientationOption.AlongReferenceOrFixed:
				{
					if (!CalculateDefaultTransformToModel(owner, out _, out _, out bool referenceHasOrientation9,
						out _))
					{
						// we cannot calculate default transform in context of UI, we will create a specialized alteration
						return true;
					}

					return !referenceHasOrientation9;
				}
				case FrameOrientationOption.RelativeToReference:
					return true;
				case FrameOrientationOption.Fixed:
					return false;
				default:
					return false;
			}
		}
	}
}
