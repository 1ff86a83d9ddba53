#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;

#endregion

namespace OblaLio.Drawing
{
  public partial class ViewRegion
  {
    /// <summary>
    /// A snapshot of the boundary-related state of a region and of every region reached by walking
    /// it together with its external detail sources. Two snapshots are equal when they hold equal
    /// per-region states in the same order.
    /// </summary>
    private class ViewRegionModelBoundaryUpdateState : IViewRegionModelBoundaryUpdateState
    {
      /// <summary>
      /// Cached boundary curve and orientation of a broken out cross section.
      /// </summary>
      private struct BrokenOutUpdateState
      {
        internal CompositeCurve Curve { get; set; }
        internal Matrix Transform { get; set; }
      }

      struct SingleViewRegionModelBoundaryUpdateState
      {
        private IViewRegion region;
        /// <summary>
        /// Composite curve of the region whose state we're tracking.
        /// </summary>
        private CompositeCurve curve;

        /// <summary>
        /// Model space projection transform of the region whose state we're tracking.
        /// </summary>
        private Matrix transform;

        /// <summary>
        /// This is a cached update state for the underlying definition of the region.
        /// Since it's cheap to compute, we use it instead of determining whether or not
        /// any of the underlying parameters don't compare against their non-implicit counterparts.
        /// </summary>
        private ObjectId defUpdateState;

        /// <summary>
        /// Caching the broken view cut definitions so that we can detect if we've 
        /// visually changed the position, orientation, control poitns, or flips of the 
        /// broken in the region boundary cuts.
        /// </summary>
        private IBrokenViewCut[] brokenViewCuts;

        private Matrix[] brokenViewTransforms;

        private BrokenOutUpdateState[] brokenOutBoundaryStates;

        /// <summary>
        /// Initializes a ViewRegionModelBoundaryUpdateState with the supplied IViewRegion that is a part of a potentially larger
        /// set of linked view regions.  We cache the curve, the transformation, the broken in view cut indexes, the update 
        /// states, and transformation matrices for those.
        /// </summary>
        /// <param name="region">A view region that might be linked to a group of others via being a parent
        /// or child or both.</param>
        internal SingleViewRegionModelBoundaryUpdateState(IViewRegion region)
        {
          this.region = region;
          // The definition update state is recorded so that boundary curves of the same identity
          // but with differing states can be compared geometrically, not by reference.
          defUpdateState = ((IDefinition)region.Definition).UpdateState;
          curve = region.Definition.BoundaryCurve;
          if(curve == null)
            transform = Matrix.Identity;
          else
            transform = region.CurveToModelTransform;
          brokenViewCuts = region.Definition.BrokenViewCuts;
          brokenViewTransforms = null;
          if (brokenViewCuts != null && brokenViewCuts.Length != 0)
          {
            // Only the curve transforms of the cuts are kept, and they are compared by value.
            CachedBrokenViewCutInfo[] bvciArray = region.BrokenViewCutInfo;
            if(bvciArray != null)
            {
              var matrices = new List<Matrix>();
              foreach (CachedBrokenViewCutInfo bvci in bvciArray)
                matrices.Add(bvci.CurveTransform);
              brokenViewTransforms = matrices.ToArray();
            }
          }

          IList<ICrossSectionInfo> brokenOuts = region.BrokenOutSectionsList;
          brokenOutBoundaryStates = null;
          if (brokenOuts != null && brokenOuts.Count > 0)
          {
            var cached = new List<BrokenOutUpdateState>();
            foreach (ICrossSectionInfo brokenOut in brokenOuts)
            {
              if(brokenOut == null)
                continue;

              IBrokenOutCrossSection brokenOutCrs;
              if ((brokenOutCrs = brokenOut.Subject as IBrokenOutCrossSection ) == null || brokenOutCrs.IsDeleted)
                continue;

              cached.Add(new BrokenOutUpdateState()
              {
                Curve = brokenOutCrs.BoundaryCurve,
                Transform = brokenOutCrs.OrientationToPaper
              });
            }
            brokenOutBoundaryStates = cached.ToArray();
          }
        }

        /// <summary>
        /// Returns true if our underlying curve, transform, boken views, and children are the same in the passed object.
        /// </summary>
        /// <param name="other">Other update state against which we're comparing.</param>
        /// <returns>True if there is no difference between the two objects.  False if the two have a different underlying
        /// boundary curve, different transformation for that curve, different broken view cuts, or different children.</returns>
        public bool Equals(SingleViewRegionModelBoundaryUpdateState other)
        {
          if ((object)other.region != (object)region)
            return false;
          // Curves are compared by coincidence only when both the reference and the definition
          // state differ. The same reference, or the same state, counts as unchanged.
          if ((object)other.curve != (object)curve && defUpdateState != other.defUpdateState)
          {
            if (curve == null || other.curve == null)
              return false;

            IList<ITrimmedCurve> curves1 = curve.TrimmedCurves;
            IList<ITrimmedCurve> curves2 = other.curve.TrimmedCurves;

            int count = curves1.Count;
            int count2 = curves2.Count;
            if(count != count2)
              return false;

            for (int i = 0; i < count; ++i)
              if (!TrimmedCurve.AreCoincident(curves1[i], curves2[i]))
                return false;
          }

          if (other.transform != transform)
            return false;
      
          Matrix[] matrices1 = brokenViewTransforms;
          Matrix[] matrices2 = other.brokenViewTransforms;
          if (matrices1 != matrices2)
          {
            if (matrices1 == null || matrices2 == null)
              return false;
            if (matrices1.Length != matrices2.Length)
              return false;
            for (int i = 0; i < matrices1.Length; ++i)
              if ((object)matrices1[i] != (object)matrices2[i] && matrices1[i] != matrices2[i])
                return false;
          }

          IBrokenViewCut[] cuts1 = brokenViewCuts;
          IBrokenViewCut[] cuts2 = other.brokenViewCuts;
          if (cuts1 != cuts2)
          {
            if (cuts1 == null || cuts2 == null)
              return false;
            if (cuts1.Length != cuts2.Length)
              return false;
            for (int i = 0; i < cuts1.Length; ++i)
              if ((object)cuts1[i] != (object)cuts2[i] && !cuts1[i].Equals(cuts2[i]))
                return false;
          }

          BrokenOutUpdateState[] broken1 = brokenOutBoundaryStates;
          BrokenOutUpdateState[] broken2 = other.brokenOutBoundaryStates;
          if (broken1 != broken2)
          {
            if (broken1 == null || broken2 == null)
              return false;
            if (broken1.Length != broken2.Length)
              return false;
            for (int i = 0; i < broken1.Length; ++i)
            {
              if (broken1[i].Transform != broken2[i].Transform)
                return false;

              CompositeCurve localCurve1 = broken1[i].Curve;
              CompositeCurve localCurve2 = broken2[i].Curve;

              if ((object)localCurve1 != (object)localCurve2)
              {
                if (localCurve1 == null || localCurve2 == null)
                  return false;

                IList<ITrimmedCurve> curves1 = localCurve1.TrimmedCurves;
                IList<ITrimmedCurve> curves2 = localCurve2.TrimmedCurves;

                int count = curves1.Count;
                int count2 = curves2.Count;
                if (count != count2)
                  return false;

                for (int j = 0; j < count; ++j)
                  if (!TrimmedCurve.AreCoincident(curves1[j], curves2[j]))
                    return false;
              }
            }
          }
          return true;
        }

        public override bool Equals(object obj)
        {
          return obj is SingleViewRegionModelBoundaryUpdateState
            && Equals((SingleViewRegionModelBoundaryUpdateState)obj);
        }

        /// <summary>
        /// The hash covers only fields that compare equal in Equals; the broken out states and the
        /// transforms of the cuts are left out.
        /// </summary>
        public override int GetHashCode()
        {
          int result = 0;
          if (region != null)
            result ^= region.GetHashCode();
          if (curve != null)
            foreach (ITrimmedCurve tc in curve.TrimmedCurves)
              if (tc != null)
                result ^= tc.GetHashCode();
          if (transform != null)
            result ^= transform.GetHashCode();
          if (brokenViewCuts != null)
            foreach (IBrokenViewCut bvc in brokenViewCuts)
              if (bvc != null)
                result ^= bvc.GetHashCode();
          return result;
        }

        public static bool operator ==(SingleViewRegionModelBoundaryUpdateState first, SingleViewRegionModelBoundaryUpdateState second)
        {
          return first.Equals(second);
        }

        public static bool operator !=(SingleViewRegionModelBoundaryUpdateState first, SingleViewRegionModelBoundaryUpdateState second)
        {
          return !(first == second);
        }

      }
      readonly List<SingleViewRegionModelBoundaryUpdateState> singleRegionUpdateStates = new List<SingleViewRegionModelBoundaryUpdateState>();

      /// <summary>
      /// A null region gives an empty snapshot, which equals any other empty snapshot.
      /// </summary>
      public ViewRegionModelBoundaryUpdateState(IViewRegion region)
      {
        if (region == null)
          return;
        foreach (IViewRegion subRegion in region.WalkViewRegions(true))
          singleRegionUpdateStates.Add(new SingleViewRegionModelBoundaryUpdateState(subRegion));
      }

      /// <summary>
      /// Returns true if the associated curve and transformation is the same for this and the obj.
      /// </summary>
      /// <param name="other">A IViewRegionModelBoundaryUpdateState</param>
      /// <returns>True if there is no difference between the two objects.  False if the two have a different underlying
      /// boundary curve, different transformation for that curve, different broken view cuts, or different children.</returns>
      public bool Equals(ViewRegionModelBoundaryUpdateState other)
      {
        if ((object)this == (object)other)
          return true;
        if (other == null)
          return false;

        int count = singleRegionUpdateStates.Count;
        if (count != other.singleRegionUpdateStates.Count)
          return false;
        for (int i = 0; i < count; ++i)
          if (singleRegionUpdateStates[i] != other.singleRegionUpdateStates[i])
            return false;
        return true;
      }

      public override bool Equals(object obj)
      {
        ViewRegionModelBoundaryUpdateState other = obj as ViewRegionModelBoundaryUpdateState;
        return other != null && Equals(other);
      }

      public override int GetHashCode()
      {
        int result = 0;
        foreach (SingleViewRegionModelBoundaryUpdateState singleStates in singleRegionUpdateStates)
          result ^= singleStates.GetHashCode();
        return result;
      }

      public static bool operator ==(ViewRegionModelBoundaryUpdateState first, ViewRegionModelBoundaryUpdateState second)
      {
        if ((object)first == (object)second)
          return true;
        if ((object)first == null)
          return false;
        return first.Equals(second);
      }

      public static bool operator !=(ViewRegionModelBoundaryUpdateState first, ViewRegionModelBoundaryUpdateState second)
      {
        return !(first == second);
      }
    }
  }
}
