/*
 * Creates arc length dimension proxies and supplies the solver geometry for them. Create needs at
 * least one selection. It takes the parent datum from the first selection, treats a missing
 * arc-reversed flag as false, builds the definition on the master datum, evaluates it and maps it
 * to the occurrence when the datum is a transform occurrence. DCMGeomSelections gives solver
 * geometry only for a single circular sketch curve: its start point, its end point and the curve,
 * with the ends swapped when the arc is reversed.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.SuperSketcher;
using OblaLio.SuperSketcher.Constraints;
using OblaLio.SuperSketcher.Dimensions;

namespace OblaLio.Sketch
{
	public class ArcLengthDimensionProxy : SketchDimensionProxy, IArcLengthDimensionProxy, ISketchDimensionProxy, IHasMoniker<ISketchDimensionProxy>, ISketchConstraintProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy, ISCSketchDimensionProxy, ISCSketchConstraintProxy
	{
		/// <summary>
		/// startPoint and endPoint are set by the DCMGeomSelections getter on each call that
		/// produces geometry, holding the ends in the order that IsArcReversed picks.
		/// </summary>
		private Point3D? startPoint;

		private Point3D? endPoint;

		protected internal ArcLengthDimensionProxy(IEvalContext context, ArcLengthDimensionProxyDef def)
			: base(context, def)
		{
		}

		public static IArcLengthDimensionProxy Create(ArcLengthDimensionCreationData dimensionCreationData, IEvaluation dim, IEvaluation dimPresentation)
		{
			IList<SketchSelection> dimensionSelections = dimensionCreationData.DimensionSelections;
			if (dimensionSelections.IsEmpty())
			{
				return null;
			}
			IDatum parentDatum = DCMSketchCurveProxyHelper.GetParentDatum(dimensionSelections.GetFirstMember());
			if (parentDatum == null)
			{
				return null;
			}
			ITransformOcc val = parentDatum as ITransformOcc;
			IDatum master = Occurrence.GetMaster<IDatum>(parentDatum);
			double dimensionValue = dimensionCreationData.DimensionValue;
			// A null IsArcReversed counts as not reversed.
			bool isArcReversed = dimensionCreationData.IsArcReversed.HasValue && dimensionCreationData.IsArcReversed.Value;
			ArcLengthDimensionProxyDef val2 = new ArcLengthDimensionProxyDef(master.Definition, dimensionSelections, dim, dimPresentation, dimensionValue, isArcReversed);
			IArcLengthDimensionProxy val3 = ((Definition)val2).GetEvaluation(((IEvaluation)master).Context) as IArcLengthDimensionProxy;
			if (val != null)
			{
				val3 = ((IOccurrence)val).GetEquivalentOccurrence<IArcLengthDimensionProxy>(val3);
			}
			return val3;
		}

		public IArcLengthDimensionProxyDef Definition => (IArcLengthDimensionProxyDef)(object)base.Definition;

		public override IList<IDCMGeometry> DCMGeomSelections
		{
			get
			{
				// Any selection count other than one, and a curve without circle geometry, yields
				// an empty list rather than null.
				if (DimensionSelections.Count != 1)
				{
					return new List<IDCMGeometry>();
				}
				ISketchCurve val = DimensionSelections[0].CurveEval as ISketchCurve;
				if (val == null || !((IGeometric)val).IsGeometry<ICircle>())
				{
					return new List<IDCMGeometry>();
				}
				// When the arc is reversed, the curve's end point is used as the dimension's
				// start, and the other way round.
				startPoint = ((!Definition.IsArcReversed) ? val.StartPoint : val.EndPoint);
				endPoint = ((!Definition.IsArcReversed) ? val.EndPoint : val.StartPoint);
				// The order start point, end point, curve is what reaches the helper; swapping the
				// first two entries changes which way the arc is measured.
				List<SketchSelection> selections = new List<SketchSelection>
				{
					new SketchSelection((IDatum)base.Parent, val.GetCurvePoint(startPoint.Value), null),
					new SketchSelection((IDatum)base.Parent, val.GetCurvePoint(endPoint.Value), null),
					new SketchSelection((IDatum)base.Parent, val, null)
				};
				return DCMSketchCurveProxyHelper.GetDCMGeometryFromSelections(selections, null);
			}
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new ArcLengthDimensionProxyOcc((ITransformInstance)instance, this);
		}
	}
}
