/*
 * Merges and subtracts nominal bodies after a pull, deciding which bodies a tool combines with and
 * running each boolean through body trackers so that split-off or surviving bodies are reported.
 * The MergeEverything overloads fill in defaults and send each body through Merge, which picks
 * MergeUnite or MergeSubtract from the extrude type held in a shared PullResults. Both paths
 * gather candidates with CollectTargets, which keeps only closed, visible, unlocked, non-surface
 * bodies that collide with the tool. Subtracting from transformed or several targets works on
 * temporary tool copies placed in each target master's frame. SubtractTwoBodiesToClosedBody runs
 * one subtract inside a transaction, and two face and edge queries look for reference faces around
 * a sketch edge.
 */
namespace OblaLio.Commands
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using Point = OblaLio.Geometry.Point3D;
	using OblaLio.UserInterface;

	public partial class PullHelper
	{
		/// <summary>
		/// Subtracts the tool body from the target body, requiring a closed result, and returns
		/// true only when the boolean succeeds and the target still exists. Only then is the
		/// transaction committed; a failure or a deleted target leaves it uncommitted when it is
		/// disposed. Bodies split off by the cut are copied from the body tracker into
		/// additionalNomBodies, and this happens even when the target was deleted and false is
		/// returned.
		/// </summary>
		public static bool SubtractTwoBodiesToClosedBody(OblaLio.INominalBody targetNomBody,INominalBody toolNomBody, ITracker tracker,bool acceptOpenBody,
								   out ICollection<INominalBody> additionalNomBodies)
		{
			additionalNomBodies = new List<INominalBody>();
			BooleanOperation op;
			op = BooleanOperation.Subtract;
			BooleanOptions options = new BooleanOptions();
			options.AllowDisjoint = NominalBody.GetAllowDisjoint(op);
			options.NeedsClosedBody = true;
			options.AcceptOpenBody = acceptOpenBody;
			options.AllowAutoMatch = true;

			using (Transaction transaction = new Transaction())
			{
				ISolidBody target = targetNomBody.Form.Body;
				ISolidBody tool = toolNomBody.Form.Body;
				BodyTracker bodyTracker = new BodyTracker(targetNomBody, toolNomBody);
				bodyTracker.IgnoreToolFaceColor = true;
				// When the caller supplies a tracker, it and the body tracker both receive the
				// boolean's events through a CompoundTracker; the body tracker is always included
				// because SeparateBodies is read from it afterwards.
				ITracker mergeTraceker = tracker == null ? bodyTracker : new CompoundTracker(bodyTracker, tracker);
				bool success;
				try
				{
					success = target.Boolean(tool, op, options, mergeTraceker);
				}
				catch (ModelerException ex)
				{
					// A modeler failure is only traced and counts as an unsuccessful boolean, so
					// callers get false rather than an exception.
					Trace.WriteLine(ex.Message);
					success = false;
				}
				if (success)
				{
					foreach (INominalBody nomBody in bodyTracker.SeparateBodies())
					{
						additionalNomBodies.Add(nomBody);
					}
					if (!target.IsDeleted)
					{
						transaction.Commit();
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Uses no extrude type and takes the intersect-only setting from
		/// CommandLine.Instance.PullMergeOnlyIfIntersect.
		/// </summary>
		public static bool MergeEverything(IDesignContext designContext, ICollection<INominalBody> nomBodies,
										   INominalBodyTracker nomBodyTracker, bool keepBodyByFaceNumber = true)
		{
			return MergeEverything(designContext, nomBodies, ExtrudeType.None, CommandLine.Instance.PullMergeOnlyIfIntersect, keepBodyByFaceNumber, nomBodyTracker);
		}

		/// <summary>
		/// Keeps the given extrude type and takes the intersect-only setting from
		/// CommandLine.Instance.PullMergeOnlyIfIntersect.
		/// </summary>
		public static bool MergeEverything(IDesignContext designContext, ICollection<INominalBody> nomBodies, ExtrudeType extrudeType,
										   INominalBodyTracker nomBodyTracker, bool keepBodyByFaceNumber = true)
		{
			return MergeEverything(designContext, nomBodies, extrudeType, CommandLine.Instance.PullMergeOnlyIfIntersect, keepBodyByFaceNumber, nomBodyTracker);
		}

		/// <summary>
		/// Uses ExtrudeType.None with the caller's intersect-only flag.
		/// </summary>
		public static bool MergeEverything(IDesignContext designContext, ICollection<INominalBody> nomBodies,
										   bool mergeOnlyIfIntersect, INominalBodyTracker nomBodyTracker, bool keepBodyByFaceNumber = true)
		{
			return MergeEverything(designContext, nomBodies, ExtrudeType.None, mergeOnlyIfIntersect, keepBodyByFaceNumber, nomBodyTracker);
		}

		/// <summary>
		/// Merges each live body in nomBodies, then keeps merging the first body of the collection
		/// until a merge fails or that body is consumed. The repeat is bounded by the number of
		/// bodies in the first body's parent, read once before looping: with 3 bodies it runs at
		/// most 3 x 3 = 9 merges. Every path returns true, including empty input and the ForceCut
		/// and ForceIndependent types, which skip merging entirely.
		/// </summary>
		public static bool MergeEverything(IDesignContext designContext, ICollection<INominalBody> nomBodies, ExtrudeType extrudeType,
										   bool mergeOnlyIfIntersect, bool keepBodyByFaceNumber, INominalBodyTracker nomBodyTracker)
		{
			if (nomBodies == null || nomBodies.Count == 0)
			{
				return true;
			}
			PullResults results = new PullResults();
			// Every merge here uses ForceAdd as the result type whatever extrudeType is;
			// extrudeType only decides whether merging is skipped.
			results.ExtrudeType = ExtrudeType.ForceAdd;
			if (extrudeType == ExtrudeType.ForceCut || extrudeType == ExtrudeType.ForceIndependent)
			{
				return true;
			}

			ICollection<INominalBody> additionalNomBodies;
			// Bodies already consumed by an earlier merge in this loop are skipped, and the
			// results of each call are not inspected.
			foreach (INominalBody nomBody in nomBodies)
			{
				if (!nomBody.IsDeleted)
				{
					Merge(nomBody, mergeOnlyIfIntersect, results, designContext, false, nomBodyTracker, out additionalNomBodies, keepBodyByFaceNumber);
				}
			}

			// If the first body was absorbed into another body during the loop above, nothing is
			// left to grow.
			INominalBody first = nomBodies.GetFirstMember();
			if (first.IsDeleted)
			{
				return true;
			}

			int count = first.Parent.Bodies.Count;
			for (int i = 0; i < count; i++)
			{
				bool result = false;
				for (int j = 0; j < count; j++)
				{
					result = Merge(first, mergeOnlyIfIntersect, results, designContext, false, nomBodyTracker, out additionalNomBodies, keepBodyByFaceNumber);
					if (!result || first.IsDeleted)
					{
						break;
					}
					// The first body is updated between passes so the next Merge call works on its
					// state after this merge.
					first.Update();
				}
				if (!result || first.IsDeleted)
				{
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// Do merge of one nominal body.
		/// </summary>
		/// <param name="rootContext">The root context where the operation happens.</param>
		/// <param name="bodyToMerge">The nominal body to merge.</param>
		/// <param name="extrudeType">The body extrude type.</param>
		/// <returns>Whether merge succeeded.</returns>
		public static bool MergeNomBody(IRootContext rootContext, INominalBody bodyToMerge, ExtrudeType extrudeType,
									    INominalBodyTracker nomBodyTracker)
		{
			// ForceIndependent bodies are left unmerged and reported as a success.
			if (extrudeType != ExtrudeType.ForceIndependent)
			{
				ICollection<INominalBody> additionalNomBodies;
				PullResults results = new PullResults {ExtrudeType = extrudeType};
				bool walkSubComponents = false;
				// Falls back to the active design context when none is found for the body.
				IDesignContext designContext = DesignContextHelper.GetDesignContext(rootContext, null, bodyToMerge) ?? rootContext.GetActiveContext<IDesignContext>();
				// The intersect-only flag and the sub-component walk are both passed as false, and
				// face count decides which body survives.
				bool success = PullHelper.Merge(bodyToMerge, walkSubComponents, results, designContext, false, nomBodyTracker, out additionalNomBodies, true);
				// A failed merge deletes the body only when the result type is ForceCut.
				if (!success && results.ExtrudeType == ExtrudeType.ForceCut)
				{
					bodyToMerge.Delete();
				}
				return success;
			}
			return true;
		}

		public static bool Merge(INominalBody bodyToMerge, bool mergeOnlyIfIntersect, PullResults results,
								 IDesignContext designContext, bool walkSubComponents, 
                                 INominalBodyTracker nomBodyTracker, out ICollection<INominalBody> additionalNomBodies,
								 bool keepBodyByFaceNumber)
		{
			// When OpToBool accepts the extrude type the body is united with its targets;
			// otherwise it is cut from them with keepToolIfCutNothing fixed to false, so the tool
			// body is always deleted after the subtract.
			if (OpToBool(results.ExtrudeType))
				return MergeUnite(bodyToMerge, mergeOnlyIfIntersect, results, designContext, nomBodyTracker, out additionalNomBodies, keepBodyByFaceNumber);

			return MergeSubtract(bodyToMerge, mergeOnlyIfIntersect, results, designContext, walkSubComponents, false, nomBodyTracker, out additionalNomBodies);
		}

		/// <summary>
		/// Unites bodyToMerge with each colliding closed body in its parent part, pairing mesh only
		/// with mesh and solid only with solid. Returns true only when at least one combine
		/// happened and no boolean failed, so no targets, or targets all skipped for their type,
		/// give false.
		/// </summary>
		private static bool MergeUnite(INominalBody bodyToMerge, bool mergeOnlyIfIntersect, PullResults results,
									   IDesignContext designContext, INominalBodyTracker nomBodyTracker, out ICollection<INominalBody> additionalNomBodies,
									   bool keepBodyByFaceNumber)
		{
			BooleanOptions Options = new BooleanOptions();

			BodyTracker mergeBodyTracker = null;
			BooleanOperation op = BooleanOperation.Unite;

			Options.DoBooleanOnlyIfIntersect = mergeOnlyIfIntersect;
			Options.AllowAutoMatch = true;
			additionalNomBodies = new Set<INominalBody>();

			ICollection<INominalBody> targetCollection = CollectTargets(bodyToMerge, designContext, false, false, false);
			if (targetCollection.Count == 0)
			{
				// With nothing colliding, a plain Cut result type is switched to Add in the shared
				// results before false is returned.
				if (results.ExtrudeType == ExtrudeType.Cut)
				{
					results.ExtrudeType = ExtrudeType.Add;
				}
				return false;
			}

			// ensure that we do the merge into the body touching the most faces

			List<INominalBody> targets = new List<INominalBody>();
			int indexWithMostFaces = -1;
			// The ranking key is the face count when keepBodyByFaceNumber is set, otherwise the
			// body id value; the tool's own key is the starting best, so a target wins only by
			// beating it.
			int faceCount = keepBodyByFaceNumber?((IBodyWithFacesInternal)bodyToMerge.Form.Body).Faces.Count:bodyToMerge.Id.Value;

			foreach (INominalBody tgt in targetCollection)
			{
				if (bodyToMerge.Type == DesignBodyType.Mesh && tgt.Type == DesignBodyType.Solid)
					continue;
				if (bodyToMerge.Type == DesignBodyType.Solid && tgt.Type == DesignBodyType.Mesh)
					continue;
				int compareCount = keepBodyByFaceNumber?((IBodyWithFacesInternal)tgt.Form.Body).Faces.Count:tgt.Id.Value;
				// Face counts win when strictly greater and ids when strictly smaller, so ties
				// keep the earlier candidate. Example: a 6-face tool with targets of 4, 10 and 10
				// faces picks index 1, the first 10-face body.
				if ((keepBodyByFaceNumber && faceCount < compareCount) || (!keepBodyByFaceNumber && faceCount > compareCount))
				{
					faceCount = compareCount;
					indexWithMostFaces = targets.Count;
				}
				targets.Add(tgt);
			}

            // Unless legacy behavior is in effect, the winning target becomes the body that all
            // the others are merged into.
            if (!LegacyBehavior.IsLegacy(1.162))
            {
                if (indexWithMostFaces >= 0)
                {
                    // Keeps the pull results pointing at the surviving body when the tool was one
                    // of its recorded bodies.
                    if (results.NominalBodies.Contains(bodyToMerge))
                    {
                        results.ReplaceBody(bodyToMerge, targets[indexWithMostFaces]);
                    }

                    // Swaps the tool into the winner's slot, then moves it to the front. In the
                    // example, targets [A, B, C] with B winning become [tool, A, C] while B is
                    // merged into, so the original tool is united first.
                    OblaLio.INominalBody temp = bodyToMerge;
                    bodyToMerge = targets[indexWithMostFaces];
                    targets[indexWithMostFaces] = temp;
                    if (indexWithMostFaces != 0)
                    {
                        temp = targets[0];
                        targets[0] = targets[indexWithMostFaces];
                        targets[indexWithMostFaces] = temp;
                    }
                }
            }
            bool success = true;
			bool anyBooleanDone = false;

            foreach (INominalBody targetNomBody in targets)
			{
				bool isBodyToMergeClosedBody = ((IBodyWithFacesInternal)bodyToMerge.Form.Body).IsClosedBody;
				bool isTargetClosedBody      = ((IBodyWithFacesInternal)targetNomBody.Form.Body).IsClosedBody;
				// If either body is open, combining the two master bodies is tried first; when
				// that works the pair counts as merged and the boolean is skipped, otherwise the
				// boolean below still runs.
				if (!isBodyToMergeClosedBody || !isTargetClosedBody)
				{
					// Checks for an aborted command before each combine attempt.
					Session.Current.CheckCommandAborted();
					CommandResults commandResult = new CommandResults();
					if (NominalBooleanHelper.CombineTwoMasterBodies(bodyToMerge.GetMaster(), targetNomBody.GetMaster(), commandResult))
					{
						anyBooleanDone = true;
						continue;
					}
				}

				// A new tracker is built for each target from the masters of both bodies and
				// nomBodyTracker.
				mergeBodyTracker = new BodyTracker(bodyToMerge.GetMaster(), nomBodyTracker, new INominalBody[] { targetNomBody.GetMaster() });

				if (BooleanNominalBodies(bodyToMerge, targetNomBody, op, Options, additionalNomBodies, mergeBodyTracker))
				{
					anyBooleanDone = true;
				}
				else
				{
					success = false;
				}
			}
			// The non-short-circuit & still needs both flags: one failed boolean fails the merge
			// even if the others succeeded.
			return success & anyBooleanDone;
		}

		/// <summary>
		/// Cuts bodyToMerge out of each closed body it collides with, including bodies that contain
		/// it. Returns false when there is no target or any cut fails; unlike the unite path, a run
		/// with targets and no failures returns true even if nothing was cut.
		/// </summary>
		private static bool MergeSubtract(INominalBody bodyToMerge, bool mergeOnlyIfIntersect, PullResults results,
										  IDesignContext designContext, bool walkSubComponents, bool keepToolIfCutNothing,
										  INominalBodyTracker nomBodyTracker, out ICollection<INominalBody> additionalNomBodies)
		{
			BooleanOptions Options = new BooleanOptions();
			BooleanOperation op = BooleanOperation.Subtract;
			Options.DoBooleanOnlyIfIntersect = mergeOnlyIfIntersect;
			additionalNomBodies = new Set<INominalBody>();

			// collectContainerBodies is true, so a body that wholly contains the tool is still a
			// target.
			ICollection<INominalBody> targetCollection = CollectTargets(bodyToMerge, designContext, walkSubComponents, true, false);
			if (targetCollection.Count == 0)
			{
				if (results.ExtrudeType == ExtrudeType.Cut)
				{
					results.ExtrudeType = ExtrudeType.Add;
				}
				return false;
			}

			bool success = true;
			bool anyBooleanDone = false;
			if (targetCollection.Count == 1)
			{
				INominalBody targetNomBody = targetCollection.GetFirstMember();

				// The inverse of the transform from the target's master places the tool in the
				// master's frame; an identity result means no copy is needed.
				Matrix targetToolTrans = TransformOcc.GetTransformFromMaster(targetNomBody).Inverse;

				// A target that is not an occurrence and has no transform is cut directly with the
				// tool.
				if (targetToolTrans.IsIdentity && (!(targetNomBody is IOccurrence)))
				{
					// With keepToolIfCutNothing the cut goes through SubtractNomBody; otherwise
					// through BooleanNominalBodies with a tracker on both masters.
					if (keepToolIfCutNothing)
					{
						if (!SubtractNomBody(targetNomBody, bodyToMerge, mergeOnlyIfIntersect, nomBodyTracker, additionalNomBodies))
						{
							success = false;
						}
						else
						{
							anyBooleanDone = true;
						}
					}
					else
					{
						if (!BooleanNominalBodies(targetNomBody, bodyToMerge, op, Options, additionalNomBodies,
                                                  new BodyTracker(targetNomBody.GetMaster(), nomBodyTracker, new INominalBody[] { bodyToMerge.GetMaster() })))
						{
							success = false; ;
						}
						else
						{
							anyBooleanDone = true;
						}
					}
				}
				else
				{
					// The target has a transform we need to apply to the tool being cut.
					// We make a temporary copy of our tool, then use that tool for the cut.

					INominalBody targetOrCopy = targetNomBody.GetMaster();

					// The copy is created in the master's parent part and moved into the master's
					// frame before cutting.
					INominalBody copyInTargetFrame = NominalBody.Create(targetOrCopy.Parent, bodyToMerge.Form.Body.Copy());
					copyInTargetFrame.Transform(targetToolTrans);
					if (keepToolIfCutNothing)
					{
						if (!SubtractNomBody(targetOrCopy, copyInTargetFrame, mergeOnlyIfIntersect, nomBodyTracker, additionalNomBodies))
						{
							success = false;
						}
						else
						{
							anyBooleanDone = true;
						}
					}
					else
					{
						if (!BooleanNominalBodies(targetOrCopy, copyInTargetFrame, op, Options, additionalNomBodies,
                                                  new BodyTracker(targetOrCopy.GetMaster(), nomBodyTracker, new INominalBody[] { copyInTargetFrame.GetMaster() })))
						{
							success = false;
						}
						else
						{
							anyBooleanDone = true;
						}
					}
					// The temporary copy is removed unless the boolean already consumed it.
					if (!copyInTargetFrame.IsDeleted)
					{
						copyInTargetFrame.Delete();
					}
				}
            }
            else
            {
                // With several targets each cut uses its own transformed copy on the target's
                // master, even for untransformed targets, and no tracker is passed to the boolean.
                foreach (INominalBody orcOcc in targetCollection)
                {
					INominalBody targetNomBody = orcOcc.GetMaster();
                    INominalBody copy = NominalBody.Create(targetNomBody.Parent, bodyToMerge.Form.Body.Copy());
                    Matrix targetToolTrans = TransformOcc.GetTransformFromMaster(orcOcc).Inverse;
                    copy.Transform(targetToolTrans);

                    if (keepToolIfCutNothing)
                    {
                        if (!SubtractNomBody(targetNomBody, copy, mergeOnlyIfIntersect, nomBodyTracker, additionalNomBodies))
                        {
                            success = false;
                        }
                        else
                        {
                            anyBooleanDone = true;
                        }
                    }
                    else
                    {
                        if (!BooleanNominalBodies(targetNomBody, copy, op, Options, additionalNomBodies, null))
                        {
                            success = false;
                        }
                        else
                        {
                            anyBooleanDone = true;
                        }
                    }

                    if (!copy.IsDeleted)
                    {
                        copy.Delete();
                    }
                }
			}

			// With keepToolIfCutNothing false the tool is always deleted; with it true, only when
			// some cut happened.
			if (!bodyToMerge.IsDeleted && ((!keepToolIfCutNothing)| anyBooleanDone))
			{
				bodyToMerge.Delete();
			}

			return success;
		}

		/// <summary>
		/// Collects the closed bodies that collide with the tool body.
		/// </summary>
		/// <param name="toolNomBody">tool body</param>
		/// <param name="context">design context</param>
		/// <param name="walkSubComponents">whether to walk down sub-components</param>
		/// <param name="collectContainerBodies">whether bodies containing the tool are collected</param>
		/// <param name="searchContext">whether to search the current part of the context</param>
		/// <returns>Target body list</returns>
		public static ICollection<INominalBody> CollectTargets(INominalBody toolNomBody, IDesignContext context, bool walkSubComponents,
															   bool collectContainerBodies, bool searchContext)
		{
			ISolidBody toolBody = toolNomBody.Form.Body;
			ICollection<INominalBody> targets = new List<INominalBody>();
			IPart toolOccParent = null;
			// For an occurrence tool, its parent part is handed to every visibility check below;
			// otherwise null is passed.
			if (toolNomBody is INominalBodyOcc)
			{
				toolOccParent = toolNomBody.Parent;
			}

			// When searching the context, a tool whose master is not among the master part's
			// bodies yields no targets.
			if (searchContext)
			{
				bool toolInContext = false;
				foreach (INominalBody nomBody in context.MasterPart.WalkAllBodies)
				{
					if (nomBody.GetMaster() == toolNomBody.GetMaster())
					{
						toolInContext = true;
						break;
					}
				}
				if (!toolInContext)
				{
					return targets;
				}
			}

			IEnumerable<INominalBody> candidates;
			// Candidates come from the context's current part when searching the context,
			// otherwise from the tool's own parent; walkSubComponents widens either one to all
			// nested bodies.
			if (searchContext)
			{
				if (walkSubComponents)
					candidates = context.CurrentPart.WalkAllBodies;
				else
					candidates = context.CurrentPart.Bodies;
			}
			else
			{
				if (walkSubComponents)
					candidates = toolNomBody.Parent.WalkAllBodies;
				else
					candidates = toolNomBody.Parent.Bodies;
			}

			foreach (INominalBody candidate in candidates)
			{
				// Excludes the tool by comparing masters, so no body sharing the tool's master is
				// a target, along with surfaces, bodies not visible in the context and locked
				// bodies.
				if (candidate.GetMaster() != toolNomBody.GetMaster() &&
					(null != candidate) &&
					(!NominalBody.IsSurface(candidate)) &&
					(IsVisibleInSpecificContext(context, candidate, toolOccParent)) &&
					(!NominalHelper.IsLocked(candidate)))
				{
					ISolidBody candidateBody = candidate.Form.Body;
					// Only closed bodies are targets; open ones are dropped before the collision
					// test.
					if (!((IBodyWithFacesInternal)candidateBody).IsClosedBody)
						continue;

					// With sub-components the nominal bodies are compared, otherwise the raw solid
					// bodies.
					CollisionType collision = walkSubComponents ? GetCollisionType(toolNomBody, candidate) : GetCollisionType(toolBody, candidateBody);
					// Touching counts as a collision and a tool containing the candidate always
					// counts, while a candidate enclosing the tool counts only when
					// collectContainerBodies is set.
					if (collision == CollisionType.Intersect ||
						collision == CollisionType.Touch ||
						collision == CollisionType.Contains ||
						(collectContainerBodies && collision == CollisionType.ContainedBy))
					{
						targets.Add(candidate);
					}
				}
			}
			return targets;
		}

		/// <summary>
		/// Collects all solid bodies from specified part and its sub-components (walk down)
		/// </summary>
		/// <param name="part">part to collect</param>
		/// <param name="context">design context</param>
		/// <returns>Solid body list</returns>
		public static ICollection<INominalBody> CollectSolidBodies(IPart part, IDesignContext context)
		{
			// Keeps each visible, closed, non-surface body found anywhere under part, with no
			// collision test and no lock check.
			ICollection<INominalBody> solidBodies = new List<INominalBody>();
			foreach (INominalBody nominalBody in part.WalkAllBodies)
			{
				if ((null != nominalBody) &&
					(!NominalBody.IsSurface(nominalBody)) &&
					(IsVisibleInSpecificContext(context, nominalBody, null)) &&
					((IBodyWithFacesInternal)nominalBody.Form.Body).IsClosedBody)
				{
					solidBodies.Add(nominalBody);
				}
			}
			return solidBodies;
		}
		/// <summary>
		/// Returns faces that sketchFace uses to define the direction of the plane
		/// </summary>
		/// <param name="sketchFace">query face</param>
		/// <param name="sketchEdge">query edge</param>
		static ICollection<IFace> SearchCommonFacesOfEdgeVertices(IFace sketchFace, IEdge sketchEdge)
		{
			// Returns an empty list when the edge is not on the face or its neighbourhood is
			// degenerate. Otherwise it takes the edges before and after sketchEdge in its loop and
			// the faces across those three edges, and returns faces other than sketchFace that are
			// adjacent to all three and meet an end vertex of sketchEdge.
			ICollection<IFace> commonFaceList = new List<IFace>();
			if (!sketchFace.Edges.Contains(sketchEdge))
				return commonFaceList;

			IEdge refEdge1 = null;
			IEdge refEdge2 = null;
			foreach (ILoop loop in sketchFace.Loops)
			{
				if (loop.Edges.Contains(sketchEdge))
				{
					IFin firstFin = null, fin = null, secondFin = null;
					// Walks the fins so that firstFin ends as the fin just before the sketch
					// edge's fin and fin as the one just after. Example: fins e1, e2, e3, e4 with
					// sketch edge e3 give e2 and e4.
					foreach (IFin findFin in loop.Fins)
					{
						if (secondFin == null && findFin.Edge == sketchEdge)
						{
							secondFin = findFin;
							continue;
						}

						if (secondFin != null)
						{
							fin = findFin;
							break;
						}

						firstFin = findFin;
					}

					//Loop is a closed loop, take the last and first fins.
					if (firstFin == null)
					{
						// When the sketch edge's fin is first or last, the neighbour wraps around
						// the loop: for e1 the previous edge is e4, and for e4 the next is e1.
						firstFin = loop.Fins.GetLastMember();
					}

					if (fin == null)
					{
						fin = loop.Fins.GetFirstMember();
					}

					refEdge1 = firstFin.Edge;
					refEdge2 = fin.Edge;
					break;
				}
			}

			if (refEdge1 == null || refEdge2 == null)
			{
				return commonFaceList;
			}

			// A loop whose neighbours are the sketch edge itself, such as a single-edge loop, has
			// no reference edges.
			if (refEdge1 == sketchEdge || refEdge2 == sketchEdge)
			{
				return commonFaceList;
			}

			IFace candidFace1 = sketchFace.GetAdjacentFace(sketchEdge);

			IFace candidFace2 = sketchFace.GetAdjacentFace(refEdge1);
			IFace candidFace3 = sketchFace.GetAdjacentFace(refEdge2);

			if (candidFace1 == null || candidFace2 == null || candidFace3 == null)
				return commonFaceList;

			// for defense issues. some candidates may be identical.
			if (candidFace1 == candidFace2 || candidFace1 == candidFace3 || candidFace2 == candidFace3)
			{
				return commonFaceList;
			}

			// For faces connected with edge, only can use adjacent faces of its vertices
			// through there faces.
			Set<IFace> vertexFaces = new Set<IFace>(sketchEdge.Start.Faces);
			// A closed edge has one vertex, so its faces are added only once.
			if (sketchEdge.End != sketchEdge.Start)
			{
				vertexFaces.AddRange(sketchEdge.End.Faces);
			}

			// The nested loops intersect the three adjacency lists by identity and skip sketchFace
			// itself.
			foreach (IFace face1 in candidFace1.AdjacentFaces)
			{
				if (face1 == sketchFace)
					continue;

				foreach (Modeler.IFace face2 in candidFace2.AdjacentFaces)
				{
					if (face1 != face2)
						continue;

					foreach (Modeler.IFace face3 in candidFace3.AdjacentFaces)
					{
						if (face2 == face3 && vertexFaces.Contains(face3))
						{
							commonFaceList.Add(face3);
						}
					}
				}
			}

			return commonFaceList;
		}

		/// <summary>
		/// Checkes whether candidate face uses same axises on both side of sketchEdge.
		/// </summary>
		/// <param name="candicateFace">candidate face</param>
		/// <param name="sketchEdge">sketch edge</param>
		/// <returns>check result</returns>
		static bool IsValidReferenceFace(IFace candicateFace, IEdge sketchEdge)
		{
			if (candicateFace == null || sketchEdge == null)
			{
				return false;
			}

			// Returns true as soon as any edge of the candidate shares a vertex with sketchEdge
			// and the two tangent directions at that vertex are parallel; a face that meets the
			// edge only where the tangents differ gives false.
			foreach (IEdge edge in candicateFace.Edges)
			{

				IList<IVertex> commonVertices = null;
				if (EdgeHelper.TryGetCommonVertices(edge, sketchEdge, out commonVertices) &&
					   (commonVertices != null) &&
					   commonVertices.Count > 0)
				{
					foreach (IVertex vertex in commonVertices)
					{
						Direction refDirection = EdgeHelper.TangentLine(edge, vertex.Position).Direction;
						Direction sketchDirection = EdgeHelper.TangentLine(sketchEdge, vertex.Position).Direction;
						if (refDirection.IsParallelTo(sketchDirection))
						{
							return true;
						}
					}
				}
			}

			return false;
		} //IsValidReferenceFace
	}
}
