/*
 * Shows one draggable distance dimension for a mesh size setting on whatever the user selected: an
 * edge, face, block edge or face, beam, or body. Update clears the old dimensions and reduces a
 * control object to its first edge, face or beam. It then chooses a target point and a direction
 * for that element, offsets a second point by the value, and builds a callout dimension when
 * dividing or a size dimension otherwise. AddDimension reads the focus flag that Update stores, so
 * focus follows each Update call. Edits the user makes to the dimension come back through SetValue
 * and are raised on ValueChanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    // This object portrays a drag-able distance-measurement dimension that is created by Update
    //  and cleared out using Reset.  When created, it is placed at the location of the current selection.
    internal class AmiSizeControlDimensioningScheme : DimensioningScheme
    {
        /// <summary>
        /// Holds the dimension most recently built by Update; each Update call overwrites it.
        /// </summary>
        private UIDimension dimension;
        /// <summary>
        /// Public delegate field rather than an event; SetValue invokes it with this scheme as
        /// sender.
        /// </summary>
        public EventHandler<ValueChangedEventArgs<double>> ValueChanged;
        /// <summary>
        /// Set by each non-null Update call and read by AddDimension; it stays true until Update
        /// first changes it.
        /// </summary>
        private bool _setFocus = true;

        public AmiSizeControlDimensioningScheme(RootUIObject rootObject)
            : base(rootObject)
        {
        }

        /// <summary>
        /// Clears every dimension this scheme has shown.
        /// </summary>
        public void Reset()
        {
            RemoveAllDimensions();
        }

        /// <summary>
        /// Returns true when it reaches a supported element kind, even if that element yields no
        /// dimension. It returns false when there is no evaluation, no beam curve, or no face to
        /// place on.
        /// </summary>
        public bool Update(IEvaluation eval, double? nullableDimensionValue, bool isDivision, OblaLio.Geometry.Point3D selectedPoint, bool setFocus = true, bool isReadOnly = false)
        {
            // A null selection clears the display and leaves _setFocus unchanged.
            if (eval == null)
            {
                Reset();
                return false;
            }

            _setFocus = setFocus;
            bool isNumDivisions = nullableDimensionValue.HasValue;
            // A null value becomes 0, which puts the offset point on the line origin and gives a
            // zero-length dimension.
            double dimensionValue = nullableDimensionValue.GetValueOrDefault();
            // Clearing happens before any early return, so a failed lookup leaves nothing on
            // screen.
            RemoveAllDimensions();

            // If this is a Beam, but we did not find it as an IBeam, but we did get a BeamProfile, try to find the associated IBeam
            //  to place the dimension on
            if (eval is OblaLio.Sketch.ISketchCurve)
            {
                eval = AmiToolHelper.GetBeamFromCurve(eval as OblaLio.Sketch.ISketchCurve);
            }

            // Get edge or face portion of the selected IEvaluation
            IEvaluation elementEval = eval;
            if (eval is IAnalysisMeshEdgeControl)
            {
                // An empty collection gives null here, which matches none of the type tests below.
                // The code then falls through to the face branch, where modelerFace stays null and
                // the method returns false.
                elementEval = (eval as IAnalysisMeshEdgeControl).Edges.FirstOrDefault();
            }
            else if (eval is IAnalysisMeshFaceControl)
            {
                elementEval = (eval as IAnalysisMeshFaceControl).Faces.FirstOrDefault();
            }
            else if (eval is IAnalysisMeshBeamSizeControl)
            {
                elementEval = (eval as IAnalysisMeshBeamSizeControl).Beams.FirstOrDefault();
            }

            // Try to find where a dimension line should go
            Point3D dimensionLineToSketch = Point3D.Origin;
            Point3D dimensionTargetPoint = Point3D.Origin;
            IFace modelerFace = null;

            // If this is a nominal edge, find the origin and end points.
            //  In either case, create a dimension based on the start and end points.
            if (elementEval is INominalEdge)
            {
                Geometry.ILine line;
                var nomEdge = elementEval.GetParentOrSelf<INominalEdge>();
                var modelerEdge = nomEdge.ModelerEdge;
                // Uses the clicked point when it lies on the edge, otherwise the edge midpoint.
                dimensionTargetPoint = modelerEdge.ContainsPoint(selectedPoint) ? selectedPoint : modelerEdge.MidPoint;
                // Division callouts run from the offset point to the target, and size dimensions
                // run the other way.
                if (isDivision)
                {
                    line = GetCalloutLineForEdge(nomEdge, dimensionTargetPoint);
                    // The offset point is origin minus direction times value: origin (1,0,0),
                    // direction (0,0,1) and value 2 give (1,0,-2).
                    dimensionLineToSketch = line.Origin - line.Direction * dimensionValue;
                    dimension = CreateDimension(dimensionLineToSketch, dimensionTargetPoint);
                    dimension.SpecialValueInfo = new NumDivisionsValueInfo(isNumDivisions);
                    dimension.IsCalloutDimension = true;
                    dimension.IsInformational = isReadOnly;
                }
                else
                {
                    line = GetDimLineForEdge(nomEdge, dimensionTargetPoint);
                    dimensionLineToSketch = line.Origin - line.Direction * dimensionValue;
                    dimension = CreateDimension(dimensionTargetPoint, dimensionLineToSketch);
                    dimension.SpecialValueInfo = new ElementSizeValueInfo(isNumDivisions);
                    dimension.IsInformational = isReadOnly;
                }

                AddDimension(dimension);

                return true; // an edge was found so nothing else additional to do here
            }
            else if (elementEval is IBlockEdge)
            {
                IBlockEdge blockEdge = (elementEval as IBlockEdge);
                dimensionTargetPoint = selectedPoint;
                var avgNom = GetAverageNominal(blockEdge.BlockFaces.FirstOrDefault());

                // A zero summed normal, from a null face or one with no facets, skips the
                // dimension but still returns true.
                if (avgNom.Magnitude > 0)
                {
                    // The line runs against the summed facet normal from the clicked point.
                    Line ln = new Line(dimensionTargetPoint, -avgNom.Direction);
                    if (isDivision)
                    {
                        // Division offsets use the perpendicular of a perpendicular of the line
                        // direction, and size offsets use a single perpendicular.
                        dimensionLineToSketch = ln.Origin - ln.Direction.ArbitraryPerpendicular.ArbitraryPerpendicular * dimensionValue;
                        dimension = CreateDimension(dimensionLineToSketch, dimensionTargetPoint);
                        dimension.SpecialValueInfo = new NumDivisionsValueInfo(isNumDivisions);
                        dimension.IsCalloutDimension = true;
                        dimension.IsInformational = isReadOnly;
                    }
                    else
                    {
                        dimensionLineToSketch = ln.Origin - ln.Direction.ArbitraryPerpendicular * dimensionValue;
                        dimension = CreateDimension(dimensionTargetPoint, dimensionLineToSketch);
                        dimension.SpecialValueInfo = new ElementSizeValueInfo(isNumDivisions);
                        dimension.IsInformational = isReadOnly;
                    }

                    AddDimension(dimension);
                }

                return true;
            }
            else if (elementEval is IBlockFace)
            {
                IBlockFace blockFace = (elementEval as IBlockFace);
                dimensionTargetPoint = selectedPoint;

                var avgNom = GetAverageNominal(blockFace);
                if (avgNom.Magnitude > 0)
                {
                    Line ln = new Line(dimensionTargetPoint, -avgNom.Direction);
                    if (isDivision)
                    {
                        dimensionLineToSketch = ln.Origin - ln.Direction.ArbitraryPerpendicular.ArbitraryPerpendicular * dimensionValue;
                        dimension = CreateDimension(dimensionLineToSketch, dimensionTargetPoint);
                        dimension.SpecialValueInfo = new NumDivisionsValueInfo(isNumDivisions);
                        dimension.IsCalloutDimension = true;
                        dimension.IsInformational = isReadOnly;
                    }
                    else
                    {
                        dimensionLineToSketch = ln.Origin - ln.Direction.ArbitraryPerpendicular * dimensionValue;
                        dimension = CreateDimension(dimensionTargetPoint, dimensionLineToSketch);
                        dimension.SpecialValueInfo = new ElementSizeValueInfo(isNumDivisions);
                        dimension.IsInformational = isReadOnly;
                    }

                    AddDimension(dimension);
                }

                return true; // a face was found so nothing else to do here
            }
            else if (elementEval is IBeam)
            {
                ITrimmedCurve trim;
                // A beam without a trimmed curve yields false, with the old dimensions already
                // removed.
                if (!(elementEval as IBeam).TryGetTrimmedCurve(out trim)) return false;

                // Project the point onto the curve.  For a straight line, the tangent of the curve is a consistent direction
                //  for the normal line, but for other more complex shapes, it's not necessarily.
                var curveEval = trim.ProjectPointToCurve(selectedPoint);

                if (isDivision)
                {
                    // For Division sized Beams, we should put the Dimension callout at the selection point instead of
                    //  opposite the selection, and it doesn't matter in what direction it points (as long as it's not
                    //  colinear with the tangent of the curve).
                    dimensionLineToSketch = selectedPoint - curveEval.Tangent.ArbitraryPerpendicular * dimensionValue;
                    dimension = CreateDimension(dimensionLineToSketch, selectedPoint);
                    dimension.SpecialValueInfo = new NumDivisionsValueInfo(isNumDivisions);
                    dimension.IsCalloutDimension = true;
                    dimension.IsInformational = isReadOnly;
                }
                else
                {
                    // A size dimension lies along the curve tangent at the projected point,
                    // measured back from the selection.
                    dimensionLineToSketch = selectedPoint - curveEval.Tangent * dimensionValue;
                    dimension = CreateDimension(selectedPoint, dimensionLineToSketch);
                    dimension.SpecialValueInfo = new ElementSizeValueInfo(isNumDivisions);
                    dimension.IsInformational = isReadOnly;
                }

                AddDimension(dimension);

                return true;
            }
            else  // a nominal face or body at this point, but we need to get the modeler face
            {
                if (elementEval is INominalFace)
                {
                    modelerFace = (elementEval.GetParentOrSelf<INominalFace>() as IDesignFace).ModelerFace;
                }
                else if (elementEval is INominalBody)
                {
                    var body = elementEval.GetParentOrSelf<INominalBody>();

                    // The loop does not stop at a match, so the last face containing the point
                    // wins.
                    foreach (var face in body.Faces)
                    {
                        if (face.ContainsPoint(selectedPoint))
                        {
                            modelerFace = (face as IDesignFace).ModelerFace;
                        }
                    }
                }
            }

            // We didn't find a face topology as the selection, no need to continue
            if (modelerFace == null)
            {
                return false;
            }

            // This will find the closet point to the center of mass or clicked point (if it was within face's containment range).
            dimensionTargetPoint = modelerFace.ContainsPoint(selectedPoint) ? selectedPoint : GetProjectedPointOnFace(modelerFace, modelerFace.GetCenterOfMass());

            Geometry.ILine normalToFaceLine = FaceGeometry.NormalLine(modelerFace, dimensionTargetPoint);

            // The offset is perpendicular to the face normal at the target, so the dimension lies
            // along the face.
            dimensionLineToSketch = normalToFaceLine.Origin - normalToFaceLine.Direction.ArbitraryPerpendicular * dimensionValue;

            dimension = CreateDimension(dimensionTargetPoint, dimensionLineToSketch);
            dimension.SpecialValueInfo = new ElementSizeValueInfo(isNumDivisions);
            dimension.IsInformational = isReadOnly;
            AddDimension(dimension);

            return true;
        }

        /// <summary>
        /// Forwards user edits of the dimension to ValueChanged subscribers; nothing happens when
        /// there are none.
        /// </summary>
        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            if (ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        protected override void AddDimension(UIDimension dimension)
        {
            base.AddDimension(dimension);

            // Moving focus to the dimension text lets the user type a value at once.
            if (_setFocus)
                rootObject.SetFocus(dimension.DimensionText);
        }

        /// <summary>
        /// Anchors the geometry at startPoint and aims at endPoint. Callers then override
        /// IsInformational and, for divisions, IsCalloutDimension.
        /// </summary>
        private UIDimension CreateDimension(Point3D startPoint, Point3D endPoint)
        {
            return new AmiSizeControlDimension(rootObject, new ShortestDistanceUIDimensionGeometry(startPoint))
            {
                IsInformational = false,
                TargetPoint = endPoint,
                SelectableMode = UIDimension.SelectableModes.Selectable,
                DimensionType = UIDimension.UIDimensionTypes.Distance,
                IsCalloutDimension = false
            };
        }

        private Point3D GetProjectedPointOnFace(IFace face, Point3D center)
        {
            // A null face, or a failed projection, returns the input point unchanged.
            if (face == null)
                return center;

            var surfEval = face.ProjectPoint(center);
            if (surfEval == null)
                return center;
            else
                return surfEval.Point;
        }

        /// <summary>
        /// Sums the unnormalized cross products of the triangles returned by GetFacets, so larger
        /// triangles weigh more. For (0,0,0),(1,0,0),(0,1,0), ab is (-1,0,0), ac is (0,-1,0) and
        /// the cross product is (0,0,1).
        /// </summary>
        private Vector GetAverageNominal(IBlockFace blockFace)
        {
            double[] uvScalesTmp = null;
            Vector sum = new Vector(0, 0, 0);
            if (blockFace != null)
            {
                // The UV scales that come out of GetFacets are discarded.
                var coords = blockFace.GetFacets(out uvScalesTmp);
                
                // Coordinates are read in threes, and any leftover points past the last full
                // triple are ignored.
                for (int i = 0; i < (coords.Length / 3); i++) // triangles
                {
                    Point3D[] tri = { coords[i * 3], coords[(i * 3) + 1], coords[(i * 3) + 2] };

                    Vector ab = tri[0] - tri[1];
                    Vector ac = tri[0] - tri[2];

                    Vector normal = Vector.Cross(ab, ac);

                    sum += normal;
                };
            }
            return sum;
        }

        /// <summary>
        /// Averages the distinct normals of the edge's adjacent faces at the origin. Duplicates are
        /// dropped so that a repeated direction does not skew the average.
        /// </summary>
        private ILine GetCalloutLineForEdge(INominalEdge nomEdge, Point3D origin)
        {
            List<Direction> list = new List<Direction>();
            foreach (var nomFace in nomEdge.Faces)
            {
                var normalLine = FaceGeometry.NormalLine((nomFace as IDesignFace).ModelerFace, origin);
                CollectionHelper.AddUnique(list, normalLine.Direction);
            }
            Direction dir = Direction.Average(list.ToArray());
            // When LegacyBehavior.IsLegacy(1.316) is true, the averaged normal is replaced by the
            // perpendicular of its perpendicular.
            if (LegacyBehavior.IsLegacy(1.316))
            {
                dir = dir.ArbitraryPerpendicular.ArbitraryPerpendicular;
            }
            return new Line(origin, dir);
        }

        private ILine GetDimLineForEdge(INominalEdge nomEdge, Point3D origin)
        {
            // Projects the origin onto the edge curve and takes the tangent there as the line
            // direction.
            Direction dir = (nomEdge.ModelerEdge as IHasCurve).ProjectPoint(origin).Tangent;
            if (LegacyBehavior.IsLegacy(1.316))
            {
                // When LegacyBehavior.IsLegacy(1.316) is true, a perpendicular of the tangent is
                // used instead.
                dir = dir.ArbitraryPerpendicular;
            }
            return new Line(origin, dir);
        }
    }
}
