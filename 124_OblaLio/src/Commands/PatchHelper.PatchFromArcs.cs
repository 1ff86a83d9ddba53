/*
 * Fills an open boundary of a body with a new sheet and sews it in, and provides geometry helpers
 * for building such patches. PatchBody collects the modeler edges of the given nominal edges and
 * chains them into a single closed composite curve. It builds a trimmed sheet bounded by that
 * curve and reverses the sheet when CheckPatchOrientation reports disagreeing normals. It then
 * sews the sheet into the body inside a transaction and sorts the edges left on the old boundary.
 * ComputeUVPoints and CreateMinorArcFromPeriodicCurveEndPoints handle parameters on periodic
 * geometry, and the last two methods build a trimmed curve or a planar sheet from circular chains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands {
	public sealed partial class PatchHelper {
		/// <summary>
		/// Returns true only when sewing succeeds and leaves no separate bodies.
		/// createdLaminarEdges is assigned before any early return, so callers always get a list,
		/// possibly empty.
		/// </summary>
		public static bool PatchBody(INominalBody nomBody, ICollection<INominalEdge> nomEdges, out ICollection<INominalEdge> createdLaminarEdges) {
            bool rs = true;
            createdLaminarEdges = new List<INominalEdge>();
			IModel model = DefaultModeler.Modeler.CreateModel();

			// Sets drop duplicates, so a vertex shared by two adjoining edges is stored once.
			Set<ITrimmedCurve> curves = new Set<ITrimmedCurve>();
			Set<IVertex> vertices = new Set<IVertex>();
			// Both values start at LengthAccuracy and can only grow: locPrecision to the largest
			// edge precision and vertexPrecision to the largest vertex precision.
			double locPrecision = Accuracy.LengthAccuracy;
            double vertexPrecision = Accuracy.LengthAccuracy;
            
            foreach (INominalEdge nomEdge in nomEdges) {
                if (nomEdge.IsDeleted)
                    continue;
                var edge = nomEdge.ModelerEdge;
                if (edge == null || edge.IsDeleted) continue;

                curves.Add(edge);
                var start = edge.Start;
                if (start != null) vertices.Add(start);
                var end = edge.End;
                if (end != null) vertices.Add(end);
                if (edge.Precision > locPrecision) locPrecision = edge.Precision;
            }
            foreach (IVertex vertex in vertices) {
                vertexPrecision = (vertexPrecision > vertex.ComputePrecision()) ? vertexPrecision : vertex.ComputePrecision();
            }

            // If every edge was deleted or had no modeler edge, this returns false before any
            // model change.
            if (curves.Count == 0)
                return false;

			// The precision is passed squared, the same form as LengthAccuracySquared further
			// down; for example, 1e-5 becomes 1e-10.
			ICollection<CompositeCurve> compCurves = CompositeCurveHelper.Create(curves, vertexPrecision * vertexPrecision);

			// The edges must join into exactly one chain. Disjoint loops or a gap that yields two
			// chains are rejected.
			if (compCurves.Count != 1)
				return false;

            CompositeCurve compCurve = compCurves.GetFirstMember();

			if (!compCurve.IsClosed)
				return false;

            // The working tolerance is the larger of the two maxima; for example, a vertex
            // precision of 2e-5 and an edge precision of 5e-6 give 2e-5.
            double precision = vertexPrecision > locPrecision ? vertexPrecision : locPrecision;

			// Commit is only called after a successful sew, so each return inside this block
			// leaves the transaction uncommitted when it is disposed.
			using (Transaction tran = new Transaction()) {
				if (compCurve.IsClosed) {
					// The surface argument is null, so the choice of surface is left to
					// CreateTrimmedSheet.
					ISolidBody trimmedSheet = model.CreateTrimmedSheet(null, compCurve.GetTrimmedCurves(), precision);

                    if (trimmedSheet is null)
                        return false;

                    List<CheckMessage> messages = new List<CheckMessage>();
                    bool checkInnerLoops = false;

                    // A failed check alone does not reject the sheet. The method aborts only when
                    // a message tied to a face contains "surface", matched case-insensitively
                    // through ToLower.
                    if (!trimmedSheet.Check(ModelerCheckLevel.All, checkInnerLoops, messages)) {
                        foreach (var msg in messages) {
                            foreach (ITopology topo in msg.ModelerEntities) {
                                if (topo is IFace && msg.ModelerMessage.ToLower().Contains("surface")) {
                                    return false;
                                }
                            }
                        }
                    }

                    // The patch becomes a nominal body under the same parent as the target body.
                    var nomPatch = NominalBody.Create(nomBody.Parent, trimmedSheet);

                    var edgesToDelete = new List<INominalEdge>();

                    // The tracker records what the reverse and sew steps change; its ChangedEdges,
                    // CreatedEdges and SeparateBodies are read afterwards.
                    var tracker = new BodyTracker(nomBody, new INominalBody[] { nomPatch });

                    // CheckPatchOrientation also returns false when it finds no matching edge
                    // pair, so in that case the patch is reversed too.
                    if (!CheckPatchOrientation(nomBody, nomPatch))
                        nomPatch.Form.Body.Reverse(tracker);

					// Tolerance is nudged by DoubleAccuracy. Any body split off by the sew counts
					// as failure, the same as a false result.
					if (nomBody.Form.Body.Sew(new ISolidBody[] { nomPatch.Form.Body }, precision + Accuracy.DoubleAccuracy, false, tracker, null) && tracker.SeparateBodies().Count == 0) {
                        tran.Commit();

                        // Merging into a set means an edge that is both changed and created is
                        // processed once.
                        Set<IEdge> changedEdges = new Set<IEdge>(tracker.ChangedEdges);
                        changedEdges.AddRange(tracker.CreatedEdges);

                        foreach (IEdge changedEdge in changedEdges) {
                            if (changedEdge is null || changedEdge.IsDeleted) continue;

                            // An edge lies on the old boundary when its start, midpoint and end
                            // all project within precision onto one trimmed curve. The nested
                            // checks skip the later projections as soon as one point is too far
                            // away.
                            foreach (ITrimmedCurve trimCurve in compCurve.GetTrimmedCurves()) {
                                var distStart = (trimCurve.ProjectPoint(changedEdge.StartPoint).Point - changedEdge.StartPoint).Magnitude;
                                if (distStart < precision) {
                                    var distMid = (trimCurve.ProjectPoint(changedEdge.MidPoint).Point - changedEdge.MidPoint).Magnitude;
                                    if (distMid < precision) {
                                        var distEnd = (trimCurve.ProjectPoint(changedEdge.EndPoint).Point - changedEdge.EndPoint).Magnitude;
                                        if (distEnd < precision) {
                                            INominalEdge nomEdge = nomBody.Form.GetDesignEdge(changedEdge);

                                            // With no design edge, the break moves straight to the
                                            // next changed edge.
                                            if (nomEdge is null) break;

                                            // Edges on the old boundary still open (laminar) after
                                            // sewing are collected for deletion, and any other edge
                                            // found there is reported back, as the planar PatchBody
                                            // does.
                                            if (changedEdge.Type == EdgeType.Laminar) {
                                                edgesToDelete.Add(nomEdge);
                                            }
                                            else {
                                                createdLaminarEdges.Add(nomEdge);
                                            }
                                            break;
                                        }
                                    }
                                }
							}
						}
					}
					else {
                        // On failure the patch body is removed and the result becomes false.
                        if (!nomPatch.IsDeleted)
							nomPatch.Delete();
                        rs = false;
					}
                    
                    // Deletion runs after Commit but still inside the transaction scope.
                    if (edgesToDelete.Count > 0) {
                        nomBody.DeleteEdges(edgesToDelete, null);
                    }
				}
                else {
                    rs = false;
                }
			}
            
            return rs;
		}

        /// <summary>
        /// Finds the first open target edge that matches an open patch edge by exact midpoint and
        /// by both endpoints in either direction. It then compares the normals of their first faces
        /// at that midpoint. A dot product of zero counts as agreement. The method returns false
        /// when the normals oppose or when no pair matches.
        /// </summary>
        public static bool CheckPatchOrientation(INominalBody targetBody, INominalBody patchBody) {
            foreach (INominalEdge targetEdge in targetBody.Edges) {
                if (!targetEdge.IsDeleted && targetEdge.ModelerEdge.Type == EdgeType.Laminar) {
                    var targetMidpnt = targetEdge.ModelerEdge.MidPoint;
                    foreach (INominalEdge patchEdge in patchBody.Edges) {
                        if (patchEdge.IsDeleted || patchEdge.ModelerEdge.Type != EdgeType.Laminar || targetMidpnt != patchEdge.ModelerEdge.MidPoint)
                            continue;
                        if (targetEdge.ModelerEdge.StartPoint == patchEdge.ModelerEdge.StartPoint || targetEdge.ModelerEdge.StartPoint == patchEdge.ModelerEdge.EndPoint)
                            if (targetEdge.ModelerEdge.EndPoint == patchEdge.ModelerEdge.StartPoint || targetEdge.ModelerEdge.EndPoint == patchEdge.ModelerEdge.EndPoint) {
                                var b = targetEdge.Faces.GetFirstMember(); var p = patchEdge.Faces.GetFirstMember();
                                var normalB = b.ModelerFace.Normal(targetMidpnt); var normalP = p.ModelerFace.Normal(targetMidpnt);
                                if (Vector.Dot(normalB, normalP) < 0) {
                                    return false;
                                }
                                return true;
                            }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Deleted nominal edges are skipped; the rest are passed to the body's own
        /// EdgeListIsInnerLoop.
        /// </summary>
        public static ILoop EdgeListIsInnerLoop(INominalBody nomBody, ICollection<INominalEdge> nomEdges) {
            List<IEdge> edgeToPatch = new List<IEdge>();
			foreach (INominalEdge nomEdge in nomEdges) {
                if (nomEdge.IsDeleted)
                    continue;
                var edge = nomEdge.ModelerEdge;
				edgeToPatch.Add(edge);
            }

			return nomBody.Form.Body.EdgeListIsInnerLoop(edgeToPatch);
		}

        /// <summary>
        /// Expects at least one curve. It returns two UV pairs: the projections of the chain's free
        /// start point and free end point.
        /// </summary>
        public static IList<ParamUV> ComputeUVPoints(ISurface surface, params ITrimmedCurve[] trCurves) {
            int curveCount = trCurves.Length;

			Point3D locPt1 = trCurves[0].StartPoint;
			Point3D locPt2 = trCurves[curveCount - 1].EndPoint;

			// When the first curve's start touches the second curve, that curve was traversed
			// backwards, so its end is the free end instead. For example, with curves A(Q→P) and
			// B(Q→R), locPt1 starts as Q, matches B's start, and becomes P. The same rule is
			// applied at the other end of the chain.
			if (curveCount > 1) {
				if (locPt1 == trCurves[1].StartPoint || locPt1 == trCurves[1].EndPoint) {
					locPt1 = trCurves[0].EndPoint;
				}
				if (locPt2 == trCurves[curveCount - 2].StartPoint || locPt2 == trCurves[curveCount - 2].EndPoint) {
					locPt2 = trCurves[curveCount - 1].StartPoint;
				}
			}

			IList<ParamUV> UVs = new List<ParamUV>();

			ParamUV paramUV = surface.ProjectPoint(locPt1).Param;
			ParamUV paramUV2 = surface.ProjectPoint(locPt2).Param;

			bool isPeriodicU = surface.ParameterizationU.IsPeriodic;
			bool isPeriodicV = surface.ParameterizationV.IsPeriodic;

			// On a non-periodic surface the raw projected parameters are returned unchanged.
			if (!isPeriodicU && !isPeriodicV) {
				UVs.Add(paramUV);
				UVs.Add(paramUV2);
				return UVs;
			}

            int intersectCountList0 = 0;
            int intersectCountList1 = 0;

            // For each periodic direction, the parameter curve at the lower range bound is used as
            // a seam reference. The loop below counts how many times the chain crosses it.
            ITrimmedCurve trimCurveForSeam = isPeriodicU ? surface.GetVParamCurve(surface.ParameterizationU.Range.Low) : null;
            ITrimmedCurve trimCurveForSeamV = isPeriodicV ? surface.GetUParamCurve(surface.ParameterizationV.Range.Low) : null;

            foreach (ITrimmedCurve trimmedCurve in trCurves) {

                if (isPeriodicU) {
                    intersectCountList0 += TrimHelper.IntersectCurves(trimCurveForSeam, trimmedCurve).Count;
                }

                if (isPeriodicV) {
                    intersectCountList1 += TrimHelper.IntersectCurves(trimCurveForSeamV, trimmedCurve).Count;
                }
            }

            double uParam = paramUV.U;
            double vParam = paramUV.V;
            double uParam2 = paramUV2.U;
            double vParam2 = paramUV2.V;

            // In each periodic direction only the smaller of the two parameters is passed to
            // ApplySeamCorrection, together with the period and the crossing count.
            if (isPeriodicU) {
                if (uParam < uParam2) {
                    uParam = ApplySeamCorrection(uParam, surface.ParameterizationU.Period, intersectCountList0);
                }
                else {
                    uParam2 = ApplySeamCorrection(uParam2, surface.ParameterizationU.Period, intersectCountList0);
                }
            }

            if (isPeriodicV) {
                if (vParam < vParam2) {
                    vParam = ApplySeamCorrection(vParam, surface.ParameterizationV.Period, intersectCountList1);
                }
                else {
                    vParam2 = ApplySeamCorrection(vParam2, surface.ParameterizationV.Period, intersectCountList1);
                }
            }

            UVs.Add(new ParamUV(uParam, vParam));
			UVs.Add(new ParamUV(uParam2, vParam2));

			return UVs;
		}

        /// <summary>
        /// Trims a periodic curve between the projections of two points and keeps the shorter arc.
        /// reverse is set when the end parameter is below the start.
        /// </summary>
        public static ITrimmedCurve CreateMinorArcFromPeriodicCurveEndPoints(ICurve curve, Point3D startPnt, Point3D endPnt) {
            Interval interval = new Interval(curve.ProjectPoint(startPnt).Param, curve.ProjectPoint(endPnt).Param);
            bool reverse = Accuracy.LengthIsNegative(interval.End - interval.Start);

            // When the span exceeds half the range, the complement is used instead. For example,
            // on [0, 2π] with parameters 0.5 and 5.5 the span is 5 > π, so the interval becomes
            // [5.5, 0.5 + 2π ≈ 6.78], a span of about 1.28.
            if (System.Math.Abs(interval.Span) > System.Math.Abs(curve.Parameterization.Range.Span) / 2.0) {
                // If one end sits on a range bound, the complement runs to the opposite bound
                // instead of wrapping; for example, 0 and 5 on [0, 2π] give [5, 2π].
                if (Accuracy.EqualDoubles(interval.Low, curve.Parameterization.Range.Low)) {
                    interval = new Interval(interval.High, curve.Parameterization.Range.High);
                }
                else if (Accuracy.EqualDoubles(interval.High, curve.Parameterization.Range.High)) {
                    interval = new Interval(curve.Parameterization.Range.Low, interval.Low);
                }
                else {
                    interval = new Interval(interval.High, interval.Low + System.Math.Abs(curve.Parameterization.Range.Span));
                }

                // The complement starts at the higher parameter, so the reversal here is the
                // opposite of the short-arc branch below.
                if (reverse) {
                    return new TrimmedCurve(curve, interval);
                }
                else {
                    return TrimmedCurve.ReverseTrimmedCurve(new TrimmedCurve(curve, interval));
                }
            }
            // Reversed parameters are swapped into increasing order, then the trimmed curve is
            // reversed so it still runs from start toward end.
            if (reverse) {
                interval = interval.Reverse;
                return TrimmedCurve.ReverseTrimmedCurve(new TrimmedCurve(curve, interval));
            }

            return new TrimmedCurve(curve, interval);
        }
        /// <param name="surf">Surface intersected with the plane of the curve chain. If null, no curve is returned</param>
        static ITrimmedCurve ExtendPlanarCurveUsingSurfIntersectSurf(ISurface surf, CompositeCurve needExtendCurveChain, Point3D startPoint, Point3D endPoint, double tol) {
            IPlane startPlane;
            // The curve chain must lie in one plane, which becomes startPlane, and surf must be
            // non-null; otherwise the result is null.
            if(!TrimmedCurve.IsPlanarSet(needExtendCurveChain.TrimmedCurves, out startPlane) || surf == null) {
                return null;
            }
            // A temporary sheet on surf is created only to intersect its first face with the
            // plane, and it is disposed on exit.
            using (ISolidBody sheet = DefaultModeler.Modeler.CreateModel().CreateSheet(surf)) {
                foreach (var item in sheet.Faces.GetFirstMember().IntersectSurface(startPlane).IntersectionCurves) {
                    var interCurve = item.Curve.Curve;
                    Point3D pnt1 = interCurve.ProjectPoint(startPoint).Point;
                    Point3D pnt2 = interCurve.ProjectPoint(endPoint).Point;
                    double dist1 = (startPoint - pnt1).Magnitude;
                    double dist2 = (endPoint - pnt2).Magnitude;
                    // The first intersection curve that passes within tol of both points is
                    // trimmed to the shorter arc between their projections.
                    if(dist1 < tol && dist2 < tol) {
                        return CreateMinorArcFromPeriodicCurveEndPoints(interCurve, pnt1, pnt2);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Requires exactly two chains, a planar surface and four corner points. Every trimmed
        /// curve in the chains must be circular, and the first and last circles must share an
        /// origin; otherwise the result is null.
        /// </summary>
        public static ISolidBody CreatePatchFromArcsAndCornerPoints(ISurface surface, ICollection<CompositeCurve> needExtendCurves, IList<Point3D> cornerPnts, double tol) {
            if (needExtendCurves.Count != 2 || surface == null)
                return null;
            if (!(surface is IPlane) || cornerPnts.Count != 4)
                return null;

            IList<ICircle> sourceCircles = new List<ICircle>();
            IList<Interval> sourceIntervals = new List<Interval>();
			foreach (var comp in needExtendCurves) {
                foreach (var item in comp.TrimmedCurves) {
                    var tmpC = item.GetGeometry<ICircle>();
                    if (tmpC == null)
                        return null;
                    sourceCircles.Add(tmpC);
                    sourceIntervals.Add(item.Interval);
                }
            }
            
            var source1 = sourceCircles.GetFirstMember();
            var source2 = sourceCircles.GetLastMember();
            if (source1.Origin != source2.Origin)
                return null;


            // Corners not on the plane are projected onto it. a1 and a2 define the first line, and
            // a3 and a4 the second.
            Point3D a1 = cornerPnts[0];
            Point3D a2 = cornerPnts[1];
            Point3D a3 = cornerPnts[2];
            Point3D a4 = cornerPnts[3];
            if (!surface.ContainsPoint(a1))
                a1 = surface.ProjectPoint(a1).Point;
            if (!surface.ContainsPoint(a2))
                a2 = surface.ProjectPoint(a2).Point;

            Direction dir1 = (a2 - a1).Direction;

            // Despite their names, circle1 and circle2 are straight lines through the corner
            // pairs.
            ICurve circle1 = new Line(a1, dir1);
            if (!surface.ContainsPoint(a3))
                a3 = surface.ProjectPoint(a3).Point;
            if (!surface.ContainsPoint(a4))
                a4 = surface.ProjectPoint(a4).Point;

            dir1 = (a4 - a3).Direction;
            ICurve circle2 = new Line(a3, dir1);


            ICircle tempCircle = source1.Clone();
            ICurve tempCircle2 = source2.Clone();

            Interval InterVal1 = new Interval(circle1.ProjectPoint(a1).Param, circle1.ProjectPoint(a2).Param);
            Interval InterVal2 = new Interval(circle2.ProjectPoint(a3).Param, circle2.ProjectPoint(a4).Param);
            // Arc intervals are built with Start and End swapped, taken from the first and last
            // trimmed curves across both chains.
            Interval InterVal3 = new Interval(sourceIntervals.GetFirstMember().End, sourceIntervals.GetFirstMember().Start);
            Interval InterVal4 = new Interval(sourceIntervals.GetLastMember().End, sourceIntervals.GetLastMember().Start);

            var arc1 = new TrimmedCurve(circle1, InterVal1);
            var arc2 = new TrimmedCurve(circle2, InterVal2);
            ITrimmedCurve arc3 = new TrimmedCurve(tempCircle, InterVal3);
            ITrimmedCurve arc4 = new TrimmedCurve(tempCircle2, InterVal4);

            // The four pieces must chain into exactly one composite curve, or no sheet is made.
            ICollection<CompositeCurve> compCurves = CompositeCurveHelper.Create(new List<ITrimmedCurve> { arc1, arc3, arc2, arc4 }, Accuracy.LengthAccuracySquared);
            if (compCurves.Count != 1)
                return null;
            var compCurve = compCurves.GetFirstMember();

            // The sheet is trimmed on the given plane with tol nudged by DoubleAccuracy.
            return DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(surface, compCurve.TrimmedCurves, tol + Accuracy.DoubleAccuracy);
        }
	}
}
