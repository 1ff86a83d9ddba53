using System;
using System.Collections.Generic;
using System.Diagnostics;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public static class SplitOpenTarget
  {
    /// <summary>
    /// Splits targetBody with given toolBodies without assuming that targetBody is closed.
    /// </summary>
    /// <param name="targetBody"></param>
    /// <param name="toolBodies"></param>
    /// <param name="toolPlanes"></param>
    /// <param name="extendIntersections"></param>
    /// <param name="tracker"></param>
    public static bool Split (ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, bool extendIntersections, ITracker tracker)
    {
      // Only targetBody is checked here; toolBodies and toolPlanes may be null and are handled as
      // empty collections further down.
      Argument.IsNotNull("targetBody", targetBody);
      return SplitDriver (targetBody, toolBodies, toolPlanes, extendIntersections, tracker);
    }

    private static bool SplitDriver (
          ISolidBody targetBody,
          ICollection<ISolidBody> toolBodies,
          ICollection<IPlane> toolPlanes,
          bool extendIntersections,
          ITracker tracker)
    {
      bool succeeded;

      // The tracker block wraps the transaction, so tracker events are released only after the
      // model changes are committed.
      using (BufferedTrackerBlock bufferedBlock = new BufferedTrackerBlock(tracker))
      {
        using (ModelerTransaction transaction = new ModelerTransaction())
        {
          try
          {
            // Events go to the buffered tracker, so a failed split leaves the caller's tracker
            // without partial events.
            succeeded = SplitWorker (targetBody, toolBodies, toolPlanes, extendIntersections, bufferedBlock.Tracker);
          }
          catch (Exception e)
          {
            // Any exception is turned into a false result; the transaction then ends without
            // Commit and the buffered events are dropped.
            Trace.WriteLine (e.Message);
            succeeded = false;
          }

          if (succeeded == true)
          {
            transaction.Commit();
          }
        }

        // Buffered events are committed only after the transaction commit, so listeners never see
        // changes that were later thrown away.
        if (succeeded == true)
        {
          bufferedBlock.Commit();
        }
      }

      return succeeded;
    }

    /// <summary>
    /// Merges the tools into targetBody, deletes the groups made only of tool faces and
    /// rebuilds the groups made only of target faces as separate bodies.
    /// </summary>
    /// <param name="targetBody"></param>
    /// <param name="toolBodies"></param>
    /// <param name="toolPlanes"></param>
    /// <param name="extendIntersections"></param>
    /// <param name="tracker"></param>
    private static bool SplitWorker(
      ISolidBody targetBody,
      ICollection<ISolidBody> toolBodies,
      ICollection<IPlane> toolPlanes,
      bool extendIntersections,
      ITracker tracker)
    {
      Set<IEdge> deletedBodiesEdges = null;
      Set<IFace> deleteLaterFaces = null;
      List<ISolidBody> planeBodies = null;
      int toolBodiesCount = 0;
      if (toolBodies != null)
      {
        toolBodiesCount = toolBodies.Count;
      }

      // Creates a plane body from every plane.
      int infiniteBodies = CombineHelper.CreatePlaneBodies (targetBody, toolBodies,
                                                            toolPlanes, tracker,
                                                            out planeBodies,
                                                            out deletedBodiesEdges);

      // Capacity is the number of tool bodies plus the number of plane bodies, for example 2 tools
      // and 3 planes give 5.
      List<ISolidBody> mergeBodies = new List<ISolidBody> (toolBodiesCount + infiniteBodies);

      // Create list of all tools.
      if (toolBodies != null)
      {
        mergeBodies.AddRange (toolBodies);
      }

      // Add the new plane bodies to the merged collection.
      if (toolPlanes != null)
      {
        // planeBodies is added only when toolPlanes is not null, so the out value is never read
        // when there are no planes.
        mergeBodies.AddRange (planeBodies);
      }

      // 2. Split targetBody with every toolBody

      SplitTargetToolTracker trackerType1 = new SplitTargetToolTracker (TrackerOptions.TrackFaces | TrackerOptions.TrackEdges,
                                                                         targetBody,
                                                                         mergeBodies);
      // The compound tracker passes every merge event both to the caller's tracker and to
      // trackerType1, which records the data used to classify faces.
      CompoundTracker compound = new CompoundTracker (new ITracker[] { tracker, trackerType1 });
      MergeBodiesOptions options = new MergeBodiesOptions();
      // Sheet, disjoint and non-manifold results are allowed because the target body does not have
      // to be closed.
      options.AllowNonManifold = true;
      options.CombineAsSheets = true;
      options.AllowDisjoint = true;
      options.GetBodyFacesTypes = true;

      if (targetBody.Merge (mergeBodies, options, compound) == false)
      {
        return false;
      }

      // Merge can return true and still delete targetBody, so this is checked before its faces are
      // read.
      if (targetBody.IsDeleted)
      {
        return false; // targetBody can be deleted in the Merge function.
      }

      // 3. Clasify target faces.

      // Clasifying target faces
      Set<IFace> frontTargetFaces;
      Set<IFace> backTargetFaces;

      // The faces are copied into a list so later deletions from targetBody do not change the
      // collection being classified and grouped.
      List<IFace> faces = new List<IFace>(targetBody.Faces.Count);
      faces.AddRange(targetBody.Faces);
      Set<IFace> bugFaces = trackerType1.ClasifyFaces(faces, out frontTargetFaces,
                                                                  out backTargetFaces);

      // Any face that trackerType1 could not classify stops the split instead of producing bodies
      // with wrong sides.
      if (bugFaces.Count > 0)
      {
        return false;
      }

      // 4. Identify tool edges

      // After the merge all edges from tools are in the EdgeFragmentToOriginal.Keys.
      Set<IEdge> eventualLeftoverEdges = new Set<IEdge>(trackerType1.EdgeFragmentToOriginal.Keys);

      // Store all edges of type General in loneEdges.
      Set<IEdge> loneEdges = new Set<IEdge>();
      // General edges are collected before any faces are deleted or copied, and are later remapped
      // through the internal tracker.
      foreach (IEdge edge in targetBody.Edges)
      {
        if (edge.Type == EdgeType.General)
        {
          loneEdges.Add (edge);
        }
      }

      // 6. Extend intersection

      Set<IEdge> newEdges = null;
      if (extendIntersections)
      {
        MultiValueDictionary<ISolidBody, IFace> grownToolLaterFaces =
          new MultiValueDictionary<ISolidBody, IFace>();
        // Only the front target faces can grow when intersections are extended.
        grownToolLaterFaces.AddRange (targetBody, frontTargetFaces);
        bool topologyChanged = SplitMultipleBodies.AutoExtendIntersections (targetBody,
                                                                             grownToolLaterFaces,
                                                                             out newEdges,
                                                                             tracker);
        if (topologyChanged)
        {
          // If intersection extension changed the topology then we need to remove deleted edges
          // from the collection of new edges.
          CombineHelper.RemoveDeletedTopology<IEdge>(newEdges);
        }
      }

      // 7. Delete targetBody face with all its edges

      List<ManifoldConnectedGroup> disjointGroup = new List<ManifoldConnectedGroup>();
      List<ManifoldConnectedGroup> groupsWithDeletedFaces = new List<ManifoldConnectedGroup>();
      List<ManifoldConnectedGroup> groupsWithFrontFaces = new List<ManifoldConnectedGroup>();
      List<ManifoldConnectedGroup> groupsWithBackFaces = new List<ManifoldConnectedGroup>();
      List<IFace> trashFaces = new List<IFace>();
      List<IFace> restFaces = new List<IFace>();

      // Lists groups.
      IList<ManifoldConnectedGroup> groups = CombineHelper.ListManifoldConnectedGroups(
        faces, newEdges);

      foreach (ManifoldConnectedGroup group in groups)
      {
        disjointGroup.Add (group);

        // Clasifying group.
        CombineHelper.ClasifyGroup (frontTargetFaces, backTargetFaces, group);
        // Groups that have both tool and target faces are neither deleted nor rebuilt.
        bool has3Dfaces = group.HasToolFaces;
        bool hasfaces = group.HasTargetFaces;
        if (group.HasLaminarEdges)
        {
          groupsWithDeletedFaces.Add (group);
        }

        if (has3Dfaces && !hasfaces)
        {
          groupsWithFrontFaces.Add (group);
          trashFaces.AddRange (group.GroupFaces);
        }
        if (hasfaces && !has3Dfaces)
        {
          groupsWithBackFaces.Add (group);
          restFaces.AddRange (group.GroupFaces);
        }
      }

      // Add newPlaneBodie faces to deleted.
      if (infiniteBodies > 0)
      {
        // Finding infinite faces in the groups since the newPlanes CAN be on the targetBody.
        CombineHelper.FindInfinitePlaneFaces (targetBody, deletedBodiesEdges,
                                              out deleteLaterFaces);

        // Faces from the plane bodies are deleted before trash faces, because the planes may lie
        // on targetBody.
        if (!CombineHelper.DeleteBodyFaces (targetBody, deleteLaterFaces, tracker))
        {
          return false;
        }
      }

      // Deleting faces.
      if (!CombineHelper.DeleteBodyFaces (targetBody, trashFaces, tracker))
      {
        return false;
      }
      // The split stops when deleting the front-side faces leaves targetBody non-manifold.
      if (!targetBody.IsManifold)
      {
        return false;
      }

      // 8. Delete remaining faces of targetBody and backfit at the same time.

      List<ISolidBody> resultBodies = new List<ISolidBody>();
      Set<IFace> originalBackFaces = new Set<IFace>(targetBody.Faces.Count);
      CopyToSplitConvertingTracker internalTracker = null;
      // With no caller tracker, a local SplitTracker still records copies so edge sets can be
      // remapped to the copied topology.
      if (tracker != null)
      {
        internalTracker = new CopyToSplitConvertingTracker(tracker);
      }
      else
      {
        internalTracker = new CopyToSplitConvertingTracker(
          new SplitTracker(TrackerOptions.TrackFaces | TrackerOptions.TrackEdges));
      }

      foreach (ManifoldConnectedGroup group in groupsWithBackFaces)
      {
        // Copy separated faces to a new separated body.
        ISolidBody resultBody = null;
        // Each back-side group is copied into its own body; the originals are removed from
        // targetBody only at the end.
        CombineHelper.CopyConnectedFaces (targetBody, group.GroupFaces,
                                           internalTracker, out resultBody);

        originalBackFaces.AddRange (group.GroupFaces);

        // Fix normals of the resulting body faces.
        if (!CombineHelper.FixBodyFaceNormals (resultBody, internalTracker))
        {
          return false;
        }

        resultBodies.Add (resultBody);
      }

      // Update edges from the internal tracker.
      SplitMultipleBodies.UpdateElementsByTracker(eventualLeftoverEdges, internalTracker);
      // Both edge sets must be remapped before they are joined and before the extension runs on
      // the copied bodies.
      SplitMultipleBodies.UpdateElementsByTracker(loneEdges, internalTracker);

      // Concatenate lists of edges.
      eventualLeftoverEdges.AddRange(loneEdges);

      // Auto extend intersection of lone edges.
      if (extendIntersections)
      {
        SplitMultipleBodies.AutoExtendIntersections(loneEdges, resultBodies,
          internalTracker);
      }

      // Buffered internal events are flushed before deleted edges are pruned, so the pruning sees
      // the final topology.
      internalTracker.Flush();
      CombineHelper.RemoveDeletedTopology<IEdge>(eventualLeftoverEdges);

      // The result of CombineDisjoint is returned only when the original back faces are also
      // deleted afterwards.
      bool success = targetBody.CombineDisjoint(resultBodies, false, null);

      // Delete original back faces from targetBody.
      if (!CombineHelper.DeleteBodyFaces(targetBody, originalBackFaces, tracker))
      {
        return false;
      }

      return success;
    }
  }
}
