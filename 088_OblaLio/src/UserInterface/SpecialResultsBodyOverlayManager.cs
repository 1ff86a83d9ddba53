/*
 * Keeps transparent overlay appearances in an interaction window in step with the results display
 * state. The constructor subscribes to window, session and command events and runs a first Update.
 * Every handler simply calls Update, and Dispose unsubscribes and clears the overlays. Update
 * always clears all overlays first. Then, only while Transparent is true, it applies one shared
 * overlay appearance to each live active solution body and, in some cases, to other bodies or
 * meshes of the root part, chosen by bounding box overlap or by section mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.SessionCore;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Inference;


namespace OblaLio.UserInterface
{
    public class SpecialResultsBodyOverlayManager : Disposable
    {
        readonly IInteractionWindow window;
        /// <summary>
        /// Set by ForceTransparent; when true it makes Transparent true regardless of the window's
        /// other flags.
        /// </summary>
        bool forced;

        /// <summary>
        /// Handlers are attached before the first Update so later changes are caught, and
        /// UpdateScenes then shows the initial overlays.
        /// </summary>
        public SpecialResultsBodyOverlayManager(IInteractionWindow window)
        {
            this.window = window;
            SetHandlers(true);
            Update();
            window.UpdateScenes();
        }

        public ICollection<IEvaluation> Bodies
        {
            get { return ApplicationHelper.Instance.IMainForm.ActiveSolutionBodies; }
        }

        protected override void Dispose(bool disposing)
        {
            // The finally block makes base disposal run even if unsubscribing or clearing the
            // overlays throws.
            try
            {
                if (disposing)
                {
                    this.SetHandlers(false);
                    this.window.ClearAllOverlayAppearances();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Adds or removes the same five handlers symmetrically. The two branches must stay
        /// matched, or a handler would remain attached to the window, the session or the
        /// UICommandManager singleton after disposal.
        /// </summary>
        private void SetHandlers(bool add)
        {
            if (add)
                window.ShowSectionChanged += window_ShowSectionChanged;
            else
                window.ShowSectionChanged -= window_ShowSectionChanged;

            if (add)
                window.Session.Updated += session_Updated;
            else
                window.Session.Updated -= session_Updated;

            if (add)
                window.ActiveContextChanged += window_ActiveContextChanged;
            else
                window.ActiveContextChanged -= window_ActiveContextChanged;

            if (add)
                window.ActiveToolChanged += window_ActiveToolChanged;
            else
                window.ActiveToolChanged -= window_ActiveToolChanged;

            if (add)
                UICommandManager.Instance.CommandExecuted += uiCommandExecuted;
            else
                UICommandManager.Instance.CommandExecuted -= uiCommandExecuted;
        }

        protected virtual void window_ActiveContextChanged(object sender, EventArgs e)
        {
            this.Update();
        }

        protected virtual void window_ActiveToolChanged(object sender, EventArgs e)
        {
            this.Update();
        }

        void window_ShowSectionChanged(object sender, EventArgs e)
        {
            this.Update();
        }

        void session_Updated(object sender, SessionCore.UpdatedEventArgs e)
        {
            Update();
        }

        protected virtual void window_CurrentPartChanged(object sender, EventArgs e)
        {
            Update();
        }

        protected virtual void uiCommandExecuted(object sender, EventArgs e)
        {
            Update();
        }

        internal void Update()
        {
            // Returns before clearing when there is no window or no solution, so overlays already
            // applied are left in place in that case.
            if (window == null || ApplicationHelper.Instance.CurrentSolution == null)
                return;

            //always clear!!!
            window.ClearAllOverlayAppearances();

            // Overlays were cleared just above, so turning transparency off removes any overlays
            // applied earlier.
            if (!this.Transparent)
                return;

            OverlayAppearance ap = new OverlayAppearance(10);
            if (Bodies != null)
            {
                // A missing eval context ends Update with the overlays already cleared and nothing
                // new applied.
                var evalContext = DocManager.GetEvalContext(window.Document);
                if (evalContext == null)
                    return;
                var design = Design.GetDesign(evalContext);
                var rootPart = design.RootPart;

                foreach (IEvaluation bodyEval in Bodies)
                {
                    if (bodyEval.IsAlive())
                    {
                        window.SetOverlayAppearance(bodyEval, ap, true);

                        // The cast inside the filter below relies on the INominalBody check here.
                        // Root-part bodies and meshes are overlaid when this body's
                        // identity-transform box overlaps the box GetBoundingBox gives for them.
                        if (ApplicationHelper.Instance.SrResultsShown
                          && GraphicsSceneContext.SrModule.IsInverseSurface()
                          && bodyEval is INominalBody
                          && bodyEval.GetChildren<IEnclosureBodyAspect>().GetMasters().Any())
                        {
                            foreach (IEvaluation blockBodyEval in rootPart.WalkChildren<IEvaluation>()
                              .Where(b => (b is INominalBody || b is IMesh) 
                                  && b.IsAlive() 
                                  && !Box.Intersect(((INominalBody)bodyEval).GetBoundingBox(Matrix.Identity), GetBoundingBox(b)).IsEmpty))
                            {
                                if (blockBodyEval.IsAlive())
                                {
                                    window.SetOverlayAppearance(blockBodyEval, ap, true);
                                }
                            }
                        }
                        // In this section mode every other live mesh or nominal body of the root
                        // part is overlaid, with no box test.
                        if (window.SectionMode == SectionMode.NonDefeaturedSpecial)
                            if (bodyEval is INominalVolumeBody
                                || (SrBodyAttributeHelper.IsCutTarget(bodyEval)
                                    && GraphicsSceneContext.SrModule.IsInverseSurface()))
                                foreach (IEvaluation blockBodyEval in rootPart.WalkChildren<IEvaluation>()
                                    .Where(b => (b is IMesh || b is INominalBody) && b != bodyEval))
                                    if (blockBodyEval.IsAlive())
                                        window.SetOverlayAppearance(blockBodyEval, ap, true);
                    }
                }
            }
        }

        /// <summary>
        /// Nominal bodies use their transform from master only when they are occurrences. Meshes
        /// start from MasterTransform and multiply by that occurrence transform when it isn't
        /// identity. A missing display, a missing actual display, or any other eval type gives
        /// Box.Empty.
        /// </summary>
        internal static Box GetBoundingBox(IEvaluation eval)
        {
            INominalBody nominalBody = eval as INominalBody;
            if (nominalBody != null)
            {
                IBodyDisplay display = GraphicsSceneContext.GetBodyDisplay(nominalBody);
                BodyDisplay active;
                if ((display != null) && display.TryGetActualBodyDisplay(out active) && (active != null))
                {
                    Matrix transform = nominalBody is IOccurrence ? nominalBody.GetTransformFromMaster() : Matrix.Identity;
                    return active.GetBoundingBox(transform);
                }

            }

            IMesh meshBody = eval as IMesh;
            if (meshBody != null)
            {
                IBodyDisplay display = GraphicsSceneContext.GetMeshDisplay(meshBody);
                BodyDisplay active;
                if ((display != null) && display.TryGetActualBodyDisplay(out active) && (active != null))
                {
                    Matrix transform = meshBody.MasterTransform;
                    Matrix current = meshBody is IOccurrence ? meshBody.GetTransformFromMaster() : Matrix.Identity;
                    if (!current.IsIdentity)
                        transform *= current;

                    return active.GetBoundingBox(transform);
                }
            }
            return Box.Empty;
        }

        public void Render(IGraphics graphics)
        {
        }

        public void ForceUpdate()
        {
            Update();
        }

        public void ForceTransparent(bool transparent)
        {
            // Passing the current value again skips the Update call.
            if (forced == transparent)
                return;
            forced = transparent;
            Update();
        }

        public bool Transparent
        {
            get
            {
                // The checks run in order: forced wins, and otherwise any of override, temporarily
                // disabled results, no results shown, or an active flashlight makes it false.
                // Example: forced false, no override, results shown and flashlight off gives true.
                if (forced)
                    return true;
                else if (window.OverrideTransparency)
                    return false;
                else if (window.TemporarilyDisableResults)
                    return false;
                else if (!ApplicationHelper.Instance.AnySrResultsShown)
                    return false;
                else if (window.ToolSupportsFlashlight && window.EnableFlashlight)
                    return false;
                return true;
            }
        }
    }
}
