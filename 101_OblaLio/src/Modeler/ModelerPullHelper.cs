using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	/// Helper operations for tools.
	public static class ModelerPullHelper
	{
		/// Fuse two bodies. Non-manifold results are allowed if either body is non-manifold,
		/// disjoint results are allowed if either body has more than one piece.
		/// body intersecting with sheetBody
		/// intersecting sheet body
		/// true to pass the "mergeImprinted" flag to the modeler operation(SM)
		/// tracker to track changes to the base sheet
		public static bool FuseSolidBodies(ISolidBody targetSolidBody, ISolidBody sourceSolidBody, bool mergeImprinted, ITracker? tracker)
		{
			while (true)
			{
				bool fused;

				try
				{
					bool allowNonManifold = false, allowDisjoint = false;
					// The result may only be non-manifold or disjoint if one of the inputs already
					// was, so the fuse cannot introduce these states on its own.
					if (!targetSolidBody.IsManifold || !sourceSolidBody.IsManifold)
						allowNonManifold = true;
					if (targetSolidBody.PieceCount > 1 || sourceSolidBody.PieceCount > 1)
						allowDisjoint = true;

					fused = targetSolidBody.Fuse(CollectionHelper.Create(sourceSolidBody), allowNonManifold, allowDisjoint, mergeImprinted, tracker);
				}
				catch (ModelerException)
				{
					fused = false;
				}

				return fused;
			}
		}

		/// Construct a trimmed circular revolve pattern.
		public static ITrimmedCurve GetCircularTrajectory(Point3D start, ILine axis, double angle, bool symmetric)
		{
			while (true)
			{
				Point3D mid = axis.ProjectPoint(start).Point;
				Vector p = start - mid;
				p.Decompose(out var dirX, out var radius);
				// A start point lying on the axis gives a zero radius. A unit radius in an
				// arbitrary perpendicular direction is used instead, so the circle is still well
				// defined.
				if (Accuracy.LengthIsZero(radius))
				{
					(radius, dirX) = (1, axis.Direction.ArbitraryPerpendicular);
				}

				Direction dirY = Direction.Cross(axis.Direction, dirX);
				// A negative angle flips the Y axis, which turns the sweep the other way. The
				// interval then uses the absolute angle: it runs from -|angle| to |angle| when
				// symmetric, and from 0 to |angle| otherwise.
				if (angle < 0)
				{
					dirY = -dirY;
				}

				return new TrimmedCurve(
					new Circle(mid, dirX, dirY, radius),
					new Interval(symmetric ? -Math.Abs(angle) : 0, Math.Abs(angle))
				);
			}
		}

		/// Sweep a collection of curves along a trajectory.
		/// curves to sweep
		/// path to sweep along.
		/// populated with any new edges created by sweeping (as a side
		/// effect of the offset operation)
		/// bodies created from sweeping
		public static ICollection<ISolidBody> SweepCurves(ICollection<ITrimmedCurve> curves, ICollection<ITrimmedCurve> trajectory,
			ICollection<IEdge> newEdges, bool sweepNormalTrajectory)
		{
			while (true)
			{

				IModel mod = DefaultModeler.Modeler.CreateModel();

				ICollection<ISolidBody> bodies = new List<ISolidBody>();

				foreach (ITrimmedCurve curve in curves)
				{
					// Curves shorter than the UI linear threshold are skipped, so they add neither
					// a body nor edges.
					if (UIAccuracy.BelowLinearThreshold(curve.Length))
					{
						continue;
					}

					CopyTracker tracker = new CopyTracker(
						TrackerOptions.TrackFaces |
						TrackerOptions.TrackEdges);

					ISolidBody body
						= mod.ExtrudeSketch(trajectory, CollectionHelper.Create(curve),
						tracker, sweepNormalTrajectory,
						true, null);

					if (body == null || body.IsDeleted)
					{
						continue;
					}

					IEdge edge = null;
					// need to track original edges through several offsets
					if (curve is IEdge && tracker.TryGetNewEdge(curve as IEdge, out edge))
					{
						for (IEdge derived = null;
							tracker.TryGetNewEdge(edge, out derived);
							edge = derived)
						{
						}

						newEdges.Add(edge);
					}
					else
					{
						foreach (IEdge newEdge in tracker.NewEdges)
						{
							newEdges.Add(newEdge);
						}
					}

					bodies.Add(body);
				}

				return bodies;
			}
		}

		/// Sweep a collection of curves along a linear trajectory.
		/// curves to sweep
		/// direction of extrude
		/// from offset value, normally zero
		/// to offset value, normally anything.
		/// bodies created from sweeping
		public static ICollection<ISolidBody> SweepCurves(ICollection<ITrimmedCurve> curves, Direction direction,
			double from, double to,
			IMultiValueDictionary<ITrimmedCurve, IEdge> curveToEdges,
			IMultiValueDictionary<ITrimmedCurve, IEdge> curveToExtrudedEdges)
		{
			while (true)
			{
				IModel mod = DefaultModeler.Modeler.CreateModel();

				ICollection<ISolidBody> bodies = new List<ISolidBody>();

				// for acis, group connected line and circular edges and extrude them as sketch path
				ICollection<IEdge> edgesToComplete = new List<IEdge>();

				List<ITrimmedCurve> curvesToSweepIndividually = new List<ITrimmedCurve>(curves.Count);

				// separate lines from edges
				foreach (ITrimmedCurve curve in curves)
				{
					ILine line = curve.GetCurve<ILine>();
					// A line parallel to the extrude direction would sweep into a zero-area sheet,
					// so it is dropped.
					if (line != null && line.Direction.IsParallelTo(direction))
					{
						// extruding along direction of line - don't know how to sweep that.
						continue;
					}

					// On ACIS, edges are gathered into connected groups and each group is extruded
					// as one sketch, instead of edge by edge.
					if (DefaultModeler.IsAcis && curve is IEdge)
					{
						edgesToComplete.Add(curve as IEdge);
						continue;
					}

					curvesToSweepIndividually.Add(curve);
				}

				// sweep complete edges separately using a sketch path
				foreach (ConnectedEdgeGroup edgeGroup in CombineHelper.FindConnectedEdgeGroups(edgesToComplete))
				{
					// A group with a single edge gains nothing from a sketch extrude, so it falls
					// through to the per-curve path. Groups shorter than the threshold produce
					// nothing.
					if (edgeGroup.GroupEdges.Count == 1)
					{
						curvesToSweepIndividually.Add(edgeGroup.GroupEdges[0]);
						continue;
					}

					if (edgeGroup.GroupEdges.Count > 1 && !UIAccuracy.BelowLinearThreshold(edgeGroup.Length))
					{
						Point3D start = edgeGroup.StartVertex.Position;
						var sketchPath = new LineSegment(start, start + (to - from) * direction);
						CopyTracker tracker = new CopyTracker(TrackerOptions.TrackEdges);
						ICollection<ITrimmedCurve> outline = new CollectionConverter<IEdge, ITrimmedCurve>(edgeGroup.GroupEdges);
						var body = mod.ExtrudeSketch(CollectionHelper.Create<ITrimmedCurve>(sketchPath), outline, tracker, true, true, null);
						if (body != null && !body.IsDeleted)
						{
							foreach (IEdge outlineEdge in edgeGroup.GroupEdges)
							{
								IEdge newEdge = tracker.GetNewEdge(outlineEdge);
								curveToEdges.Add(outlineEdge, newEdge);

								IEdge resultEdge;
								// Walks the tracker chain to the final copy of the edge.
								// curveToEdges records the first copy, and curveToExtrudedEdges
								// records the last.
								for (resultEdge = null; tracker.TryGetNewEdge(newEdge, out resultEdge); newEdge = resultEdge)
								{
								}

								curveToExtrudedEdges.Add(outlineEdge, newEdge);
							}

							bodies.Add(body);
						}
						else
						{
							// if failed to sweep complete edges as a single group, add them back to be swept individually
							curvesToSweepIndividually.AddRange(outline);
						}
					}
				}

				foreach (ITrimmedCurve curve in curvesToSweepIndividually)
				{
					// A curve with subcurves is swept by recursing on its subcurves. The edges
					// found that way are then filed under the parent curve.
					if (curve.SubCurves.Count > 0)
					{
						var currentCurveToEdges = new MultiValueDictionary<ITrimmedCurve, IEdge>();
						var currentCurveToExtrudedEdges = new MultiValueDictionary<ITrimmedCurve, IEdge>();
						foreach (var body in SweepCurves(curve.SubCurves, direction, from, to, currentCurveToEdges, currentCurveToExtrudedEdges))
						{
							bodies.Add(body);
						}

						foreach (var subEdge in currentCurveToEdges.Values)
						{
							curveToEdges.Add(curve, subEdge);
						}

						foreach (var subEdge in currentCurveToExtrudedEdges.Values)
						{
							curveToExtrudedEdges.Add(curve, subEdge);
						}

						continue;
					}

					IEdge? edge = curve as IEdge;

					{
						Point3D start = curve.StartPoint;
						var sketchPath = new LineSegment(start, start + (to - from) * direction);

						if (!UIAccuracy.BelowFitTolerance(curve.Length))
						{
							CopyTracker tracker = new CopyTracker(TrackerOptions.TrackEdges);

							ISolidBody body
								= mod.ExtrudeSketch(CollectionHelper.Create<ITrimmedCurve>(sketchPath),
								CollectionHelper.Create<ITrimmedCurve>(curve), tracker, true, true, null);

							if (body != null && !body.IsDeleted)
							{
								IList<CheckMessage> checkMessages = new List<CheckMessage>();
								// Bodies that fail the complete check are disposed of and left out
								// of the result.
								bool valid = body.Check(ModelerCheckLevel.CompleteCheck_70, false, checkMessages);
								if (!valid)
								{
									body.Dispose();
									body = null;
								}

								if (body != null)
								{
									IEdge resultEdge = null;
									if (edge != null && tracker.TryGetNewEdge(edge, out resultEdge))
									{
										curveToEdges.Add(edge, resultEdge);
										for (IEdge nextEdge = null; tracker.TryGetNewEdge(resultEdge, out nextEdge); resultEdge = nextEdge)
										{
										}

										curveToExtrudedEdges.Add(edge, resultEdge);
									}
									else
									{
										foreach (IEdge baseCurveEdge in tracker.OldEdges)
										{
											curveToEdges.Add(curve, baseCurveEdge);
										}

										foreach (IEdge extrudedCurveEdge in tracker.NewEdges)
										{
											curveToExtrudedEdges.Add(curve, extrudedCurveEdge);
										}
									}

									bodies.Add(body);
								}
							}
						}
					}
				}

				return bodies;
			}
		}

		/// So, sheets that were created for defining sheet-split curves can be complicated,
		/// just because of the geometry of the sheet.  It might be self-intersecting, or
		/// damaged, or both.
		/// It is more reliable to operate on low dimensional bodies when possible.
		/// Grouping the sheets means flipping them, fusing them, and merging the faces that
		/// are the same.
		/// Source sheet bodies.
		/// A collections of sheet bodies that we can't find a pair for.
		public static ICollection<ISolidBody> GroupSheets(ICollection<ISolidBody> sheets)
		{
			while (true)
			{
				ICollection<ISolidBody> unpairedSheets = new List<ISolidBody>();

				// With the hole-removing approach a body with a hole might attract a partner, passing
				// that hole on to it.  
				// Therefore, we have to work the list from the start again to make sure we are pairing
				// simple sheets before trying to grab messier stuff.
				bool madeChanges = true;
				while (madeChanges)
				{
					madeChanges = false;
					while (sheets.Count > 0)
					{
						ISolidBody simpleSheet = null;
						// Prefers the first open sheet. If every sheet is closed, the first sheet
						// is taken.
						foreach (ISolidBody sheet in sheets)
						{
							if (simpleSheet == null)
								simpleSheet = sheet;

							if (sheet.IsClosedBody)
								continue;

							simpleSheet = sheet;
							break;
						}

						bool combinedSheetMaker = false;

						// There is no completeness patching here, so dirty sheets with holes could make an end
						// runaround.
						foreach (ISolidBody sheet in sheets)
						{
							if (!ReferenceEquals(sheet, simpleSheet))
							{
								combinedSheetMaker = FuseTwoBodies(sheet, simpleSheet);
								if (combinedSheetMaker)
								{
									DeleteOverlappedFaces(sheet);
									break;
								}

								if (!simpleSheet.IsClosedBody)
								{
									// An open sheet that fails to fuse is reversed and tried
									// again. If the second attempt also fails, it is reversed
									// back, so the sheet keeps its original orientation.
									simpleSheet.Reverse();
									combinedSheetMaker = FuseTwoBodies(sheet, simpleSheet);
									if (!combinedSheetMaker)
										simpleSheet.Reverse();

									if (combinedSheetMaker)
									{
										DeleteOverlappedFaces(sheet);
										break;
									}
								}
							}
						}

						if (!combinedSheetMaker)
							unpairedSheets.Add(simpleSheet);

						// The chosen sheet leaves the working list whether it was fused or not, so
						// each pass makes the list shorter and the loop ends.
						sheets.Remove(simpleSheet);

						if (!combinedSheetMaker)
							continue;

						// After a successful fuse, the scan starts again from the beginning, so
						// simpler sheets get paired first.
						madeChanges = true;
						break;
					}
				}

				return unpairedSheets;
			}
		}

		/// Helper function to push two bodies together, and return false if they fail to fuse.
		/// First body to try to fuse.
		/// Second body to try to fuse.
		public static bool FuseTwoBodies(ISolidBody first, ISolidBody second)
		{
			while (true)
			{
				// Bodies whose bounding boxes do not overlap are never passed to the modeler.
				if (Box.Intersect(first.GetBoundingBox(Matrix.Identity), second.GetBoundingBox(Matrix.Identity)).IsEmpty)
					return false;

				bool fused = false;
				try
				{
					fused = first.Fuse(CollectionHelper.Create(second), false, false, true);

					// On Parasolid, two open sheets that fail to fuse are sewn instead, with ten
					// times the length accuracy as the tolerance. The sew is kept only if it
					// succeeds, inside its own transaction.
					if (!fused && DefaultModeler.IsParasolid)
					{
						if (!first.IsClosedBody && !second.IsClosedBody)
						{
							using (Transaction transaction = new Transaction())
							{
								fused = ((ISolidBodyInternal)first).Sew(
									CollectionHelper.Create(second),
									10.0 * Accuracy.LengthAccuracy);
								if (fused)
								{
									((IBodyInternal)first).DeleteMergeableTopology(null);
									transaction.Commit();
								}
							}
						}
					}
				}
				catch
				{
					fused = false;
				}

				return fused;
			}
		}

		/// Checks whether two distinct faces fully overlap each other.
		/// One candidate face for comparison
		/// The other candidate face for comparison
		public static bool FaceFullOverlapped(IFace face1, IFace face2)
		{
			while (true)
			{
				if (face1 == null || face2 == null || ReferenceEquals(face1, face2))
					return false;

				// The edge count and surface type are compared first as cheap filters, before the
				// edge-sharing test and the geometric form comparison.
				if (face1.Edges.Count != face2.Edges.Count)
					return false;

				if (face1.SurfaceType != face2.SurfaceType)
					return false;

				foreach (IEdge edge1 in face1.Edges)
				{
					if (!face2.Edges.Contains(edge1))
						return false;
				}

				if (!GeometryComparisonHelper.CoincidentForms(face1, face2))
					return false;

				return true;
			}
		}

		/// Checks a body for identical faces, so that one may be deleted (and the body fused appropriately)
		/// Body we are checking to remove overlapped faces in.
		public static bool DeleteOverlappedFaces(ISolidBody body)
		{
			while (true)
			{
				List<IFace> earlierFaces = new List<IFace>();
				List<IFace> overlappedFaces = new List<IFace>();
				// Each face is compared only against faces already kept. From any set of
				// overlapping faces, the first one stays and the later ones are deleted.
				foreach (IFace face in body.Faces)
				{
					bool isOverlapped = false;
					foreach (IFace earlierFace in earlierFaces)
					{
						if (FaceFullOverlapped(earlierFace, face))
							isOverlapped = true;
					}

					if (isOverlapped)
						overlappedFaces.Add(face);
					else
						earlierFaces.Add(face);
				}

				bool fullyHealedBody = body.DeleteFaces(overlappedFaces);

				return fullyHealedBody;
			}
		}
	}
}
