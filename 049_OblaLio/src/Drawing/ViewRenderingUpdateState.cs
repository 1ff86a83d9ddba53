/*
 * Builds value snapshots of what a drawing view's rendering depends on and compares them field by
 * field. RenderingUpdateState pairs a CrossSectionRenderingUpdateState with the view's clip
 * boundary update states. CrossSectionRenderingUpdateState records the main cross section's
 * outward plane, area flag, rendering update id and composite definition update id, plus one entry
 * for each broken-out section. Both structs are read-only once built, and a null view yields a
 * state with empty ids and no plane.
 */
namespace OblaLio.Drawing
{
    using Collections;
    using Geometry;
    using System.Collections.Generic;

    /// <summary>
    /// Two snapshots are equal only when their section states match and their clip boundary
    /// collections compare equal.
    /// </summary>
    struct RenderingUpdateState
    {
        public RenderingUpdateState(IDrawingView view)
        {
            // The section state is built even for a null view; its constructor returns early with
            // empty ids and no plane or broken-out data.
            this.sectionUpdateState = new CrossSectionRenderingUpdateState(view);
            if (view == null)
            {
                this.regionUpdateStates = EmptyCollection<IViewRegionModelBoundaryUpdateState>.Default;
                return;
            }

            this.regionUpdateStates = view.ClipBoundaryUpdateStates;
        }

        public bool Equals(RenderingUpdateState other)
        {
            if (this.sectionUpdateState != other.sectionUpdateState)
            {
                return false;
            }
            // Reads through the property, not the field, so a default-constructed struct, whose
            // field is null, is compared as an empty collection.
            if (!CollectionHelper.Equals(this.RegionUpdateStates, other.RegionUpdateStates))
            {
                return false;
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return (obj is RenderingUpdateState) && this.Equals((RenderingUpdateState)obj);
        }

        public override int GetHashCode()
        {
            // The region states are left out of the hash; Equals compares them element by element.
            return this.sectionUpdateState.GetHashCode();
        }

        public static bool operator ==(RenderingUpdateState first, RenderingUpdateState second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(RenderingUpdateState first, RenderingUpdateState second)
        {
            return !(first == second);
        }

        /// <summary>
        /// The field is null only in default(RenderingUpdateState), where no constructor ran; this
        /// getter turns that into the shared empty collection.
        /// </summary>
        private ICollection<IViewRegionModelBoundaryUpdateState> RegionUpdateStates
        {
            get
            {
                return this.regionUpdateStates ?? EmptyCollection<IViewRegionModelBoundaryUpdateState>.Default;
            }
        }

        readonly CrossSectionRenderingUpdateState sectionUpdateState;
        readonly ICollection<IViewRegionModelBoundaryUpdateState> regionUpdateStates;
    }

    /// <summary>
    /// Equality covers every field, including broken-out entries compared by position, while the
    /// hash leaves broken-out data out.
    /// </summary>
    struct CrossSectionRenderingUpdateState : System.IEquatable<CrossSectionRenderingUpdateState>
    {
        private struct BrokenOutInfo
        {
            internal IPlane Plane { get; set; }

            internal ObjectId RenderingUpdateState { get; set; }

            internal bool IsArea { get; set; }
        }

        /// <summary>
        /// Every field is set before the null check because a struct constructor must assign all
        /// fields before it returns.
        /// </summary>
        public CrossSectionRenderingUpdateState(IDrawingView view)
        {
            this.plane = null;
            this.renderingUpdateState = ObjectId.Empty;
            this.isArea = false;
            this.compositeSectionUpdateState = ObjectId.Empty;
            this.brokenOutState = null;

            if (view == null)
            {
                return;
            }

            var info = DrawingViewRenderingHelper.GetCrossSectionInfo(view);

            // With no main cross-section info, the plane, ids and area flag keep the values set
            // above, and broken-out sections are still collected below.
            if (info != null)
            {
                var composite = info.Subject as ICompositeCrossSection;
                if (composite != null)
                {
                    // Only composite sections record their definition's update id; any other
                    // subject leaves it as ObjectId.Empty.
                    this.compositeSectionUpdateState = composite.Definition.UpdateState;
                }

                this.isArea = info.IsAreaSection;
                this.renderingUpdateState = info.RenderingUpdateState;
                info.TryGetOutwardSectionPlane(out this.plane);
            }

            if (view.HasBrokenOutSections)
            {
                List<BrokenOutInfo> brokenOutData = new List<BrokenOutInfo>();
                // Entries are added in the table's enumeration order, and Equals compares them by
                // index, so the same sections listed in another order make two states unequal.
                foreach (var info2 in view.CrossSectionInfoTable.Values)
                {
                    if (info2.Subject is IBrokenOutCrossSection)
                    {
                        IPlane plane;
                        info2.TryGetOutwardSectionPlane(out plane);
                        brokenOutData.Add(
                            new BrokenOutInfo
                            {
                                Plane = plane,
                                RenderingUpdateState = info2.RenderingUpdateState,
                                IsArea = info2.IsAreaSection
                            });
                    }
                }
                // If the view reports broken-out sections but no table entry has an
                // IBrokenOutCrossSection subject, this is an empty array, which Equals treats as
                // different from null.
                this.brokenOutState = brokenOutData.ToArray();
            }
        }

        public bool Equals(CrossSectionRenderingUpdateState other)
        {
            // Scalar fields and ids are checked first, so most mismatches return before any plane
            // or array comparison.
            if (this.isArea != other.isArea)
            {
                return false;
            }
            if (!Plane.Equivalent(this.plane, other.plane))
            {
                return false;
            }
            if (this.renderingUpdateState != other.renderingUpdateState)
            {
                return false;
            }
            if (this.compositeSectionUpdateState != other.compositeSectionUpdateState)
            {
                return false;
            }
            // Null and non-null arrays differ in either direction; two null arrays fall through to
            // true.
            if (this.brokenOutState == null && other.brokenOutState != null)
            {
                return false;
            }
            if (this.brokenOutState != null && other.brokenOutState == null)
            {
                return false;
            }
            if (this.brokenOutState != null && other.brokenOutState != null)
            {
                // For two arrays of equal length, the first index whose plane, update id or area
                // flag differs ends the loop with false.
                if (this.brokenOutState.Length != other.brokenOutState.Length)
                {
                    return false;
                }
                for (int i = 0; i < this.brokenOutState.Length; i++)
                {
                    if (!Plane.Equivalent(this.brokenOutState[i].Plane, other.brokenOutState[i].Plane))
                    {
                        return false;
                    }
                    if (this.brokenOutState[i].RenderingUpdateState != other.brokenOutState[i].RenderingUpdateState)
                    {
                        return false;
                    }
                    if (this.brokenOutState[i].IsArea != other.brokenOutState[i].IsArea)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return (obj is CrossSectionRenderingUpdateState) && this.Equals((CrossSectionRenderingUpdateState)obj);
        }

        public override int GetHashCode()
        {
            // XORs the rendering id hash, the area flag hash times 0x1f, the plane hash when a
            // plane exists, and the composite id hash; states that differ only in broken-out data
            // share a hash.
            int hashCode = this.renderingUpdateState.GetHashCode() ^ (0x1f * this.isArea.GetHashCode());
            if (this.plane != null)
            {
                hashCode ^= this.plane.GetHashCode();
            }
            hashCode ^= this.compositeSectionUpdateState.GetHashCode();
            return hashCode;
        }

        public static bool operator ==(CrossSectionRenderingUpdateState first, CrossSectionRenderingUpdateState second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(CrossSectionRenderingUpdateState first, CrossSectionRenderingUpdateState second)
        {
            return !(first == second);
        }

        readonly IPlane plane;
        readonly ObjectId renderingUpdateState;
        readonly bool isArea;
        readonly ObjectId compositeSectionUpdateState;
        readonly BrokenOutInfo[] brokenOutState;
    }
}
