/*
 * Moves one point of a spline curve to a dragged destination, optionally shaping the deformation
 * with a profile expression. TryGetValue resolves the destination, and a vertex holding a single
 * constant point supplies the drag point exactly. The drag fails if the spline point is not valid
 * for the latest curve. It returns the curve unchanged when the point does not move. Otherwise it
 * takes a profile string and width from the options, chosen by the curve's U or V direction, wraps
 * the string as a function of t and passes everything to SplineCurve.DragSplinePoint.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Modeler;
	
namespace OblaLio.Sketch.DraggingOperations
{
	internal struct DragSplinePoint : ICurveDraggingOperation, IDraggedCurveEvaluator<IList<ITrimmedCurve>>
	{
		private readonly SplinePoint splinePoint;
		private readonly ISketchCurve curve;
		private readonly IDraggedCurveEvaluator<Point3D> destination;
		/// <summary>
		/// This field is not readonly, so the property setter can replace it. The constructor gives
		/// it a new default instance. Because this is a struct, setting it on a copy leaves other
		/// copies unchanged.
		/// </summary>
		private SplineProfileOptions splineProfileOptions;
		
		public DragSplinePoint(
			SplinePoint splinePoint,
			ISketchCurve curve,
			IDraggedCurveEvaluator<Point3D> destination)
		{
			this.splinePoint = splinePoint;
			this.curve = curve;
			this.destination = destination;
			this.splineProfileOptions = new SplineProfileOptions();
		}
		
		public SplineProfileOptions SplineProfileOptions
		{
			get
			{
				return splineProfileOptions;
			}
			set
			{
				splineProfileOptions = value;
			}
		}
		
		public IList<ISketchCurve> AffectedCurves
		{
			get
			{
				return ListHelper.Create(curve);
			}
		}
		
		public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
		{
			// this method is only used when our drag point is a subset of the original geometry
			return null;
		}
		
		public ISketchCurve[] DependsOnCurves
		{
			get
			{
				return destination.DependsOnCurves;
			}
		}
		
		public bool TryGetValue(
			IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues,
			out IList<ITrimmedCurve> result)
		{
			Point3D dragPoint;
			if (!destination.TryGetValue(latestCurveValues, out dragPoint))
			{
				return TryGetHelper.FailedList(out result);
			}
			
			// The latest values must already hold the spline curve; the indexer throws when the
			// key is absent.
			ITrimmedCurve nextCurve = latestCurveValues[curve];

			if (destination is VertexLocation)
			{
				VertexLocation val = (VertexLocation)destination;
				ITrimmedCurveEvaluation snapPoint;
		
				if(val.TryGetSingleConstantPoint(latestCurveValues, out snapPoint))
				{
					dragPoint = snapPoint.Point;
				}
			}
			
			// The latest curve may no longer have this point, for example after its point count
			// changed; the drag fails then.
			if (!splinePoint.IsValidFor(nextCurve))
			{
				return TryGetHelper.FailedList(out result);
			}
			
			// A destination equal to the point's current position skips the reshape and returns
			// the latest curve itself.
			if (dragPoint == splinePoint.Clone(nextCurve).Point)
			{
				result = ListHelper.Create(nextCurve);
				return true;
			}
			
			Converter<double, double> profileFunc = null;
			string profile;
			int profileWidth;

			IUVSketchCurve uvCurve = curve as IUVSketchCurve;
			// Curves without a U or V direction use the U settings. The exception is a vertex
			// destination, which gets no profile and zero width.
			if (uvCurve == null)
			{
				if (destination is VertexLocation)
				{
					profile = null;
					profileWidth = 0;
				}
				else
				{
					profile = splineProfileOptions.SplineProfileInU;
					profileWidth = splineProfileOptions.ProfileWidthInU;

				}
			}
			else
			{
				profile = uvCurve.UorV == UorV.U ?
					splineProfileOptions.SplineProfileInU :
					splineProfileOptions.SplineProfileInV;
				profileWidth = uvCurve.UorV == UorV.U ?
					splineProfileOptions.ProfileWidthInU :
					splineProfileOptions.ProfileWidthInV;
			}
			
			if (!String.IsNullOrEmpty(profile))
			{
				// The expression is parsed again on every call, with t bound as its only variable.
				// If parsing throws ExpressionException, t = 0 yields 1.0 and t = 0.5 yields 0.0.
				profileFunc = delegate(double t)
					{
						VariableExpressionParser parser = new VariableExpressionParser(CollectionHelper.Create(new KeyValuePair<string, double>("t", t)));
						try
						{
							return parser.Parse(profile).Value;
						}
							// the parse may fail in some circumstances depending on tolerance.
							// for safety we should handle this.
						catch (ExpressionException)
						{
							if (Accuracy.EqualDoubles(t, 0.0))
							{
								return 1.0;
							}
							else
							{
								return 0.0;
							}
						}
					};
			}
				
			// profileFunc stays null when the profile string is null or empty.
			result = ListHelper.Create( 
				SplineCurve.DragSplinePoint(
				nextCurve,
				splinePoint.Index,
				dragPoint, 
				profileWidth, 
				profileFunc));

      return true;
		}

		
		public override string ToString()
		{
			return SketchDragHelper.DraggingOperationToString(this);
		}   
	}
}
