using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using OblaLio.Collections;

// ReSharper disable StringLiteralTypo

namespace OblaLio.Modeler
{
	/// A special merge mode for merging a closed body with an open body.
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public static class MergeClosedOpen
	{
		/// Merges two bodies in a unique manner different to the normal Merge function.
		/// Groups of faces with laminar edges are deleted, and of the groups lying only on the
		/// target body all but the largest are deleted.
		/// Returns true if the resulting target body is closed and manifold.
		public static bool Merge(ISolidBody targetBody, ISolidBody toolBody, ITracker? tracker)
		{
			Argument.IsNotNull(nameof(targetBody), targetBody);
			Argument.IsNotNull(nameof(toolBody), toolBody);

			return MergeDriver(targetBody, toolBody, tracker);
		}

		/// <summary>
		/// Runs the merge inside a modeler transaction and a buffered tracker block; both are
		/// committed only on success, so a failed or throwing merge leaves the target body and the
		/// caller's tracker untouched.
		/// </summary>
		private static bool MergeDriver(ISolidBody targetBody, ISolidBody toolBody, ITracker? tracker)
		{
			while (true)
			{
				bool success;

				using (BufferedTrackerBlock block = new BufferedTrackerBlock(tracker))
				{
					using (ModelerTransaction modelerTransaction = new ModelerTransaction())
					{
						try
						{
							// Any exception from the merge is traced and turned into a false
							// result, so callers never see modeler exceptions from this path.
							success = MergeWorker(targetBody, toolBody, block.Tracker);
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ex.Message);
							success = false;
						}

						if (success)
						{
							// The modeler transaction is committed before the tracker block, so
							// tracked changes are only passed on once the geometry change itself
							// has been kept.
							modelerTransaction.Commit();
						}
					}

					if (success)
					{
						block.Commit();
					}
				}

				return success;
			}
		}

		/// <summary>
		/// Fuses the tool into the target as sheets, then keeps only the face groups that can form
		/// a closed, manifold result. Returns false at the first step that fails; the caller rolls
		/// back.
		/// </summary>
		private static bool MergeWorker(ISolidBody targetBody, ISolidBody toolBody, ITracker? tracker)
		{
			while (true)
			{
				#region //*** combine ***/

				IList<ISolidBody> bodiesToMerge = new List<ISolidBody> { toolBody };

				// tracks which faces come from the target body and which from the tool body
				SplitTargetToolTracker trackerSplitter
					= new SplitTargetToolTracker(
						TrackerOptions.TrackFaces |
						TrackerOptions.TrackEdges,
						targetBody,
						toolBody);

				CompoundTracker compoundTracker = new CompoundTracker(tracker, trackerSplitter);

				// Non-manifold and sheet combination are allowed here because the result is
				// cleaned up afterwards by deleting groups; disjoint results are refused outright.
				MergeBodiesOptions mergeOptions = new MergeBodiesOptions
				{
					AllowNonManifold = true,
					CombineAsSheets = true,
					AllowDisjoint = false,
					GetBodyFacesTypes = true
				};

				if (!targetBody.Merge(bodiesToMerge, mergeOptions, compoundTracker))
				{
					// failed
					return false;
				}

				// A merge can report success yet consume the target body, in which case there is
				// nothing left to clean up.
				if (targetBody.IsDeleted)
				{
					return false;
				}
				#endregion

				#region //*** group faces ***/

				// now we iterate over all the faces in the combined body
				// and make groups of connected faces.  Note that the surface
				// normal directions might differ so we also need to take
				// this into account.

				// we have already gone through some work for this using trackers
				Set<IFace>? toolFaces, targetFaces;

				// Every face of the merged body must be traced back to either the target or the
				// tool; any face the splitter cannot classify makes the result unusable.
				int unclassifiedFaces
					= trackerSplitter.ClasifyFaces(targetBody.Faces, out targetFaces, out toolFaces).Count;

				if (unclassifiedFaces > 0)
				{
					// something wrong we expected all faces to be classified
					return false;
				}

				Set<IFace> faces = new(targetBody.Faces.Count);
				faces.AddRange(targetBody.Faces);

				List<ManifoldConnectedGroup> groupsToDelete = null;
				List<ManifoldConnectedGroup> laminarGroups = null;
				List<ManifoldConnectedGroup> groupsPartiallyOnToolBody = null;
				List<ManifoldConnectedGroup> groupsOnTargetBody = null;

				List<ManifoldConnectedGroup>? groups = CombineHelper.ListManifoldConnectedGroups(faces);

				groupsToDelete = new List<ManifoldConnectedGroup>();
				laminarGroups = new List<ManifoldConnectedGroup>();
				groupsPartiallyOnToolBody = new List<ManifoldConnectedGroup>();
				groupsOnTargetBody = new List<ManifoldConnectedGroup>();

				foreach (ManifoldConnectedGroup group in groups)
				{
					// classify the faces of the group
					CombineHelper.ClasifyGroup(targetFaces, toolFaces, group);

					bool groupHasToolFaces = group.HasToolFaces;
					bool groupHasTargetFaces = group.HasTargetFaces;

					// group has a laminar edge
					if (group.HasLaminarEdges)
					{
						laminarGroups.Add(group);
					}
					else
					{
						// Groups made only of tool faces are collected but never deleted, so they
						// stay in the result.
						if (groupHasToolFaces && !groupHasTargetFaces)
						{
							// group is only on the tool body
							groupsPartiallyOnToolBody.Add(group);
							continue;
						}

						if (groupHasTargetFaces && !groupHasToolFaces)
						{
							// group is entirely on the target body
							// it might be a closed body, so we need to keep the largest 
							// body.
							// the rest can be deleted
							groupsOnTargetBody.Add(group);
						}
					}
				}

				// Only the group with the most faces survives. Ties keep the first one found,
				// because the comparison uses ">=" to skip. For example, groups of 6, 6 and 4
				// faces keep the first 6-face group and delete the other two.
				if (groupsOnTargetBody.Count > 0)
				{
					// if there is more than one closed group on the 
					// target, we need to remove duplicate groups
					// first we find out which the largest
					ManifoldConnectedGroup largestGroupOnTarget = null;
					int numFaces = 0;
					foreach (ManifoldConnectedGroup group in groupsOnTargetBody)
					{
						int faceCount = group.GroupFaces.Count;
						if (numFaces >= faceCount)
						{
							continue;
						}

						numFaces = faceCount;
						largestGroupOnTarget = group;
					}

					// now delete groups that are not the largest
					foreach (ManifoldConnectedGroup group in groupsOnTargetBody)
					{
						if (ReferenceEquals(group, largestGroupOnTarget))
						{
							continue;
						}

						groupsToDelete.Add(group);
					}
				}

				// Laminar groups are deleted before the surplus target groups; either deletion
				// failing aborts the merge.
				if (!CombineHelper.DeleteBodyGroups(targetBody, laminarGroups, tracker))
				{
					return false;
				}

				if (!CombineHelper.DeleteBodyGroups(targetBody, groupsToDelete, tracker))
				{
					return false;
				}

				// Both checks run after all deletions, since only then is the final shape of the
				// body known.
				if (!targetBody.IsClosedBody)
				{
					return false;
				}

				if (!targetBody.IsManifold)
				{
					return false;
				}

				#endregion

				// Normals are fixed before mergeable topology is removed. This happens only once
				// the body is known to be closed and manifold.
				targetBody.FixFaceNormals(tracker);
				targetBody.DeleteMergeableTopology(tracker);

				return true;
			}
		}
	}
}
