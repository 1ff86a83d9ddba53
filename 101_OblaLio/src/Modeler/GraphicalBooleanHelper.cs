using System;

namespace OblaLio.Modeler
{
  /// <summary>
  /// Runs a clipping task on a solid and sorts the result as error, completely clipped, unclipped
  /// or partially clipped. The order of the checks matters: a failed task wins over an empty body,
  /// and an empty body wins over an unmodified one.
  /// </summary>
  public static class GraphicalBooleanHelper
  {
    /// <summary>
    /// Returns false on failure. The tracker passed in already combines the caller's tracker with
    /// the change detector.
    /// </summary>
    public delegate bool BooleanTask(ISolidBody target, ITracker tracker);

    public static GraphicalBooleanStatus DoGraphicalBooleanWithCopy(ISolidBody target, BooleanTask task, ITracker callerTracker, out ISolidBody cutBody)
    {
      while (true)
      {
        if (target == null)
        {
          cutBody = target;
          return GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
        }

        // Since this isn't a ModelerCommand, modeler actions aren't undoable by default. Being
        // undoable makes EntityChange notification far more efficient, so we'll set the Partition
        // to undoable here, if it can be so done.
        try
        {
          // The target's partition decides the strategy. Any partition value not handled below
          // falls through to ErrorEncountered.
          switch (DefaultModeler.Modeler.GetPartition(target))
          {
            case Partition.NotUndoable                                                            :

              using (new SetPartition(Partition.NotUndoable))
              {
                // then we'll copy the body and work on the copy
                var copy = target.Copy(callerTracker);

                var changed = new BodyChangedTracker(copy);
                // The task's events reach both the caller's tracker and the change detector.
                var tracker = CompoundTracker.Create(callerTracker, changed);

                // apply the tasks
                bool ok;
                try { ok = task(copy, tracker); }
                catch (Exception) { copy.Dispose(); throw; }
                if (!ok)
                {
                  // i.e. some error during task => it was trying to clip the blank
                  copy.Dispose();
                  cutBody = null;
                  return GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
                }

                if (copy.IsDeleted || copy.IsEmpty)
                {
                  // if not solid => it completely clipped the blank
                  copy.Dispose();
                  cutBody = null;
                  return GraphicalBooleanStatus.CompletelyClipped; // caller should delete the target solid body
                }

                if (!changed.Modified)
                {
                  // if unclipped: dispose the copy and return the original target
                  copy.Dispose();
                  // Nothing changed, so the caller's tracker is told to drop what it recorded for
                  // this run.
                  if (callerTracker != null) callerTracker.Cancel();
                  cutBody = target;
                  return GraphicalBooleanStatus.Unclipped; // caller should call Changed for the target
                }

                cutBody = copy;
                // On this path cutBody is always the copy, never the target.
                return copy != null
                           ? GraphicalBooleanStatus.PartiallyClipped // caller can delete the target solid body
                           : GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
              }

            case Partition.Undoable          :

              using (new SetPartition(Partition.Undoable))
              {
                // Here the task works directly on the target inside a transaction.
                using (new ModelerTransaction())
                {
                  // apply the tasks directly on the target
                  var changed = new BodyChangedTracker(target);
                  var tracker = CompoundTracker.Create(callerTracker, changed);

                  if (!task(target, tracker))
                  {
                    // i.e. some error during task => it was trying to clip the blank
                    cutBody = null;
                    return GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
                  }

                  if (target.IsDeleted || target.IsEmpty)
                  {
                    // if not solid => it completely clipped the blank
                    cutBody = null;
                    return GraphicalBooleanStatus.CompletelyClipped; // caller should delete the target solid body
                  }

                  if (!changed.Modified)
                  {
                    // if unclipped: return the original target
                    cutBody = target;
                    if (callerTracker != null) callerTracker.Cancel();
                    return GraphicalBooleanStatus.Unclipped; // caller should call Changed for the target
                  }

                  // take a copy of the modified target that's not marked as undoable
                  using (new SetPartition(Partition.NotUndoable))
                  {
                    // A partial clip hands back a new copy, not the target itself.
                    return (cutBody = target.Copy(callerTracker)) != null
                               ? GraphicalBooleanStatus.PartiallyClipped // caller can delete the target solid body
                               : GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
                  }
                }
              }
          }
          cutBody = null;
          return GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
        }
        catch (Exception)
        {
          // Any exception is reported as an error with no cut body, never as a partial result.
          cutBody = null;
          return GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
        }
      }
    }

    /// <summary>
    /// Same checks as the copy variant, but the target itself is clipped in its own partition, and
    /// no body is handed back.
    /// </summary>
    public static GraphicalBooleanStatus DoGraphicalBooleanNoCopy(ISolidBody target, BooleanTask task, ITracker callerTracker)
    {
      while (true)
      {
        if (target == null)
        {
          return GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
        }

        // Since this is called from outside a ModelerCommand, the work is done in the
        // target's own Partition.
        try
        {
          using (new SetPartition(DefaultModeler.Modeler.GetPartition(target)))
          {
            // apply the tasks
            var changed = new BodyChangedTracker(target);
            var tracker = CompoundTracker.Create(callerTracker, changed);
            if (!task(target, tracker))
            {
              // i.e. some error during task => it was trying to clip the blank
              return GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
            }

            if (target.IsDeleted || target.IsEmpty)
            {
              // if not solid => it completely clipped the blank
              target.Dispose();
              return GraphicalBooleanStatus.CompletelyClipped; // caller should delete the target solid body
            }

            if (!changed.Modified)
            {
              // if unclipped:
              if (callerTracker != null) callerTracker.Cancel();
              return GraphicalBooleanStatus.Unclipped; // caller should call Changed for the target
            }

            return GraphicalBooleanStatus.PartiallyClipped;
          }
        }
        catch (Exception)
        {
          return GraphicalBooleanStatus.ErrorEncountered; // caller should delete the target solid body
        }
      }
    }
  }
}
