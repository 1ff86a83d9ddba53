/*
 * Keeps a design section of a root part in step with its cross-section. Each query goes through
 * UpdatedResult. Whenever the session's update state has moved on, that step compares the plane
 * the cross-section now reports with the plane of the last-built result. If they differ, it builds
 * a new DesignSection on the current plane, or sets the result to null when there is no plane.
 * Queries pass through to the result, or return an empty value when there is none; the GetLast
 * methods read the stored result without refreshing it first.
 */
using System;
using System.Collections.Generic;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    public class CrossSectionDesignSection : Base, IDesignSection
    {
        private ICrossSection crossSection;
        /// <summary>
        /// The last-built section, or null when none has been built or the plane was null at the
        /// last rebuild; only UpdateBodySections replaces it.
        /// </summary>
        private IDesignSection currentResult;

        private IPart rootPart;
        private IHatchSettings settings;
        private IBodySectionFactory bodySectionFactory;

        // used to check for when a new result is supposed to be given back
        private SessionUpdateState previousSessionUpdateState;

        /// <summary>
        /// A section of rootPart by crossSection; the result is built on first use and rebuilt when
        /// the section's plane changes.
        /// </summary>
        public CrossSectionDesignSection(IPart rootPart, ICrossSection crossSection, IHatchSettings settings, IBodySectionFactory bodySectionFactory)
        {
            this.rootPart = rootPart;
            this.crossSection = crossSection;
            this.settings = settings;
            this.bodySectionFactory = bodySectionFactory;
        }
        
        /// <summary>
        /// Refreshes currentResult if the session state has changed, then returns it; callers must
        /// handle null, which every query below turns into an empty answer.
        /// </summary>
        private IDesignSection UpdatedResult
        {
            get 
            {
                CheckUpdateBodySections();
                return currentResult;
            }
        }
        
        public ICrossSection CrossSection
        {
            get { return crossSection; }
        }

        public int Count
        {
            get
            {
                // With no result there are no body sections, so the count is 0.
                IDesignSection updatedResult = UpdatedResult;
                if (updatedResult == null)
                {
                    return 0;
                }
                return updatedResult.Count;
            }
        }
        
        public ICollection<INominalFace> GetConnectedFaceLoop(INominalFace startFace)
        {
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult == null)
            {
                return Collections.EmptyCollection<INominalFace>.Default;     
            }
            return updatedResult.GetConnectedFaceLoop(startFace);
        }

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult == null)
            {
                return SelectionHit.Empty;
            }
            return updatedResult.GetFirstHit(renderer, cursorRay);
        }
        
        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult == null)
            {
                return new SelectionHitList();     
            }
            return updatedResult.GetHitList(renderer, cursorRay);
        }

        public bool IsEmpty
        {
            get
            {
                IDesignSection updatedResult = UpdatedResult;
                if (updatedResult == null)
                {
                    return true;
                }
                return updatedResult.IsEmpty;
            }
        }

        public bool IsNull
        {
            get
            {
                // The second read of UpdatedResult does not rebuild, since CheckUpdateBodySections
                // has already recorded the session state, unless that state changes between the
                // two reads.
                if (UpdatedResult == null)
                {
                    return true;
                }
                return UpdatedResult.IsNull;
            }
        }

        public Geometry.IPlane SectionPlane
        {
            get
            {
                // A planar cross-section supplies its own plane; for any other kind this reports
                // the plane of the last-built result, or null when nothing has been built. This
                // getter never refreshes, so IsOutOfDate can call it without re-entering the
                // update.
                while (true)
                {
                    if (this.crossSection == null)
                        return null;
                    IBasePlanarCrossSection basePlanarCrossSection = this.crossSection as IBasePlanarCrossSection;
                    if (basePlanarCrossSection != null)
                        return basePlanarCrossSection.SectionPlane;
                    if (this.currentResult != null)
                    {
                        return this.currentResult.SectionPlane;
                    }
                    return null;
                }
            }
        }

        public IPart RootPart
        {
            get { return rootPart; }
        }

        public bool TryGetBodySection(IDesignBody body, out IBodySection bodySection)
        {
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult == null)
            {
                bodySection = null;
                return false;
            }
            return updatedResult.TryGetBodySection(body, out bodySection);
        }

        private void CheckUpdateBodySections()
        {
            // Comparing with the last seen state limits the plane check to once per session state;
            // previousSessionUpdateState starts at its default value, so the first query checks
            // unless the session state equals that default.
            SessionUpdateState sessionUpdateState = Session.Current.CurrentSessionUpdateState;
            if (sessionUpdateState != previousSessionUpdateState)
            {
                UpdateBodySections();
                // The state is recorded only after the update returns, so if UpdateBodySections
                // throws, the next query tries again.
                previousSessionUpdateState = sessionUpdateState;
            }
        }
        
        private bool IsCompositeCrossSection
        {
            get
            {
                return crossSection is ICompositeCrossSection;
            }
        }

        // Composite cross-sections can have a null SectionPlane, meaning
        // "Any plane"

        protected bool IsOutOfDate
        {
            // Example: result built on plane A while the cross-section now reports plane B gives
            // true, and a rebuild on B follows; when both planes match, the existing result is
            // kept.
            get
            {
                Geometry.IPlane currentPlane = SectionPlane;
                Geometry.IPlane lastBuiltPlane = currentResult == null ? null : currentResult.SectionPlane;
                // Composite cross-sections compare with Plane.EqualForms, which may be given a
                // null plane on either side; all other kinds use SectionHelper.PlanesDiffer.
                if (IsCompositeCrossSection)
                {
                    if (!Geometry.Plane.EqualForms(lastBuiltPlane, currentPlane))
                        return true;
                }
                else
                {
                    if (Sketch.SectionHelper.PlanesDiffer(lastBuiltPlane, currentPlane))
                        return true;
                }
                return false;
            }
        }

        public void HintThatAssemblyGeometryIsUnchanged(DesignSectionUpdateState lastAddedOrRemovedUpdateState)
        {
            // Captured before UpdatedResult so that a rebuild during this call can be detected by
            // comparing instances.
            IDesignSection lastBuiltResult = this.currentResult;
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult != null)
            {
                // A rebuild yields a new instance, so the hint is passed on only to a result that
                // already existed before this call.
                if (updatedResult == lastBuiltResult)
                {
                    updatedResult.HintThatAssemblyGeometryIsUnchanged(lastAddedOrRemovedUpdateState);
                }
            }
        }

        private void UpdateBodySections()
        {
            while (true)
            {
                // checks for whether the plane has changed between the plane in cross-section
                // and the one in the current result
                if (IsOutOfDate)
                {
                    // Read after IsOutOfDate, so the plane used for the rebuild is the same one
                    // that the comparison just saw.
                    Geometry.IPlane plane = SectionPlane;
                    if (plane != null)
                    {
                        // The old result is dropped rather than updated; the stored part, settings
                        // and factory are reused for every rebuild.
                        currentResult = new DesignSection(rootPart, settings, plane, bodySectionFactory);
                        break;
                    }
                    else
                    {
                        // any plane means there is no one result
                        currentResult = null;
                        break;
                    }
                }
                else
                    break;
            }
        }

        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult == null)
            {
                // Without a result the given hit is returned unchanged.
                return hit;
            }
            return updatedResult.UpdateHit(renderer, hit, cursorRay);
        }

        public IEnumerable<IBodySection> WalkBodySections()
        {
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult == null)
            {
                return Collections.EmptyArray<IBodySection>.Default;
            }
            return updatedResult.WalkBodySections();
        }

        public IHatchSettings HatchSettings
        {
            get
            {
                return settings;
            }
        }

        public DesignSectionUpdateState GetLastBodySectionRemovalUpdateState()
        {
            // The GetLast methods read currentResult as it stands, without refreshing, so they
            // report on the last-built result even if the plane has changed since.
            if (currentResult == null)
                return DesignSectionUpdateState.Empty;
            return currentResult.GetLastBodySectionRemovalUpdateState();
        }

        public DesignSectionUpdateState GetCurrentBodySectionRemovalUpdateState()
        {
            if (UpdatedResult == null)
                return DesignSectionUpdateState.Empty;
            // have to update currentResult
            return currentResult.GetCurrentBodySectionRemovalUpdateState();
        }

        public DesignSectionUpdateState GetLastBodySectionAdditionUpdateState()
        {
            if (currentResult == null)
                return DesignSectionUpdateState.Empty;
            return currentResult.GetLastBodySectionAdditionUpdateState();
        }

        public DesignSectionUpdateState GetCurrentBodySectionAdditionUpdateState()
        {
            // Refreshes first, so a plane change that produced a new result is reflected in the
            // state returned.
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult == null)
                return DesignSectionUpdateState.Empty;
            return updatedResult.GetCurrentBodySectionAdditionUpdateState();
        }

        public DesignSectionUpdateState GetLastBodySectionAdditionOrRemovalOrPlaneChangeUpdateState()
        {
            if (currentResult == null)
                return DesignSectionUpdateState.Empty;
            return currentResult.GetLastBodySectionAdditionOrRemovalOrPlaneChangeUpdateState();
        }

        public DesignSectionUpdateState GetCurrentBodySectionAdditionOrRemovalOrPlaneChangeUpdateState()
        {
            if (UpdatedResult == null)
                return DesignSectionUpdateState.Empty;
            // UpdatedResult returns currentResult, so reading the field after the null check
            // yields the refreshed result.
            return currentResult.GetCurrentBodySectionAdditionOrRemovalOrPlaneChangeUpdateState();
        }

        public DesignSectionUpdateState GetLastBodySectionChangeUpdateState()
        {
            if (currentResult == null)
                return DesignSectionUpdateState.Empty;
            return currentResult.GetLastBodySectionChangeUpdateState();
        }

        public DesignSectionUpdateState GetCurrentBodySectionChangeUpdateState()
        {
            IDesignSection updatedResult = UpdatedResult;
            if (updatedResult == null)
                return DesignSectionUpdateState.Empty;
            return updatedResult.GetCurrentBodySectionChangeUpdateState();
        }

        protected override StringFormat StringFormat 
        {
            get
            {
                // Only non-null fields are added; an exception while adding them becomes a
                // statement holding its message, so the format is still returned.
                StringFormat stringFormat = base.StringFormat;
                try
                {
                    if (this.rootPart != null)
                        stringFormat.AddProperty<IPart>("rootPart", this.rootPart);
                    if (this.crossSection != null)
                        stringFormat.AddProperty<ICrossSection>("crossSection", this.crossSection);
                }
                catch (Exception ex)
                {
                    stringFormat.AddStatement(ex.Message);
                }
                return stringFormat;
            }
        }
    }
}
