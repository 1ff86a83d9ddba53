using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Tools.Manufacturing_Tools
{
    class TurnProfileToolHelper
    {
        public static bool GetSpunProfileForSelectedFaces(INominalBody nomBody,
            OblaLio.Geometry.IPlane passedInPlane,
            ICollection<INominalFace> selectedFaces,
            out ICollection<ITrimmedCurve> intersectionCurves)
        {
            // The out value stays null whenever the method returns false before the symmetry step.
            intersectionCurves = null;
            if (nomBody == null || passedInPlane == null || selectedFaces == null)
                return false;
            ISolidBody completedProfileMasterSheet = null;
            int loopCount = 0;

            // Works on a copy so that imprinting and booleans never change the document body; the
            // using block disposes the copy.
            using (ISolidBody body = nomBody.Form.Body.Copy())
            {
                //Get an empty model
                IModel model = DefaultModeler.Modeler.CreateModel();

                //List to contain the trimmed curves that touch the surface projection of the face.
                ICollection<ITrimmedCurve> connectedTrimmedCurves = new List<ITrimmedCurve>();

                //Start by creating the 2D projection of the body
                using (ISolidBody projectedSheet = model.CreateSheet(passedInPlane))
                {
                    //Get all the faces of the body and imprint them on the surface.
                    foreach (IImprintFaceResult imprintedFaceResultImprint in body.ImprintFaces(body.Faces, projectedSheet, null, null))
                    {
                        //Copy the trimmed curve so that it isn't tied to a body.
                        ITrimmedCurve tc = TrimmedCurve.Copy(imprintedFaceResultImprint.ImprintedEdge);
                        //Add it to the list.
                        connectedTrimmedCurves.Add(tc);
                    }

                    //Create a sheet from the list of trimmed curves
                    if (ConnectedCurvesToSolidBody(connectedTrimmedCurves, model, passedInPlane, out completedProfileMasterSheet, ref loopCount) == false)
                        return false;
                }

                //Find and process the cut profiles
                Line centerLine = new Line(passedInPlane.Origin, passedInPlane.DirX);

                foreach (INominalFace nomFaceProcess in selectedFaces)
                {
                    foreach (IEdge edgeProcess in ((IDesignFace)nomFaceProcess).ModelerFace.Edges)
                    {
                        // The tessellation quality sets how many polyline points there are, and so
                        // how many slice planes are cut for each edge.
                        Point3D[] lv = TrimmedCurve.Copy(edgeProcess).GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);

                        //Create a list to hold the planes, each one represents a slice of the cut.
                        ICollection<Plane> listEdgePlanes = new List<Plane>();

                        //Find all the points on the arc/edge, given a point on the arc find the line that connects that point to the axis
                        //From the line find the normal plane at the intersections, and create another plane that is that normal plane, 
                        //rotated around the z axis so that it where it touches the edge.
                        foreach (Point3D point3d in lv)
                        {
                            LineSegment segmentOne = new LineSegment(centerLine.ProjectPoint(point3d).Point, point3d);

                            // The plane holds the axis and the radial line through the polyline
                            // point. Points at the same angle around the axis give equal planes,
                            // and AddUnique keeps only one of them.
                            Plane plane = new Plane(passedInPlane.Origin, centerLine.Direction, segmentOne.Direction);
                            CollectionHelper.AddUnique(listEdgePlanes, plane);
                        }

                        //Create a list of trimmed curves to hold the intersections
                        ICollection<ITrimmedCurve> lineSegTCurves = new List<ITrimmedCurve>();
                        foreach (Plane currPlane in listEdgePlanes)
                        {
                            // Maps the reference plane onto the slice plane; its inverse is
                            // applied later to put the slice sheet back.
                            Matrix imprintedPlaneToWorldCoordMatrix =
                                Matrix.CreateTransformFromPlaneToPlane(passedInPlane, currPlane);

                            IPlane imprintPointPlaneToUse = passedInPlane.CreateTransformedCopy(imprintedPlaneToWorldCoordMatrix);
                            lineSegTCurves.Clear();

                            //Create a projection plane of the face and the light ray.
                            using (new Transaction())
                            {
                                using (ISolidBody tempBody = model.CreateSheet(imprintPointPlaneToUse))
                                {
                                    //Imprint onto on the sheet that is flat, call the method to convert the main sheet to a solid like shaped again
                                    foreach (IImprintFaceResult r in body.ImprintFaces(body.Faces, tempBody))
                                    {
                                        // Copies are needed because each curve must outlive
                                        // tempBody, which is disposed when the using block ends.
                                        lineSegTCurves.Add(TrimmedCurve.Copy(r.ImprintedEdge));
                                    }
                                }
                            }

                            //Check if the current plane contains the cutting arc
                            if (currPlane.ContainsCurve(edgeProcess) == true)
                            {
                                //Add the cutting curve
                                lineSegTCurves.Add(edgeProcess);
                            }

                            //Use the sheet has the basis to create a new flat sheet that is the same shape.
                            ISolidBody tempSheet;
                            // An empty or open set of curves can fail to form a sheet; that slice
                            // is skipped and the rest are still cut.
                            if (ConnectedCurvesToSolidBody(lineSegTCurves, model, currPlane, out tempSheet, ref loopCount) == false)
                            {
                                //Log failure to do operation and continue
                                loopCount += 1;
                                Debug.WriteLine("Failed to create a sheet from the imported trimmedCurves.");

                                //continue cutting other sections
                                continue;
                            }

                            //Transform by the inverse matrix to get it back in place
                            tempSheet.Transform(imprintedPlaneToWorldCoordMatrix.Inverse);

                            //Use the unite operation during CREATE mode to seamlessly build up 
                            BooleanOperation boolOfOp = BooleanOperation.Union;
                            // AllowDisjoint keeps slices that do not touch the profile built so
                            // far, instead of rejecting the union.
                            BooleanOptions bop = new BooleanOptions { DebugOperation = false, AllowDisjoint = true };

                            // The union grows the master sheet one slice at a time, so
                            // completedProfileMasterSheet must have been built before the loop.
                            completedProfileMasterSheet.Boolean(tempSheet, boolOfOp, bop);
                            loopCount += 1;

                            //clean up created body
                            if (!tempSheet.IsDeleted)
                            {
                                tempSheet.Dispose();
                            }
                        }
                    }
                }

                //Symmetrically combine the main sheet, to reflect the operations in the true sense
                if (CreateSymmetry(passedInPlane, completedProfileMasterSheet, out intersectionCurves) == false)
                {
                    if (!completedProfileMasterSheet.IsDeleted)
                        completedProfileMasterSheet.Dispose();
                    return false;
                }
            }

            //dispose body
            if (completedProfileMasterSheet != null && !completedProfileMasterSheet.IsDeleted)
            {
                // The master sheet is owned here and disposed before returning.
                completedProfileMasterSheet.Dispose();
            }
            return true;
        }

        public static bool FindCutsOnCylindricalProfileFaces(IFace profileFace, IFace seedFace,
            out ICollection<IFace> connectedFaces,
            ICollection<IEdge> boundingEdges)
        {
            // A null boundingEdges is treated as no bounding edges, so only profileFace stops the
            // fill.
            boundingEdges = boundingEdges ?? EmptyCollection<IEdge>.Default;
            connectedFaces = new Set<IFace>();
            connectedFaces.Add(seedFace);

            Queue<IFace> queue = new Queue<IFace>();
            queue.Enqueue(seedFace);

            while (queue.Count > 0)
            {
                IFace crossingFace = queue.Dequeue();
                foreach (IEdge edge in crossingFace.Edges)
                {
                    IFace adjacentFace = crossingFace.GetAdjacentFace(edge);
                    // profileFace is never entered, and edges in boundingEdges are never crossed;
                    // this keeps the fill on one side of the cut.
                    if (adjacentFace != null && adjacentFace != profileFace &&
                        !connectedFaces.Contains(adjacentFace) && !boundingEdges.Contains(edge))
                    {
                        connectedFaces.Add(adjacentFace);
                        queue.Enqueue(adjacentFace);
                    }
                }
            }

            // Success means the fill stopped before reaching every face of the body. A fill that
            // reaches all faces, or a body with only the seed face, returns an empty collection
            // and false.
            if (connectedFaces.Count > 0 && connectedFaces.Count < seedFace.Body.Faces.Count)
            {
                return true;
            }

            connectedFaces = EmptyCollection<IFace>.Default;
            return false;
        }

        private static bool CreateSymmetry(OblaLio.Geometry.IPlane passedInPlane, ISolidBody masterSheet, out ICollection<ITrimmedCurve> masterCurves)
        {
            masterCurves = EmptyCollection<ITrimmedCurve>.Default;
            //create a body that is subtracted from the original body 
            //that contains the body that is the mirror of the main body about the axis
            ISolidBody flippedSymSheet = masterSheet.Copy();
            //Get a copy of the 2D sheet that represents the profile and turn it 180 degrees around the axis and mirror it resulting in symmetry.
            Matrix mirrorMatrix = Matrix.CreateRotationAboutAxis(new Line(passedInPlane.Origin, passedInPlane.DirX), Math.PI);
            // A half-turn about the axis is its own inverse, so applying the inverse gives the
            // same mirrored copy.
            flippedSymSheet.Transform(mirrorMatrix.Inverse);

            // Both sheets are thickened by 0.0001 into thin solids before they are checked and
            // united.
            if (masterSheet.Thicken(0.0001, true) == false)
            {
                flippedSymSheet.Dispose();
                return false;
            }
            if (flippedSymSheet.Thicken(0.0001, true) == false)
            {
                flippedSymSheet.Dispose();
                return false;
            }

            var checkMessages = new List<CheckMessage>();
            bool checkMisclassifications = false;
            // The copy's check result is not tested; only the master sheet's check can cause a
            // failure here.
            flippedSymSheet.Check(ModelerCheckLevel.BodyCheck_TopologyOnly, checkMisclassifications, checkMessages);
            if (masterSheet.Check(ModelerCheckLevel.BodyCheck_TopologyOnly, checkMisclassifications, checkMessages) == false)
            {
                flippedSymSheet.Dispose();
                return false;
            }

            BooleanOperation boolOfOp1 = BooleanOperation.Union;
            BooleanOptions bop1 = new BooleanOptions { DebugOperation = false, AllowDisjoint = true };
            // The union joins the profile with its copy rotated about the axis. AllowDisjoint
            // keeps the halves even if they do not touch.
            masterSheet.Boolean(flippedSymSheet, boolOfOp1, bop1);

            //clean up created body
            if (!flippedSymSheet.IsDeleted)
            {
                flippedSymSheet.Dispose();
            }

            using (ISolidBody flatSheetTemp = DefaultModeler.Modeler.CreateModel().CreateSheet(passedInPlane))
            {
            }
            return true;
        }


        /// <summary>
        /// Connects curves into a sheet body imprinted on the passed in plane
        /// </summary>
        public static bool ConnectedCurvesToSolidBody(ICollection<ITrimmedCurve> connectedTrimmedCurves,
            IModel model, OblaLio.Geometry.IPlane imprintPlane, out ISolidBody sheetTemp, ref int loopCount)
        {
            //Get one loop at a time. 
            ICollection<ITrimmedCurve> tcFullLoop = new List<ITrimmedCurve>();

            // All chains are merged into one list, so several closed loops become a single trimmed
            // sheet with holes or separate regions.
            foreach (CurveChain pathChain in CurveChain.Create(connectedTrimmedCurves, Accuracy.LengthAccuracy))
            {
                foreach (ITrimmedCurve tcTmp in pathChain.Segments)
                {
                    tcFullLoop.Add(tcTmp);
                }
            }

            //From the list of trimmed closed curves create a sheet
            sheetTemp = model.CreateTrimmedSheet(imprintPlane, tcFullLoop, Accuracy.LengthAccuracy);
            // loopCount counts only the sheets that were created successfully; on failure,
            // sheetTemp is null.
            if (sheetTemp != null)
            {
                loopCount += 1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits compound curves into the lumps that are above and below the axis, and creates sheets from the list of
        /// curves
        /// </summary>
        public static bool SplitCompoundCurvesIntoLumpsAboveAndBelowAxis(ILine axis,
            OblaLio.Geometry.IPlane imprintPlane,
            ICollection<CompositeCurve> compCurves,
            out ICollection<ISolidBody> sheetsA, out ICollection<ISolidBody> sheetsB)
        {
            ICollection<CompositeCurve> kLumpCompCurves = new List<CompositeCurve>();
            ICollection<CompositeCurve> wLumpCompCurves = new List<CompositeCurve>();
            ISolidBody outsideSheet = null;
            ISolidBody insideSheet = null;

            sheetsA = new List<ISolidBody>();
            sheetsB = new List<ISolidBody>();

            Direction AxisPlaneNormal = (imprintPlane.DirY);
            Plane SplitPlane = new Plane(axis.Origin, AxisPlaneNormal);

            foreach (CompositeCurve cc in compCurves)
            {
                if (cc.IsClosed)
                {
                    foreach (ITrimmedCurve wLump in cc.TrimmedCurves)
                    {
                        Point3D[] PolyLine = wLump.GetPolyline((PolylineAccuracy)TessellationInfo.DefaultTessellationQuality);

                        // One polyline point below the split plane puts the curve's composite in
                        // the below list. Each trimmed curve is judged separately, so a composite
                        // with curves on both sides is added to both lists.
                        bool wLumpIsAbove = true;
                        foreach (Point3D point in PolyLine)
                        {
                            if (!PointAbovePlane(point, SplitPlane))
                            {
                                wLumpIsAbove = false;
                            }
                        }

                        if (wLumpIsAbove)
                        {
                            CollectionHelper.AddUnique(kLumpCompCurves, cc);
                        }
                        else
                        {
                            CollectionHelper.AddUnique(wLumpCompCurves, cc);
                        }
                    }
                }
            }

            foreach (CompositeCurve kLump in kLumpCompCurves)
            {
                IList<ICollection<ITrimmedCurve>> lumps = ListHelper.Create<ICollection<ITrimmedCurve>>((kLump.TrimmedCurves));
                outsideSheet = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(imprintPlane, Accuracy.LengthAccuracy, lumps, true);

                // Thickening by 0.001 turns the flat sheet into a thin solid for later solid
                // operations. On failure the method returns, and sheets already added stay in the
                // outputs.
                if (outsideSheet.Thicken(0.001, ignoreMerges: true) == false)
                {
                    return false;
                }
                outsideSheet.CombineDisjoint(CollectionHelper.Create(outsideSheet));
                sheetsA.Add(outsideSheet);
            }

            foreach (CompositeCurve wLump in wLumpCompCurves)
            {
                IList<ICollection<ITrimmedCurve>> lumps = ListHelper.Create<ICollection<ITrimmedCurve>>((wLump.TrimmedCurves));
                insideSheet = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(imprintPlane, Accuracy.LengthAccuracy, lumps, true);

                if (insideSheet.Thicken(0.001, ignoreMerges: true) == false)
                {
                    return false;
                }
                insideSheet.CombineDisjoint(CollectionHelper.Create(insideSheet));
                sheetsB.Add(insideSheet);
            }

            // Succeeds only if at least one closed composite ended up on each side of the axis.
            if (outsideSheet == null || insideSheet == null)
                return false;
            return true;
        }


        /// <summary>
        /// Send an axis, a plane, and the intersection curves, the method splits the curves onto the planes that it intersects
        /// then finds the furthest intersection from the axis and calculates it's point
        /// </summary>
        public static bool SplitCurvesToOneSideOfAxis(ILine axis,
            OblaLio.Geometry.IPlane imprintPlane,
            ICollection<ITrimmedCurve> intersectionCurves,
            out ICollection<ITrimmedCurve> intersectionCurvesOut,
            out Point3D furthestOutsideBodyPoint)
        {
            furthestOutsideBodyPoint = Point3D.UnDefined;
            //perpendicular
            Direction dirPerpendicular = Vector.Cross(imprintPlane.DirY, axis.Direction).Direction;
            Plane perpendicularPlane = new Plane(axis.Origin, axis.Direction, dirPerpendicular);

            //Create containers
            ICollection<ITrimmedCurve> dirtyIntersectionCurves = new List<ITrimmedCurve>();
            ICollection<ITrimmedCurve> curvesToSplit = new List<ITrimmedCurve>();
            ICollection<Point3D> heights = new List<Point3D>();

            //Pass one iterate through and find all the operation ends that do not have a skinny neck
            foreach (ITrimmedCurve tcCleared in intersectionCurves)
            {
                Point3D[] polyCurve = tcCleared.GetPolyline((PolylineAccuracy)TessellationInfo.DefaultTessellationQuality);
                //projectionPlane always up on the X
                bool perpendicularPlaneAbove = true;

                //Test the points so that we can categorize the curve based on a factor
                foreach (Point3D p in polyCurve)
                {
                    // A single polyline point below the plane marks the whole curve for splitting.
                    // Points within length tolerance of the plane count as above.
                    if (!PointAbovePlane(p, perpendicularPlane))
                    {
                        //failed
                        perpendicularPlaneAbove = false;
                    }
                }

                //Save the furthest point away
                CollectionHelper.AddUnique(heights, tcCleared.MidPoint);

                //reject or save for further inspection
                if (perpendicularPlaneAbove)
                {
                    dirtyIntersectionCurves.Add(tcCleared);
                }
                else
                {
                    curvesToSplit.Add(tcCleared);
                }
            }

            // Starting at zero means a point lying on the axis is never chosen; if every midpoint
            // lies on the axis, the point stays undefined.
            double topHeight = 0;

            foreach (Point3D h in heights)
            {
                //Testing the height of the line seg
                double currHeight = h.GetDistanceToLine(axis);
                if (currHeight > topHeight)
                {
                    topHeight = currHeight;
                    furthestOutsideBodyPoint = h;
                }
            }

            //Directional.
            if (topHeight > 0)
            {
                Point3D onAxisPoint = axis.ProjectPoint(furthestOutsideBodyPoint).Point;
                Vector tmpV = furthestOutsideBodyPoint - onAxisPoint;
                Direction pointToAxisDirection = tmpV.Direction;
                // Pushes the point 0.01 further from the axis along the radial direction, so it sits
                // just outside the body. For example, a point 5 from the axis ends up 5.01 from it.
                furthestOutsideBodyPoint += pointToAxisDirection * 0.01;
            }

            foreach (ITrimmedCurve tcL in curvesToSplit)
            {
                ICollection<ISurfaceCurveIntPoint> inPts = DefaultModeler.Modeler.Intersect(perpendicularPlane, tcL);
                if (inPts != null)
                {
                    List<double> paramList = new List<double>();
                    List<Point3D> ptsList = new List<Point3D>();

                    Interval i = tcL.Interval;
                    ICurve iCurve = tcL.Curve;

                    paramList.Add(i.Low);
                    ptsList.Add(iCurve.Evaluate(i.Low).Point);
                    paramList.Add(i.High);
                    ptsList.Add(iCurve.Evaluate(i.High).Point);

                    foreach (var point in inPts)
                    {
                        // Maps the intersection parameter into this curve's interval, so that
                        // wrapped or periodic parameters fall between Low and High.
                        double param = i.Project(point.Second.Param, iCurve.Parameterization);
                        
                        //Check if this point is already in the list
                        Point3D pointPrime = iCurve.Evaluate(param).Point;

                        //Check if there are any equal points in the list
                        if (!ptsList.Any(pt => pt == pointPrime))
                        {
                            paramList.Add(param);
                            ptsList.Add(pointPrime);
                        }
                    }
                    // Sorting lets each pair of neighbouring parameters bound one piece. For
                    // example, {0, 0.3, 1} gives the pieces [0, 0.3] and [0.3, 1].
                    paramList.Sort();

                    //Create trimmed curves for each possible lump above and below the axis
                    //Just cut at the spots no checking
                    for (int k = 0; k < paramList.Count - 1; k++)
                    {
                        TrimmedCurve newTcSingle = new TrimmedCurve(iCurve, new Interval(paramList[k], paramList[k + 1]));

                        //Some mid points might miss so let the polyline value have a majority say in if the 
                        //seg is modelled.
                        if (TestPolyLineAbovePlane(newTcSingle, perpendicularPlane))
                        {
                            // Pieces that fall below the plane are discarded, so the output keeps
                            // only one side of the axis.
                            dirtyIntersectionCurves.Add(newTcSingle);
                        }
                    }
                }
            }

            intersectionCurvesOut = new List<ITrimmedCurve>();
            foreach (ITrimmedCurve tc in dirtyIntersectionCurves)
            {
                // Copies are returned so the output does not share curve objects with the input or
                // with the new pieces.
                intersectionCurvesOut.Add(TrimmedCurve.Copy(tc));
            }

            return true;
        }


        private static bool PointAbovePlane(Point3D point, OblaLio.Geometry.IPlane plane)
        {
            double c = Vector.Dot(point - plane.Origin, plane.DirZ);
            // Counts the point as above when its signed distance along the plane normal is
            // positive or within length tolerance of zero.
            return Accuracy.LengthIsPositive(c) || Accuracy.LengthIsZero(c);
        }

        private static bool TestPolyLineAbovePlane(ITrimmedCurve trimmedCurve, Plane perpendicularPlane)
        {
            Point3D[] PolyLine = trimmedCurve.GetPolyline((PolylineAccuracy)TessellationInfo.DefaultTessellationQuality);

            bool testIntersectionPass = true;
            foreach (Point3D point in PolyLine)
            {
                if (!PointAbovePlane(point, perpendicularPlane))
                {
                    //failed
                    testIntersectionPass = false;
                }
            }
            return testIntersectionPass;
        }

        /// <summary>
        /// Using the mesh body data, get the points farthest from the x axis to use as the flight line
        /// </summary>
        public static bool GetOutsidePointFromMeshedBody(INominalFace selectedFace, out Point3D point, out ILine axis)
        {
            point = Point3D.UnDefined;
            axis = null;
            IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(selectedFace.Parent);

            if (bodyDisplay == null)
            {
                return false;
            }
            Dictionary<IFace, IFaceInfo> faceData = bodyDisplay.PerFaceInfo;

            if (faceData == null)
            {
                return false;
            }


            // The axis comes only from the selected face's own geometry.
            axis = GetBodyAxis(selectedFace);
            if (axis == null)
            {
                return false;
            }

            Dictionary<INominalFace, Point3D> faceHighPoints = new Dictionary<INominalFace, Point3D>();
            foreach (INominalFace nFace in selectedFace.Parent.Faces)
            {
                IFace currFace = ((IDesignFace)nFace).ModelerFace;

                // Faces with no display data are skipped and give no candidate point.
                if (faceData.TryGetValue(currFace, out IFaceInfo faceInfo))
                {
                    FacetsIndices indices = faceInfo.GetFacetsIndices();
                    FacetsVertices vertices = faceInfo.GetFacetsVertices();

                    // One face without vertex or index data fails the whole search, even if other
                    // faces have data.
                    if (vertices == null || indices == null)
                    {
                        return false;
                    }

                    //loop on the triangles, get highest point in terms of the axis
                    Point3D result = Point3D.UnDefined;
                    // Starting at double.MinValue means the first triangle always sets a result,
                    // even if every vertex lies on the axis.
                    double resultDistance = double.MinValue;
                    // The index buffer is read as consecutive triples, one triangle each, so its
                    // count must be a multiple of three or the last reads run past the triangle
                    // data.
                    for (int i = 0; i < indices.Count;)
                    {
                        FaceVertex v00 = vertices[indices[i++]];
                        FaceVertex v01 = vertices[indices[i++]];
                        FaceVertex v10 = vertices[indices[i++]];

                        double dis1 = v00.Position.GetDistanceToLine(axis);
                        double dis2 = v01.Position.GetDistanceToLine(axis);
                        double dis3 = v10.Position.GetDistanceToLine(axis);

                        double max = Math.Max(dis1, Math.Max(dis2, dis3));

                        //Check the positions
                        if (max > resultDistance)
                        {
                            // When vertices tie on distance the later one wins; for example, if
                            // dis1 = dis3 = 5, v10 is kept.
                            resultDistance = max;
                            result = v00.Position;
                            if (max == dis2)
                            {
                                result = v01.Position;
                            }
                            if (max == dis3)
                            {
                                result = v10.Position;
                            }
                        }
                    }

                    // Each face of the parent appears once, so its key is never added twice.
                    faceHighPoints.Add(nFace, result);
                }
            }

            if (faceHighPoints.Count == 0)
            {
                return false;
            }
            point = faceHighPoints.Values.First();
            foreach (var f in faceHighPoints)
            {
                // A strict comparison keeps the earlier face's point when two faces reach the same
                // distance.
                if (f.Value.GetDistanceToLine(axis) > point.GetDistanceToLine(axis))
                {
                    point = f.Value;
                }
            }

            return true;
        }

        /// <summary>
        /// Get the body axis from the overall geometry of the part or a face
        /// </summary>
        private static ILine GetBodyAxis(INominalFace selectedFace)
        {
            //Try and get the official axis for the geometry
            IHasAxis haxis = selectedFace.GetGeometry<IHasAxisGeometry>();
            if (haxis != null)
            {
                return haxis.Axis;
            }

            return null;
        }

        #region Supports

        /// <summary>
        /// For Debugging when we need to see where the cut planes are.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugCuttingSurfaces(INominalBody nomBodyOcc, ICollection<ISurface> cuttingSurfaces)
        {
            // Cyan is the default colour when no colour is given.
            var weakest = System.Drawing.Color.Cyan;
            DebugCuttingSurfaces(nomBodyOcc, cuttingSurfaces, weakest);
        }

        private static void DebugCuttingSurfaces(INominalBody nomBodyOcc, ICollection<ISurface> cuttingSurfaces, System.Drawing.Color color, bool clearGraphics = true)
        {
            //For any body there are really two bounding boxes, the design and the physical space
            Box boundingBox = nomBodyOcc.GetBoundingBox(Matrix.Identity);

            // Transform from master to occurrence or physical
            Matrix transform = TransformOcc.GetTransformFromMaster(nomBodyOcc);
            foreach (ISurface surf in cuttingSurfaces)
            {
                IPlane ipln = surf as IPlane;
                if (ipln != null)
                {
                    //Create a projection surface, useful for debugging
                    IPlane planeProjOccToDebug = ipln.CreateTransformedCopy(transform);
                    BoxUV bUdebug = BoxUV.Empty;

                    // Projecting every box corner into the plane's UV space gives a UV box that
                    // covers the body's full extent on that plane.
                    foreach (Point3D bnd in boundingBox.Corners)
                    {
                        bUdebug = BoxUV.Unite(bUdebug, new BoxUV((planeProjOccToDebug.ProjectPoint(bnd).Param)));
                    }
                }
            }
        }
        #endregion
    }
}
