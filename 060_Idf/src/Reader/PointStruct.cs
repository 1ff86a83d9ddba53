/*
 * Builds solid geometry from parsed IDF point records. Each PointStruct holds one record read by
 * NextPoint. ProcessOutlineCurve, ProcessCurve and ProcessPoints turn runs of records that share a
 * loop label into LoopEntity lines, arcs and circles, and ProcessHoles adds scaled circles for
 * holes. AddEntitiesToSketch groups the entities into sketch-curve loops by label, and
 * MakeTrimmedCurvesFromLoops transforms them and splits full circles into loops of their own.
 * CreateExtrudedBody then extrudes every loop between the bottom and top heights, keeps the first
 * extruded body as the board and subtracts the rest from it, so loop order decides which body
 * becomes the board.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace Idf.Reader
{
    /// <summary>
    /// One point record of an outline: its loop label, unscaled X and Y, and the included angle in
    /// degrees of the segment that ends at this point.
    /// </summary>
    public class PointStruct
    {
        private int m_iLoopLabel;
        private double m_dXCoord;
        private double m_dYCoord;
        private double m_dIncAngle;

        public PointStruct()
        {
            m_iLoopLabel = 0;
            m_dXCoord = 0.0;
            m_dYCoord = 0.0;
            m_dIncAngle = 0.0;
        }

        /// <summary>
        /// Reads the four fields in order: label, X, Y, angle. It returns false as soon as one
        /// token is null or empty and leaves the properties unchanged; only when all four are
        /// present are they converted and stored.
        /// </summary>
        public bool NextPoint(Section section)
        {
            string loopLabelToken = section.GetToken(FieldNames.LoopLabel);
            if (string.IsNullOrEmpty(loopLabelToken))
                return false;
            string xToken = section.GetToken(FieldNames.XCoord);

            if (string.IsNullOrEmpty(xToken))
                return false;
            string yToken = section.GetToken(FieldNames.YCoord);

            if (string.IsNullOrEmpty(yToken))
                return false;
            string angleToken = section.GetToken(FieldNames.RotationAngle);

            if (string.IsNullOrEmpty(angleToken))
                return false;
            LoopLabel = section.MakeInt(loopLabelToken);
            X = section.MakeDouble(xToken, FieldNames.XCoord);
            Y = section.MakeDouble(yToken, FieldNames.YCoord);
            IncAngle = section.MakeDouble(angleToken, FieldNames.RotationAngle);
            return true;
        }

        public int LoopLabel
        {
            get
            {
                return m_iLoopLabel;
            }
            set
            {
                m_iLoopLabel = value;
            }
        }

        public double X
        {
            get
            {
                return m_dXCoord;
            }
            set
            {
                m_dXCoord = value;
            }
        }

        public double Y
        {
            get
            {
                return m_dYCoord;
            }
            set
            {
                m_dYCoord = value;
            }
        }

        public double IncAngle
        {
            get
            {
                return m_dIncAngle;
            }
            set
            {
                m_dIncAngle = value;
            }
        }

        /// <summary>
        /// Converts each component's outline points into loop entities, scaled by that component's
        /// scale at offset zero and with no position shift. A null list does nothing; every
        /// component needs a Shape and an Extrusion, because both are dereferenced.
        /// </summary>
        public static void ConvertPointsToEntities(IList<IdfComponent> componentsList)
        {
            if (componentsList == null)
                return;
            Direction Axis = new Direction(0, 0, 1);
            double accuracy = 0.04; // relative radius tolerance for treating an outline as a circle
            int count = 0;
            for (int i = 0; i < componentsList.Count; i++)
            {
                var comp = componentsList[i];
                var OutlineVar = comp.Shape.Extrusion.Outline;

                if (OutlineVar != null)
                {
                    ProcessOutlineCurve(comp.Scale, 0, Point3D.Origin, OutlineVar);

                    if (OutlineVar.LoopEntityList.Count > 40000000) // replaces near-circular outlines with circles
                    {
                        // The circle test treats the first two entities as lines. The
                        // perpendicular of each through its chord midpoint passes through the
                        // center of a circle holding their end points, so the intersection of a0
                        // and a1 is the candidate center.
                        ILine l0 = OutlineVar.LoopEntityList[0].Curve as ILine;
                        ILine l1 = OutlineVar.LoopEntityList[1].Curve as ILine;
                        Direction d0 = Direction.Cross(l0.Direction, Axis);
                        Direction d1 = Direction.Cross(l1.Direction, Axis);
                        Point3D midPoint0 = Point3D.GetMidPoint(OutlineVar.LoopEntityList[0].Curve.EndPoint,
                            OutlineVar.LoopEntityList[0].Curve.StartPoint);
                        Point3D midPoint1 = Point3D.GetMidPoint(OutlineVar.LoopEntityList[1].Curve.EndPoint,
                            OutlineVar.LoopEntityList[1].Curve.StartPoint);
                        ILine a0 = new Line(midPoint0, d0);
                        ILine a1 = new Line(midPoint1, d1);
                        var intersect = Point3D.Origin;

                        if (CurvesHelper.TryIntersectLines(a0, a1, out intersect) == LineIntersection.OK)
                        {
                            var radOut = (OutlineVar.LoopEntityList[0].Curve.StartPoint - intersect).Magnitude; // first circle point
                            var radMid = (OutlineVar.LoopEntityList[1].Curve.EndPoint - intersect).Magnitude;  // first midpoint
                            double radAvg = (radOut + radMid) / 2; // average
                            bool circleKeeper = true;
                            for (int j = 2; j < OutlineVar.LoopEntityList.Count && circleKeeper != false; j++)
                            { // beginning from third circle point checks whether the radii are within 4% of each other
                                double secondRad = (OutlineVar.LoopEntityList[j].Curve.EndPoint - intersect).Magnitude;
                                // With radAvg 10, a point at radius 10.3 deviates by 0.03 and
                                // passes; one at 10.5 deviates by 0.05, rejects the circle and
                                // ends the loop.
                                if (Math.Abs(radAvg - secondRad) / radAvg > accuracy)
                                    circleKeeper = false;
                            }
                            if (circleKeeper)
                            {
                                count++;
                                // The whole outline is replaced by a single circle of the average
                                // radius in loop 0.
                                OutlineVar.LoopEntityList = new List<LoopEntity>();
                                Circle circleEntity = new Circle(intersect, Axis, radAvg);
                                OutlineVar.LoopEntityList.Add(new LoopEntity(0, TrimmedCurve.Create(circleEntity)));
                            }

                        }
                    }

                }
            }
        }

        public static ISolidBody CreateExtrudedBody(Matrix trans, double scale, ISketch theSketch, IPlane plane,
            IList<ICollection<ISketchCurve>> loopList, Extrusion extrusion)
        {
            if (loopList == null)
                return null;

            // Heights lie on Z and are multiplied by scale; for example, bottom 0, top 1.6 and
            // scale 25.4 give a path from Z 0 to Z 40.64.
            Point3D bottomEnd = new Point3D(0, 0, extrusion.BottomHeight * scale);
            // Equal top and bottom heights would give a zero-length extrusion path, so the top is
            // placed 0.0001 above the bottom instead. Unlike the bottom height, that offset is not
            // multiplied by scale.
            double top_height = extrusion.TopHeight - extrusion.BottomHeight == 0 ? extrusion.BottomHeight * scale + 0.0001 : extrusion.TopHeight * scale;
            Point3D topEnd = new Point3D(0, 0, top_height);
            // The sheet plane sits at the bottom height with the given plane's X and Y directions,
            // so every loop is extruded from there up to topEnd.
            IPlane localPlane = new Plane(bottomEnd, plane.DirX, plane.DirY);
            IList<ICollection<ITrimmedCurve>> trimmedCurveLoops = MakeTrimmedCurvesFromLoops(trans, loopList);
            ISolidBody solidBody = null;
            IList<ISolidBody> solidBodies = new List<ISolidBody>();
            try
            {
                // The first loop that extrudes becomes the board and every later one goes into
                // solidBodies as a tool; the finally block hands the remaining list to
                // Disposable.DisposeIfPossible even when a step throws.
                solidBody = MakeSolidsFromTrimmedCurveLoops(true, bottomEnd, topEnd, localPlane, trimmedCurveLoops, solidBodies);
                if (solidBody != null)
                    solidBody = SubtractToolFromBody(solidBody, solidBodies);
            }
            finally
            {
                Disposable.DisposeIfPossible(solidBodies);
            }
            return solidBody;
        }

        /// <summary>
        /// Merges all tool bodies into the first one and subtracts that union from sweptSheet by
        /// calling Boolean on it, then returns that same sweptSheet. The first tool is removed from
        /// the caller's list. With no tools, or if merging fails, sweptSheet is returned without
        /// any subtraction.
        /// </summary>
        public static ISolidBody SubtractToolFromBody(ISolidBody sweptSheet, IList<ISolidBody> solidBodies)
        {
            if (sweptSheet == null)
                return null;
            if (solidBodies == null || CollectionHelper.IsEmpty(solidBodies))
                return sweptSheet;

            var toolBody = solidBodies[0];
            solidBodies.RemoveAt(0);
            if (!toolBody.CombineDisjoint(solidBodies, true, null))
                return sweptSheet; // failure

            BooleanOperation operation = BooleanOperation.Subtract;
            BooleanOptions options = new BooleanOptions();
            // AllowDisjoint follows what NominalBody gives for a subtraction, because the merged
            // tool may consist of several separate pieces.
            options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
            sweptSheet.Boolean(toolBody, operation, options, null, null);
            return sweptSheet;
        }

        /// <summary>
        /// Extrudes each loop as a planar sheet along the single segment from bottomEnd to topEnd.
        /// With makeBoard, the first successful body is returned as the board and the rest are
        /// appended to solidBodies; without it, every body is appended and null is returned. Loops
        /// whose sheet or extrusion fails are skipped, so the board comes from the first loop that
        /// succeeds.
        /// </summary>
        public static ISolidBody MakeSolidsFromTrimmedCurveLoops(bool makeBoard, Point3D bottomEnd, Point3D topEnd, IPlane localPlane,
            IList<ICollection<ITrimmedCurve>> loops, IList<ISolidBody> solidBodies)
        {
            IModel model = DefaultModeler.Modeler.CreateModel();
            ISolidBody board = null;
            ITrimmedCurve lineSegment = new LineSegment(bottomEnd, topEnd);
            var curveCollection = CollectionHelper.Create(new ITrimmedCurve[] { lineSegment });
            for (int j = 0; j < loops.Count; j++)
            {
                // The sheet is disposed after each iteration; only the extruded body is kept.
                using (ISolidBody sheet = model.CreateTrimmedSheet(localPlane, loops[j], Accuracy.LengthAccuracy))
                {
                    if (sheet != null)
                    {
                        ISolidBody extrudedBody = model.ExtrudeSketch(curveCollection, sheet, null, true, 1E-08, true, null);
                        if (extrudedBody != null)
                        {
                            if (makeBoard && board == null)
                                board = extrudedBody;
                            else
                                solidBodies.Add(extrudedBody);
                        }
                    }
                }
            }
            return board;
        }

        /// <summary>
        /// Applies trans to every sketch curve and rebuilds the loop list. A curve with circle
        /// geometry that is not an Arc counts as a full circle and becomes a loop of its own, added
        /// before the rest of its loop. For example, a loop holding just one circle yields one
        /// single-circle loop and no empty loop, because empty groups are dropped. If the first
        /// loop contains a full circle, that circle becomes the first loop and therefore the board.
        /// </summary>
        public static IList<ICollection<ITrimmedCurve>> MakeTrimmedCurvesFromLoops(Matrix trans, IList<ICollection<ISketchCurve>> loopList)
        {
            IList<ICollection<ITrimmedCurve>> trimmedCurveLoops = new List<ICollection<ITrimmedCurve>>();
            for (int i = 0; i < loopList.Count; i++)
            {
                ICollection<ITrimmedCurve> loops = new List<ITrimmedCurve>();
                foreach (ISketchCurve sketchCurve in loopList[i])
                {
                    ITrimmedCurve trimmedCurve = TrimmedCurve.Create(sketchCurve.TrimmedCurve, trans);
                    Arc arc = trimmedCurve as Arc;
                    ICircle circle = trimmedCurve.GetGeometry<ICircle>();
                    if (arc == null && circle != null)
                    {
                        ICollection<ITrimmedCurve> circles = new List<ITrimmedCurve>();
                        circles.Add(trimmedCurve);
                        trimmedCurveLoops.Add(circles);
                        continue;
                    }
                    loops.Add(trimmedCurve);
                }
                if (loops.Count > 0)
                    trimmedCurveLoops.Add(loops);
            }
            return trimmedCurveLoops;
        }

        /// <summary>
        /// Turns entities into sketch curves and appends them to loopList in groups. A new group
        /// starts whenever the Loop value differs from the previous entity's, so only consecutive
        /// entities with equal labels share a group. Lines are drawn blue, arcs without circle
        /// geometry green, and anything with circle geometry olive.
        /// </summary>
        public static void AddEntitiesToSketch(ISketch theSketch, ILayer theLayer, IList<LoopEntity> entityList, IList<ICollection<ISketchCurve>> loopList)
        {
            if (entityList == null)
                return;

            bool debugMode = false;
            // Starting at -1 makes the first entity open a group, and the still-empty list is not
            // added.
            int loopNum = -1;
            List<ISketchCurve> loop = new List<ISketchCurve>();
            for (int i = 0; i < entityList.Count; i++)
            {
                ISketchCurve sketchCurve = null;

                if (entityList[i].Loop != loopNum)
                {
                    loopNum = entityList[i].Loop;
                    if (loop.Count != 0)
                    {
                        loopList.Add(loop);
                        loop = new List<ISketchCurve>();
                    }
                }
                ITrimmedCurve trimmedCurve = entityList[i].Curve;
                LineSegment lineSegment = trimmedCurve as LineSegment;
                Arc arc = trimmedCurve as Arc;
                ICircle circle = trimmedCurve.GetGeometry<ICircle>();
                if (lineSegment != null)
                {
                    sketchCurve = SketchCurve.CreateComplete(
                    new SketchCurveCreationInfo(theSketch, theLayer, System.Drawing.Color.Blue), trimmedCurve);
                }
                else if (arc != null && circle == null)
                {
                    if (debugMode)
                    {
                        //debug purpose 
                        ITrimmedCurve trimmedCurveBetween = new LineSegment(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                        ISketchCurve sketchCurveBetween = SketchCurve.CreateComplete(
                            new SketchCurveCreationInfo(theSketch, theLayer, System.Drawing.Color.Red), trimmedCurveBetween);
                    }
                    sketchCurve = SketchCurve.CreateComplete(
                        new SketchCurveCreationInfo(theSketch, theLayer, System.Drawing.Color.Green), trimmedCurve);
                }
                else if (circle != null)
                {
                    sketchCurve = SketchCurve.CreateComplete(
                        new SketchCurveCreationInfo(theSketch, theLayer, System.Drawing.Color.Olive), trimmedCurve);
                }
                loop.Add(sketchCurve);
            }
            // Adds the last group, which the label-change check never reaches.
            if (loop.Count != 0)
                loopList.Add(loop);
        }

        /// <summary>
        /// Gives each usable hole a scaled circle entity and the next loop number, and returns the
        /// number after the last one used. A ReferenceID other than -1 replaces the hole's own
        /// circle with the referenced entity. A hole is skipped when no Idf_Circle results or its
        /// radius is zero or negative; for example, loopNum 1 with three holes, the second skipped,
        /// assigns 1 and 2 and returns 3.
        /// </summary>
        public static int ProcessHoles(double scale, IList<Hole> holes, Point3D position, IdfReader reader, int loopNum)
        {
            Direction Axis = new Direction(0, 0, 1);
            foreach (Hole holeStruct in holes)
            {
                Idf_Circle circle = holeStruct.Outline.Circle;
                if (holeStruct.Outline.ReferenceID != -1)
                {
                    Idf_BaseEntity entity = reader.FindRefEntity(holeStruct.Outline.ReferenceID);
                    circle = entity as Idf_Circle;
                }
                if (circle == null || circle.Radius <= 0)
                    continue;
                // The center is the hole location shifted by position and then scaled, at Z 0, and
                // the radius is scaled the same way.
                Circle circleEntity = new Circle(
                        new Point3D((holeStruct.XYLoc[0] + position.X) * scale,
                            (holeStruct.XYLoc[1] + position.Y) * scale, 0.0),
                        Axis, circle.Radius * scale);
                holeStruct.LoopEntity = new LoopEntity(loopNum++, TrimmedCurve.Create(circleEntity));
            }
            return loopNum;
        }

        /// <summary>
        /// Only a Polyline is converted; otherwise LoopEntityList is left as it was. The points are
        /// not shifted by any position.
        /// </summary>
        public static void ProcessCurve(double scale, double offset, Curve curve, double epsilon)
        {
            if (curve.Polyline != null)
                curve.LoopEntityList = ProcessPoints(scale, offset, Point3D.Origin, curve.Polyline.PointStructList, epsilon);
        }

        /// <summary>
        /// A Polygon takes precedence over a PolycurveArea, and with neither present LoopEntityList
        /// is not touched. Points closer together than Accuracy.FitTolerance are merged.
        /// </summary>
        public static void ProcessOutlineCurve(double scale, double offset, Point3D position, Outline outline)
        {
            double epsilon = Accuracy.FitTolerance;

            if (outline == null)
                return;
            if (outline.Polygon != null)
                outline.LoopEntityList = ProcessPoints(scale, offset, position, outline.Polygon.PointStructList, epsilon);
            else if (outline.PolycurveArea != null)
                outline.LoopEntityList = ProcessPoints(scale, offset, position, outline.PolycurveArea.PointStructList, epsilon);
        }

        /// <summary>
        /// Walks the list in runs of consecutive points with the same loop label. The first point
        /// of a run is the start, and each later point ends one entity built from that end point's
        /// IncAngle: 0 gives a line, 360 a full circle, anything else an arc. A run of one point
        /// yields nothing, and no closing segment back to the first point is added. Each point maps
        /// to ((X + position.X) * scale, (Y + position.Y) * scale, offset * scale).
        /// </summary>
        public static IList<LoopEntity> ProcessPoints(double scale, double offset, Point3D position, IList<PointStruct> pointStructList, double epsilon)
        {
            IList<LoopEntity> entityList = new List<LoopEntity>();

            int iii = 0;
            Direction outDir = new Direction(0, 0, 1);

            while (iii < pointStructList.Count)
            {
                int iCurrentLabel = pointStructList[iii].LoopLabel;
                Point3D ptStart = new Point3D((pointStructList[iii].X + position.X) * scale,
                    (pointStructList[iii].Y + position.Y) * scale, offset * scale);
                while (++iii < pointStructList.Count)
                {
                    if (pointStructList[iii].LoopLabel != iCurrentLabel)
                        break;

                    Point3D ptEnd = new Point3D((pointStructList[iii].X + position.X) * scale,
                        (pointStructList[iii].Y + position.Y) * scale, offset * scale);

                    // A point within epsilon of the start is skipped without moving ptStart, so
                    // the next entity still begins at the last accepted point.
                    if ((ptEnd - ptStart).Magnitude > epsilon)
                    {
                        if (pointStructList[iii].IncAngle == 0)
                        {
                            LineSegment lineSegment = new LineSegment(ptStart, ptEnd);
                            entityList.Add(new LoopEntity(iCurrentLabel, lineSegment));
                        }
                        else if (pointStructList[iii].IncAngle == 360)
                        {
                            // For 360 the start point is the center and the end point lies on the
                            // circle.
                            double insideRadius = (ptEnd - ptStart).Magnitude;
                            Circle circleEntity = new Circle(ptStart, outDir, insideRadius);
                            entityList.Add(new LoopEntity(iCurrentLabel, TrimmedCurve.Create(circleEntity)));
                        }
                        else
                        {
                            Point3D pitMid = Point3D.GetMidPoint(ptEnd, ptStart);
                            Direction dirn = new Direction(ptEnd - ptStart);
                            // dValue is the distance from the chord midpoint to the center: half
                            // the chord divided by the tangent of half the angle. For start (0,0),
                            // end (10,0) and angle 90, dValue is 5/tan 45° = 5 and dirMod is
                            // (0,-1,0), so the center is (5,5) and the radius 7.07. A negative
                            // angle makes dValue negative and puts the center on the other side of
                            // the chord.
                            double dValue = (Point3D.GetDistanceOfTwoPoints(ptEnd, ptStart) / 2) /
                                Math.Tan(pointStructList[iii].IncAngle * Math.PI / 180 / 2);
                            Direction dirMod = Direction.Cross(dirn, outDir);
                            Point3D centPos = Point3D.Origin;
                            // At ±180 the arc is a half circle whose center is the chord midpoint,
                            // so dValue is not used.
                            if ((pointStructList[iii].IncAngle == 180) || (pointStructList[iii].IncAngle == -180))
                            {
                                centPos = pitMid;
                            }
                            else
                            {
                                centPos = pitMid - dirMod * dValue;
                            }
                            // Only a negative angle sweeps clockwise.
                            bool clockwise = pointStructList[iii].IncAngle < 0 ? true : false;
                            ITrimmedCurve arc = ArcFactory.CreateSweepArc(centPos, ptStart, ptEnd, clockwise, outDir);
                            entityList.Add(new LoopEntity(iCurrentLabel, arc));
                        }
                        // Advancing the start only after an entity is built chains the entities
                        // end to start.
                        ptStart = ptEnd;
                    }
                }
            }
            return entityList;
        }
    }
}
