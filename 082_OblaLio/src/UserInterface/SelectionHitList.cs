/*
 * Holds selection hits and orders them so the best candidate comes first, then answers first, next
 * and previous queries against that order. Sorting runs in three steps. PreSort drops nulls and
 * repeated empty hits, keeps one hit per target, and folds hits whose parent is already listed
 * into that parent as children. The list sort then runs. PostSort unpacks the children back into
 * place, trims trailing empty hits, applies two edge-preference swaps and removes duplicate design
 * faces and edges that were held back during the sort. Filters supply extra comparers and validity
 * checks, and tools decide whether physics, lightweight or curve-group targets may be picked.
 */
namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using System.Text;

  using OblaLio.Annotations;
  using JetBrains.Annotations;
  using OblaLio.Collections;
  using OblaLio.Geometry;
  using Geometry;
  using System.Linq;
  using System.IO;

  /// <summary>
  /// Sorted list of selection hits.
  /// </summary>
  public class SelectionHitList : List<SelectionHit>, ISupportEmpty
  {
    /// <summary>
    /// Lets the private OutputDebugInfo write either to a file writer or to the no-op
    /// DebugWriteLine.
    /// </summary>
    private delegate void OutputText(string text);

    // CQ63382 - these are used to instrument code elsewhere
    public static StartSortHitListHandler StartSortHitList;
    /// <summary>
    /// Invoked just before and just after the list sort inside Sort(IComparer), each only when a
    /// handler is attached; Sort() does not invoke them.
    /// </summary>
    public static StopSortHitListHandler StopSortHitList;

    /// <summary>
    /// Rejects null hits and hits with a negative DistanceAlong. This method hides List.Add rather
    /// than overriding it, so the check applies only when it is called through a SelectionHitList
    /// reference.
    /// </summary>
    public void Add(SelectionHit hit)
    {
      if (hit != null && hit.DistanceAlong >= 0)
        base.Add(hit);
    }

    public void AddRange(IEnumerable<SelectionHit> range)
    {
      if (range == null)
        return;

      foreach (var item in range)
        Add(item);
    }

    // many callers of selection vary on the count of hits returned (base, split field, etc), so add some simple protective
    // methods to handle the null list

    public static void AddHit(ref SelectionHitList list, SelectionHit hit)
    {
      // The list is created even when Add then rejects the hit, so a caller can get back a
      // non-null list with no entries.
      if (list == null)
        list = new SelectionHitList();

      list.Add(hit);
    }

    public static void AddHitRange(ref SelectionHitList list, IEnumerable<SelectionHit> range)
    {
      // A null range leaves the list untouched, so a null list stays null.
      if (range == null)
        return;

      foreach (SelectionHit entry in range)
        AddHit(ref list, entry);
    }

    public static int GetCount(SelectionHitList list)
    {
      return list == null ? 0 : list.Count;
    }

    public static bool IsEmptyList(SelectionHitList list)
    {
      return list == null ? true : list.IsEmpty;
    }

    public static SelectionHit GetFirstHit(SelectionHitList list)
    {
      // A null list yields SelectionHit.Empty rather than null.
      return list == null ? SelectionHit.Empty : list.GetFirstHit();
    }

    public static SelectionHitList CreateWithEmptyHit()
    {
      SelectionHitList list = new SelectionHitList();
      list.Add(SelectionHit.Empty);
      return list;
    }

    public SelectionHitList()
    {
    }

    protected SelectionHitList(int capacity)
      : base(capacity)
    {
    }

    /// <summary>
    /// The base constructor copies the hits directly, so null hits and negative DistanceAlong
    /// values are not filtered here.
    /// </summary>
    public SelectionHitList(IEnumerable<SelectionHit> hits)
      : base(hits)
    {
    }

    private SelectionHit firstHitReturned = SelectionHit.Empty;

    /// <summary>
    /// Sorts the whole list with the default ordering, marks the head as the first hit and
    /// remembers it; an empty list gives SelectionHit.Empty without sorting.
    /// </summary>
    public SelectionHit GetFirstHit()
    {
      if (this.Count == 0)
      {
        firstHitReturned = SelectionHit.Empty;
        return firstHitReturned;
      }

      Sort();
      firstHitReturned = this[0];
      firstHitReturned.IsFirstHit = true;
      return firstHitReturned;
    }

    /// <summary>
    /// Allow the postfilter to specify any custom comparers.
    /// The DefaultSelectionHitComparer is always included as a fallback comparer.
    /// </summary>
    private static IComparer<SelectionHit> GetComparerFromFilter(ISelectionPostFilter filter)
    {
      if (filter == null)
        return DefaultSelectionHitComparer.Instance;

      IComparer<SelectionHit> filterComparer;
      // The filter's comparer is consulted first and the default comparer only breaks its ties,
      // since CombinedSelectionComparer returns the first non-zero result.
      if (TryGetCustomComparerFromFilter(filter, out filterComparer))
        return new CombinedSelectionComparer(filterComparer, DefaultSelectionHitComparer.Instance);
      else
        return DefaultSelectionHitComparer.Instance;
    }

    /// <summary>
    /// Recurses through nested CombinedFilter instances: each sub-filter's comparer, if it has one,
    /// is gathered in filter order, nulls are dropped, and the result counts only when at least one
    /// comparer remains. Any other filter type gives false with a null comparer.
    /// </summary>
    private static bool TryGetCustomComparerFromFilter(ISelectionPostFilter filter, out IComparer<SelectionHit> comparer)
    {
      var customSortFilter = filter as ICustomSortSelectionPostFilter;
      if (customSortFilter != null)
        return customSortFilter.TryGetComparer(out comparer);

      var combinedFilter = filter as CombinedFilter;
      if (combinedFilter != null)
      {
        var customSortComparer = new CombinedSelectionComparer(Walk.Filter(Walk.Convert(combinedFilter.PostFilters, (thisFilter) =>
          {
            IComparer<SelectionHit> thisComparer;
            if (TryGetCustomComparerFromFilter(thisFilter, out thisComparer))
              return thisComparer;

            return null;
          }), thisComparer => thisComparer != null));

        if (!customSortComparer.IsEmpty)
        {
          comparer = customSortComparer;
          return true;
        }
      }

      comparer = null;
      return false;
    }

    public SelectionHit GetFirstHit(ISelectionPostFilter filter, IInteractionTool tool)
    {
      return DoGetFirstHit(filter, tool);
    }

    private SelectionHit DoGetFirstHit(ISelectionPostFilter filter, IInteractionTool tool)
    {
      // The no-op filter takes the plain path, which sorts with the default ordering and skips the
      // per-hit checks and curve-group refinement below.
      if (filter == SelectionPostFilter.None)
        return GetFirstHit();

      if (this.Count == 0)
      {
        firstHitReturned = SelectionHit.Empty;
        return firstHitReturned;
      }

      // When LegacyBehavior.IsLegacy(1.117) is true, the default ordering is used and any comparer
      // the filter offers is ignored.
      if (LegacyBehavior.IsLegacy(1.117))
      {
        Sort();
      }
      else
      {
        IComparer<SelectionHit> comparer = GetComparerFromFilter(filter);
        Sort(comparer);
      }


#pragma warning disable 618
      foreach (SelectionHit hit in this)
#pragma warning restore 618
      {
        // Refine selections based on the tool
        // GetFirstHit will apply to "normal" cases
        ISketchCurveGroup group = hit.TargetEvaluation as ISketchCurveGroup;
        if (group != null)
        {
          ICurveGroupTool cgTool = tool as ICurveGroupTool;
          if (cgTool != null && cgTool.SplitCureGroup)
          {
            // ISketchCurveGroup tries to return curve closest to ray
            // refine to the curve closest to the sorting ray point
            OblaLio.Sketch.ISketchCurve selection = null;
            // For a tool that splits curve groups, the group target is replaced by its curve
            // nearest to the hit's refined point before the filter sees it. Squared distances
            // avoid a square root without changing which one is smallest, and the strict
            // comparison keeps the first curve on a tie; for example, distances 4, 1, 1 pick the
            // second curve.
            double dist = 0;
            foreach (OblaLio.Sketch.ISketchCurve curve in group.SketchCurves)
            {
              double testDist = (curve.ProjectPoint(hit.RefinedPoint) - hit.RefinedPoint).MagnitudeSquared;
              if (selection == null || dist > testDist)
              {
                selection = curve;
                dist = testDist;
              }
            }

            // Using ISketchCurveGroup is now a wrapper around a single ISketchCurve
            if (selection != null)
              hit.UpdateTarget(selection);
          }
        }

        // A hit is accepted when it is non-empty with no target evaluation, or when its target
        // passes the filter in preselection mode and both the physics and lightweight checks. The
        // first accepted hit in sorted order is marked and returned, and Empty is returned if none
        // is accepted.
        if (!hit.IsEmpty && hit.TargetEvaluation == null || (filter.IsValid(hit.TargetEvaluation, true) && CheckPhysicsObject(hit.TargetEvaluation, tool) && CheckLightweightObject(hit.TargetEvaluation, tool)))
        {
          hit.IsFirstHit = true;
          firstHitReturned = hit;
          return firstHitReturned;
        }
      }

      firstHitReturned = SelectionHit.Empty;
      return firstHitReturned;
    }

    /// <summary>
    /// Returns if a hit is selectable based on disco physics conditions and the input tool
    /// </summary>
    public static bool CheckPhysicsObject(IEvaluation targetEval, IInteractionTool tool)
    {
      // Outside Disco mode every target is allowed; inside it, a target that displays physics
      // conditions needs a physics tool that allows physics selection.
      if (!ApplicationHelper.Instance.IsDisco)
        return true;

      if (targetEval is IPhysicsConditionDisplay)
      {
        IPhysicsTool physicsTool = tool as IPhysicsTool;
        if (physicsTool == null || !physicsTool.AllowPhysicsSelection)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns if a hit is selectable based on lightweight components and the input tool
    /// </summary>
    public static bool CheckLightweightObject(IEvaluation targetEval, IInteractionTool tool)
    {
      // Faces and edges are checked through their Parent and loop proxies through their
      // grandparent, and all three defer to SupportsLightweightFaces. Any other target is allowed,
      // and tool is only dereferenced once a lightweight parent is found.
      INominalFace face = targetEval as INominalFace;
      if (face != null && face.Parent.IsLightweight)
        return tool.SupportsLightweightFaces;

      INominalEdge edge = targetEval as INominalEdge;
      if (edge != null && edge.Parent.IsLightweight)
        return tool.SupportsLightweightFaces;

      LoopEdgesProxy loop = targetEval as LoopEdgesProxy;
      if (loop != null && loop.Parent.Parent.IsLightweight)
        return tool.SupportsLightweightFaces;

      return true;
    }

    public SelectionHit GetPreviousHit(SelectionHit oldHit, IInteractionTool tool)
    {
      return GetPreviousHit(oldHit, SelectionPostFilter.None, tool);
    }

    /// <summary>
    /// Walks the list forward, or in reverse for the previous hit, until a hit equal to oldHit is
    /// found, then returns the first later hit that is not deleted and passes the filter. If oldHit
    /// is absent or nothing acceptable follows it, SelectionHit.Empty is returned. It works on the
    /// current order and does not sort.
    /// </summary>
    private SelectionHit GetNextOrPreviousHit(SelectionHit oldHit, ISelectionPostFilter filter, IInteractionTool tool, bool previous)
    {
      if (oldHit.IsEmpty)                // SelectionHit doesn't have == overload
        return SelectionHit.Empty;

      if (Count == 0)
        return SelectionHit.Empty;

      bool returnNextHit = false;
#pragma warning disable 618
      foreach (SelectionHit hit in previous ? Walk.InReverse<SelectionHit>(this) : this)
#pragma warning restore 618
      {
        if (returnNextHit)
        {
          // ignore deleted objects
          if ((hit.TargetEvaluation != null && hit.TargetEvaluation.IsDeleted))
            continue;

          // The filter, physics and lightweight checks apply only to empty hits or hits with a
          // target evaluation, and are skipped entirely for the no-op filter. A non-empty hit with
          // no target is therefore returned as soon as it is reached.
          if (filter != SelectionPostFilter.None
              &&  (hit.IsEmpty || hit.TargetEvaluation != null)
              && (!filter.IsValid(hit.TargetEvaluation, true)
                  || !CheckPhysicsObject(hit.TargetEvaluation, tool)
                  || !CheckLightweightObject(hit.TargetEvaluation, tool)))
          {
            continue;
          }

          // Got to the old hit, now return next:
          return hit;
        }

        // This check comes after the branch above, so the matching hit itself is never returned.
        if (hit.Equals(oldHit))
          returnNextHit = true;

      }

      return SelectionHit.Empty;
    }

    public SelectionHit GetPreviousHit(SelectionHit oldHit, ISelectionPostFilter filter, IInteractionTool tool)
    {
      return GetNextOrPreviousHit(oldHit, filter, tool, true);
    }

    public SelectionHit GetNextHit(SelectionHit oldHit, IInteractionTool tool)
    {
      return GetNextHit(oldHit, SelectionPostFilter.None, tool);
    }

    public SelectionHit GetNextHit(SelectionHit oldHit, ISelectionPostFilter filter, IInteractionTool tool)
    {
      return GetNextOrPreviousHit(oldHit, filter, tool, false);
    }

    /// <summary>
    /// True when the list has no entries or every entry is empty, so a list holding only
    /// SelectionHit.Empty counts as empty.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        foreach (SelectionHit entry in this)
          if (!entry.IsEmpty)
            return false;

        return true;
      }
    }

    /// <summary>
    /// Compares targets by reference and returns the first match; a null target gives -1 rather
    /// than matching hits that have no target.
    /// </summary>
    private int IndexOf(IEvaluation target)
    {
      if (target == null)
        return -1;

      var length = this.Count;
      for (int i = 0; i < length; i++)
        if (this[i].TargetEvaluation == target)
          return i;

      return -1;
    }

    public bool Contains(IEvaluation target)
    {
      return IndexOf(target) >= 0;
    }

    /// <summary>
    /// A null comparer still works, because PreSort then falls back to CompareTo and List.Sort
    /// falls back to the default comparer.
    /// </summary>
    public void Sort(IComparer<SelectionHit> comparer)
    {
      int nChildren;
      Set<SelectionHit> toRetireLater;
      PreSort(comparer, out nChildren, out toRetireLater);

      if (StartSortHitList != null)
        StartSortHitList();
      base.Sort(comparer);
      if (StopSortHitList != null)
        StopSortHitList();

      // When LegacyBehavior.IsLegacy(1.129) is true, PostSort runs only for a null or default
      // comparer. A custom comparer then leaves children stored in their parents rather than in
      // the list, and leaves the held-back duplicates in place.
      if (LegacyBehavior.IsLegacy(1.129))
      {
        if (comparer == null || comparer is DefaultSelectionHitComparer)
          PostSort(comparer, toRetireLater, nChildren);
      }
      else
        PostSort(comparer, toRetireLater, nChildren);
    }

    /// <summary>
    /// Runs the same three steps with the default ordering, but without invoking the sort handlers.
    /// </summary>
    public void Sort()
    {
      int nChildren;
      Set<SelectionHit> toRetireLater;
      PreSort(null, out nChildren, out toRetireLater);
      base.Sort();
      PostSort(null, toRetireLater, nChildren);
    }

    [System.Diagnostics.Conditional("DEBUG")]
    private void ValidatePostSort(IComparer<SelectionHit> comparer, IList<SelectionHit> copy)
    {
    }

    static readonly Flag inValidatePostSort = false;

    [System.Diagnostics.Conditional("DEBUG")]
    internal void AssertNoChildren()
    {
      foreach (SelectionHit hit in this)
      {
      }
    }

    internal void ClearAllChildren()
    {
      foreach (SelectionHit hit in this)
      {
        // Null entries are skipped.
        if (hit != null)
          hit.ClearChildren();
      }
    }

    private void Swap(int i, int j)
    {
      SelectionHit hit = this[i];
      this[i] = this[j];
      this[j] = hit;
    }

    /// <summary>
    /// Compacts the list in place in one pass: kept hits slide down over removed ones in their
    /// original order, then the leftover tail is cut. For example, [A, B, C, D] with {B} writes A,
    /// C, D to slots 0 to 2 and removes index 3.
    /// </summary>
    private void RemoveFiltered(Set<SelectionHit> toRemove)
    {
      if (toRemove == null || toRemove.Count < 1)
        return;

      int nRemoved = 0;
      int fillIndex = 0;
      int loopIndex = 0;
      int lastIndex = this.Count;
      while (loopIndex < lastIndex)
      {
        bool skip = false;

        SelectionHit hit = this[loopIndex];

        if (toRemove.Contains(hit))
          skip = true;

        if (!skip)
        {
          if (loopIndex != fillIndex)
          {
            this[fillIndex] = hit;
          }
          fillIndex++;
        }
        else
        {
          nRemoved++;
        }

        loopIndex++;
      }

      int newCount = this.Count - nRemoved;
      int oldCount = nRemoved;
      nRemoved++;
      RemoveRange(newCount, oldCount);
    }

    private void PreSort(IComparer<SelectionHit> comparer, out int nChildren, out Set<SelectionHit> toRetireLater)
    {
      // Makes a single pass that compacts the list in place, with fillIndex trailing loopIndex,
      // and records for each kept target the slot it was written to. Nulls and every empty hit
      // after the first are dropped. nChildren returns the total number of children folded into
      // parents, which PostSort uses to make room when unpacking.
      toRetireLater = new Set<SelectionHit>();
      var lastIndexByTarget = new Dictionary<object, KeyValuePair<int, SelectionHit>>();
      bool foundEmptyHit = false;

      int nRemoved = 0;

      int listCount = this.Count;
      int listCountMinus1 = listCount - 1;
      int fillIndex = 0;
      for (int loopIndex = 0; loopIndex < listCount; loopIndex++)
      {
        bool skip = false;
        bool dup = false;
        object targetValue = null;
        SelectionHit hit = this[loopIndex];

        if (hit == null)
        {
          skip = true;
        }
        else if (hit.IsEmpty)
        {
          // Allow only one empty hit
          if (foundEmptyHit)
            skip = true;
          else
            foundEmptyHit = true;
        }
        else
        {
          targetValue = hit.Target;
          KeyValuePair<int, SelectionHit> existingKvp;
          // A repeated target keeps whichever of its two hits sorts first. If the earlier hit
          // compares greater, the two slots are swapped and the map points at the later hit, while
          // the earlier hit becomes the one discarded. The same hit object seen twice is simply
          // dropped.
          if (lastIndexByTarget.TryGetValue(targetValue, out existingKvp))
          {
            if (!ReferenceEquals(existingKvp.Value, hit))
            {
              int sort;
              if (comparer != null)
                sort = comparer.Compare(existingKvp.Value, hit);
              else
                sort = existingKvp.Value.CompareTo(hit);

              if (sort > 0)
              {
                Swap(existingKvp.Key, loopIndex);
                lastIndexByTarget[targetValue] = new KeyValuePair<int, SelectionHit>(existingKvp.Key, hit);
                hit = existingKvp.Value;
              }
            }

            dup = true;
            skip = true;
          }
          else
          {
            // Check if we can remove nodes by making them children
            object parentValue = hit.Parent;
            if (parentValue != null)
            {
              KeyValuePair<int, SelectionHit> parentKvp;
              // A hit whose parent target is already kept is folded into that parent as a child
              // and leaves the list; UnpackChildren puts it back beside the parent.
              if (lastIndexByTarget.TryGetValue(parentValue, out parentKvp))
              {
                parentKvp.Value.AddChild(hit);
                skip = true;
              }
              else if (loopIndex < listCountMinus1) // If we don't have a parent, then move this node to the end of the list
              {
                // A hit whose parent has not been seen yet is moved to the end, so the parent can
                // be registered first. The index steps back to revisit this slot, and the
                // shrinking listCountMinus1 limits how many moves happen, so the pass ends; a node
                // at or past that bound stays where it is.
                this.RemoveAt(loopIndex);
                this.Add(hit);

                loopIndex--;
                listCountMinus1--;
                continue;
              }
            }
          }
        }

        // sometimes the selection list includes the same feature(face or edge) in the model and its Nominal;
        // keep the duplicate for now and "retire" it after sorting so as not to interfere with node sorting
        if (dup && skip)
        {
          // Discarded duplicates of design edges and faces stay in the list through the sort and
          // are only recorded here, so PostSort can remove them afterwards.
          if (targetValue is IDesignEdge || targetValue is IDesignFace)
          {
            toRetireLater.Add(hit);
            skip = false;
          }
        }

        if (skip)
        {
          nRemoved++;
        }
        else
        {
          if (targetValue != null && !dup)
            lastIndexByTarget[targetValue] = new KeyValuePair<int, SelectionHit>(fillIndex, hit);
          if (loopIndex != fillIndex)
          {
            this[fillIndex] = hit;
          }

          fillIndex++;
        }
      }

      // The compaction leaves nRemoved stale entries at the tail, which are cut here; the children
      // are then counted on the hits that remain.
      RemoveRange(Count - nRemoved, nRemoved++);

      {
        int count = 0;
#pragma warning disable 618
        foreach (SelectionHit hit in this)
#pragma warning restore 618
          count += hit.ChildCount;

        nChildren = count;
      }
    }

    private void PostSort(IComparer<SelectionHit> comparer, Set<SelectionHit> toRetireLater, int nChildren)
    {
      bool validateSorting = IncubatorOptions.ValidateSelectionSorting;

      // Children are unpacked first, so the trimming and swaps below see the full list with
      // children in place.
      if (nChildren > 0)
      {
        UnpackChildren(comparer, nChildren);
      }

      // chop off trailing empty hits, plural
      for (int i = this.Count - 2; i >= 0; i--)
      {
        // Keeps one empty hit at the tail: walking back from the end, each adjacent pair of empty
        // hits loses its second member until a pair that is not both empty is met. For example,
        // [A, E, E, E] becomes [A, E], while empty hits before a non-empty one stay.
        bool consecutiveEmptyHits = this[i].IsEmpty && this[i + 1].IsEmpty;
        if (!consecutiveEmptyHits)
          break;

        // wack em
        RemoveAt((i + 1));
      }

      BubbleConcaveEdgesForward();
      BubbleConcaveEdgeMiddlePointForward();

      // sometimes the selection list includes the same feature(face or edge) in the model and its Nominal;
      // "retire" the duplicate hit so as not to interfere with node sorting
      RemoveFiltered(toRetireLater);
    }

    /// <summary>
    /// When the head is a face and the second hit is an edge of that face, the edge moves to the
    /// head if it is concave, or in every case when LegacyBehavior.IsLegacy(1.129) is true.
    /// </summary>
    private void BubbleConcaveEdgesForward()
    {
      if (this.Count > 1)
      {
        IDesignFace face = this[0].TargetEvaluation as IDesignFace; // features always sort in after entities
        if (face != null)
        {
          IDesignEdge edge = this[1].TargetEvaluation as IDesignEdge; // features always sort in after entities
          if (edge != null)
          {
            if (edge.Faces.Contains(face))
            {
              if (LegacyBehavior.IsLegacy(1.129) || edge.ModelerEdge.IsConcave)
                ListHelper.SwapElements(this, 0, 1);
            }
          }
        }
      }
    }

    private void BubbleConcaveEdgeMiddlePointForward()
    {
      // CQ396125 - if the off-edge face is second, and there is a concave edge pair defined by an edge point and an edge, move
      // the off-face or off-edge to the head of the list.
      if (this.Count > 1)
      {
        // The swap below puts the edge point at the head. It happens only when the point sits at
        // the midpoint of its one concave adjacent edge and the head is a face or edge adjacent to
        // that point.
        IEdgePoint point = this[1].TargetEvaluation as IEdgePoint;
        if (point == null)
          return;

        IDesignEdge edge;
        if (point.AdjacentEdges.TryGetSingleMember(out edge) && edge.ModelerEdge.IsConcave && point.Point == edge.ModelerEdge.MidPoint)
        {
          IDesignFace face = this[0].TargetEvaluation as IDesignFace;
          IDesignEdge edge2 = this[0].TargetEvaluation as IDesignEdge;
          if (face != null && point.AdjacentFaces.Contains(face) || edge2 != null && point.AdjacentEdges.Contains(edge2))
            ListHelper.SwapElements(this, 0, 1);
        }
      }
    }

    // load the child entities into their spaces in the list and remove the child entries
    private void UnpackChildren(IComparer<SelectionHit> comparer, int nChildren)
    {
      if (nChildren < 1)
        return;

      // Parents are collected so their children can be cleared only after every block has been
      // written.
      List<SelectionHit> parentsWithChildren = new List<SelectionHit>();

      // do it one pass - from the end

      int copySize = this.Count;
      int childIdx;

      // create the spaces used to store the children
      for (childIdx = 0; childIdx < nChildren; childIdx++)
        base.Add(null);

      // Entries move backwards from the old end: plain hits shift toward the back, and each parent
      // is replaced by the sorted block of itself and its children, written last to first. The
      // write position never falls below the read position, so unread entries are never
      // overwritten. This relies on SelfAndChildren holding the parent plus its ChildCount
      // children, so that the added slots are filled exactly. For example, [P, B] with P holding
      // two children grows to four slots: B moves to slot 3 and P's block fills slots 2 down to 0.
      int listIdx = copySize - 1;
      int fillIdx = this.Count - 1;

      while (listIdx >= 0)
      {
        SelectionHit hit = this[listIdx];

        if (hit == null || hit.ChildCount == 0)
        {
          if (fillIdx != listIdx)
            this[fillIdx] = hit;

          fillIdx--;
        }
        else
        {
          // store the children locally, then sorted
          SelectionHit[] children = hit.SelfAndChildren;
          parentsWithChildren.Add(hit);

          if (comparer != null)
          {
            Array.Sort(children, comparer);
          }
          else
          {
            Array.Sort(children, comparer);
          }

          int childrenIdx;
          for (childrenIdx = children.Length - 1; childrenIdx >= 0; childrenIdx--)
            this[fillIdx--] = children[childrenIdx];
        }

        listIdx--;

      }

      // Clearing removes the parent links once the sort is done, so a later PreSort starts from
      // plain hits.
      foreach (SelectionHit parent in parentsWithChildren)
      {
        if (parent.ChildCount > 0)
          parent.ClearChildren();
      }
    }

    /// <summary>
    /// Looks only at the first two hits. It returns true when one of them targets a nominal edge
    /// and one targets a nominal face that the edge bounds; fewer than two hits gives false.
    /// </summary>
    public bool HasTopEdgeFace()
    {
      if (this.Count < 2)
        return false;

      INominalEdge edge = null;
      INominalFace face = null;

      for (int i = 0; i < 2; i++)
      {
        edge = this[i].TargetEvaluation as INominalEdge;
        if (edge != null)
          break;
      }

      for (int i = 0; i < 2; i++)
      {
        face = this[i].TargetEvaluation as INominalFace;
        if (face != null)
          break;
      }

      if (edge == null || face == null)
        return false;

      if (edge.Faces.Contains(face))
        return true;

      return false;
    }

    /// <summary>
    /// The sequence is lazy and reads the list each time it is enumerated, skipping empty hits and
    /// targets the filter rejects; a null filter passes every target.
    /// </summary>
    public IEnumerable<IEvaluation> GetSelectionEnumerator(ISelectionPostFilter filter)
    {
      return new SelectionHitListEnumerator(this, filter);
    }

    [System.Diagnostics.Conditional("SELECTDEBUG")]
    private void CheckForDuplicates()
    {
      int listCount = Count;
      for (int i = 0; i < listCount - 1; i++)
      {
        if (this[i].TargetEvaluation != null)
        {
          for (int j = i + 1; j < listCount; j++)
          {
            this[i].Equals(this[j]);
          }
        }
      }
    }

    private void DebugWriteLine(string value)
    {
    }

    /// <summary>
    /// Because of the Conditional attribute, calls to these methods are removed from builds without
    /// DEBUG.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG")]
    public void OutputDebugInfo()
    {
      OutputDebugInfo(DebugWriteLine);
    }

    [System.Diagnostics.Conditional("DEBUG")]
    public void OutputDebugInfo([NotNull] string fileName)
    {
      // The file is overwritten rather than appended to.
      using (TextWriter writer = new StreamWriter(fileName, false))
      {
        OutputDebugInfo(writer.WriteLine);
      }
    }

    private void OutputDebugInfo(OutputText writer)
    {
      using (new SetFlag(Base.IncludeIndexInToString , false, true))
        {
          for (int i = 0; i < this.Count; i++)
          {
            writer(string.Format("[{0}]: {1}", i, this[i]));
          }
        }

      // Prints one row of CompareTo signs for each non-null hit against every non-null hit: minus
      // where the row hit sorts before the column hit, plus where it sorts after, and equals on a
      // tie. For two hits A before B, A's row reads " =  - " and B's reads " +  = ".
      StringBuilder ruleBuilder = new StringBuilder();
      for (int i = 0; i < this.Count; i++)
      {
        if (this[i] != null)
        {
          ruleBuilder.Length = 0;
          for (int j = 0; j < this.Count; j++)
          {
            if (this[j] != null)
            {
              int value = this[i].CompareTo(this[j]);
              if (value < 0)
                ruleBuilder.Append(" - ");
              else if (value > 0)
                ruleBuilder.Append(" + ");
              else
                ruleBuilder.Append(" = ");
            }
          }
          writer(ruleBuilder.ToString());
        }
      }
    }

    private SelectionHitList PruneExcessEmptyHits()
    {
      int emptyHitCount = 0;
      foreach (SelectionHit hit in this)
      {
        if (hit == null || hit.IsEmpty)
          emptyHitCount++;
      }

      if (emptyHitCount < 2)
        return this;

      SelectionHitList newThis = new SelectionHitList(this.Count - emptyHitCount + 1);

      bool foundEmptyHit = false;
      foreach (SelectionHit hit in this)
      {
        if (hit == null)
          continue;

        if (hit.IsEmpty)
        {
          // Allow only one empty hit
          if (foundEmptyHit)
          {
            continue;
          }

          foundEmptyHit = true;
        }

        newThis.Add(hit);
      }

      return newThis;
    }

    private static bool GetIsEmpty(SelectionHit hit)
    {
      return hit == null || hit.IsEmpty;
    }

    [System.Diagnostics.Conditional("DEBUG")]
    private void AssertRST()
    {
    }

    private class DefaultSelectionHitComparer : IComparer<SelectionHit>
    {
      private DefaultSelectionHitComparer() { }
      /// <summary>
      /// Delegates to SelectionHit.CompareTo. Its type is what the legacy branch in Sort(IComparer)
      /// tests to decide whether PostSort runs.
      /// </summary>
      public static DefaultSelectionHitComparer Instance { get { return Singleton<DefaultSelectionHitComparer>.Instance; } }

      public int Compare(SelectionHit x, SelectionHit y)
      {
        return x.CompareTo(y);
      }
    }

    /// <summary>
    /// Conversion happens item by item during enumeration, and empty hits are skipped.
    /// </summary>
    public IEnumerable<SelectionHit> WalkConvertToOccurrences(IList<IInstance> path, Matrix transform)
    {
      foreach (SelectionHit selHit in this)
      {
        if (selHit.IsEmpty)
          continue;

        yield return selHit.ConvertToOccurrenceHit(path, transform);
      }
    }
  }
}
