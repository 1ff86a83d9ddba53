using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using SCS = OblaLio.Sketch;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio
{
    public partial class DimensionCreationHelper
    {
        /// <summary>
        /// Create a chamfer dimension
        /// </summary>
        /// <param name="presentationParent"></param>
        /// <param name="pickResult"></param>
        /// <param name="geometry"></param>
        /// <param name="textPos"></param>
        /// <param name="hitRadius"></param>
        /// <param name="dimensionParent"></param>
        /// <param name="flip"></param>
        /// <param name="dim"></param>
        /// <param name="dimPresentation"></param>
        /// <returns></returns>
        public static DerivedGeometryPickResult CreateChamferDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IDimensionGeometryData geometry, Point3D? textPos, double? hitRadius,
			IFramedEvaluation dimensionParent, bool flip,
			out IChamferDimension dim, out IDimensionPresentation dimPresentation)
        {
			IDerivedGeometry curve = pickResult.DimensionSpaceDerivedCurve;
            CreateChamferDimension(dimensionParent, curve, pickResult.View, presentationParent, geometry, textPos, flip, out dim, out dimPresentation);

            CreateLinearDimensionText(dim, textPos, dimPresentation, hitRadius);
            return pickResult;
        }

        /// <summary>
        /// TryGets a 45 degree chamfer dimension
        /// </summary>
        /// <param name="settings">If null chamfer type is determined by deafult type (Styled with text) if supplied its based on the users setting</param>
        /// <param name="pool"></param>
        /// <param name="plane"></param>
        /// <param name="forcePaperSpace"></param>
        /// <param name="firstPickedPoint"></param>
        /// <param name="textPoint"></param>
        /// <param name="isSSDatum"></param>
        /// <param name="geometry"></param>
        /// <param name="pickResult"></param>
        /// <param name="chamferFlip"></param>
        /// <returns></returns>
        public static bool TryGetChamferDimensionDerivedGeometry(IDetailSettings settings, ICollection<Pair<DimType, DerivedGeometryPickResult>> pool,
			IPlane plane, bool forcePaperSpace, Point3D firstPickedPoint, Point3D textPoint, bool isSSDatum,
			out IDimensionGeometryData geometry, out DerivedGeometryPickResult pickResult, out bool chamferFlip)
        {
            // the projected picks are lying around in the pool, awaiting interpretation, an opportunity to pick them off
            // the shelf and put together a dimension. So we go and fetch the previously calculated working geometry.

            geometry = null;
            pickResult = default(DerivedGeometryPickResult);
            chamferFlip = false;
            ChamferDimensionType chamferType = ChamferDimensionType.None;

            if (settings != null)
            {
                chamferType = (ChamferDimensionType)settings.ChamferDimensionStyle;
            }

            // Only pool entries tagged as Length candidates are considered for a chamfer.
            foreach (Pair<DimType, DerivedGeometryPickResult> pair in GetPairsByDimensionType(pool, DimType.Length))
            {
                // go through all the current projected picks, then try
                // to calculate something from any detachable working geometry we contain (eg projected start
                // and end points)

                IDerivedProjectedTrimmedCurve projectedCurve = pair.Second.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                if (projectedCurve == null)
                {
                    continue;
                }

                Chamfer45Geometry chamGeom;
                // This first build, in the pick's own space with identity transforms, only screens
                // out unusable or zero-length picks. For annotation picks the geometry actually
                // returned is rebuilt further down.
                IDimensionGeometryData dimGeom = CreateLinearChamferDimensionGeometry(chamferType, false, projectedCurve, Matrix.Identity, Matrix.Identity, plane, pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace, out chamGeom);
                
                // A zero-length chamfer cannot be dimensioned, so the next pick in the pool is
                // tried instead.
                if (dimGeom == null || !dimGeom.IsValid || Accuracy.LengthIsZero(dimGeom.Value))
				{
					continue;
				}

                // The flip is decided from the cursor only when no chamfer style is set. Otherwise
                // chamferFlip keeps its initial false.
                if (chamferType == ChamferDimensionType.None)
                {
                    //we don't warrent a function call unless we are in the chamfer setting
                    chamferFlip = FlipChamfer(firstPickedPoint, chamGeom, textPoint);
                }



                if (chamferFlip)
                {
                    // The geometry is rebuilt with the flip flag because the flip changes the
                    // generated chamfer geometry, not just how it is shown.
                    dimGeom = CreateLinearChamferDimensionGeometry(chamferType, true, projectedCurve, Matrix.Identity, Matrix.Identity, plane, pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace, out chamGeom);
                }

                // be tricky about a pick on annotation. For those picks, we're showing the UI to the user in the view
                // space represented by the annotation. The solution we're at will however only include the projected
                // geometry for the view space beneath it. We want still want to show the user's interface, and we want
                // to build a dimension that references the annotation's projection, and not the underlying one.
                // We find out here what the representation of the chosen geometry is in the dimension's own space, and
                // we find out the dimension's presentation parent and parent evaluation.
                // we include the overall orientation transformation to adjust for the current state of the view
                // in this transformation we have a contribution from the orientation transformation of the presentation parent
                // (i.e. the corresponding sketch view) and of the dimension parent
				if (pair.Second.IsPresentationInDifferentSpace)
				{
					Matrix overall = Matrix.Identity;
					Dimension.TryApplyViewAnnotationFrameTransforms(pair.Second.View, pair.Second.View.OrientationTransformation, ref overall);

					// The same overall matrix is passed for both transform arguments because a
					// single annotation view supplies both.
					geometry = CreateLinearChamferDimensionGeometry(chamferType, false, projectedCurve, overall, overall, plane, pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace, out chamGeom);
                    
                    
                    if (chamferType == ChamferDimensionType.None)
                    {
                        if (geometry != null && geometry.IsValid)
                        {
                            // The flip is recomputed because chamGeom now holds directions in the
                            // transformed space, which can differ from those used above.
                            chamferFlip = FlipChamfer(firstPickedPoint, chamGeom, textPoint);
                        }
                        else
                        {
                            chamferFlip = false;
                        }

                    }
                    
                    if (chamferFlip)
                    {
                        geometry = CreateLinearChamferDimensionGeometry(chamferType, true, projectedCurve, overall, overall, plane, pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace, out chamGeom);
                    }

                }
				else
				{
					geometry = dimGeom;
				}

				if (geometry != null && geometry.IsValid)
				{
					pickResult = pair.Second;

					if (isSSDatum)
					{
						// for a SketchSlideDatum the parent evaluation must be a SketchCurve
						if (pickResult.DimensionSpaceEval.GetParentOrSelf<SCS.SketchCurve>() == null)
						{
							return false;
						}
					}
					
					return true;
				}
					
			}

			return false;
		}
		
		/// <summary>
		/// Determines if it would optimally serve the user base to flip the chamfer orientation in the dimension compared to other software
		/// </summary>
		/// <param name="firstPickedPoint"></param>
		/// <param name="geom"></param>
		/// <param name="cursorPosition"></param>
		/// <returns></returns>
		private static bool FlipChamfer(Point3D firstPickedPoint, Chamfer45Geometry geom, Point3D cursorPosition)
		{
			// The two diagonals between the extension and measurement directions split the plane
			// into four sectors around the first pick. With extension (0,1) and measurement (1,0)
			// they are (1,1)/√2 and (-1,1)/√2.
			Direction dominantDir = (geom.ExtensionDirection + geom.MeasurementDirection).Direction;
			Direction recessiveDir = (geom.ExtensionDirection - geom.MeasurementDirection).Direction;
			
			Vector toCursor = cursorPosition - firstPickedPoint;

			double dominantComp = Vector.Dot(toCursor, dominantDir);
			double recessiveComp = Vector.Dot(toCursor, recessiveDir);
			// Flip is true only when the cursor is on the positive side of exactly one diagonal.
			// In the example, an offset of (2,0) gives +1.41 and -1.41, so the result is true; an
			// offset of (0,2) is positive on both, so the result is false.
			return (dominantComp > 0) ^ (recessiveComp > 0);
		}

		/// <summary>
		/// Attempts to get linear dimension derived geometry
		/// </summary>
		/// <param name="pool"></param>
		/// <param name="plane"></param>
		/// <param name="alignDir"></param>
		/// <param name="forcePaperSpace"></param>
		/// <param name="isSSDatum"></param>
		/// <param name="geometry"></param>
		/// <param name="pickResult"></param>
		/// <returns></returns>
		public static bool TryGetLengthDimensionDerivedGeometry(ICollection<Pair<DimType, DerivedGeometryPickResult>> pool, IPlane plane,
			AlignmentDirection? alignDir, bool forcePaperSpace, bool isSSDatum,
			out ILinearDimensionGeometry geometry, out DerivedGeometryPickResult pickResult)
		{
			// the projected picks are lying around in the pool, awaiting interpretation, an opportunity to pick them off
			// the shelf and put together a dimension. So we go and fetch the previously calculated working geometry.

			geometry = null;
			pickResult = default(DerivedGeometryPickResult);

			foreach (Pair<DimType, DerivedGeometryPickResult> pair in GetPairsByDimensionType(pool, DimType.Length))
			{
				// go through all the current projected picks, then try
				// to calculate something from any detachable working geometry we contain (eg projected start
				// and end points)
				IDerivedProjectedTrimmedCurve projectedCurve = pair.Second.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
				if (projectedCurve == null)
				{
					continue;
				}

				// first we work out the geometry using the presentation parent's knowledge of the views
				ILinearDimensionGeometry dimGeom = CreatePlanarLengthDimensionGeometry(projectedCurve, Matrix.Identity, Matrix.Identity, plane, alignDir,
																					   pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace);
				// A zero-length result is skipped so that a degenerate pick does not block a later
				// usable one.
				if (dimGeom == null || !dimGeom.IsValid || Accuracy.LengthIsZero(dimGeom.Value))
				{
					continue;
				}
				
				// be tricky about a pick on annotation. For those picks, we're showing the UI to the user in the view
				// space represented by the annotation. The solution we're at will however only include the projected
				// geometry for the view space beneath it. We want still want to show the user's interface, and we want
				// to build a dimension that references the annotation's projection, and not the underlying one.
				// We find out here what the representation of the chosen geometry is in the dimension's own space, and
				// we find out the dimension's presentation parent and parent evaluation.
				// we include the overall orientation transformation to adjust for the current state of the view
				// in this transformation we have a contribution from the orientation transformation of the presentation parent
				// (i.e. the corresponding sketch view) and of the dimension parent
				if (pair.Second.IsPresentationInDifferentSpace)
				{
					Matrix overall = Matrix.Identity;
					Dimension.TryApplyViewAnnotationFrameTransforms(pair.Second.View, pair.Second.View.OrientationTransformation, ref overall);

					geometry = CreatePlanarLengthDimensionGeometry(projectedCurve, overall, overall, plane, alignDir,
																   pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace);
				}
				else
				{
					geometry = dimGeom;
				}

				if (geometry != null && geometry.IsValid)
				{
					pickResult = pair.Second;

					if (isSSDatum)
					{
						// for a SketchSlideDatum the parent evaluation must be a SketchCurve
						if (!DimensionHelper.IsValidSketchCurveSelection(pickResult))
						{
							return false;
						}
					}
					
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Creates planar linear diameter dimension
		/// </summary>
		/// <param name="presentationParent"></param>
		/// <param name="pickResult"></param>
		/// <param name="geometry"></param>
		/// <param name="textPos"></param>
		/// <param name="hitRadius"></param>
		/// <param name="dimensionParent"></param>
		/// <param name="dim"></param>
		/// <param name="dimPresentation"></param>
		public static void CreatePlanarLinearDiameterDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IHasExtensionGeometry geometry, Point3D? textPos, double? hitRadius, 
			IFramedEvaluation dimensionParent,
			out IDiameterDimension dim, out IDimensionPresentation dimPresentation)
        {
			IDerivedGeometry curve = pickResult.DimensionSpaceDerivedCurve;
            CreatePlanarLinearDiameterDimension(dimensionParent, curve, pickResult.View, presentationParent, geometry, textPos, out dim, out dimPresentation);

            CreateLinearDimensionText(dim, textPos, dimPresentation, hitRadius);
        }
		
		/// <summary>
		/// Attempts to get planar linear diameter dimension geometry
		/// </summary>
		/// <param name="pool"></param>
		/// <param name="plane"></param>
		/// <param name="isSSDatum"></param>
		/// <param name="geometry"></param>
		/// <param name="pickResult"></param>
		/// <returns></returns>
		public static bool TryGetLengthDiameterDimensionDerivedGeometry(ICollection<Pair<DimType, DerivedGeometryPickResult>> pool, IPlane plane, bool isSSDatum,
			out ILinearDimensionGeometry geometry, out DerivedGeometryPickResult pickResult)
		{
			// the projected picks are lying around in the pool, awaiting interpretation, an opportunity to pick them off
			// the shelf and put together a dimension. So we go and fetch the previously calculated working geometry.

			geometry = null;
			pickResult = default(DerivedGeometryPickResult);

			foreach (Pair<DimType, DerivedGeometryPickResult> pair in GetPairsByDimensionType(pool, DimType.Length))
			{
				// go through all the current projected picks, then try
				// to calculate something from any detachable working geometry we contain (eg projected start
				// and end points)
				IDerivedProjectedTrimmedCurve projectedCurve = pair.Second.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
				if (projectedCurve == null)
				{
					continue;
				}

				// Could be either a circle or a cyl so we test
				IDerivedCircleGeometry circle = projectedCurve as IDerivedCircleGeometry;
				// Only circular projections can carry a linear diameter, so other trimmed curves
				// are skipped.
				if (circle == null)
				{
					continue;
				}

				ILinearDimensionGeometry dimGeom = null;
				// first we work out the geometry using the presentation parent's knowledge of the views
				if (IsValidForLinearDiameterDimension(projectedCurve, pair.Second.DimensionSpaceDerivedCurveContext, plane, Matrix.Identity))
				{
					// dimGeom stays null when the circle is not edge-on, in which case the pick is
					// skipped below unless it is an annotation pick.
					dimGeom = CreatePlanarLinearCylinderDimensionGeometry(circle, Matrix.Identity, Matrix.Identity, pair.Second.View, null,
																		   true, true, plane,
																		   pair.Second.DimensionSpaceDerivedCurveContext, BuildVersion.MajorReleaseVersions.Release231Dev);
				}
				
				// be tricky about a pick on annotation. For those picks, we're showing the UI to the user in the view
				// space represented by the annotation. The solution we're at will however only include the projected
				// geometry for the view space beneath it. We want still want to show the user's interface, and we want
				// to build a dimension that references the annotation's projection, and not the underlying one.
				// We find out here what the representation of the chosen geometry is in the dimension's own space, and
				// we find out the dimension's presentation parent and parent evaluation.
				// we include the overall orientation transformation to adjust for the current state of the view
				// in this transformation we have a contribution from the orientation transformation of the presentation parent
				// (i.e. the corresponding sketch view) and of the dimension parent
				if (pair.Second.IsPresentationInDifferentSpace)
				{
					Matrix overall = Matrix.Identity;
					Dimension.TryApplyViewAnnotationFrameTransforms(pair.Second.View, pair.Second.View.OrientationTransformation, ref overall);
					
					// Validity is tested again with the overall transform because the edge-on
					// condition depends on the frame.
					if (IsValidForLinearDiameterDimension(projectedCurve, pair.Second.DimensionSpaceDerivedCurveContext, plane, overall))
					{
						geometry = CreatePlanarLinearCylinderDimensionGeometry(circle, overall, overall, pair.Second.View, null,
																			   true, true, plane,
																			   pair.Second.DimensionSpaceDerivedCurveContext, BuildVersion.MajorReleaseVersions.Release231Dev);
					}
				}
				else
				{
					geometry = dimGeom;
				}

				// Zero-length or invalid results move on to the next pool entry instead of ending
				// the search.
				if (geometry == null || !geometry.IsValid || Accuracy.LengthIsZero(geometry.Value))
				{
					continue;
				}

				if (geometry != null && geometry.IsValid)
				{
					pickResult = pair.Second;

					if (isSSDatum)
					{
						// for a SketchSlideDatum the parent evaluation must be a SketchCurve
						if (pickResult.DimensionSpaceEval.GetParentOrSelf<SCS.SketchCurve>() == null)
						{
							return false;
						}
					}
					
					return true;
				}
			}
			
			return false;
		}

		public static bool IsValidForLinearDiameterDimension(IDerivedGeometry first, IEvalContext context, IPlane plane, Matrix planeTransform)
        {
            // Circles lying on a sphere are never given a linear diameter.
            if (first is CircleOfSphere)
            {
                return false;
            }
            
            // The plane is moved back by the inverse transform so the circle is evaluated in the
            // same frame as the untransformed curve. With the identity matrix this is a plain copy
            // of the plane.
            IPlane iPlaneTransCopy = plane.CreateTransformedCopy(planeTransform.Inverse);
            IDerivedCircleGeometry circleProj = first as IDerivedCircleGeometry;

            if (circleProj != null)
            {
                ICircle circle = circleProj.GetDerivedGeometryByPlane(context, iPlaneTransCopy);
                if (circle != null)
                {
                    // A circle normal perpendicular to the dimension plane normal means the circle
                    // is seen edge-on and projects to a line, which is the only case where a
                    // linear diameter applies.
                    if (circle.Plane.DirZ.IsPerpendicularTo(iPlaneTransCopy.DirZ))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

		/// <summary>
		/// Create a diameter dimension 
		/// </summary>
		/// <param name="presentationParent"></param>
		/// <param name="pickResult"></param>
		/// <param name="geometry"></param>
		/// <param name="textPoint"></param>
		/// <param name="dimensionParent">the parent dimension node (could be a featureProxy inside a component on the MG tree)</param>
		/// <param name="dimension"></param>
		/// <param name="dimPresent"></param>
		public static void CreateDiameterDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IDiaRadDimensionGeometry geometry, Point3D textPoint,
			IFramedEvaluation dimensionParent, out IDiaRadDimension dimension, out IDimensionPresentation dimPresent)
        {
			IDerivedGeometry curve = pickResult.DimensionSpaceDerivedCurve;
            CreatePlanarDiameterDimension(dimensionParent, curve, pickResult.View, presentationParent, geometry, textPoint, out dimension, out dimPresent);

            CreateDiameterDimensionText(dimension, textPoint, dimPresent);
        }
		
		/// <summary>
		/// Creates planar radial dimension
		/// </summary>
		/// <param name="presentationParent"></param>
		/// <param name="pickResult"></param>
		/// <param name="geometry"></param>
		/// <param name="textPoint"></param>
		/// <param name="dimensionParent"></param>
		/// <param name="dimension"></param>
		/// <param name="dimPresent"></param>
		/// <returns></returns>
		public static bool CreateRadialDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IDiaRadDimensionGeometry geometry, Point3D textPoint,
			IFramedEvaluation dimensionParent, out IDiaRadDimension dimension, out IDimensionPresentation dimPresent)
		{
			IDerivedGeometry curve = pickResult.DimensionSpaceDerivedCurve;
            CreatePlanarRadialDimension(dimensionParent, curve, pickResult.View, presentationParent, geometry, textPoint, out dimension, out dimPresent);

            CreateDiameterDimensionText(dimension, textPoint, dimPresent);
			
            return true;
        }
		
		/// <summary>
		/// Create a radial, diameter or arc length dimension 
		/// </summary>
		/// <param name="presentationParent"></param>
		/// <param name="pickResult"></param>
		/// <param name="geometry"></param>
		/// <param name="textPoint"></param>
		/// <param name="dimensionParent"></param>
		/// <param name="hitRadius"></param>
		/// <param name="dimension"></param>
		/// <param name="dimPresent"></param>
		public static void CreateArcLengthDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IArcLengthDimensionGeometry geometry, Point3D textPoint,
			IFramedEvaluation dimensionParent, double? hitRadius,
			out IArcLengthDimension dimension, out IDimensionPresentation dimPresent)
        {
			IDerivedGeometry curve = pickResult.DimensionSpaceDerivedCurve;
			CreatePlanarArcLengthDimension(dimensionParent, curve, pickResult.View, presentationParent, geometry, textPoint, out dimension, out dimPresent);

            CreateAngularDimensionText(textPoint, dimPresent, hitRadius);
        }

		/// <summary>
		/// Attempts to get diameter dimension derived geometry
		/// </summary>
		/// <param name="pool"></param>
		/// <param name="plane"></param>
		/// <param name="radial"></param>
		/// <param name="forcePaperSpace"></param>
		/// <param name="isSSDatum"></param>
		/// <param name="geometry"></param>
		/// <param name="pickResult"></param>
		/// <returns></returns>
		public static bool TryGetDiameterDimensionDerivedGeometry(ICollection<Pair<DimType, DerivedGeometryPickResult>> pool, IPlane plane, bool radial, bool forcePaperSpace, bool isSSDatum,
			out IDiaRadDimensionGeometry geometry, out DerivedGeometryPickResult pickResult)
		{
			// the projected picks are lying around in the pool, awaiting interpretation, an opportunity to pick them off
			// the shelf and put together a dimension. So we go and fetch the previously calculated working geometry.			
			geometry = null;
			pickResult = default(DerivedGeometryPickResult);

			// The pool tag searched depends on the radial flag: Radial entries when it is set,
			// Diameter entries otherwise.
			foreach (Pair<DimType, DerivedGeometryPickResult> pair in GetPairsByDimensionType(pool, radial ? DimType.Radial : DimType.Diameter))
			{
				// go through all the current projected picks, then try
				// to calculate something from any detachable working geometry we contain (eg projected start and end points)
				IDerivedProjectedTrimmedCurve projectedCurve = pair.Second.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
				if (projectedCurve == null)
				{
					continue;
				}

				// first we work out the geometry using the presentation parent's knowledge of the views
				IDiaRadDimensionGeometry dimGeom = CreatePlanarDiameterDimensionGeometry(projectedCurve,
																						 Matrix.Identity, Matrix.Identity,
																						 plane,
																						 pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace);
				if (dimGeom == null || !dimGeom.IsValid)
				{
					continue;
				}

				// be tricky about a pick on annotation. For those picks, we're showing the UI to the user in the view
				// space represented by the annotation. The solution we're at will however only include the projected
				// geometry for the view space beneath it. We want still want to show the user's interface, and we want
				// to build a dimension that references the annotation's projection, and not the underlying one.
				// We find out here what the representation of the chosen geometry is in the dimension's own space, and
				// we find out the dimension's presentation parent and parent evaluation.
				// we include the overall orientation transformation to adjust for the current state of the view
				// in this transformation we have a contribution from the orientation transformation of the presentation parent
				// (i.e. the corresponding sketch view) and of the dimension parent
				if (pair.Second.IsPresentationInDifferentSpace)
				{
					Matrix overall = Matrix.Identity;
					Dimension.TryApplyViewAnnotationFrameTransforms(pair.Second.View, pair.Second.View.OrientationTransformation, ref overall);

					geometry = CreatePlanarDiameterDimensionGeometry(projectedCurve, overall, overall, plane,
																	 pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace);
				}
				else
				{
					geometry = dimGeom;
				}

				if (geometry != null && geometry.IsValid)
				{
					pickResult = pair.Second;

					if (isSSDatum)
					{
						// for a SketchSlideDatum the parent evaluation must be a SketchCurve
						if (!DimensionHelper.IsValidSketchCurveSelection(pickResult))
						{
							return false;
						}
					}

					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Attempts to get arc (or circle) length dimension derived geometry
		/// </summary>
		/// <param name="pool"></param>
		/// <param name="plane"></param>
		/// <param name="radial"></param>
		/// <param name="forcePaperSpace"></param>
		/// <param name="isSSDatum"></param>
		/// <param name="geometry"></param>
		/// <param name="pickResult"></param>
		/// <returns></returns>
		public static bool TryGetArcLengthDimensionDerivedGeometry(ICollection<Pair<DimType, DerivedGeometryPickResult>> pool, IPlane plane, bool radial, bool forcePaperSpace, bool isSSDatum,
			out IArcLengthDimensionGeometry geometry, out DerivedGeometryPickResult pickResult)
		{
			geometry = null;
			pickResult = default(DerivedGeometryPickResult);

			// Arc-length picks are found among the Radial or Diameter entries, chosen by the
			// radial flag, not under a separate tag.
			foreach (Pair<DimType, DerivedGeometryPickResult> pair in GetPairsByDimensionType(pool, radial ? DimType.Radial : DimType.Diameter))
			{
				// go through all the current projected picks, then try
				// to calculate something from any detachable working geometry we contain (eg projected start and end points)
				IDerivedProjectedTrimmedCurve projectedCurve = pair.Second.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
				if (projectedCurve == null)
				{
					continue;
				}

				// first we work out the geometry using the presentation parent's knowledge of the views
				IArcLengthDimensionGeometry dimGeom = CreateArcLengthDimensionGeometry(DimensionCalculationFlags.None, projectedCurve,
																					   Matrix.Identity, Matrix.Identity, plane,
																					   pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace);
				if (dimGeom == null || !dimGeom.IsValid)
				{
					continue;
				}

				// be tricky about a pick on annotation. For those picks, we're showing the UI to the user in the view
				// space represented by the annotation. The solution we're at will however only include the projected
				// geometry for the view space beneath it. We want still want to show the user's interface, and we want
				// to build a dimension that references the annotation's projection, and not the underlying one.
				// We find out here what the representation of the chosen geometry is in the dimension's own space, and
				// we find out the dimension's presentation parent and parent evaluation.
				// we include the overall orientation transformation to adjust for the current state of the view
				// in this transformation we have a contribution from the orientation transformation of the presentation parent
				// (i.e. the corresponding sketch view) and of the dimension parent
				if (pair.Second.IsPresentationInDifferentSpace)
				{
					Matrix overall = Matrix.Identity;
					Dimension.TryApplyViewAnnotationFrameTransforms(pair.Second.View, pair.Second.View.OrientationTransformation, ref overall);

					geometry = CreateArcLengthDimensionGeometry(DimensionCalculationFlags.None, projectedCurve, overall, overall, plane,
																pair.Second.DimensionSpaceDerivedCurveContext, forcePaperSpace);
				}
				else
				{
					geometry = dimGeom;
				}

				if (geometry != null && geometry.IsValid)
				{
					pickResult = pair.Second;

					if (isSSDatum)
					{
						// for a SketchSlideDatum the parent evaluation must be a SketchCurve
						if (!DimensionHelper.IsValidSketchCurveSelection(pickResult))
						{
							return false;
						}
					}
					
					return true;
				}
			}

			return false;
		}
		
		/// <summary>
		/// Creates planar base ordinate dimension
		/// </summary>
		/// <param name="presentationParent"></param>
		/// <param name="pick0"></param>
		/// <param name="geometry"></param>
		/// <param name="textPos"></param>
		/// <param name="dimensionParent"></param>
		/// <param name="baseDim"></param>
		/// <param name="basePresent"></param>
		public static void CreateOrdinateDimensionBase3(IFramedEvaluation presentationParent, DerivedGeometryPickResult pick0, IHasExtensionGeometry geometry, Point3D? textPos,
			IFramedEvaluation dimensionParent, out IBaseOrdinateDimension baseDim, out IDimensionPresentation basePresent)
		{
			IDerivedGeometry curve = pick0.DimensionSpaceDerivedCurve;
            CreatePlanarOrdinateBaseDimension(presentationParent, curve, pick0.View, geometry, textPos, dimensionParent, out baseDim, out basePresent);
        }

        public static bool TryDetermineCircleQuadrantBits(ICircle circle, Direction dirX, Point3D point, IPlane plane, out MeasurementDirection measureDir)
        {
            measureDir = MeasurementDirection.Left;

            Direction v = (circle.ProjectPoint(point).Point - circle.Origin).Direction;
			double rad;
			Vector.TryGetAngleBetween(dirX, v, out rad);

			Direction cross = (Vector.Cross(dirX, v)).Direction;
			if (cross.IsOppositeTo(plane.DirZ))
            {
                rad = -rad;
            }
            
            // retrieve the quadrant 
            if ((rad > 0 && rad <= Math.PI/4) || (rad <= 0 && rad > -Math.PI/4)) // the right 
            {
                measureDir = MeasurementDirection.Right;
            }

            else if (rad > Math.PI/4 && rad <= 3 * Math.PI/4)// the top
            {
                measureDir = MeasurementDirection.Up;
            }

            else if ((rad  > 3 * Math.PI/4 && rad <= Math.PI) || (rad >= -Math.PI && rad <= -3 * Math.PI/4))// the left
            {
                measureDir = MeasurementDirection.Left;
            }
            else if (rad > -3 * Math.PI/4 && rad <= -Math.PI/4)
            {
                measureDir = MeasurementDirection.Down;
            }

            return true;
        }

        /// <summary>
        /// Looks through the pool of projected geometry, to see if there is something suitable for a concentric circle dimension.
        /// If it finds just one circle project it will attempt to use the actual arc as the refernce else it will use the 
        /// concentric circles. This is because when you dont need to angle dim between multiple arcs its better to rely on the ordinates if your curve is not on the actual plane.
        /// </summary>
        /// <param name="pool"></param>
        /// <param name="plane"></param>
        /// <param name="secondProjectedPickPoint"></param>
        /// <param name="forcePaperSpace"></param>
        /// <param name="geometry"></param>
        /// <param name="pickA"></param>
        /// <param name="pickB"></param>
        /// <param name="horizontal"></param>
        /// <returns></returns>
        public static bool TryGetConcentricCircleLinearDimensionPair(ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pool, IPlane plane, Point3D secondProjectedPickPoint, bool forcePaperSpace,
            out ILinearDimensionGeometry geometry, out DerivedGeometryPickResult pickA, out DerivedGeometryPickResult pickB, out bool horizontal)
        {
			geometry = null;
			pickA = default(DerivedGeometryPickResult);
			pickB = default(DerivedGeometryPickResult);
            horizontal = false;
            // the projected picks are lying around in the pool, awaiting interpretation, an opportunity to pick them off
            // the shelf and put together a dimension. So we go and fetch the previously calculated working geometry.

            // search for match pattern - we restrict ourselves to just andling closed curves unless 
            // they are on the actual screen in which case we can proceed with finding concentical geometry
            // first look in the pool for two circles -> if this fails we look directly at the projected curves
            // if we find 2 concentical circlesprojected - we want to angle dim between the origins (along the plane x), should shave off the uglyness of the ordinate to some extent
            // First we want to find out of we are in the right zero based concentic circles senario
            foreach (Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>> p in GetPairsByDimensionType(pool, DimType.Linear))
            {
                DerivedGeometryPickResult first = p.Second.First;
                DerivedGeometryPickResult second = p.Second.Second;
                
                
                    // Both picks must share evaluation contexts before their curves can be
                    // compared in one space.
                    if (!InSharedContexts(first, second))
                    {
                        continue;
                    }

                    IDerivedProjectedTrimmedCurve firstProjectedCurve = first.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                    if (firstProjectedCurve == null)
                    {
                        continue;
                    }
                    
                    IDerivedProjectedTrimmedCurve secondProjectedCurve = second.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                    if (secondProjectedCurve == null)
                    {
                        continue;
                    }

                    ITrimmedCurve[] projectedCurves = null;
                    ILinearDimensionGeometry planarLinearDimGeo = null;
                    ICircle baseCircle, extCircle, ret = null;
                    IPointCurve point1, point2;
                    point1 = point2 = null;
                    baseCircle = extCircle = null;
                    IHasResolutionInstruction firstProjection = first.DimensionSpaceDerivedCurve as IHasResolutionInstruction;
                    IHasResolutionInstruction secondProjection = second.DimensionSpaceDerivedCurve as IHasResolutionInstruction;

                    if (TryGetProjectedTrimmedCurves(firstProjectedCurve, secondProjectedCurve, Matrix.Identity, Matrix.Identity, plane, first.DimensionSpaceDerivedCurveContext, forcePaperSpace, out projectedCurves) &&
                        projectedCurves != null && projectedCurves.Length >= 2 && projectedCurves[0] != null && projectedCurves[1] != null)
                    {
                        // we need to attempt to find a matching circle for projected curves[0] and projected curves[1], 
                        // the way to do this is to work out if the curves we have now are trimmed or not
                        // if they are untrimmed we want to establish if they are concentric (i.e. they have the same origin)
                        // or not
                        baseCircle = projectedCurves[0].GetCurve<ICircle>();
                        extCircle = projectedCurves[1].GetCurve<ICircle>();
                        point1 = projectedCurves[0].GetCurve<IPointCurve>();
                        point2 = projectedCurves[1].GetCurve<IPointCurve>();

                        if (baseCircle != null && extCircle != null)
                        {
                            // they are both circles, so concentric question is easy, do the circles have the same 
                            // origin and if they do we have a candidate to work dimension geometry with
                            if (baseCircle.Origin == extCircle.Origin)
                            {
                                // The circle with the larger radius is used as the reference for
                                // the quadrant test. When the radii are equal, extCircle is used.
                                ret = baseCircle.Radius > extCircle.Radius ? baseCircle : extCircle;
                            }
                        }

                        else if (baseCircle != null && point2 != null)
                        {
                            // one of them is a circle and the other an untrimmed imposed? curve
                            if (baseCircle.Origin == point2.Origin)
                            {
                                ret = baseCircle;
                            }

                        }

                        else if (extCircle != null && point1 != null)
                        {
                            // one of them is a circle and the other an untrimmed imposed? curve
                            if ( extCircle.Origin == point1.Origin)
                            {
                                ret = extCircle;
                            }

                        }

                        if (ret != null)
                        {

                            MeasurementDirection cursorLocation;
                            // The quadrant of the second pick around the reference circle decides
                            // the layout. Right or Left gives a horizontal dimension; Up or Down
                            // gives a vertical one.
                            TryDetermineCircleQuadrantBits(ret, plane.DirX, secondProjectedPickPoint, plane, out cursorLocation);

                            if (cursorLocation == MeasurementDirection.Right || cursorLocation == MeasurementDirection.Left)
                            {
                                horizontal = true;
                            }
                            else
                            {
                                horizontal = false;
                            }

                            // Right and Up select the Primary resolution, Left and Down the
                            // Secondary. These settings are written onto the pool's projections
                            // and stay set even if no geometry results.
                            if (cursorLocation == MeasurementDirection.Right || cursorLocation == MeasurementDirection.Up)
                            {
                                if (firstProjection != null)
                                {
                                    firstProjection.ResolutionInstruction = ResolutionInstruction.Primary;
                                }

                                if (secondProjection != null)
                                {
                                    secondProjection.ResolutionInstruction = ResolutionInstruction.Primary;
                                }
                            }
                            else
                            {
                                if (firstProjection != null)
                                {
                                    firstProjection.ResolutionInstruction = ResolutionInstruction.Secondary;
                                }

                                if (secondProjection != null)
                                {
                                    secondProjection.ResolutionInstruction = ResolutionInstruction.Secondary;
                                }
                            }

                            const BuildVersion.MajorReleaseVersions releaseVersion = BuildVersion.MajorReleaseVersions.Release231Dev;
                            // When no concentric reference is found, planarLinearDimGeo stays
                            // null, so for a pick in the same space this pair yields nothing and
                            // the next pair is tried.
                            planarLinearDimGeo = CreatePlanarMainLinearDimensionGeometry(first.DimensionSpaceDerivedCurve, second.DimensionSpaceDerivedCurve, Matrix.Identity, Matrix.Identity,
                                                first.View, second.View, true, true, plane, horizontal, null, first.DimensionSpaceDerivedCurveContext, releaseVersion, true, false, false, out projectedCurves);
                        }
                     
                    
                        if (first.IsPresentationInDifferentSpace) // base-ing views can differ if we are in different spaces
                        {
                            ITrimmedCurve[] finalisedProjectedCurves;
                            IAnnotationView viewA = first.View;
                            IAnnotationView viewB = second.View;
                            Matrix firstOverall = Matrix.Identity;
                            Matrix secondOverall = Matrix.Identity;
                            // Each pick gets its own overall transform because the two views can
                            // be based differently when they are in different spaces.
                            Dimension.TryApplyViewAnnotationFrameTransforms(viewA, viewB, viewA.OrientationTransformation, ref firstOverall, ref secondOverall);

                            if (TryGetProjectedTrimmedCurves(firstProjectedCurve, secondProjectedCurve, firstOverall, secondOverall, plane, first.DimensionSpaceDerivedCurveContext, true, out finalisedProjectedCurves))
                            {
                                // ret is cleared so that a concentric match found in the
                                // untransformed space cannot stand in for the transformed result.
                                ret = null;
                                baseCircle = finalisedProjectedCurves[0].GetCurve<ICircle>();
                                extCircle = finalisedProjectedCurves[1].GetCurve<ICircle>();
                                point1 = finalisedProjectedCurves[0].GetCurve<IPointCurve>();
                                point2 = finalisedProjectedCurves[1].GetCurve<IPointCurve>();


                                if (baseCircle != null && extCircle != null)
                                {
                                    // they are both circles, so concentric question is easy, do the circles have the same 
                                    // origin and if they do we have a candidate to work dimension geometry with
                                    if (baseCircle.Origin == extCircle.Origin)
                                    {
                                        ret = baseCircle.Radius > extCircle.Radius ? baseCircle : extCircle;
                                    }
                                }

                                else if (baseCircle != null && point2 != null)
                                {
                                    // one of them is a circle and the other an untrimmed imposed? curve
                                    if (baseCircle.Origin == point2.Origin)
                                    {
                                        ret = baseCircle;
                                    }

                                }

                                else if (extCircle != null && point1 != null)
                                {
                                    // one of them is a circle and the other an untrimmed imposed? curve
                                    if (extCircle.Origin == point1.Origin)
                                    {
                                        ret = extCircle;
                                    }

                                }

                                if (ret != null)
                                {
                                    Point3D cursorPoint = secondProjectedPickPoint;
                                    MeasurementDirection cursorLocation;
                                    TryDetermineCircleQuadrantBits(ret, plane.DirX, cursorPoint, plane, out cursorLocation);

                                    if (cursorLocation == MeasurementDirection.Right || cursorLocation == MeasurementDirection.Left)
                                    {
                                        horizontal = true;
                                    }
                                    else
                                    {
                                        horizontal = false;
                                    }

                                    if (cursorLocation == MeasurementDirection.Right || cursorLocation == MeasurementDirection.Up)
                                    {
                                        if (firstProjection != null)
                                        {
                                            firstProjection.ResolutionInstruction = ResolutionInstruction.Primary;
                                        }

                                        if (secondProjection != null)
                                        {
                                            secondProjection.ResolutionInstruction = ResolutionInstruction.Primary;
                                        }
                                    }
                                    else
                                    {
                                        if (firstProjection != null)
                                        {
                                            firstProjection.ResolutionInstruction = ResolutionInstruction.Secondary;
                                        }

                                        if (secondProjection != null)
                                        {
                                            secondProjection.ResolutionInstruction = ResolutionInstruction.Secondary;
                                        }
                                    }

                                    const BuildVersion.MajorReleaseVersions releaseVersion = BuildVersion.MajorReleaseVersions.Release231Dev;
                                    geometry = CreatePlanarMainLinearDimensionGeometry(first.DimensionSpaceDerivedCurve, second.DimensionSpaceDerivedCurve, firstOverall, secondOverall,
                                                first.View, second.View, true, true, plane, horizontal, null, first.DimensionSpaceDerivedCurveContext, releaseVersion, true, false, false, out finalisedProjectedCurves);

                                }
                            }

                        }
                        else
                        {
                            geometry = planarLinearDimGeo;
                        }

                        if (geometry != null && geometry.IsValid)
                        {
                            pickA = first;
                            pickB = second;
                            
                            return true;
                        }

                    }
                }
                
            

            return false;
        }


        /// <summary>
        /// Each pick is paired once with every dimension type it qualifies for, so one pick can
        /// appear several times in the result, once per candidate type.
        /// </summary>
        public static ICollection<Pair<DimType, DerivedGeometryPickResult>> DetermineAllDimensionTypesFromPickSets(
            ICollection<DerivedGeometryPickResult> firstPickCollection, IPlane plane, bool forcePaperSpace)
        {
            LazyList<Pair<DimType, DerivedGeometryPickResult>> result = new LazyList<Pair<DimType, DerivedGeometryPickResult>>();

            foreach (DerivedGeometryPickResult projectionFirstPick in firstPickCollection)
            {
                foreach (DimType candidateDimensionType in DetermineDimensionTypeCandidates(projectionFirstPick, plane, forcePaperSpace))
                {
                    result.Add(new Pair<DimType,DerivedGeometryPickResult>(candidateDimensionType, projectionFirstPick));
                }
            }
            
            return result.List;
        }
    }
}
