/*
 * Remembers the visible and overall bounding boxes of a render list's bodies, computed under one
 * transform, so they can be reused. The cached boxes are valid only while the render list's
 * overall body-display-and-orientation update state matches the stored one. A new transform may
 * differ from the cached one only by an axial permutation. The static overloads accept a null
 * cache: they do nothing, report invalid or fail the lookup.
 */
namespace OblaLio.UserInterface
{
    public sealed class RenderListBoundingBoxCache
    {
        public RenderListBoundingBoxCache()
        {
        }

        public static void Clear(RenderListBoundingBoxCache cache)
        {
            if (cache != null)
                cache.Clear();
        }

        public static void Cache(RenderListBoundingBoxCache cache, RenderList renderList, Geometry.Matrix trans, Geometry.Box visibleBox, Geometry.Box entireBox)
        {
            if (cache != null)
                cache.Cache(renderList, trans, visibleBox, entireBox);
        }

        public static bool IsBodyInformationValid(RenderListBoundingBoxCache cache, RenderList renderList, Geometry.Matrix trans)
        {
            if (cache == null)
                return false;
            else
                return cache.IsBodyInformationValid(renderList, trans);
        }

        public static bool TryDecacheBodyBoxes(RenderListBoundingBoxCache cache, RenderList renderList, Geometry.Matrix trans, out Geometry.Box visibleBox, out Geometry.Box entireBox)
        {
            if (cache == null)
                return TryGetHelper.Failed<Geometry.Box, Geometry.Box>(out visibleBox, out entireBox);
            else
                return cache.TryDecacheBodyBoxes(renderList, trans, out visibleBox, out entireBox);
        }

        /// <summary>
        /// A null transform is stored as the identity, so later comparisons and the inverse below
        /// always have a matrix to work on.
        /// </summary>
        public void Cache(RenderList renderList, Geometry.Matrix trans, Geometry.Box visibleBox, Geometry.Box entireBox)
        {
            this.overallBodyDisplayAndOrientationUpdateState = renderList.OverallBodyDisplayAndOrientationUpdateState;
            this.trans = trans ?? Geometry.Matrix.Identity;
            this.visibleBox = visibleBox;
            this.entireBox = entireBox;
        }

        public void Clear()
        {
            this.overallBodyDisplayAndOrientationUpdateState = BodyDisplayUpdateState.Empty;
            this.trans = Geometry.Matrix.Identity;
            this.visibleBox = Geometry.Box.Empty;
            this.entireBox = Geometry.Box.Empty;
        }

        /// <summary>
        /// Checks only the update state and the transform's relationship to the stored one; the
        /// boxes themselves are not examined.
        /// </summary>
        public bool IsBodyInformationValid(RenderList renderList, Geometry.Matrix trans)
        {
            if (renderList == null)
                return false;
            if (renderList.OverallBodyDisplayAndOrientationUpdateState != this.overallBodyDisplayAndOrientationUpdateState)
                return false;
            if (!trans.IsAxialPermutationOf(this.trans))
                return false;
            return true;
        }

        /// <summary>
        /// The relative matrix right = trans × stored⁻¹ carries the cached boxes into the new
        /// frame. When trans equals the cached transform, right is trans times its own inverse. The
        /// boxes are mapped only if right passes IsAxialPermutationOf against the identity;
        /// otherwise both outputs come from TryGetHelper.Failed.
        /// </summary>
        public bool TryDecacheBodyBoxes(RenderList renderList, Geometry.Matrix trans, out Geometry.Box visibleBox, out Geometry.Box entireBox)
        {
            if (renderList == null || renderList.OverallBodyDisplayAndOrientationUpdateState != this.overallBodyDisplayAndOrientationUpdateState)
                return TryGetHelper.Failed<Geometry.Box, Geometry.Box>(out visibleBox, out entireBox);
            Geometry.Matrix right = trans * this.trans.Inverse;
            if (!right.IsAxialPermutationOf(Geometry.Matrix.Identity))
                return TryGetHelper.Failed<Geometry.Box, Geometry.Box>(out visibleBox, out entireBox);
            visibleBox = right * this.visibleBox;
            entireBox = right * this.entireBox;
            return true;
        }

        private BodyDisplayUpdateState overallBodyDisplayAndOrientationUpdateState;
        /// <summary>
        /// Starts as the identity, so a cache that was never filled compares against an
        /// untransformed frame.
        /// </summary>
        private Geometry.Matrix trans = Geometry.Matrix.Identity;
        private Geometry.Box visibleBox;
        private Geometry.Box entireBox;
    }
}
