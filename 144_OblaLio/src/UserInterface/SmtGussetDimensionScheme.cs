/*
 * Manages the two on-screen dimensions that place a gusset along an edge: slot 0 holds a curve
 * length dimension and slot 1 a percent dimension, both measured from a base point to a target
 * point. CreateDimensionForEdge creates them on the first call and updates them in place
 * afterwards. When the user edits either value, SetValue converts it back into a point on the
 * stored curve and hands that point to the handler's OnSetDimension. RemoveDimensions clears both
 * slots so the next create starts fresh. TrimmedCurveDimension is the shared base of both
 * dimensions, with a plane helper and a scaled pixel offset.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface {
	internal class SmtGussetDimensionScheme : DimensioningScheme {
		public SmtGussetDimensionScheme(SmtGussetHandler handler, RootUIObject rootObject) : base(rootObject) {
			this.handler = handler;
		}

		/// <summary>
		/// True while the user is typing into either dimension's text; the handler checks this so
		/// hover updates don't move dimensions that are being edited.
		/// </summary>
		public virtual bool IsEnteringDimension() { return this.dimensionForEdge[0].IsEnteringDimension() || this.dimensionForEdge[1].IsEnteringDimension(); }

		/// <summary>
		/// Measures from the start point of the edge's modeler curve.
		/// </summary>
		public void CreateDimensionForEdge(RootUIObject rootUIObject, INominalEdge nominalEdge, Point3D point) { this.CreateDimensionForEdge(rootUIObject, nominalEdge, ((ITrimmedCurve)((IDesignEdge)nominalEdge).ModelerEdge).StartPoint, point); }

		/// <summary>
		/// The dimensions are built from the edge's TrimmedCurve, while the curve stored for
		/// SetValue is the edge's ModelerEdge.
		/// </summary>
		public void CreateDimensionForEdge(RootUIObject rootUIObject, INominalEdge nomEdge, Point3D basePoint, Point3D targetPoint) {
			ITrimmedCurve curve = ((IDesignEdge)nomEdge).TrimmedCurve;
			CurveLengthUIDimension item = CurveLengthUIDimension.Create(rootUIObject, curve, basePoint, targetPoint, 3);
			// Only an empty slot gets the new item added to the scheme; otherwise length, base
			// point, target point and geometry are copied from it into the existing dimension, and
			// the new item is not added.
			if (this.dimensionForEdge[0].IsEmpty) {
				this.dimensionForEdge[0].Dimension = item;
				this.AddDimension(item);
			}
			else {
				CurveLengthUIDimension dimension = this.dimensionForEdge[0].Dimension as CurveLengthUIDimension;
				if (dimension != null) {
					dimension.Length = item.Length;
					dimension.TrySetBasePoint(basePoint);
					dimension.TargetPoint = targetPoint;
					dimension.Geometry = item.Geometry;
				}
			}
			// Stored so SetValue can find which curve the edited dimension belongs to and map the
			// typed value back onto it.
			this.dimensionForEdge[0].DependTrimmedCurve = ((IDesignEdge)nomEdge).ModelerEdge;
			PercentUIDimension item2 = PercentUIDimension.Create(rootUIObject, curve, basePoint, targetPoint, 2);
			if (this.dimensionForEdge[1].IsEmpty) {
				this.dimensionForEdge[1].Dimension = item2;
				this.AddDimension(item2);
			}
			else {
				PercentUIDimension dimension2 = this.dimensionForEdge[1].Dimension as PercentUIDimension;
				if (dimension2 != null) {
					dimension2.Percent = item2.Percent;
					dimension2.TrySetBasePoint(basePoint);
					dimension2.TargetPoint = targetPoint;
					dimension2.Geometry = item2.Geometry;
				}
			}
			this.dimensionForEdge[1].DependTrimmedCurve = ((IDesignEdge)nomEdge).ModelerEdge;
			// Focus goes to the percent text, so typing edits the percent value first.
			rootUIObject.SetFocus(this.dimensionForEdge[1].Dimension.DimensionText);
		}

		/// <summary>
		/// Slots are reset after removal so the next CreateDimensionForEdge sees them as empty and
		/// adds new dimensions, rather than updating ones that are no longer in the scheme.
		/// </summary>
		public virtual void RemoveDimensions() {
			this.RemoveAllDimensions();
			for (int i = 0; i < 2; i++)
				this.dimensionForEdge[i].Reset();
		}

		/// <summary>
		/// Cancel and Finished results are ignored; any other result recomputes the point, and only
		/// Enter makes the handler create the gusset.
		/// </summary>
		protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e) {
			if (e.Result == SnapEditFormResult.Cancel || e.Result == SnapEditFormResult.Finished)
				return;
			PercentUIDimension percentUIdimension = sender as PercentUIDimension;
			CurveLengthUIDimension curveLengthUIdimension = sender as CurveLengthUIDimension;
			if (percentUIdimension == null && curveLengthUIdimension == null)
				return;
			ITrimmedCurve dependOnCurve = null;
			// Finds the slot whose dimension raised the event; a sender held in neither slot, or a
			// slot with no curve, ends the method.
			CurveDimension[] concat1 = ArrayHelper.Concatenate(new CurveDimension[][] { this.dimensionForEdge });
			for (int i = 0; i < concat1.Length; i++) {
				CurveDimension dimensionEdge = concat1[i];
				if (dimensionEdge.Dimension == sender) {
					dependOnCurve = dimensionEdge.DependTrimmedCurve;
					break;
				}
			}
			if (dependOnCurve == null)
				return;
			double length = dependOnCurve.Length;
			TrimmedCurveDimension sizeUIdimension = sender as TrimmedCurveDimension;
			// The base point is projected onto the curve and its parameter turned into a
			// proportion of the curve's interval, the scale EvalProportion uses below.
			double param = ((IHasCurve)dependOnCurve).ProjectPoint(sizeUIdimension.BasePoint).Param;
			double proportion = dependOnCurve.Interval.GetProportion(param);
			// The percent value is used as the fraction unchanged, while a length is divided by
			// the curve length; for example, 0.025 typed on a curve 0.1 long gives 0.25.
			double fraction = percentUIdimension != null ? e.NewValue : (e.NewValue / length);
			// If the base-to-target direction points against the tangent at the curve's middle,
			// the fraction is subtracted; with the base at 0.6 and fraction 0.25 that gives 0.35,
			// and 0.85 when it points along the tangent.
			Direction tangent = dependOnCurve.EvalProportion(0.5).Tangent;
			Direction direction = (sizeUIdimension.TargetPoint - sizeUIdimension.BasePoint).Direction;
			if (Vector.Dot(tangent, direction) < 0)
				proportion -= fraction;
			else
				proportion += fraction;
			Point3D point = dependOnCurve.EvalProportion(proportion).Point;
			this.handler.OnSetDimension(e.Result == SnapEditFormResult.Enter, point);
		}

		private readonly SmtGussetHandler handler;
		/// <summary>
		/// Because CurveDimension is a struct, writes through this.dimensionForEdge[i] change the
		/// array element itself; copying an element into a local first would change only the copy.
		/// </summary>
		private readonly CurveDimension[] dimensionForEdge = new CurveDimension[2];

		/// <summary>
		/// Pairs a dimension with the curve it measures, so SetValue can go from an edited
		/// dimension back to its curve.
		/// </summary>
		private struct CurveDimension {
			public bool IsEmpty { get { return this.dimension == null; } }

			public ITrimmedCurve DependTrimmedCurve { get { return this.trimmedCurve; } set { this.trimmedCurve = value; } }

			public TrimmedCurveDimension Dimension { get { return this.dimension; } set { this.dimension = value; } }

			public void Reset() {
				this.dimension = null;
				this.trimmedCurve = null;
			}

			/// <summary>
			/// Needs a dimension with a text whose key press is in progress; an empty slot counts
			/// as not entering.
			/// </summary>
			public bool IsEnteringDimension() {
				return this.dimension != null && (this.dimension.DimensionText != null && this.dimension.DimensionText.IsInKeyPress);
			}

			private TrimmedCurveDimension dimension;
			private ITrimmedCurve trimmedCurve;
		}
	}

	internal partial class TrimmedCurveDimension : UIDimension {

		/// <summary>
		/// base.DimensionAppearance is read once here, and the override below returns this stored
		/// value from then on.
		/// </summary>
		public TrimmedCurveDimension(UIObject parent, int offset, Point3D basePoint, Point3D targetPoint)
			: base(parent, new ShortestDistanceUIDimensionGeometry(basePoint)) {
			this.offset = offset;
			this.appearance = base.DimensionAppearance;
			TargetPoint = targetPoint;
		}

		/// <summary>
		/// Builds a plane through three points of the curve. If any two of start, middle and end
		/// coincide, as with a closed curve whose ends meet, points at 0.3 and 0.6 are used
		/// instead. If the points are still collinear, as on a straight line, the cross product is
		/// zero and the normal becomes a perpendicular of the start tangent.
		/// </summary>
		public static IPlane GetDimensionPlane(ITrimmedCurve curve) {
			Point3D start = curve.StartPoint;
			Point3D middle = curve.EvalProportion(0.5).Point;
			Point3D end = curve.EndPoint;
			if (start == end || start == middle || middle == end) {
				start = curve.StartPoint;
				middle = curve.EvalProportion(0.3).Point;
				end = curve.EvalProportion(0.6).Point;
			}
			Direction direction = Vector.Cross(middle - start, end - start).Direction;
			if (direction.IsZero)
				direction = curve.EvalProportion(0).Tangent.ArbitraryPerpendicular;
			return new Plane(start, direction);
		}

		public override DimensionAppearance DimensionAppearance { get { return this.appearance; } }

		/// <summary>
		/// Scales the base offset by the stored factor; an offset of 3 gives three times the base
		/// spacing.
		/// </summary>
		public override double PixelLineOffset { get { return (double)this.offset * base.PixelLineOffset; } }

		private DimensionAppearance appearance;
		private int offset;
	}
}
