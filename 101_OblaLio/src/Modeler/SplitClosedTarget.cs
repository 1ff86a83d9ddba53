using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
	/// <summary>
	/// This class handles the details of splitting a closed/manifold/target body
	/// </summary>
	public static class SplitClosedTarget
	{
		public static bool Split(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, ITracker tracker)
		{
			Argument.IsNotNull("targetBody", targetBody);
			return SplitDriver(targetBody, toolBodies, toolPlanes, tracker);
		}


		//this is driver for Split operation
		// the tracker block is only committed when the split succeeds
		static bool SplitDriver(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, ITracker tracker)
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
							// Unlike the multi-body driver, a failure never cancels the block
							// explicitly; it is left to disposal.
							bDone = SplitWorker(targetBody, toolBodies, toolPlanes, trackerBlock.Tracker);
						}
						catch(Exception ex)
						{
							Trace.WriteLine (ex.Message);
							bDone = false;
						}
						if (bDone)
						{
							transaction.Commit();
						}
					}
					//we cannot move target body before commit
					if (bDone)
						trackerBlock.Commit();
				}

				return bDone;
			}//end while loop
		}

		static bool SplitWorker(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, ITracker tracker)
		{
			while (true)
			{
				bool bDone = true;
				Set<IEdge> newExtraEdges = null;
				Set<IFace> queryleftFaces = null;
				
				List<ISolidBody> newPlaneBodies = null;
			
				int toolBodyCount = 0;
				int newPlaneBodyCount = 0;

				if (toolBodies != null)
					toolBodyCount = toolBodies.Count;
				// Plane bodies get their own inner transaction, so a throw while building them
				// fails cleanly before any merge.
				using (Transaction transaction = new ModelerTransaction())
				{
					try
					{
						//create plane body from tool plane if necessary
						newPlaneBodyCount = CombineHelper.CreatePlaneBodies(targetBody, toolBodies, toolPlanes, tracker, out newPlaneBodies, out newExtraEdges);
					}
					catch (Exception ex)
					{
						Trace.WriteLine(ex.Message);
						bDone = false;
					}
					if(bDone)
						transaction.Commit();
				}
				if (!bDone)
					return false;

				//1. Making split
				//	tool body = tool body + newly created plain body( by tool plans)
				List<ISolidBody> toolBodies2Split = new List<ISolidBody>(toolBodyCount + newPlaneBodyCount);
				if (toolBodies != null)
					toolBodies2Split.AddRange(toolBodies);
				if (toolPlanes != null)
					toolBodies2Split.AddRange(newPlaneBodies);

				// One tool alone uses a boolean subtract that splits the body, skipping the merge
				// and face classification.
				if (toolBodies2Split.Count == 1)
				{
					bDone = BooleanSplitBody(targetBody, toolBodies2Split[0], tracker);
					return bDone;
				}

				SplitTargetToolTracker autoTracker = new SplitTargetToolTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges, targetBody, toolBodies2Split);
				CompoundTracker syncedTracker = new CompoundTracker (new ITracker[] {tracker, autoTracker});

				//do merge instead of boolean because boolean's open manifold splitting problem
				MergeBodiesOptions mergeOptions = new MergeBodiesOptions ();
				mergeOptions.AllowNonManifold = true;
				mergeOptions.	CombineAsSheets = true;
				mergeOptions.	AllowDisjoint = true;
				mergeOptions.GetBodyFacesTypes = true;

				bDone = targetBody.Merge (toolBodies2Split, mergeOptions, syncedTracker, null);
				if (!bDone)
				{
					return false;
				}
				if (targetBody.IsDeleted)
				{
					//if target body wasn't split, the tracker ends up empty
					//and the host would delete the target body. We return false in this case to avoid it
					return false;
				}
				//3. Gather all face information from the merge
				Set<IFace> toolSideFaces, targetSideFaces, intersectFaces, doubleFaces;
				Set<IFace> marker, infiniteSolidFaces;

				BodyFaceSideTypes bodyFaceTypes = mergeOptions.BodyFacesTypes;
				// Single-sided faces outside both bodies lie on the tool side; only those on
				// infinite solids are removed below.
				toolSideFaces = bodyFaceTypes.SingleSidedBothOutside;
				intersectFaces= bodyFaceTypes.DoubleSidedBothInside;
				targetSideFaces = bodyFaceTypes.SingleSidedBothInside;
				doubleFaces = bodyFaceTypes.DoubleSidedBothOutside;

				Set<IFace> unmarkedFaces = autoTracker.ClasifyFaces(targetBody.Faces, out marker, out infiniteSolidFaces);
				if (unmarkedFaces.Count > 0)//target face belong to more then one tool body
				{
					return false;
				}

				//4. collect tool side faces to delete
				List<IFace> wantedToolSideFaces = new List<IFace>(toolSideFaces.Count);
				foreach (IFace toolsideFace in toolSideFaces)
				{
					if (infiniteSolidFaces.Contains(toolsideFace))
					{
						wantedToolSideFaces.Add(toolsideFace);
					}
				}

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

				bDone = CombineHelper.DeleteBodyFaces(targetBody, wantedToolSideFaces, tracker);
				if (!bDone)
					return false;

				// Double-sided faces outside both bodies would leave sheets between pieces, so
				// they are deleted.
				if (doubleFaces.Count > 0)
				{
					bDone = CombineHelper.DeleteBodyFaces(targetBody, doubleFaces, tracker);
					if (!bDone)
						return false;
				}

				bDone = CombineHelper.RemoveOpenManifold(targetBody, tracker);
				if (!bDone)
					return false;

				//5. Separate closed body
				IList<ISolidBody> separatedBodies = new List<ISolidBody>();
				bDone = CombineHelper.SeparateClosedManifold(targetBody, tracker, separatedBodies);
				if (!bDone)
					return false;

				foreach (ISolidBody separatedBody in separatedBodies)
				{
					((IBodyInternal)separatedBody).DeleteMergeableTopology(tracker);
				}

				//6. Combining disjoint results into one
				bDone = CombineHelper.CombineDisjoint(targetBody, separatedBodies);
				return bDone;
			}
		}

		/// <summary>
		/// Subtract with SplitBody keeps the target pieces on both sides of the tool, and
		/// AllowDisjoint lets them stay apart.
		/// </summary>
		static bool BooleanSplitBody(ISolidBody targetBody, ISolidBody toolBody, ITracker tracker)
		{
			BooleanOptions booleanOptions = new BooleanOptions();
			booleanOptions.AllowDisjoint = true;
			booleanOptions.SplitBody = true;
			booleanOptions.AllowNonManifold = true;
			return targetBody.Boolean(toolBody, BooleanOperation.Subtract, booleanOptions, tracker, null);
		}
	}

}
