/*
 * Fills mesh holes bounded by edge loops by passing each attempt to Module1.FillHoleLoops,
 * retrying with larger merge tolerances. FillTogether drives the retries and keeps the progress
 * tracker's total step count consistent whether an attempt succeeds, fails or is aborted.
 * CompareSplPts orders loop vertices by x, then y, then z, using the shared eps tolerance.
 * MergeSortSplPts uses that order through MergeSplPts for a stable top-down merge sort. The
 * remaining fields hold native buffer pointers and counts shared across the partial class.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
  class Region
  {
    public int firstIndex;
    public int lastIndex;
    public List<int> bridges;
    public List<int> sameAs;
  }

  class RegionFacets
  {
    public List<Int32> ints;
  }

  partial class HoleFiller
  {
    #region Constructor
    unsafe NativeLayouts.TriangleFaceBuffer* faces;
    unsafe NativeLayouts.TriangleEdgeBuffer* edges;
    unsafe NativeLayouts.TriangleVertexBuffer* verts;
    unsafe NativeLayouts.EpHandle* MPs;
    int nf;
    int ne;
    int nv;
    int old_nv;
    int nnf;
    int nle;    //loops' edge count
    int nne;    //new edge count
    int N;
    int M;
    bool cap;
    double eps;

    List<Region> regions;

    public List<Double> all_doubles;
    public List<Int32> old_ints;
    public List<RegionFacets> new_ints;

    ProgressTrackerTask PT;
    #endregion


    #region HoleFill
    private unsafe Boolean FillTogether(global::ConnectedMeshInternal* cmi, System.Collections.Generic.ICollection<Int32[]> edgeIndicesArray, NativeLayouts.DoubleAllocatorKl* doubles, NativeLayouts.EtElement* ints, Boolean capFlag, System.Collections.Generic.IList<ITrimmedCurve> curves, IProgressTrackerTask progressTracker, Boolean* abort)
    {
      var count = edgeIndicesArray.Count;
      // Tolerances are tried in the order 0, 10, 20, and the first success ends the loop.
      var tolerances = new[] { 0.0, 10.0, 20.0 };
      var attempt = 0;
      var result = false;

      while (attempt < tolerances.Length)
      {
        result = FillLow(cmi, edgeIndicesArray, doubles, ints, capFlag, tolerances[attempt], curves, progressTracker, abort);
        ++attempt;
        if (result)
        {
          break;
        }
        if (*abort)
        {
          return result;
        }
        // Each failed attempt advances the tracker by count steps; an abort returns before that
        // happens.
        if (progressTracker != null)
        {
          for (var stepCounter = count; stepCounter > 0; --stepCounter)
          {
            progressTracker.Step();
          }
        }
      }

      if (result && progressTracker != null)
      {
        // On success, the steps the skipped attempts would have taken are made up. With count 4
        // and success on the first attempt, attempt is 1, so (3 - 1) * 4 * 2 = 16 steps are taken.
        // If all three attempts fail, only the per-failure steps are taken.
        for (var stepCounter = (3 - attempt) * count * 2; stepCounter > 0; --stepCounter)
        {
          progressTracker.Step();
        }
      }
      return result;
    }

    /// <summary>
    /// One attempt at filling the loops of edgeIndicesArray (capped when capFlag is set), merging loop
    /// vertices closer than tolerance; the new coordinates go to doubles and the new triangles' indices
    /// to ints. It stops early when abort is set.
    /// </summary>
    private unsafe Boolean FillLow(global::ConnectedMeshInternal* cmi, System.Collections.Generic.ICollection<Int32[]> edgeIndicesArray, NativeLayouts.DoubleAllocatorKl* doubles, NativeLayouts.EtElement* ints, Boolean capFlag, Double tolerance, System.Collections.Generic.IList<ITrimmedCurve> curves, IProgressTrackerTask progressTracker, Boolean* abort)
    {
      return global::Module1.FillHoleLoops(cmi, edgeIndicesArray, doubles, ints, capFlag, tolerance, curves, progressTracker, abort);
    }

    // comparison (by X1) function for list sort with _MergeSort
    int CompareSplPts(LoopVertex v1, LoopVertex v2)
    {
      var x1 = v1.x;
      var x2 = v2.x;
      // Values within eps of each other count as equal on that axis. With eps 0.01, x values 1.0
      // and 1.005 fall through to the y comparison, and 0 is returned only when all three axes
      // match within eps.
      if (x1 < x2 - eps)
      {
        return -1;
      }
      else if (x2 < x1 - eps)
      {
        return 1;
      }
      //X1 same so compare Y1
      var y1 = v1.y;
      var y2 = v2.y;
      if (y1 < y2 - eps)
      {
        return -1;
      }
      else if (y2 < y1 - eps)
      {
        return 1;
      }
      //X1 and Y1 same so compare Z1
      var z1 = v1.z;
      var z2 = v2.z;
      if (z1 < z2 - eps)
      {
        return -1;
      }
      else if (z2 < z1 - eps)
      {
        return 1;
      }
      //X1, Y1 and Z1 is same, hence vertices are same and return 0
      return 0;
    }

    List<LoopVertex> MergeSplPts(List<LoopVertex> splpts1, List<LoopVertex> splpts2)
    {

      var counter = 0;

      var add1 = 0;
      var add2 = 0;

      var range1 = splpts1.Count;
      var range2 = splpts2.Count;
      var totalRange = range1 + range2;     //combined list range

      var mergedSplpts = new List<LoopVertex>();

      while (counter < totalRange)
      {
        if (add1 < range1)
        {
          if (add2 < range2)
          {
            // Taking from splpts1 whenever the result is not 1 keeps equal vertices in their input
            // order, which makes the sort stable.
            if (CompareSplPts(splpts1[add1], splpts2[add2]) != 1)
            {
              mergedSplpts.Add(splpts1[add1]);
              add1++;
            }
            else
            {
              mergedSplpts.Add(splpts2[add2]);
              add2++;
            }
          }
          else
          {
            mergedSplpts.Add(splpts1[add1]);
            add1++;
          }
        }
        else if (add2 < range2)
        {
          mergedSplpts.Add(splpts2[add2]);
          add2++;
        }
        else
        {
          break;
        }
        ++counter;
      }
      return mergedSplpts;
    }

    //recursive merge sort (non-inplace outofplace whatever)
    List<LoopVertex> MergeSortSplPts(List<LoopVertex> splpts)
    {

      int count;
      int puctuation, counter;

      count = splpts.Count;
      puctuation = count / 2;

      // A list of 0 or 1 element is returned as the same instance, not a copy. Larger lists are
      // split at count / 2 (5 elements become 2 and 3), sorted recursively and merged into new
      // lists.
      if (count < 2)
      {
        return splpts;
      }

      var subList1 = new List<LoopVertex>();
      var subList2 = new List<LoopVertex>();

      counter = 0;

      while (counter < puctuation)
      {
        subList1.Add(splpts[counter]);
        ++counter;
      }
      counter = puctuation;
      while (counter < count)
      {
        subList2.Add(splpts[counter]);
        ++counter;
      }

      var range1 = MergeSortSplPts(subList1);
      var range2 = MergeSortSplPts(subList2);

      return MergeSplPts(range1, range2);
    }
    #endregion
  }
}
