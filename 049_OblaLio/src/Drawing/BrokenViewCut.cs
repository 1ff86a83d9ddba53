using System;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Drawing {
	/// <summary>
	/// A broken view cut for a Drawing.
	/// </summary>
	/// 
	/// <remarks>
	/// This is an immutable class.
	/// </remarks>
	[Serializable]
	public class BrokenViewCut : ExtensibleBase, IBrokenViewCut, IEquatable<IBrokenViewCut> {

		#region Operators
		/// <summary>
		/// Determines whether this object is equal to another BrokenViewCut object.
		/// </summary>
		public bool Equals(BrokenViewCut other) {
			// Return false if reference is null 
			if (other == null)
				return false;
			// Fields are compared one by one, so a single difference makes the cuts unequal.
			if (this.style != other.style)
				return false;
			// Reference equality covers two null splines; otherwise the curves must coincide
			// geometrically, so a null spline against a non-null one falls through to
			// AreCoincident.
			if (this.freeHandSpline != other.freeHandSpline
					&& !TrimmedCurve.AreCoincident(this.freeHandSpline, other.freeHandSpline))
				return false;
			// The same reference, including both null, counts as equal before Equals is called on
			// the moniker.
			if (this.orientationMoniker != other.orientationMoniker
					&& !this.orientationMoniker.Equals(other.orientationMoniker))
				return false;
			// Attachment points match when they are the same reference or Equivalent, not only
			// when they are identical objects.
			if (this.attachmentPoint != other.attachmentPoint
					&& (this.attachmentPoint == null || !this.attachmentPoint.Equivalent(other.attachmentPoint)))
				return false;
			if (this.flipped != other.flipped)
				return false;
			// The angle is compared exactly, so 90.0 and 90.0000001 make two different cuts.
			if (this.angle != other.angle)
				return false;
			return true;
		}

		/// <summary>
		/// Determines whether this object is equal to another IBrokenViewCut object.
		/// </summary>
		public bool Equals(IBrokenViewCut other) {
			// Only a concrete BrokenViewCut can be equal; any other IBrokenViewCut implementation
			// compares as unequal.
			BrokenViewCut bcut = other as BrokenViewCut;
			if (bcut == null)
				return false;
			return this.Equals(bcut);
		}

		/// <summary>
		/// Determines whether this object is equal to another object.
		/// </summary>
		public override bool Equals(object obj) {
			// Verify parameter is not null and is of correct type
			if (obj == null || !(obj is IBrokenViewCut))
				return false;
			return this.Equals((IBrokenViewCut)obj);
		}

		/// <summary>
		/// Returns a string representation of this BrokenViewCut.
		/// </summary>
		public override string ToString() {
			// ToString never throws; a formatting failure comes back as the exception message.
			try {
				return string.Format("style={0}", style);
			} catch (System.Exception ex) {
				return ex.Message;
			}
		}
		#endregion

		#region Hash code
		/// <summary>
		/// a hash code for this object
		/// </summary>
		public override int GetHashCode() {
			// The hash starts from the base hash and XORs in each field, so equal cuts share a
			// hash only when the base hash also agrees.
			int hash = base.GetHashCode();
			hash = hash ^ style.GetHashCode();
			// The spline and attachment point are checked for null here, so a null moniker throws.
			if (freeHandSpline != null)
				hash = hash ^ freeHandSpline.GetHashCode();
			hash = hash ^ orientationMoniker.GetHashCode();
			if (attachmentPoint != null)
				hash = hash ^ attachmentPoint.GetHashCode();
			hash = hash ^ flipped.GetHashCode();
			hash = hash ^ angle.GetHashCode();

			return hash;
		}
		#endregion

		// only a shallow copy of the spline
		// rest is immutable (well, the moniker is immutable)
		//----------------------------------------------------------------------
		private ExtensibleEnum<BrokenViewCutStyle> style;
		/// <summary>
		/// Only a reference to the spline is held; the curve itself is not copied.
		/// </summary>
		private ITrimmedCurve freeHandSpline;
		private IMoniker<IBrokenViewCutOrientation> orientationMoniker;
		private IDerivedGeometry attachmentPoint;
		private bool flipped;
		private double angle;

		/// Returns the spline used to drive the cut location.
		public ITrimmedCurve Spline { get { return this.freeHandSpline; } }
		/// Returns the style of the cut.
		public BrokenViewCutStyle Style { get { return this.style; } }
		public IMoniker<IBrokenViewCutOrientation> OrientationMoniker { get { return this.orientationMoniker; } }

		//----------------------------------------------------------------------
		protected BrokenViewCut() { }

		/// <summary>
		/// Initializes a new object with the specified style, freehand spline, and default orientation
		/// By default, this cut uses the specified orientation and is attached to the source drawing view by this orientation.
		/// At evaluation time (via drawinView.EvaluatedStyle.AttachedBrokenViewCut), 
		/// this cut will be reoriented with respect to the new drawing view.
		/// </summary>
		public BrokenViewCut(BrokenViewCutStyle style, ITrimmedCurve freeHandSpline, IBrokenViewCutOrientation orientation,
				IDerivedGeometry attachmentPoint, bool flipped, double angle) {
			// A null orientation is rejected before its Moniker is read.
			Argument.IsNotNull("orientation", orientation);
			this.style = style;
			this.freeHandSpline = freeHandSpline;
			// Only the orientation's moniker is stored, so the cut resolves the orientation again
			// in each context rather than holding the object.
			this.orientationMoniker = orientation.Moniker;
			this.attachmentPoint = attachmentPoint;
			this.flipped = flipped;
			this.angle = angle;
		}

		/// <summary>
		/// Initializes a new object with the specified style, freehand spline, and orientation moniker
		/// By default, this cut uses the specified orientation and is attached to the source drawing view by this orientation.
		/// At evaluation time (via drawinView.EvaluatedStyle.AttachedBrokenViewCut), 
		/// this cut will be reoriented with respect to the new drawing view.
		/// </summary>
		public BrokenViewCut(BrokenViewCutStyle style, ITrimmedCurve freeHandSpline, IMoniker<IBrokenViewCutOrientation> orientation,
				IDerivedGeometry attachmentPoint, bool flipped, double angle) {
			Argument.IsNotNull("orientation", orientation);
			this.style = style;
			this.freeHandSpline = freeHandSpline;
			this.orientationMoniker = orientation;
			this.attachmentPoint = attachmentPoint;
			this.flipped = flipped;
			this.angle = angle;
		}

		/// <param name="lastPoint">Where the cut would be pinned to the source view, if specified</param>
		/// <param name="view">the drawing view where this cut is attached/defined</param>
		/// <param name="alignmentFrame">Specifies how for the cut should be displayed as it exists attached on the source view</param>
		/// <param name="attachmentPt">Attachment point for broken view cut</param>
		/// <param name="geometryAttachPt">Point that attachmentPt is relative to</param>
		/// <param name="curveTransform">Transform from curve space to view space</param>
		/// <returns>True if the drawing view contains valid orientation, otherwise false</returns>
		public bool TryGetClippingDirection(Point3D? lastPoint, IDrawingView view,
		out IFrame alignmentFrame, out Point3D attachmentPt, out Point3D geometryAttachPt, out Matrix curveTransform, out IFrame unangledFrame) {
			// Angle, attachment point and orientation moniker come from this cut; the view and pin
			// point come from the caller.
			return BrokenViewHelper.TryGetClippingDirection(angle,
			lastPoint, view, attachmentPoint, orientationMoniker,
				out alignmentFrame, out attachmentPt, out geometryAttachPt, out curveTransform, out unangledFrame);
		}

		/// <param name="lastPoint">Where the cut would be pinned to the source view, if specified</param>
		/// <param name="view">the drawing view where this cut is attached/defined</param>
		/// <param name="alignmentFrame">Specifies how for the cut should be displayed as it exists attached on the source view</param>
		/// <param name="attachmentPt">Attachment point for broken view cut</param>
		/// <param name="geometryAttachPt">Point that attachmentPt is relative to</param>
		/// <param name="curveTransform">Transform from curve space to view space</param>
		/// <returns>True if the drawing view contains valid orientation, otherwise false</returns>
		public bool TryGetClippingDirection(Point3D? lastPoint, IDrawingView view,
						out IFrame alignmentFrame, out Point3D attachmentPt, out Point3D geometryAttachPt, out Matrix curveTransform) {
			// This overload drops the unangled frame that the helper still has to output.
			IFrame dummy;
			return BrokenViewHelper.TryGetClippingDirection(angle,
				lastPoint, view, attachmentPoint, orientationMoniker,
				out alignmentFrame, out attachmentPt, out geometryAttachPt, out curveTransform, out dummy);
		}

		/// <summary>
		/// Whether the free hand spline should be flipped 
		/// </summary>
		public bool Flipped { get { return flipped; } }

		/// <summary>
		/// Angle that the vertical line would be rotated to create
		/// A vertical line would be created at the attachmentPoint of the BrokenViewCut and rotated counter clockwise from the positive X axis
		/// orientation represents Z axis
		/// Representation of unit vector [cos(angle * Pi / 180.0), sin(angle * Pi / 180.0)]
		/// </summary>
		public double Angle { get { return angle; } }

		/// <summary>
		/// Where the BrokenViewCut should be pinned to the source view
		/// </summary>
		public IDerivedGeometry AttachmentPoint { get { return attachmentPoint; } }

		#region IHasDeterminants implementation
		public ICollection<IEvaluation> Determinants(IDrawingView contextView) {
			// With neither reference set, a shared empty collection is returned instead of a new
			// list.
			if (orientationMoniker == null && attachmentPoint == null)
				return EmptyCollection<IEvaluation>.Default;
			LazyList<IEvaluation> list = new LazyList<IEvaluation>();
			if (attachmentPoint != null) {
				// Only attachment-point determinants that are still alive are kept.
				foreach (IEvaluation e in attachmentPoint.Determinants(contextView.Context)) {
					if (NominalHelper.IsAlive(e))
						list.Add(e);
				}
			}

			// When only the attachment point is set, orientationMoniker is null here and this call
			// throws.
			IBrokenViewCutOrientation orientationProvider = orientationMoniker.Resolve(contextView.Context);
			if (NominalHelper.IsAlive(orientationProvider))
				list.Add(orientationProvider);
			return list.List;
		}
		#endregion

		#region ICheckIsValid implementation
		/// <summary>
		/// A cut is valid only when its orientation resolves in the document and it has a valid
		/// attachment point.
		/// </summary>
		public bool IsValid(IDocument doc) {
			if (orientationMoniker == null)
				return false;
			if (!orientationMoniker.IsResolvable(doc, null))
				return false;

			if (attachmentPoint == null)
				return false;
			if (attachmentPoint.IsValid(doc) == false)
				return false;

			return true;
		}
		#endregion

		#region IHasDependency implementation
		public bool IsDependentOn(IEvaluation eval) {
			// The cut depends on an evaluation when either its orientation or its attachment point
			// refers to it.
			if (orientationMoniker != null && orientationMoniker.ResolvesTo(eval))
				return true;
			if (attachmentPoint != null && attachmentPoint.IsDependentOn(eval))
				return true;

			return false;
		}
		#endregion
	}
}
