/*
 * Defines a plane derived from a drawing view's orientation element and a derived point: the plane
 * passes through that point, stands perpendicular to the paper, and runs along the paper's
 * horizontal or vertical axis. Each operation works on the pair of orientation moniker and origin
 * point. Resolution, determinants, validity and remapping all go through
 * DrawingDerivedGeometryHelper with that pair. Frozen and remapped copies rebuild the pair in the
 * target form, and they return null or false when either half cannot be produced.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
	// OblaLio.Drawing.OrthoDrawingDerivedGeometry
	[Serializable]
	public class OrthoDrawingDerivedGeometry : DerivedGeometryBase, IDerivedPlanarGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
	{
		private IDerivedPointGeometry origin;

		/// <summary>
		/// Identifies the orientation element whose transform maps component space to paper space
		/// in GetDerivedGeometry.
		/// </summary>
		private IMoniker<IOrientationElement> arrowViewMoniker;

		/// <summary>
		/// True picks the paper X axis as the rotation axis, and false picks the paper Y axis.
		/// </summary>
		private bool isHorizontal;

		public IDerivedGeometry GetReversedCopy()
		{
			// A shallow field-for-field clone that shares the same origin and moniker objects; no
			// field is changed.
			return (IDerivedGeometry)base.MemberwiseClone();
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return this.GetReversedCopy();
		}

		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			// The origin point is frozen first, and if it cannot be frozen there is no copy.
			IDerivedPointGeometry derivedPointGeometry = ((ICopyFreezeable<IDerivedGeometry>)this.origin).GetFrozenCopy(context, freezePredicate) as IDerivedPointGeometry;
			if (derivedPointGeometry == null)
			{
				return null;
			}
			IOrientationElement orientationElement;
			// The orientation is resolved from the unfrozen origin and moniker, and a missing
			// orientation element also gives null.
			if (DrawingDerivedGeometryHelper.ResolvePointGeometryFromComponents(context, this.arrowViewMoniker, this.origin, out orientationElement) == null || orientationElement == null)
			{
				return null;
			}
			// When the orientation is to be frozen, the current plane is baked into a fixed frame
			// built from its origin, DirX and DirY. Otherwise the live orientation moniker is kept
			// and paired with the frozen point.
			if (freezePredicate(orientationElement))
			{
				IPlane derivedGeometry = this.GetDerivedGeometry(context, false);
				if (derivedGeometry == null)
				{
					return null;
				}
				return new StaticOrientationPlaneGeometry(Matrix.CreateTransformToFrame(derivedGeometry.Origin, derivedGeometry.DirX, derivedGeometry.DirY), derivedPointGeometry);
			}
			else
            {
                return new OrthoDrawingDerivedGeometry(orientationElement.Moniker, derivedPointGeometry, this.isHorizontal);
            }
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return this.GetFrozenCopy(context, freezePredicate);
		}

		public bool IsHorizontal
		{
			get
			{
				return this.isHorizontal;
			}
		}

        public IDerivedPointGeometry PointGeom
        {
            get
            {
                return this.origin;
            }
        }

		public OrthoDrawingDerivedGeometry(OrthoDrawingDerivedGeometry other, bool isHorizontal)
        {
			// Copies moniker and origin from another instance but takes a new axis flag, giving a
			// horizontal or vertical counterpart of the same point.
			Argument.IsNotNull("null other derived geometry", other);
		    this.arrowViewMoniker = other.arrowViewMoniker;
			this.origin = other.origin;
			this.isHorizontal = isHorizontal;

        }

		public OrthoDrawingDerivedGeometry(IDrawingView view, IDerivedPointGeometry origin, bool isHorizontal)
        {
			Argument.IsNotNull("null view", view);
			Argument.IsNotNull("null origin", origin);
			this.origin = origin;
            // The moniker is taken from the view's orientation at construction time.
            this.arrowViewMoniker = view.Orientation.Moniker;
			this.isHorizontal = isHorizontal;
		}

		internal OrthoDrawingDerivedGeometry(IMoniker<IOrientationElement> orientationMoniker, IDerivedPointGeometry origin, bool isHorizontal)
        {
			Argument.IsNotNull("orientationMoniker", orientationMoniker);
			Argument.IsNotNull("null origin", origin);
			this.origin = origin;
            this.arrowViewMoniker = orientationMoniker;
            this.isHorizontal = isHorizontal;
        }

		protected OrthoDrawingDerivedGeometry()
		{
		}

		public IDerivedPointGeometry GetIndependentOrigin(IEvalContext context)
		{
			IDerivedPointGeometry result;
			// Returns null when the helper cannot produce an independent origin.
			if (DrawingDerivedGeometryHelper.TryGetIndependentOrigin(context, this.arrowViewMoniker, this.origin, out result))
			{
				return result;
			}
			return null;
		}

		public IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			IMoniker<IOrientationElement> arrowViewMoniker = this.arrowViewMoniker;
			IDerivedPointGeometry origin = this.origin;
			IOrientationElement orientationElement;
			IPointCurve pointCurve = DrawingDerivedGeometryHelper.ResolvePointGeometryFromComponents(context, arrowViewMoniker, origin, out orientationElement);
			if (pointCurve == null || orientationElement == null)
			{
				global::System.Diagnostics.Trace.WriteLine("null result(s) in " + Debug.GetMethodName());
				return null;
			}
			// p is the resolved point in paper space, found by applying the orientation transform
			// to the component-space point.
			Point3D p  = orientationElement.Transform * pointCurve.Origin;
			IPlane plane = Plane.PlaneXY;
			if (plane == null)
			{
				global::System.Diagnostics.Trace.WriteLine("null paperSpacePlane in " + Debug.GetMethodName());
				return null;
			}
			// Rotating the paper XY plane a quarter turn about the chosen axis stands it upright.
			// About X, the normal moves from Z toward Y, so the plane holds the paper X direction
			// and the paper normal.
			Matrix m = Matrix.CreateRotationAboutAxis(new Line(p, this.isHorizontal ? plane.DirX : plane.DirY), AngleHelper.HalfPi);
			plane = plane.CreateTransformedCopy(m);
			// Only the direction matters after this step: the inverse transform brings the rotated
			// plane back into component space.
			IPlane planeInComponentSpace = plane.CreateTransformedCopy(orientationElement.Transform.Inverse);
			// The result is rebuilt through the component-space point with the transformed normal.
			// The axis line's position through p therefore has no effect on the result, and
			// forcePaperSpace is not used.
			return new Plane(pointCurve.Origin, planeInComponentSpace.DirZ);
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return this.GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			// Determinants are those of the moniker and point pair, as the helper reports them.
			return DrawingDerivedGeometryHelper.GetDeterminantsOfComponents(context, this.arrowViewMoniker, this.origin);
		}

        public bool IsValid(IDocument doc)
        {
            // Valid only when the helper accepts both the moniker and the origin in the document.
            return DrawingDerivedGeometryHelper.ComponentsAreValid(doc, this.arrowViewMoniker, this.origin);
        }


		public bool IsDependentOn(IEvaluation eval)
		{
			IOrientationElement orientationElement = eval as IOrientationElement;
			// Only the orientation element this geometry refers to counts as a determinant here.
			if (orientationElement != null && this.arrowViewMoniker.ResolvesTo(orientationElement))
			{
				return true;
			}
			// A drawing view counts when its orientation is the one referenced. Any other
			// evaluation is judged by the origin point's own dependencies.
			IDrawingView drawingView = eval as IDrawingView;
			return (drawingView != null && this.arrowViewMoniker.ResolvesTo(drawingView.Orientation)) || ((IHasDeterminants)this.origin).IsDependentOn(eval);
		}

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return this.GetDerivedGeometry(context, forcePaperSpace);
		}

		protected override bool EqualData(IDerivedGeometry other)
		{
			OrthoDrawingDerivedGeometry orthoDrawingDerivedGeometry = other as OrthoDrawingDerivedGeometry;
			// All three of moniker, origin and axis flag must match. The "as" cast also accepts
			// subclasses.
			return orthoDrawingDerivedGeometry != null && this.arrowViewMoniker.Equals(orthoDrawingDerivedGeometry.arrowViewMoniker) && this.origin.Equals(orthoDrawingDerivedGeometry.origin) && this.isHorizontal == orthoDrawingDerivedGeometry.isHorizontal;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedGeometry;
            // The IDerivedObject overload forwards to the IDerivedGeometry overload and hands back
            // the same copy.
            bool result = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedGeometry);
			copy = derivedGeometry;
			return result;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			IDerivedPointGeometry point = this.origin;
			IMoniker<IOrientationElement> otherArrow = this.arrowViewMoniker;
			IOrientationElement orientationElementInNewCtx;
			IDerivedPointGeometry newPointGeom;
			// Both halves are remapped together. On success, the copy uses the target moniker of
			// the orientation element found in the new context.
			if (!DrawingDerivedGeometryHelper.TryCreateRemappedOfComponents<IDerivedPointGeometry>(myOldContext, myNewContext, remapDelegate, otherArrow, point, out orientationElementInNewCtx, out newPointGeom))
			{
				return false;
			}
			copy = new OrthoDrawingDerivedGeometry(orientationElementInNewCtx.GetTargetMoniker(myNewContext), newPointGeom, this.isHorizontal);
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedGeometry;
            bool result = this.TryCreateRemappedCopy(remapDelegate, out derivedGeometry);
			copy = derivedGeometry;
			return result;
		}

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
            // A moniker-level remap fails when the delegate gives null or a moniker that is not
            // typed to an orientation element.
            IMoniker moniker = remapDelegate(this.arrowViewMoniker);
			if (moniker == null)
			{
				return false;
			}
			IMoniker<IOrientationElement> monikerInNewContext = moniker as IMoniker<IOrientationElement>;
			if (monikerInNewContext == null)
			{
				return false;
			}
			IDerivedGeometry pGeom;
            if (!((ICopyRemappable<IDerivedGeometry>)this.origin).TryCreateRemappedCopy(remapDelegate, out pGeom))
            {
                return false;
            }
			// The remapped origin must still be a point geometry; any other derived geometry fails
			// the copy.
			IDerivedPointGeometry newPoint = pGeom as IDerivedPointGeometry;
			if (newPoint == null)
            {
                return false;
			}
			copy = new OrthoDrawingDerivedGeometry(monikerInNewContext, newPoint, this.isHorizontal);
			return true;
		}
	}
}
