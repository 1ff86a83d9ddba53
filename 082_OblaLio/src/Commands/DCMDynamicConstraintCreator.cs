using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
	/// <summary>
	/// Turns one DCM snap, taken while a curve was created or dragged, into the constraint it
	/// stands for between the snapped curve and the existing curve, and queues that constraint on
	/// a propagation handler. Each Create method queues nothing when the snap names no live
	/// curve on either side.
	/// </summary>
	public class DCMDynamicConstraintCreator
	{
		private readonly IHasCurveProxy existingCurve;
		private readonly Point3D? snapLocation;
		private readonly ISketchCurve snappedCurve;
		private readonly ICurvePoint snappedCurvePoint;

		/// <summary>
		/// A snap taken while curves were created: the snapped curve is the new curve whose
		/// geometry is the transient curve of the snap, or else the new curve passing nearest the
		/// snap location. An existing sketch curve deleted since the snap is followed to the
		/// modified curve through the snap location.
		/// </summary>
		public DCMDynamicConstraintCreator(IList<ISketchCurve> newCurves, IList<ISketchCurve> modifiedCurves, DCMSnapInstanceOnCurveCreation instance)
		{
			snapLocation = instance.SnapLocation;
			existingCurve = instance.ExistingCurve;
			if (existingCurve is ISketchCurve existingSketchCurve && existingSketchCurve.IsDeleted)
				existingCurve = FindCurve(modifiedCurves, null);
			snappedCurve = FindCurve(newCurves, instance.TransientCurve);
			if (snappedCurve != null && snapLocation.HasValue)
				snappedCurvePoint = snappedCurve.GetCurvePoint(snapLocation.Value);
		}

		/// <summary>
		/// A snap taken while a curve was dragged: the dragged curve and the point of it that
		/// snapped.
		/// </summary>
		public DCMDynamicConstraintCreator(DCMSnapInstanceOnDrag instance)
		{
			snapLocation = instance.SnapLocation;
			existingCurve = instance.ExistingCurve;
			snappedCurve = instance.ModifiedCurve;
			snappedCurvePoint = instance.ModifiedCurvePoint;
			if (snappedCurvePoint == null && snappedCurve != null && snapLocation.HasValue)
				snappedCurvePoint = snappedCurve.GetCurvePoint(snapLocation.Value);
		}

		public void CreateParallelConstraint(ref ConstraintPropagationHandler handler)
		{
			AddCurveToCurve(handler, ConstraintType.Parallel);
		}

		public void CreatePerpendicularConstraint(ref ConstraintPropagationHandler handler)
		{
			AddCurveToCurve(handler, ConstraintType.Perpendicular);
		}

		public void CreateEqualRadiusConstraint(ref ConstraintPropagationHandler handler)
		{
			AddCurveToCurve(handler, ConstraintType.EqualRadius);
		}

		public void CreateConcentricConstraint(ref ConstraintPropagationHandler handler)
		{
			AddCurveToCurve(handler, ConstraintType.Concentric);
		}

		public void CreateTangentConstraint(ref ConstraintPropagationHandler handler)
		{
			AddCurveToCurve(handler, ConstraintType.Tangent);
		}

		/// <summary>
		/// The snapped point sits at the middle of the existing curve.
		/// </summary>
		public void CreateMidpointConstraint(ref ConstraintPropagationHandler handler)
		{
			AddPointToCurve(handler, ConstraintType.Midpoint);
		}

		/// <summary>
		/// The snapped point lies on the existing curve.
		/// </summary>
		public void CreateCurveCoincidenceConstraint(ref ConstraintPropagationHandler handler)
		{
			AddPointToCurve(handler, ConstraintType.Coincident);
		}

		/// <summary>
		/// The snapped point coincides with the cardinal point (centre, quadrant) of the existing
		/// curve at the snap location.
		/// </summary>
		public void CreateCurveCardinalPointCoincidenceConstraint(ref ConstraintPropagationHandler handler)
		{
			AddPointToPoint(handler);
		}

		/// <summary>
		/// The snapped point coincides with the end of the existing curve at the snap location.
		/// </summary>
		public void CreateCurveEndpointCoincidenceConstraint(ref ConstraintPropagationHandler handler)
		{
			AddPointToPoint(handler);
		}

		/// <summary>
		/// The snapped end point coincides with the centre of the existing curve.
		/// </summary>
		public void CreateCenterToEndpointCoincidentConstraint(ref ConstraintPropagationHandler handler)
		{
			AddPointToPoint(handler);
		}

		private void AddCurveToCurve(ConstraintPropagationHandler handler, ConstraintType type)
		{
			if (!IsLive(snappedCurve) || !IsLive(existingCurve as IEvaluation))
				return;
			Add(handler, type,
				new SketchSelection(handler.Datum, snappedCurve, snapLocation),
				new SketchSelection(handler.Datum, (IEvaluation)existingCurve, snapLocation));
		}

		private void AddPointToCurve(ConstraintPropagationHandler handler, ConstraintType type)
		{
			if (!IsLive(snappedCurvePoint) || !IsLive(existingCurve as IEvaluation))
				return;
			Add(handler, type,
				new SketchSelection(handler.Datum, snappedCurvePoint),
				new SketchSelection(handler.Datum, (IEvaluation)existingCurve, snapLocation));
		}

		private void AddPointToPoint(ConstraintPropagationHandler handler)
		{
			if (!IsLive(snappedCurvePoint) || !IsLive(existingCurve as IEvaluation) || !snapLocation.HasValue)
				return;
			SketchSelection existingPoint = SketchSelection.Create(handler.Datum, (IEvaluation)existingCurve, snapLocation.Value);
			if (existingPoint == null)
				return;
			Add(handler, ConstraintType.Coincident, new SketchSelection(handler.Datum, snappedCurvePoint), existingPoint);
		}

		private static void Add(ConstraintPropagationHandler handler, ConstraintType type, SketchSelection snapped, SketchSelection existing)
		{
			DCMConstraintCreationData data = DCMConstraintCreationData.Create(new List<SketchSelection> { existing, snapped }, type);
			if (data != null)
				handler.AddConstraintCreationData(data);
		}

		private static bool IsLive(IEvaluation evaluation)
		{
			return evaluation != null && !evaluation.IsDeleted;
		}

		/// <summary>
		/// The live curve whose geometry equals the given one; without one (or a match), the live
		/// curve nearest the snap location; null when none is live.
		/// </summary>
		private ISketchCurve FindCurve(IList<ISketchCurve> curves, ITrimmedCurve geometry)
		{
			if (curves == null)
				return null;
			ISketchCurve nearest = null;
			double nearestDistance = double.MaxValue;
			foreach (ISketchCurve curve in curves)
			{
				if (!IsLive(curve))
					continue;
				if (geometry != null && TrimmedCurve.AreEqual(curve.TrimmedCurve, geometry))
					return curve;
				double distance = snapLocation.HasValue ? Point3D.GetDistanceOfTwoPoints(curve.TrimmedCurve.ProjectPointToCurve(snapLocation.Value).Point, snapLocation.Value) : 0;
				if (nearest == null || distance < nearestDistance)
				{
					nearest = curve;
					nearestDistance = distance;
				}
			}
			return nearest;
		}
	}
}
