/*
 * Drives a draggable handle that slides along an edge curve of a fillet face (the track), drawing
 * an arrow along the track and previewing the fillet at the dragged point. Render first asks
 * FilletPuller for an arc rib at the drag location. Only when there is none, and the modeler is
 * not Parasolid, does it build a line across the face by projecting a segment onto the master face
 * surface, with a short straight fallback. The handle stores a proportion along the face and a
 * radius set by callers, offers percentage and length dimensions for typed input, and records
 * which of them has focus in its tracking ID. MoveLength turns an arc length from the track start
 * into a relative move along the arrow.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Numeric;
    class MoveFilletPointHandle: TrackTransformHandle
    {
        private readonly INominalFace filletNomFace;
        /// <summary>
        /// True for the handle of the far end of the track; only reported back through IsEnd.
        /// </summary>
        private readonly bool end;
        /// <summary>
        /// Fraction used by Render to sample the fillet surface at (proportion, 0.5) or (0.5,
        /// proportion); callers may overwrite it through Proportion.
        /// </summary>
        private double proportion;
        /// <summary>
        /// Only stored and returned by the Radius property.
        /// </summary>
        private double radius;

        /// <summary>
        /// A handle at <paramref name="location"/> on the track of the fillet face, at
        /// <paramref name="proportion"/> along it; <paramref name="end"/> for the handle of the far end.
        /// </summary>
        public MoveFilletPointHandle(IInteractionWindow window, INominalFace filletNomFace, ITrimmedCurve track, Point3D location, double proportion, bool end)
            : base(window, location)
        {
            this.filletNomFace = filletNomFace;
            this.proportion = proportion;
            this.end = end;
            // Track must be set here, since Direction and Render fall back to a default or stop
            // early when Track is null.
            this.SetTrack(track, true);
        }

        protected override bool UnlockOnControlKey
        {
            get
            {
                return false;
            }
        }
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Skips the base setter when the value is unchanged, so whatever the base setter
                // does happens only on a real change.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
            }
        }

        /// <summary>
        /// True while any of this handle's UI dimensions is taking key presses; null entries in the
        /// list are skipped.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                foreach (HandleUIDimension dimension in HandleUIDimensions)
                {
                    if (dimension != null && dimension.DimensionText.IsInKeyPress)
                        return true;
                }
                return false;
            }
        }

        // Make sure that the direction of the arrow is non-zero and points forward along a face
        private Direction GetDirectionAtPoint(Point3D location)
        {
            // Without a track or with a deleted face there is no tangent, so the Z axis is
            // returned as a non-zero default.
            if (Track == null || filletNomFace.IsDeleted)
                return Direction.DirZ;
            else
            {
                ICurveEvaluation eval = Track.ProjectPoint(location);
                Direction projection = eval.Tangent;
                // towardCenter points from the projected point to the track midpoint and is the
                // reference for orienting the tangent.
                Direction towardCenter = new Direction(eval.Point, Track.MidPoint);
                bool variableFillet = Fillet3DHelper.IsVariableFilletFace(filletNomFace);
                // For a constant fillet the tangent is flipped unless it matches the direction
                // toward the midpoint exactly (IsSameAs), while a variable fillet flips only when
                // the dot product is negative.
                if (!variableFillet && !projection.IsSameAs(towardCenter))
                    projection = -projection;
                // Orient variable fillets to point from the curve to the center of the face
                else if (variableFillet && Vector.Dot(projection, towardCenter) < 0)
                    projection = -projection;
                return projection;
            }
        }

        /// <summary>
        /// Snaps a point to the closest point on the track, or returns it unchanged when there is
        /// no track.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            if (Track != null)
                return Track.ProjectPoint(point).Point;
            else
                return point;
        }

        public override Direction Direction
        {
            get
            {
                return GetDirectionAtPoint(Location);
            }
        }
        /// <summary>
        /// Builds the arrow drawn for the handle, a segment centred on the handle's projected
        /// position along the oriented tangent; hitRadius is always null.
        /// </summary>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Matrix t = Matrix.Identity;
            // While selected, the pending drag transformation is applied so the arrow follows the
            // handle; otherwise the stored Location is used as is.
            if (this.IsHandleSelected)
                t = base.Transformation;
            Point3D screenOrigin = t * Location;
            // Reprojecting keeps the transformed point on the track, so the tangent is taken where
            // the arrow is drawn.
            screenOrigin = Track.ProjectPoint(screenOrigin).Point;
            Direction dir = GetDirectionAtPoint(screenOrigin);

            // The half-length is a third of the standard pull-tool line length, so the whole arrow
            // spans two thirds of it: a line length of 60 gives 20 on each side, 40 in all.
            double length = PullToolHelper.GetLineLength(render, pixelSize) * 2.0 / 3.0;
            length /= 2;
            hitRadius = null;

            // Only return a curve if there is a drawn direction; otherwise, show it as a sphere
            if (!(dir * length).IsLength(0))
            {
                ITrimmedCurve rib = new LineSegment(screenOrigin - dir * length, screenOrigin + dir * length);
                return rib;
            }
            return TrimmedCurve.Create(new PointGeometryCurve(screenOrigin));
        }

        public bool IsEnd
        {
            get
            {
                return end;
            }
        }

        public double Proportion
        {
            get
            {
                return proportion;
            }
            set
            {
                proportion = value;
            }
        }
        public double Radius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
            }
        }

        /// <summary>
        /// Returns false when nothing can be drawn: no track, a missing or deleted face, or no
        /// arrow; otherwise true, even when only part of the preview is drawn.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (IsDragging)
                render.DrawSnapManager();
            if (Track == null || filletNomFace == null || filletNomFace.IsDeleted)
                return false;

            Color color = ToolHelper.GetHandleColor(Color.Yellow, IsHandleSelected, highLight);
            color = Color.FromArgb(255, 184, 115, 51);
            if (IsHandleSelected || highLight)
                color = Color.Plum;

            // Update PixelSize based on Transformation
            double length = PullToolHelper.GetLineLength(render, pixelSize) * 2.0 / 3.0;
            pixelSize = render.GetPixelSize(Transformation * Location);
            double? hitRadius;
            ITrimmedCurve rib = GetLineChain(render, pixelSize, 1.0, out hitRadius);
            if (rib == null)
                return false;

            // When GetLineChain returned a point, start and end coincide, so dir is zero and the
            // zero cross-product check below returns before the across-face line is drawn.
            Direction dir = new Direction(rib.StartPoint, rib.EndPoint);
            Matrix t = Matrix.Identity;
            if (this.IsHandleSelected)
                t = base.Transformation;

            Point3D screenOrigin = t * Location;

            // Draw the arc that the fillet edge will follow
            ITrimmedCurve arc = FilletPuller.CreateFilletArcRib(filletNomFace, DragLocation);
            // An arc, when available, is the whole preview: the arc plus a sphere at the drag
            // location drawn with DepthBuffer.ObscuredOnly, with no across-face or edge line.
            if (arc != null)
            {
                Point3D[] arcPoints = arc.GetPolyline(GraphicsSceneContext.TessellationQuality);
                render.DrawLine(arcPoints, LineAppearance.ProjectedCurvePreview);
                render.DrawSphere(DragLocation, pixelSize * 5, color, DepthBuffer.ObscuredOnly, false, false, false);
                return true;
            }

            if (DefaultModeler.IsParasolid)
            {
                //parasolid over/under fillets are done via dealignment
                return true;
            }

            // The across-face line is projected onto the master face, so transform maps master
            // coordinates to the displayed occurrence and its inverse maps the other way.
            INominalFace nomFace = Occurrence.GetMaster<INominalFace>(filletNomFace);
            // Find face to CL line intersection points
            Matrix transform = TransformOcc.GetTransformFromMaster(filletNomFace.GetParent<IPart>());
            FilletFace filletFace;
            FilletFace.GetFilletFace(((IDesignFace)filletNomFace).ModelerFace, out filletFace);

            // Without fillet face data only the arc attempt above has been made, and nothing more
            // is drawn.
            if (filletFace == null)
                return true;

            ISurfaceEvaluation uvEval;
            // IsAlongU picks which surface parameter the proportion runs along; the other is held
            // at 0.5, so the normal is sampled on the face's centre line at the handle's
            // proportion.
            if (filletFace.IsAlongU)
                uvEval = (((IDesignFace)filletNomFace).ModelerFace).EvalProportion(proportion, 0.5);
            else
                uvEval = (((IDesignFace)filletNomFace).ModelerFace).EvalProportion(0.5, proportion);

            Direction normal = uvEval.Normal;
            // A zero normal at that sample falls back to the face's overall normal.
            if (normal.IsZero)
                normal = FaceGeometry.Normal((((IDesignFace)filletNomFace).ModelerFace));
            // The cross product of normal and arrow lies in the face's tangent plane at right
            // angles to the edge, so it runs across the fillet from one side to the other.
            Vector face2face = Vector.Cross(normal, dir);
            if (face2face.Direction.IsZero)
                return true;

            // Draw line across face to face
            bool faceIntersectionFound = false;
            IBoundedSpatialWithExtremePointsAndSpan b;
            if (!nomFace.TryGetBoundedGeometry(out b))
                return true;
            Box box = b.GetBoundingBox(Matrix.Identity);
            // Half the bounding box diagonal makes the segment long enough to cross the whole face
            // from the handle in both directions.
            double extent = box.Size.Magnitude / 2;
            Matrix inv = transform.Inverse;
            // The segment is centred on the handle and mapped into master space before it is
            // projected onto the master surface.
            ITrimmedCurve l = new LineSegment(inv * (screenOrigin - face2face.Direction * extent),
                                              inv * (screenOrigin + face2face.Direction * extent));

            // Each projected piece is tessellated, mapped back with transform and filtered against
            // the bounding box; a piece drawn must keep at least two points.
            foreach (ITrimmedCurve curve in (((IDesignFace)nomFace).ModelerFace).ProjectCurveToSurface(l, null))
            {
                Point3D[] gawk = curve.GetPolyline(GraphicsSceneContext.TessellationQuality);
                List<Point3D> pointCloud = new List<Point3D>();
                foreach (Point3D p in gawk)
                {
                    Point3D pp = transform * p;
                    if (box.Contains(p))
                        pointCloud.Add(pp);
                }
                if (pointCloud.Count > 1)
                {
                    render.DrawLine(pointCloud.ToArray(), LineAppearance.ProjectedCurvePreview);
                    faceIntersectionFound = true;
                }
            }

            // Draw fallback line if no intersection is found
            if (!faceIntersectionFound)
            {
                // The fallback runs two thirds of the standard line length to each side of the
                // handle, twice the arrow's half-length, so a line length of 60 gives 40 each way.
                Point3D[] points = new Point3D[2] { screenOrigin - face2face.Direction * length, screenOrigin + face2face.Direction * length };
                render.DrawLine(points, LineAppearance.ProjectedCurvePreview);
            }

            // Draw edge selection line
            Point3D[] pts = Track.GetPolyline(GraphicsSceneContext.TessellationQuality);
            render.DrawLine(pts, LineAppearance.ProjectedCurvePreview);

            // Draw sphere at drag location
            render.DrawSphere(DragLocation, pixelSize * 5, color, DepthBuffer.Normal, true, true, true);


            return true;
        }


        /// <summary>
        /// Given a specific arc length along the Track, set the location and percent values appropriately
        /// </summary>
        public void MoveLength(double length)
        {
            // currentLength is the arc length from the track start to the handle: for proportion
            // 0.25 on a track of length 40 it is 10, so a request of 15 gives a diff of 5.
            double currentLength = Track.Interval.GetProportion(Track.ProjectPoint(Location).Param) * Track.Length;
            double diff = length - currentLength;
            Direction movingDirection = new Direction(Location, Track.StartPoint);
            // The step is diff away from the start: along the handle's arrow when it points away
            // from the start, against it otherwise.
            if (movingDirection.IsOppositeTo(this.Direction))
                GoToRelativeValue(diff);
            else
                GoToRelativeValue(-diff);
        }

        /// <summary>
        /// Drag values are applied as moves relative to the current position, not as absolute
        /// positions.
        /// </summary>
        public override void GoToValueInDrag(double value)
        {
            GoToRelativeValue(value);
        }
        /// <summary>
        /// Does nothing for this handle, so setting a value does not move it.
        /// </summary>
        public override void SetLocationFromValue(double value)
        {
        }

        /// <summary>
        /// Replaces existing dimensions with a percentage dimension and, when one can be made, a
        /// length dimension; if no percentage dimension can be made, none is added, and focus goes
        /// to the percentage text when asked.
        /// </summary>
        public override void CreateParticularDimensions(bool focus)
        {
            RemoveParticularDimensions();

            HandleUIDimension perc = GetDimension(TrackHandleUIDimensionType.Percentage);
            if (perc == null)
                return;

            particularDimensions.Add(perc);
            HandleUIDimension len = GetDimension(TrackHandleUIDimensionType.Length);
            if (len != null)
                particularDimensions.Add(len);

            SetupDimension(perc);
            SetupDimension(len);

            if (focus)
                RootUIObject.SetFocus(perc.DimensionText);
        }

        /// <summary>
        /// Ruler dimensions are not offered for this handle; the override returns without creating
        /// one.
        /// </summary>
        public override void CreateRulerDimension(bool both, bool focus, Point3D? basePoint)
        {
            return;
        }
        /// <summary>
        /// Offset dimensions are likewise not created for this handle.
        /// </summary>
        public override void CreateOffsetDimension()
        {
            return;
        }

        /// <summary>
        /// Each call makes a new dimension object for this handle through
        /// TrackHandleUIDimension.Create.
        /// </summary>
        private HandleUIDimension GetDimension(TrackHandleUIDimensionType type)
        {
            return TrackHandleUIDimension.Create(this, type);
        }

        /// <summary>
        /// Same rule as for the arrow: the drag transformation is applied only while the handle is
        /// selected.
        /// </summary>
        public override Point3D GetTargetPointForRuller()
        {
            Matrix t = Matrix.Identity;
            if (this.IsHandleSelected)
                t = base.Transformation;
            return t * Location;
        }
        /// <summary>
        /// Without a track, or on a circular one, the base value is returned; otherwise the
        /// absolute drag value becomes its proportion of the track interval.
        /// </summary>
        public override double DragValue
        {
            get
            {
                // If someone tries to read the DragValue from a tracking ID that came from File->Export Diagnostics,
                // they should be getting a percentage like the dimension, not an absolute value from the line itself
                if (Track == null || Track.IsGeometry<ICircle>())
                    return base.DragValue;
                else
                    return Track.Interval.GetProportion(AbsoluteDragValue);
            }
        }
        /// <summary>
        /// Prefers the value in the first visible field of the percentage dimension; with no such
        /// dimension it measures the target point from the track start, and returns 0 without a
        /// track.
        /// </summary>
        public double DragPercent
        {
            get
            {
                foreach (HandleUIDimension dim in ParticularDimensions)
                {
                    if (dim.SpecialValueInfo != null && dim.SpecialValueInfo is PercentageValueInfo)
                    {
                        double? percent = dim.DimensionText.VisibleFields[0].Value as double?;
                        return percent.Value;
                    }
                }
                if (Track == null)
                    return 0;
                else
                    return PercentUIDimension.GetPercent(Track, Track.StartPoint, GetTargetPointForRuller(), false);
            }
        }
        public override void HandleUIDimensionSetValue(HandleUIDimension dimension, UIDimension.DimensionChangedEventArgs e)
        {
            base.HandleUIDimensionSetValue(dimension, e);
        }
        /// <summary>
        /// Refreshes the active dimension type on each read, so the ID reports which dimension has
        /// focus when it is fetched.
        /// </summary>
        public override IHandleIdentity TrackingId
        {
            get
            {
                FilletPointHandleID id = base.TrackingId as FilletPointHandleID;
                UpdateDimensionType(id);
                return id;
            }
        }
        /// <summary>
        /// Defaults to Percentage and switches to Length only when the first focused dimension is
        /// not a percentage one.
        /// </summary>
        private void UpdateDimensionType(FilletPointHandleID id)
        {
            if (id != null)
            {
                id.ActiveDimensionType = TrackHandleUIDimensionType.Percentage;
                foreach (HandleUIDimension dim in ParticularDimensions)
                {
                    if (dim.DimensionText != null && dim.DimensionText.HasFocus)
                    {
                        id.ActiveDimensionType = (dim.SpecialValueInfo is PercentageValueInfo) ? TrackHandleUIDimensionType.Percentage : TrackHandleUIDimensionType.Length;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Captures the current percentage and the type of the focused dimension into a new
        /// FilletPointHandleID; returns null when there is no handle name.
        /// </summary>
        protected override IHandleIdentity CreateTrackingId()
        {
            Type type = this.GetType();
            string name = NameForHandleId;
            if (type == null || name == null)
                return null;
            double proportion = DragPercent;
            TrackHandleUIDimensionType typeUse = TrackHandleUIDimensionType.Percentage;
            foreach (HandleUIDimension dim in ParticularDimensions)
            {
                if (dim.DimensionText != null && dim.DimensionText.HasFocus)
                {
                    typeUse = (dim.SpecialValueInfo is PercentageValueInfo) ? TrackHandleUIDimensionType.Percentage : TrackHandleUIDimensionType.Length;
                    break;
                }
            }
            return new FilletPointHandleID(type, name, this.IsJustDragged, proportion, typeUse);
        }

        /// <summary>
        /// After the base refresh, the stored proportion is replaced by the caller's value, which
        /// need not equal DragPercent.
        /// </summary>
        public void UpdateTrackingId(double givenProportion)
        {
            UpdateTrackingId();
            FilletPointHandleID id = trackingId as FilletPointHandleID;
            if (id != null)
                id.Proportion = givenProportion;
        }

        /// <summary>
        /// Fixed name passed into every tracking ID this handle creates.
        /// </summary>
        protected override string NameForHandleId
        {
            get
            {
                return "MoveFilletPointHandle";
            }
        }

    }
}
