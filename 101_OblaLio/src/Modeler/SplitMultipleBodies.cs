using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Diagnostics;

namespace OblaLio.Modeler
{
	public static class SplitMultipleBodies
	{
		public static bool Split(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, bool extendIntersections, bool keepToolFaces, ITracker tracker)
		{
			return SplitDriver(targetBody, toolBodies, toolPlanes, extendIntersections, keepToolFaces, tracker);
		}

		//this is driver for split API
		// if the split fails, the tracker block is cancelled to keep the target body unchanged
		static bool SplitDriver(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, bool extendIntersections, bool keepToolFaces, ITracker tracker)
		{

			while (true)
			{
				bool bDone;
				using (BufferedTrackerBlock trackerBlock = new BufferedTrackerBlock(tracker))
				{
					using (Transaction transaction = new ModelerTransaction())
					{
						try
						{
							bDone = SplitWorker(targetBody, toolBodies, toolPlanes, extendIntersections, keepToolFaces, trackerBlock.Tracker);
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ex.Message);
							bDone = false;
						}
						if (bDone)
						{
							transaction.Commit();
						}
					}
					//we cannot move target body before commit
					if (bDone)
					{
						trackerBlock.Commit();
					}
					else
					{
						trackerBlock.Cancel();
					}
				}
				return bDone;
			}
		}
		static bool SplitWorker(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, bool extendIntersections, bool keepToolFaces, ITracker tracker)
		{
			while (true)
			{
				bool bDone = true;
				Set<IEdge> newExtraEdges = null;

				Set<IFace> queryleftFaces = null;
				List<ISolidBody> newPlaneBodies = null;

				int toolBodyCount = 0;
				if (toolBodies != null)
					toolBodyCount = toolBodies.Count;

				bool bTargetClosed = true;
				
				// The flag keeps its name but clears as soon as the target or any tool is a closed
				// body, so the fragment copy in step 3 runs only when every body involved is open.
				foreach (ISolidBody tool in Walk.Over(toolBodies, targetBody))
				{
					if (tool.IsClosedBody)
					{
						bTargetClosed = false;
						break;
					}
				}
				// Returns how many plane bodies were built from toolPlanes; newExtraEdges holds
				// their added edges, used afterwards to find and drop the leftover plane faces.
				int newPlaneBodyCount = CombineHelper.CreatePlaneBodies(targetBody, toolBodies, toolPlanes, tracker, out newPlaneBodies, out newExtraEdges);

				//1. Making split
				//	tool body = tool body + newly created plain body( by tool plans)
				List<ISolidBody> toolBodies2Split = new List<ISolidBody>(toolBodyCount + newPlaneBodyCount);
				if (toolBodies != null)
					toolBodies2Split.AddRange(toolBodies);
				// Keyed on toolPlanes rather than the count, so newPlaneBodies is expected to be
				// non-null whenever planes are passed in.
				if (toolPlanes != null)
					toolBodies2Split.AddRange(newPlaneBodies);

				//bodies separated as closed manifold from the target body
				IList<ISolidBody> targetOpenBodies = new List<ISolidBody>();
				//bodies separated as open manifold from the target body
				IList<ISolidBody> toolSideBodies = new List<ISolidBody>();

				// Records which original body every fragment face and edge came from, so faces can
				// be classified by source after the merge.
				SplitTargetMultiToolsTracker autoTracker = new SplitTargetMultiToolsTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, toolBodies2Split);
				CompoundTracker syncedTracker = new CompoundTracker(new ITracker[] { tracker, autoTracker });

				//do merge instead of boolean because boolean's open manifold splitting problem
				MergeBodiesOptions mergeOptions = new MergeBodiesOptions();
				mergeOptions.AllowNonManifold = true;
				mergeOptions.CombineAsSheets = true;
				mergeOptions.AllowDisjoint = true;

				// The merge folds every tool into targetBody, so everything after this works on
				// one combined body.
				if (!targetBody.Merge(toolBodies2Split, mergeOptions, syncedTracker, null))
				{
					return false;

				}
				//
				if (newPlaneBodyCount > 0)
				{
					bDone = CombineHelper.FindInfinitePlaneFaces(targetBody, newExtraEdges, out queryleftFaces);
					if (!bDone)
						return false;
					
					// we don't want trim edge because make low quality face and might break the tangent face chain
					bDone = CombineHelper.DeleteBodyFaces(targetBody, queryleftFaces, tracker);
					if (!bDone)
						return false;
				}

				//3. Handle closed manifold edge
				//   if no body is closed, copy the fragment faces into separate bodies
				if (bTargetClosed)
				{
					// Reached only when every body is open yet the merged result is manifold; the
					// buffered tracker's fragment history is the only way to recover the tool-side
					// pieces.
					if (targetBody.IsManifold)
					{
						BufferedTracker bufferTracker = tracker as BufferedTracker;
						// Without a buffered tracker, or with no split or merge events recorded,
						// fragments cannot be traced, so the split is reported as failed.
						if (bufferTracker == null || bufferTracker.NoSplitMergeEvents())
							return false;

						MultiValueDictionary<IFace, ITopology> closedManifoldFaces2FragmentFaces = new MultiValueDictionary<IFace, ITopology>();
						foreach (IFace face in targetBody.Faces)
						{
							ICollection<ITopology> fragments = bufferTracker.GetTotalFragments(face);
							if (fragments != null && fragments.Count > 0)
							{
								closedManifoldFaces2FragmentFaces.AddRange(face, fragments);
							}
						}

						List<IFace> totalCopiedFacesonToolSide = new List<IFace>();

						foreach (IFace face in targetBody.Faces)
						{
							ICollection<ITopology> fragments = null;
							if (closedManifoldFaces2FragmentFaces.TryGetValues(face, out fragments))
							{
								foreach (IFace fragment in fragments)
								{
									// A face counted among its own fragments was not cut and stays
									// on the target; the list check stops a fragment shared by
									// several faces from being copied twice.
									if (!ReferenceEquals(fragment, face) &&
										!totalCopiedFacesonToolSide.Contains(fragment))
									{
										totalCopiedFacesonToolSide.Add(fragment);

										ISolidBody copiedBody;
										CombineHelper.CopyConnectedFaces(targetBody, CollectionHelper.Create(fragment), tracker, out copiedBody);

										if (copiedBody != null)
										{
											CombineHelper.FixBodyFaceNormals(copiedBody, tracker);
											toolSideBodies.Add(copiedBody);
										}
									}
								}
							}
						}
						// in api mode, this delete doesn't appear in tracker because it was buffered
						CombineHelper.DeleteBodyFaces(targetBody, totalCopiedFacesonToolSide, tracker);
					}
				}

				//6. Gather all edges made by split
				Set<IEdge> originalSplitEdges = new Set<IEdge>(autoTracker.EdgeFragmentToOriginal.Keys);

				// in case of 2D THICKEN target body, original edge could be on edge 
				Set<IEdge> edgeOutOfFaces = new Set<IEdge>();
				foreach (IEdge e in targetBody.Edges)
				{
					if (e.Type == EdgeType.General)
						edgeOutOfFaces.Add(e);
				}

				//Gather all split faces
				MultiValueDictionary<ISolidBody, IFace> bodyFacesMap = new MultiValueDictionary<ISolidBody, IFace>();
				// Returns faces with no source body and no original face, meaning faces the merge
				// made fresh; bodyFacesMap groups the rest by source body.
				Set<IFace> unMarkedFaces = autoTracker.ClasifyFaces(targetBody.Faces, out bodyFacesMap);

				// unless keeping tool faces(when splitting with faces) delete unmarked faces
				if (!keepToolFaces)
				{
					// The Visible attribute marks tool faces as non-empty strings; it is cleared
					// first so faces from earlier runs are not mistaken for tool faces.
					foreach (IFace face in targetBody.Faces)
						face.SetAttribute(AttributeType.Visible, null);

					foreach (ISolidBody body in bodyFacesMap.Keys)
					{
						if (!ReferenceEquals(body, targetBody))
						{
							foreach (IFace face in bodyFacesMap.GetValues(body))
							{
								face.SetAttribute(AttributeType.Visible, "1");
							}
						}
					}

				}

				Set<IEdge> extendedSplitEdges = null;
				
		
				// done after all split, other wise, the edges will left in the faces
				if (extendIntersections)
				{
					// Extending needs every face tied to a source body, so any face the merge made
					// fresh fails the whole split.
					if (unMarkedFaces.Count > 0)//faces not belonging to any original body
					{
						return false;
					}
					else
					{
						if (AutoExtendIntersections(targetBody, bodyFacesMap, out extendedSplitEdges, tracker))
						{
							CombineHelper.RemoveDeletedTopology(extendedSplitEdges);
						}
						
					}
				}
				//7. Try separate
				CopyToSplitConvertingTracker copyTracker = null;
				// A converting tracker is always built, even with no caller tracker, because later
				// steps ask it which edges were copied.
				if (tracker != null)
				{
					copyTracker = new CopyToSplitConvertingTracker(tracker);
				}
				else
				{
					copyTracker = new CopyToSplitConvertingTracker(new SplitTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges));
				}

				//seperate from original body
				bDone = CombineHelper.SeparateOpenManifold(targetBody, copyTracker, toolSideBodies, extendedSplitEdges);
				if (!bDone)
					return false;
				
				//8. Separate closed body
				if (targetBody.Faces.Count > 0)
				{
					bDone = CombineHelper.SeparateClosedManifold(targetBody, copyTracker, targetOpenBodies);
					if (!bDone)
						return false;
				}
				
				//Handle open maifold because of closed manifold body deletion
				if (targetBody.Faces.Count > 0)
				{
					bDone = CombineHelper.SeparateOpenManifold(targetBody, copyTracker, toolSideBodies, extendedSplitEdges);
					if (!bDone)
						return false;
				}
				//9. Update edge list by tracker
				UpdateElementsByTracker(originalSplitEdges, copyTracker);
				UpdateElementsByTracker(edgeOutOfFaces, copyTracker);

				// Run after both lists are mapped, so the merged set also holds the copied edges.
				originalSplitEdges.AddRange(edgeOutOfFaces);
				//10. Extend intersections until hit other intersection edge or target body faces
				if (extendIntersections)
				{
					AutoExtendIntersections(edgeOutOfFaces, toolSideBodies, copyTracker);
				}

				//11. delete mergeable intersection edges on separated bodies
				copyTracker.Flush();
				CombineHelper.RemoveDeletedTopology(originalSplitEdges);

				foreach (ISolidBody separatedBody in targetOpenBodies)
				{
					// The ^ operator keeps the body's edges that are also split edges; the result is
					// what DeleteMergeableEdges may remove.
					ICollection<IEdge> intersectionEdgesOnTargetBody = new Set<IEdge>(separatedBody.Edges) ^ originalSplitEdges;
					((IBodyWithFacesInternal)separatedBody).DeleteMergeableEdges(intersectionEdgesOnTargetBody, tracker);
				}
				foreach (ISolidBody separatedBody in toolSideBodies)
				{
					ICollection<IEdge> intersectionEdgesOnToolBody = new Set<IEdge>(separatedBody.Edges) ^ originalSplitEdges;
					((IBodyWithFacesInternal)separatedBody).DeleteMergeableEdges(intersectionEdgesOnToolBody, tracker);
				}

				//13. Combining disjoint results into one
				bDone = CombineHelper.CombineDisjoint(targetBody, toolSideBodies);
				bDone &= CombineHelper.CombineDisjoint(targetBody, targetOpenBodies);


				// remove invisible faces, done!
				if (!keepToolFaces)
				{
					// Faces still carrying a non-empty Visible value came from tool bodies and are
					// removed so that only target material remains.
					List<IFace> toolFaces = new List<IFace>();
					foreach (IFace face in targetBody.Faces)
					{
						if (!String.IsNullOrEmpty(face.GetAttribute(AttributeType.Visible)))
							toolFaces.Add(face);
					}

					CombineHelper.DeleteBodyFaces(targetBody, toolFaces, tracker);

					// visiable attribut of undeleted faces set null
					foreach (IFace face in targetBody.Faces)
					{
						face.SetAttribute(AttributeType.Visible, null);
					}
				}
				return bDone;
			}
		}

		/// <summary>
		/// Adds the copy of every edge that was copied during separation, so the collection follows
		/// the geometry into the new bodies; originals stay in.
		/// </summary>
		public static void UpdateElementsByTracker(ICollection<IEdge> edges, CopyToSplitConvertingTracker copiesToSplitTracker)
		{
			while (true)
			{
				using (CollectionModifier<IEdge> modifier = CollectionHelper.GetModifier(edges))
				{
					ICollection<IEdge> copiedEdges = null;
					foreach (IEdge edge in edges)
					{
						if (copiesToSplitTracker.TryGetCopiedEdges(edge, out copiedEdges))
						{
							foreach (IEdge newEdge in copiedEdges)
								modifier.Add(newEdge);
						}
					}
				}
				break;
			}
		}

		public static void AutoExtendIntersections(ICollection<IEdge> edgesToExtended, IList<ISolidBody> openBodies, CopyToSplitConvertingTracker copiesToSplitTracker)
		{
			while (true)
			{
				if (edgesToExtended == null || edgesToExtended.Count == 0)
					return;

				//extend edge till meet intersections
				Set<IEdge> finalEdgesToExtended = new Set<IEdge>();
				Set<IEdge> realExtendedEdges = new Set<IEdge>();
				finalEdgesToExtended.AddRange(edgesToExtended);

				foreach (IEdge edge in edgesToExtended)
				{

					// Only edges lying inside one face can be extended, and that face is the one
					// taken.
					if (CombineHelper.EdgeWithinFace(edge))
					{
						IFace face = edge.Faces.GetFirstMember();

						ICollection<IEdge> extendEdges = null;
						ITrimmedCurve extendedCurve = CombineHelper.UntrimmedEdgesWithinFace(face, edge);

						bool bExtended = CombineHelper.ReplaceEdgesWithinFaceByNewTrimmedCurve(face, edge, extendedCurve, false, out extendEdges, copiesToSplitTracker);
						bool hasTrimmed = true;

						// Repeats until no edge is trimmed further, because each trim can leave
						// new edges that stop inside the face.
						while (hasTrimmed)
						{
							hasTrimmed = false;
							using (CollectionModifier<IEdge> modifier2 = CollectionHelper.GetModifier(extendEdges))
							{
								foreach (IEdge toTrimmEdge in extendEdges)
								{
									if (CombineHelper.EdgeWithinFace(toTrimmEdge))
									{
										extendedCurve = CombineHelper.ExtendPCurvesOfEdgesWithinFace(face, toTrimmEdge);

										ICollection<IEdge> extraTrimmedEdges;
										if (CombineHelper.ReplaceEdgesWithinFaceByNewTrimmedCurve(face, toTrimmEdge, extendedCurve, true, out extraTrimmedEdges, copiesToSplitTracker))
										{
											hasTrimmed = true;
											bExtended = true;
											foreach (IEdge extraTrimmedEdge in extraTrimmedEdges)
											{
												modifier2.Add(extraTrimmedEdge);
											}
										}
									}
								}
							}
						}
						

						// Every resulting edge is kept as a separator, but only bodies whose edges
						// actually grew are separated again.
						if (extendEdges != null)
						{
							finalEdgesToExtended.AddRange(extendEdges);
							if (bExtended)
								realExtendedEdges.AddRange(extendEdges);
						}
						
					}
				}

				//remove delete edge
				CombineHelper.RemoveDeletedTopology(finalEdgesToExtended);

				//remove deleted edges from the extended ones
				CombineHelper.RemoveDeletedTopology(realExtendedEdges);


				Set<ISolidBody> splitedBodies = new Set<ISolidBody>();
				foreach (IEdge edge in realExtendedEdges)
					splitedBodies.Add(edge.Body as ISolidBody);

				// seperate open manifold body
				foreach (ISolidBody body in splitedBodies)
				{
					CombineHelper.SeparateOpenManifold(body, copiesToSplitTracker, openBodies, finalEdgesToExtended);
				}
				break;
			}
		}

		/// <summary>
		/// True for a general edge lying on exactly one face of the collection where at least one
		/// end is free, meaning it ends inside that face.
		/// </summary>
		private static bool NonMainfoldEdgeWithinFace(IEdge edge, ICollection<IFace> bodyFaces)
		{
			while (true)
			{
				if (edge == null || edge.IsDeleted)
					return false;

				if (edge.Type != EdgeType.General)
					return false;

				//edge contained by just one face in collection
				IFace splitedFace = null;
				foreach (IFace checkedFace in edge.Faces)
				{
					if (bodyFaces.Contains(checkedFace))
					{
						if (splitedFace == null)
							splitedFace = checkedFace;
						else
							return false;
					}
				}


				//closed loop edges and edges without vertices are skipped
				if (ReferenceEquals(edge.Start, edge.End) || edge.Start == null || edge.End == null)
					return false;

				int countStart = 0, countEnd = 0;
				foreach (IEdge startEdge in edge.Start.Edges)
				{
					if(splitedFace.Edges.Contains(startEdge))
						countStart++;

				}
				foreach (IEdge endEdge in edge.End.Edges)
				{
					if (splitedFace.Edges.Contains(endEdge))
						countEnd++;
				}
				// When both ends meet at least two face edges, both ends are joined and there is
				// nothing to extend.
				if (countStart > 1 && countEnd > 1)
					return false;

				return true;
			}
		}
		public static bool AutoExtendIntersections(ISolidBody targetBody, MultiValueDictionary<ISolidBody, IFace> originalBody2Faces, out Set<IEdge> additionalSplitEdges, ITracker tracker)
		{
			while (true)
			{
				// set of edges that added as a result of auto extend
				additionalSplitEdges = new Set<IEdge>();

				//extend intersection till meet intersection edge or target body faces
				foreach (ISolidBody tool in originalBody2Faces.Keys)
				{
					ICollection<IFace> toolFaces = originalBody2Faces.GetValues(tool);
					foreach (IFace face in toolFaces)
					{
						//1. among selected edge, within against boundary  non mainfold
						MultiValueDictionary<IEdge, Pair<ITrimmedCurve, double?>> nmEdges2extendedCurves = new MultiValueDictionary<IEdge, Pair<ITrimmedCurve, double?>>();

						foreach (IEdge intrEdge in face.Edges)
						{
							if (NonMainfoldEdgeWithinFace(intrEdge, toolFaces))
							{
								double? precision = CombineHelper.GetEdgePrecision(intrEdge);
								ICollection<ITrimmedCurve> extendedCurves = new List<ITrimmedCurve>();
								CopyTracker copyTracker = new CopyTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges);

								// The extension is tried on a throwaway copy of the face, so the
								// real body stays unchanged until the imprint below.
								using (ISolidBody copiedFaceOnlyBody = ((ISolidBodyInternal)targetBody).CopyFaces(CollectionHelper.Create(face), copyTracker))
								{

									IFace copyTarageFace = copyTracker.GetNewFace(face);
									IEdge copyEdge = copyTracker.GetNewEdge(intrEdge);

									CombineHelper.TryExtendEdgesWithinFaceTillMeetOneEdge(copiedFaceOnlyBody, copyTarageFace, copyEdge, extendedCurves);

									foreach (ITrimmedCurve extendedCurve in extendedCurves)
									{
										nmEdges2extendedCurves.Add(intrEdge, new Pair<ITrimmedCurve, double?>(extendedCurve, precision));
									}

								}

							}

						}
						if (nmEdges2extendedCurves.Keys.Count != 0)
						{
							Set<IFace> newfaces = new Set<IFace>();
							// Imprint intersect curve
							newfaces.Add(face);
							foreach (IEdge edge in nmEdges2extendedCurves.Keys)
							{
								// Each edge gets its own transaction and tracker block, so a
								// failed extension of one edge rolls back only that edge.
								using (Transaction trans = new ModelerTransaction())
								{
									using (BufferedTrackerBlock trackerBlock = new BufferedTrackerBlock(tracker))
									{
										using (CollectionModifier<IEdge> modifier = CollectionHelper.GetModifier(additionalSplitEdges))
										{
											bool bDo = false;

											//auto extend multiple edge or same edge multiple times
											Set<IEdge> splitEdges = new Set<IEdge>(new IEdge[] { edge });
											Set<IFace> cutFaces = new Set<IFace>();
											foreach (Pair<ITrimmedCurve, double?> extendedCurvePair in nmEdges2extendedCurves.GetValues(edge))
											{
												ITrimmedCurve extendedCurve = extendedCurvePair.First;
												double? precision = extendedCurvePair.Second;

												SubdivideTracker subdivideTracker = new SubdivideTracker();
												CompoundTracker syncdTracker = new CompoundTracker(new ITracker[] { trackerBlock.Tracker, subdivideTracker });


												if (!CombineHelper.FaceImprintCurve(face, extendedCurve, precision, syncdTracker))
												{
													bDo = false;
													break;
												}

												newfaces.AddRange(subdivideTracker.NewFaces);
												cutFaces.AddRange(subdivideTracker.NewFaces);

												// Edges already tracked that get subdivided are
												// replaced by their pieces, so the sets keep
												// covering the same geometry.
												foreach (IEdge oriEdge in subdivideTracker.SplitEdges.Keys)
												{
													if (modifier.Contains(oriEdge))
													{
														modifier.AddRange(subdivideTracker.SplitEdges.GetValues(oriEdge));
														
													}
													if (splitEdges.Contains(oriEdge))
														splitEdges.AddRange(subdivideTracker.SplitEdges.GetValues(oriEdge));

												}

												modifier.AddRange(subdivideTracker.NewEdges);
												splitEdges.AddRange(subdivideTracker.NewEdges);

												bDo = true;
											}
											

											if (bDo)
											{
												//if this edge still non manifold after subdivid
												// it is no valid auto extension
												foreach (IEdge checkEdge in splitEdges)
												{
													// If a piece still ends inside a face, the extension
													// did not reach a boundary and is undone.
													if (NonMainfoldEdgeWithinFace(checkEdge, newfaces))
													{
														bDo = false;
														break;
													}
												}
											}

											if (bDo)
											{
												trackerBlock.Commit();
												trans.Commit();
											}
											else
											{
												//clean up state if failed
												newfaces.RemoveRange(cutFaces);

												modifier.Cancel();
												trackerBlock.Cancel();
											}
										}
									}
								}

							}
						}

					}

				}
				break;
			}
			// Always true; single extensions that fail are rolled back one by one and are not
			// reported.
			return true;
		}

	}

	/// <summary>
	/// Tracks the split of a target by several tools and records each body's original faces and
	/// edges for classification.
	/// </summary>
	public class SplitTargetMultiToolsTracker : SplitTracker
	{
		MultiValueDictionary<ISolidBody, IFace> originalFaces;
		MultiValueDictionary<ISolidBody, IEdge> originalEdges;

		/// <summary>
		/// Records the faces and edges the target and each tool have before the split.
		/// </summary>
		public SplitTargetMultiToolsTracker(TrackerOptions options, ISolidBody targetBody, ICollection<ISolidBody> toolBodies)
			: base(options)
		{
			originalFaces = new MultiValueDictionary<ISolidBody, IFace>();
			originalEdges = new MultiValueDictionary<ISolidBody, IEdge>();
			List<ISolidBody> bodies = new List<ISolidBody>(toolBodies);
			bodies.Insert(0, targetBody);
			foreach (ISolidBody body in bodies)
			{
				originalFaces.AddRange(body, body.Faces);
				originalEdges.AddRange(body, body.Edges);
			}
		}

		public int NumFaceSplits { get { return FaceFragmentToOriginal.Count; } }
		public int NumEdgeSplits { get { return EdgeFragmentToOriginal.Count; } }

		public ICollection<IFace> OriginalBodyFaces(ISolidBody body)
		{
			if (!originalFaces.ContainsKey(body))
				return EmptyCollection<IFace>.Default;
			else
				return originalFaces.GetValues(body);
		}
		public ICollection<IEdge> OriginalBodyEdges(ISolidBody body)
		{
			if (!originalEdges.ContainsKey(body))
				return EmptyCollection<IEdge>.Default;
			else
				return originalEdges.GetValues(body);
		}

		/// <summary>
		/// Classify faces into two : faces on intersection and new faces.
		/// </summary>
		/// <param name="bodyFaces">faces on ALL  intersection with other body</param>
		/// <returns>faces created in intersection only (not at the line of intersection)</returns>
		public Set<IFace> ClasifyFaces(ICollection<IFace> sourceFaces, out MultiValueDictionary<ISolidBody, IFace> bodyFaces)
		{
			while (true)
			{
				bodyFaces = new MultiValueDictionary<ISolidBody, IFace>();
				Set<IFace> newFaces = new Set<IFace>();

				foreach (IFace fragmentFace in sourceFaces)
				{
					bool bOnIntersect = false;

					IFace origFace = null;
					if (FaceFragmentToOriginal.ContainsKey(fragmentFace))
						origFace = FaceFragmentToOriginal[fragmentFace];

					foreach (ISolidBody body in originalFaces.Keys)
					{
						ICollection<IFace> origFaces = originalFaces.GetValues(body);
						// A fragment belongs to a body when it, or the face it was cut from, is
						// one of that body's original faces.
						if (origFaces.Contains(fragmentFace) || (origFace != null && origFaces.Contains(origFace)))
						{
							bodyFaces.Add(body, fragmentFace);
							bOnIntersect = true;
							break;
						}
					}

					if (!bOnIntersect)
					{
						// Faces that were only cut from a face with no body owner are in neither
						// result.
						if (origFace == null)
							newFaces.Add(fragmentFace);
					}

				}
				return newFaces;
			}
		}

		/// <summary>
		/// Mark newly created edge to all intersection body, and return edge not created by in intersection
		/// </summary>
		public Set<IEdge> ClasifyEdges(ICollection<IEdge> sourceEdges, out MultiValueDictionary<ISolidBody, IEdge> bodyEdges)
		{
			while (true)
			{
				bodyEdges = new MultiValueDictionary<ISolidBody, IEdge>();
				Set<IEdge> newEdges = new Set<IEdge>();

				foreach (IEdge fragmentEdge in sourceEdges)
				{

					bool bOnIntersect = false;
					// Read through the indexer with no key check, unlike ClasifyFaces, so every
					// source edge is expected to be a known fragment.
					IEdge origEdge = EdgeFragmentToOriginal[fragmentEdge];

					foreach (ISolidBody body in originalEdges.Keys)
					{
						ICollection<IEdge> origEdges = originalEdges.GetValues(body);
						if (origEdges.Contains(fragmentEdge) || (origEdge != null && origEdges.Contains(origEdge)))
						{
							bodyEdges.Add(body, fragmentEdge);
							bOnIntersect = true;
							break;
						}

					}

					if (origEdge == null)//  original edge (edge on target edge) is not on intersection
						newEdges.Add(fragmentEdge);

				}
				return newEdges;
			}
		}

	}

}
