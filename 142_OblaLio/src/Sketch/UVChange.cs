/*
 * Gathers edits to the UV sketch curves of one master face and rebuilds that face as a single
 * spline surface. Callers add edits through ChangeFunction, which merges every edit for the same
 * master face into one instance. SetCurve stores each edit either as a replaced curve or as a
 * removed knot. GetReplacement then combines the stored edits with the unedited sketch curves. It
 * fits a point grid through the resulting iso-curves and returns the new face geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Sketch
{
	internal class UVChange : IBodyChange
	{
		public UVChange( INominalFace face, IUVSketchCurve curve, ICollection<ITrimmedCurve> newValue )
		{
			masterFace = face.GetMaster<INominalFace>();
			SetCurve( curve, newValue );
		}

		/// <summary>
		/// An empty collection marks the curve's knot as removed. A single curve is stored under
		/// the curve's index, and a later call for the same index overwrites it. If the curve is a
		/// transform occurrence, the new curve is first mapped back into master space with the
		/// inverse transform. A collection of two or more curves leaves the stored edits unchanged.
		/// </summary>
		public void SetCurve( IUVSketchCurve curve, ICollection<ITrimmedCurve> newValue )
		{
			if ( newValue.Count == 0 )
				removedKnots.Add( curve.ImplicitEvalIndex );
			else if ( newValue.Count == 1 )
			{
				ITrimmedCurve trimmedCurve = CollectionHelper.GetSingleMember( newValue );
				ITransformOcc transfOcc = curve as ITransformOcc;
				if ( transfOcc != null )
					trimmedCurve = TrimmedCurve.Create( trimmedCurve, transfOcc.TransformFromMaster.Inverse );
				changes[ curve.ImplicitEvalIndex ] = trimmedCurve;
			}
		}

		public void AddKnotToRemove( Pair<UorV, int> knot )
		{
			removedKnots.Add( knot );
		}

		private readonly INominalFace masterFace;
		/// <summary>
		/// Replaced curves, keyed and sorted by each curve's implicit evaluation index.
		/// </summary>
		private readonly SortedDictionary<Pair<UorV, int>, ITrimmedCurve> changes = new SortedDictionary<Pair<UorV, int>, ITrimmedCurve>();
		/// <summary>
		/// Knots to drop. Their curves are skipped, and the matching control points are removed
		/// from the crossing curves.
		/// </summary>
		private readonly Set<Pair<UorV, int>> removedKnots = new Set<Pair<UorV, int>>();

		#region IBodyChange Members

		public INominalBody Body
		{
			get { return masterFace.Parent; }
		}

		public ICollection<INominalFace> AffectedFaces
		{
			get { return CollectionHelper.Create( masterFace ); }
		}

		/// <summary>
		/// Reports no transform and no trimming. It throws a CommandException when the surface
		/// cannot be built.
		/// </summary>
		public ICollection<NominalFaceGeometry> GetReplacement( out Matrix transform, out bool trimmedOrDeleted )
		{
			trimmedOrDeleted = false;
			transform = null;
			IList<double> Uknots;
			IList<double> Vknots;
			masterFace.ModelerFace.GetUVKnots( out Uknots, out Vknots );
			IList<double> uniqueUKnots;
			IList<double> uniqueVKnots;
			IList<int> repeats;
			// Knots closer than 1E-08 are merged. Each sketch curve's Index then selects its
			// parameter from these unique knots. The repeat counts are not used.
			BSplineMath.GetUniqueKnots( Uknots, 1E-08, out uniqueUKnots, out repeats );
			BSplineMath.GetUniqueKnots( Vknots, 1E-08, out uniqueVKnots, out repeats );
			bool vPeriodic = false;
			bool uPeriodic = false;
			List<int> removedVIndices = new List<int>();
			List<int> removedUIndices = new List<int>();
			foreach ( Pair<UorV, int> knot in removedKnots )
			{
				if ( knot.First == UorV.V )
					removedVIndices.Add( knot.Second );
				else if ( knot.First == UorV.U )
					removedUIndices.Add( knot.Second );
			}
			SortedDictionary<double, ITrimmedCurve> vCurves = new SortedDictionary<double, ITrimmedCurve>();
			SortedDictionary<double, ITrimmedCurve> uCurves = new SortedDictionary<double, ITrimmedCurve>();
			bool fitUCurves = false;
			// Removed curves are skipped. fitUCurves is overwritten by each edited curve that is
			// met, so the last edited curve in enumeration order decides which direction is
			// fitted.
			foreach ( IUVSketchCurve uvCurve in SketchHelper.DemandUVCurveSketch( masterFace ).GetChildren<IUVSketchCurve>() )
			{
				if ( !removedKnots.Contains( uvCurve.ImplicitEvalIndex ) )
				{
					ITrimmedCurve trimmedCurve;
					if ( changes.TryGetValue( uvCurve.ImplicitEvalIndex, out trimmedCurve ) )
						fitUCurves = ( uvCurve.UorV == UorV.U );
					else
						trimmedCurve = uvCurve.TrimmedCurve;
					if ( trimmedCurve.GetCurveType() != CurveType.Spline )
						trimmedCurve = TrimmedCurve.Create( DefaultModeler.Modeler.ConvertToSpline( trimmedCurve, false, Accuracy.LengthAccuracy ) );
					ISpline spline = trimmedCurve.GetGeometry<ISpline>();
					if ( uvCurve.UorV == UorV.V )
					{
						// A V curve crosses every U curve, so removing U knots also removes the
						// matching points from it. The same holds for U curves and removed V
						// knots.
						if ( removedUIndices.Count > 0 )
						{
							trimmedCurve = SplineCurve.RemoveSplinePoint( spline, removedUIndices );
							spline = trimmedCurve.GetGeometry<ISpline>();
						}
						vCurves.Add( uniqueVKnots[ uvCurve.Index ], trimmedCurve );
						if ( trimmedCurve.IsPeriodic() )
							vPeriodic = true;
					}
					else
					{
						if ( removedVIndices.Count > 0 )
						{
							trimmedCurve = SplineCurve.RemoveSplinePoint( spline, removedVIndices );
							spline = trimmedCurve.GetGeometry<ISpline>();
						}
						uCurves.Add( uniqueUKnots[ uvCurve.Index ], trimmedCurve );
						if ( trimmedCurve.IsPeriodic() )
							uPeriodic = true;
					}
					trimmedCurve = null;
				}
			}
			Point3D[,] grid = null;
			// Rows of the grid are the U curves and columns are points along them. The width is
			// the largest knot count among the curves. A curve with exactly that count contributes
			// its points directly. A shorter curve is sampled at evenly spaced fractions of its
			// interval: with a width of 5, the fractions are 0, 0.25, 0.5, 0.75 and 1.
			if ( fitUCurves )
			{
				IList<ISpline> isoCurves = GetIsoCurvesToFitSurface( vPeriodic, UorV.U, uCurves );
				int curveCount = isoCurves.Count;
				int maxKnotCount = 0;
				for ( int i = 0; i < isoCurves.Count; i++ )
					maxKnotCount = Math.Max( maxKnotCount, isoCurves[ i ].KnotCount );
				grid = new Point3D[ curveCount, maxKnotCount ];
				for ( int j = 0; j < isoCurves.Count; j++ )
				{
					ISpline isoCurve = isoCurves[ j ];
					if ( isoCurve.KnotCount == maxKnotCount )
					{
						IList<Point3D> points = isoCurve.GetPoints();
						for ( int k = 0; k < points.Count; k++ )
							grid[ j, k ] = points[ k ];
					}
					else
					{
						Interval interval = isoCurve.GetInterval();
						for ( int l = 0; l < maxKnotCount; l++ )
							grid[ j, l ] = isoCurve.Evaluate( interval[ ( l + 0.0 ) / (double)( maxKnotCount - 1 ) ] ).Point;
					}
				}
			}
			else
			{
				// Same as the U branch, but the grid is transposed, so each V curve fills one
				// column.
				IList<ISpline> isoCurves = GetIsoCurvesToFitSurface( uPeriodic, UorV.V, vCurves );
				int curveCount = isoCurves.Count;
				int maxKnotCount = 0;
				for ( int m = 0; m < isoCurves.Count; m++ )
					maxKnotCount = Math.Max( maxKnotCount, isoCurves[ m ].KnotCount );
				grid = new Point3D[ maxKnotCount, curveCount ];
				for ( int n = 0; n < isoCurves.Count; n++ )
				{
					ISpline isoCurve = isoCurves[ n ];
					if ( isoCurve.KnotCount == maxKnotCount )
					{
						IList<Point3D> points = isoCurve.GetPoints();
						for ( int k = 0; k < points.Count; k++ )
							grid[ k, n ] = points[ k ];
					}
					else
					{
						Interval interval = isoCurve.GetInterval();
						for ( int l = 0; l < maxKnotCount; l++ )
							grid[ l, n ] = isoCurve.Evaluate( interval[ ( l + 0.0 ) / (double)( maxKnotCount - 1 ) ] ).Point;
					}
				}
			}
			Interval rangeU = masterFace.ModelerFace.Surface.ParameterizationU.Range;
			Interval rangeV = masterFace.ModelerFace.Surface.ParameterizationV.Range;
			// The new surface keeps the face's existing U and V parameter ranges. The face's
			// orientation is copied onto the new geometry.
			ISurface surface = GeometryHelper.CreateSplineSurface( grid, vPeriodic, uPeriodic, rangeU, rangeV );
			if ( surface == null )
			{
				throw CommandException.Create( "", masterFace );
			}
			bool isReversed = masterFace.ModelerFace.IsReversed;
			return CollectionHelper.Create( new NominalFaceGeometry( masterFace, surface, isReversed ) );
		}

		/// <summary>
		/// For a closed direction, the curve set is padded to at least four curves by splitting the
		/// largest gap. The wrap-around gap from the last key to the first is negative, so it never
		/// wins. For example, keys 0, 0.2 and 1.0 give the largest gap at index 1, and a new curve
		/// is added at 0.6. A single key gives no positive gap and stops the loop. The dictionary
		/// passed in is modified. Splines are returned in ascending key order.
		/// </summary>
		IList<ISpline> GetIsoCurvesToFitSurface( bool closed, UorV dir, SortedDictionary<double, ITrimmedCurve> curves )
		{
			while ( closed && curves.Count < 4 )
			{
				IList<double> keys = new List<double>( curves.Keys );
				double maxGap = 0.0;
				int gapIndex = -1;
				for ( int i = 0; i < keys.Count; i++ )
				{
					double gap = keys[ ( i + 1 ) % keys.Count ] - keys[ i ];
					if ( gap > maxGap )
					{
						maxGap = gap;
						gapIndex = i;
					}
				}
				if ( gapIndex < 0 )
					break;
				ITrimmedCurve curve = null;
				double parameter = keys[ gapIndex ] + maxGap / 2.0;
				// Curves sorted by V take their filler from the face's U parameter curve, trimmed
				// to the face's U interval. Curves sorted by U take it from the V parameter curve,
				// trimmed to the V interval. The loop stops when the face gives no curve.
				if ( dir == UorV.V )
				{
					curve = masterFace.ModelerFace.GetUParamCurve( parameter );
					if ( curve != null )
						curve = TrimmedCurve.Create( curve.Curve, masterFace.ModelerFace.BoxUV.IntervalU );
				}
				else
				{
					curve = masterFace.ModelerFace.GetVParamCurve( parameter );
					if ( curve != null )
						curve = TrimmedCurve.Create( curve.Curve, masterFace.ModelerFace.BoxUV.IntervalV );
				}
				if ( curve == null )
				{
					break;
				}
				curves.Add( parameter, curve );
			}
			IList<ISpline> splines = new List<ISpline>();
			foreach ( ITrimmedCurve trimmedCurve in curves.Values )
			{
				ISpline spline = trimmedCurve.GetGeometry<ISpline>();
				if ( spline == null )
					spline = DefaultModeler.Modeler.ConvertToSpline( trimmedCurve, false, Accuracy.LengthAccuracy );
				splines.Add( spline );
			}
			return splines;
		}

		public bool TrimFaces()
		{
			return false;
		}

		#endregion

		#region Move to SketchMoveCurveOption

		/// <summary>
		/// Returns null for curves that are not UV sketch curves. If the current changes already
		/// hold a UVChange for the same master face, the edit is merged into that instance and the
		/// instance is returned. Otherwise a new change is created.
		/// </summary>
		public static IBodyChange ChangeFunction( ISketchCurve curve, ICollection<IBodyChange> currentChanges, ICollection<ITrimmedCurve> values, IGeometryMapping pointMapping, IEnumerable<ISketchCurve> startCurves, IEnumerable<ISketchCurve> endCurves )
		{
			IUVSketchCurve uvCurve = curve as IUVSketchCurve;
			if ( uvCurve == null )
				return null;
			INominalFace masterFace = uvCurve.Parent.Face.GetMaster<INominalFace>();
			IBodyChange existing = Enumerable.FirstOrDefault( Walk.Filter( currentChanges, ( IBodyChange c ) => ( c is UVChange && ( (UVChange)c ).masterFace == masterFace ) ) );
			if ( existing == null )
				return new UVChange( uvCurve.Parent.Face, uvCurve, values );
			UVChange uvChange = existing as UVChange;
			if ( uvChange != null )
				uvChange.SetCurve( uvCurve, values );
			return uvChange;
		}
		#endregion
	}

}
