/*
 * Turns the special-results layers (particles, vectors, LIC and deformation) on and off through
 * the nested ResultDisplay, and provides the proxy layer that ties each visualization tool's
 * stored data to the tool that is drawn. Each display setter gathers the proxies for one tool type
 * and, when turning on a layer that has none, creates its tool data first. It then sets visibility
 * proxy by proxy, stops or starts animation around that step, and raises a per-layer change
 * notification once it gets that far. VisToolProxy treats ToolData as the stored state and VisTool
 * as the rendered one, dividing positions by 1000 for small units; StreamlineToolProxy writes each
 * setting to both. Also included are a cut-plane drag handle, an option label view model and two
 * language-aware enum-to-text converters.
 */
using System.Linq;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, OblaLio.UserInterface.ISpecialResultsModule
    {
        internal partial class ResultDisplay : System.IDisposable
        {
            /// <summary>
            /// True when at least one particle proxy is visible, so a mix of shown and hidden
            /// proxies reads as on; false whenever the module reference is null.
            /// </summary>
            public bool ParticlesOn
            {
                get
                {
                    for (; ; )
                    {
                        if (this.SpecialResults == null)
                        {
                            return false;
                        }

                        return System.Linq.Enumerable.Any<OblaLio.VisualizationTool.IVisualizationToolProxy>(SpecialResultsModule.GetToolProxies(OblaLio.VisualizationTool.VisualizationToolType.Particle), (OblaLio.VisualizationTool.IVisualizationToolProxy d) => { return d.Visible; });
                    }
                }

                set
                {
                    for (; ; )
                    {
                        if (this.SpecialResults == null)
                        {
                            return;
                        }

                        // Runs before any proxy or animation is touched, so it still sees the
                        // display as it was before this assignment.
                        SetOldDisplayState();
                        System.Collections.Generic.ICollection<OblaLio.VisualizationTool.IVisualizationToolProxy> proxies = SpecialResultsModule.GetToolProxies(OblaLio.VisualizationTool.VisualizationToolType.Particle);
                        // An empty collection only matters when switching on: the particle tool
                        // data is created on demand, with no frame and an empty box. Switching off
                        // with nothing present falls through and hides nothing.
                        if (!System.Linq.Enumerable.Any(proxies))
                        {
                            if (value)
                            {
                                this.SpecialResults.CreateToolDataEval(SolutionManager.CurrentSolution, null, OblaLio.Geometry.Box.Empty, OblaLio.VisualizationTool.VisualizationToolType.Particle, true);
                                // Creating the tool data may not register a proxy list by itself,
                                // so the proxies are rebuilt when the dictionary still has no
                                // Particle entry. The indexer below needs that entry to exist by
                                // then.
                                if (!this.SpecialResults.allToolProxies.ContainsKey(OblaLio.VisualizationTool.VisualizationToolType.Particle))
                                {
                                    this.SpecialResults.UpdateProxies();
                                }

                                proxies = this.SpecialResults.allToolProxies[OblaLio.VisualizationTool.VisualizationToolType.Particle];
                            }
                        }

                        if (proxies == null)
                        {
                            return;
                        }

                        // Only tools that implement the animatable interface take part in stop and
                        // start; proxies whose VisTool is anything else, or null, are dropped from
                        // this list.
                        System.Collections.Generic.List<OblaLio.VisualizationTool.IVisualizationAnimatable> animatables = proxies.Select(p => p.VisTool as OblaLio.VisualizationTool.IVisualizationAnimatable).Where(a => a != null).ToList();

                        if (!value)
                        {
                            // Animation is stopped before the proxies are hidden, so no animated
                            // tool keeps running while invisible.
                            StopAnimation(OblaLio.UserInterface.InteractionWindow.ActiveWindow, animatables);
                        }

                        // The active particle proxy decides which kind of proxy is shown when
                        // switching on. If there is no active entry, it counts as not an emitter.
                        SpecialResultsModule.ParticleToolProxy activeEntry = this.SpecialResults.ActiveParticleProxy;
                        bool isEmitter = activeEntry != null && activeEntry.IsEmitter;
                        // Each element is cast to the particle proxy interface as the loop runs,
                        // so every proxy in this collection must implement it.
                        foreach (OblaLio.VisualizationTool.IParticleToolProxy proxy in proxies)
                        {
                            if (!proxy.IsDisposed)
                            {
                                if (!value)
                                {
                                    proxy.Visible = false;
                                    continue;
                                }

                                // Skips any proxy whose emitter flag differs from the active
                                // entry's. For example, if the active entry is an emitter, only
                                // emitter proxies become visible; if there is no active entry,
                                // only non-emitter proxies do. Skipped proxies keep their current
                                // visibility.
                                if ((!isEmitter || !proxy.IsEmitter) && (isEmitter || proxy.IsEmitter))
                                {
                                    continue;
                                }

                                proxy.Visible = true;
                            }
                        }

                        if (value)
                        {
                            // Animation is started only after the proxies are made visible, and it
                            // covers the whole animatable list, including tools whose proxy was
                            // skipped by the emitter filter.
                            StartAnimation(OblaLio.UserInterface.InteractionWindow.ActiveWindow, animatables);
                        }

                        OnParticleDisplayChanged();
                        return;
                    }
                }
            }

            /// <summary>
            /// True when any vector proxy is visible; false whenever the module reference is null.
            /// </summary>
            public bool VectorsOn
            {
                get
                {
                    for (; ; )
                    {
                        if (this.SpecialResults == null)
                        {
                            return false;
                        }

                        return System.Linq.Enumerable.Any<OblaLio.VisualizationTool.IVisualizationToolProxy>(SpecialResultsModule.GetToolProxies(OblaLio.VisualizationTool.VisualizationToolType.Vector), (OblaLio.VisualizationTool.IVisualizationToolProxy d) => { return d.Visible; });
                    }
                }

                set
                {
                    for (; ; )
                    {
                        if (this.SpecialResults == null)
                        {
                            return;
                        }

                        SetOldDisplayState();
                        System.Collections.Generic.ICollection<OblaLio.VisualizationTool.IVisualizationToolProxy> proxies = null;
                        // A missing dictionary entry and an empty list are handled the same way.
                        // When switching off with no entry, TryGetValue leaves proxies null, so
                        // the setter returns below without raising OnVectorDisplayChanged.
                        if (!this.SpecialResults.allToolProxies.TryGetValue(OblaLio.VisualizationTool.VisualizationToolType.Vector, out proxies) || !System.Linq.Enumerable.Any(proxies))
                        {
                            if (value)
                            {
                                // Vector tool data is created with no frame and an empty box, as
                                // for particles.
                                this.SpecialResults.CreateToolDataEval(SolutionManager.CurrentSolution, null, OblaLio.Geometry.Box.Empty, OblaLio.VisualizationTool.VisualizationToolType.Vector, true);
                                if (!this.SpecialResults.allToolProxies.ContainsKey(OblaLio.VisualizationTool.VisualizationToolType.Vector))
                                {
                                    this.SpecialResults.UpdateProxies();
                                }

                                proxies = this.SpecialResults.allToolProxies[OblaLio.VisualizationTool.VisualizationToolType.Vector];
                            }
                        }

                        if (proxies == null)
                        {
                            return;
                        }

                        // Every non-disposed proxy gets the same value; vectors have no animation
                        // or emitter filtering.
                        foreach (OblaLio.VisualizationTool.IVisualizationToolProxy proxy in proxies)
                        {
                            if (!proxy.IsDisposed)
                            {
                                proxy.Visible = value;
                            }
                        }

                        OnVectorDisplayChanged();
                        return;
                    }
                }
            }

            /// <summary>
            /// True when any LIC proxy is visible; false whenever the module reference is null.
            /// </summary>
            public bool LICOn
            {
                get
                {
                    for (; ; )
                    {
                        if (this.SpecialResults == null)
                        {
                            return false;
                        }

                        return System.Linq.Enumerable.Any<OblaLio.VisualizationTool.IVisualizationToolProxy>(SpecialResultsModule.GetToolProxies(OblaLio.VisualizationTool.VisualizationToolType.LIC), (OblaLio.VisualizationTool.IVisualizationToolProxy d) => { return d.Visible; });
                    }
                }

                set
                {
                    for (; ; )
                    {
                        if (this.SpecialResults == null)
                        {
                            return;
                        }

                        SetOldDisplayState();
                        System.Collections.Generic.ICollection<OblaLio.VisualizationTool.IVisualizationToolProxy> proxies = null;
                        // Same lookup as for vectors. Switching off with no LIC entry ends at the
                        // null check without raising OnLICDisplayChanged.
                        if (!this.SpecialResults.allToolProxies.TryGetValue(OblaLio.VisualizationTool.VisualizationToolType.LIC, out proxies) || !System.Linq.Enumerable.Any(proxies))
                        {
                            if (value)
                            {
                                // Unlike particles and vectors, LIC tool data is created with the
                                // initial frame supplied by LICToolProxy instead of a null frame.
                                this.SpecialResults.CreateToolDataEval(SolutionManager.CurrentSolution, SpecialResultsModule.LICToolProxy.GetInitialFrame(), OblaLio.Geometry.Box.Empty, OblaLio.VisualizationTool.VisualizationToolType.LIC, true);
                                if (!this.SpecialResults.allToolProxies.ContainsKey(OblaLio.VisualizationTool.VisualizationToolType.LIC))
                                {
                                    this.SpecialResults.UpdateProxies();
                                }

                                proxies = this.SpecialResults.allToolProxies[OblaLio.VisualizationTool.VisualizationToolType.LIC];
                            }
                        }

                        if (proxies == null)
                        {
                            return;
                        }

                        // Applies the value to every proxy that is not disposed, then notifies
                        // once after the loop.
                        foreach (OblaLio.VisualizationTool.IVisualizationToolProxy proxy in proxies)
                        {
                            if (!proxy.IsDisposed)
                            {
                                proxy.Visible = value;
                            }
                        }

                        OnLICDisplayChanged();
                        return;
                    }
                }
            }

            /// <summary>
            /// The getter keeps its last answer in lastKnownDeformationOnValue and stores a fresh
            /// one on every real query.
            /// </summary>
            public bool DeformationOn
            {
                get
                {
                    for (; ; )
                    {
                        if (this.SpecialResults == null)
                        {
                            return false;
                        }

                        // While the module is rebuilding its proxies, the cached answer is
                        // returned instead of querying a proxy set that is being replaced. Without
                        // a cached value the proxies are queried anyway.
                        if ((bool)this.SpecialResults.UpdatingVisToolProxies && this.lastKnownDeformationOnValue.HasValue)
                        {
                            return this.lastKnownDeformationOnValue.Value;
                        }

                        System.Collections.Generic.ICollection<OblaLio.VisualizationTool.IVisualizationToolProxy> proxies = SpecialResultsModule.GetToolProxies(OblaLio.VisualizationTool.VisualizationToolType.Deformation);
                        // The cache is refreshed on every normal read, so it holds the newest
                        // answer seen outside a rebuild.
                        this.lastKnownDeformationOnValue = new System.Nullable<bool>(System.Linq.Enumerable.Any<OblaLio.VisualizationTool.IVisualizationToolProxy>(proxies, (OblaLio.VisualizationTool.IVisualizationToolProxy d) => { return d.Visible; }));
                        return this.lastKnownDeformationOnValue.Value;
                    }
                }

                set
                {
                    for (; ; )
                    {
                        // The cache is cleared before the null check, so even an assignment that
                        // does nothing else forces the next read to query the proxies.
                        this.lastKnownDeformationOnValue = new System.Nullable<bool>();
                        if (this.SpecialResults == null)
                        {
                            return;
                        }

                        SetOldDisplayState();
                        System.Collections.Generic.ICollection<OblaLio.VisualizationTool.IVisualizationToolProxy> proxies = null;
                        if (!this.SpecialResults.allToolProxies.TryGetValue(OblaLio.VisualizationTool.VisualizationToolType.Deformation, out proxies) || !System.Linq.Enumerable.Any(proxies))
                        {
                            if (value)
                            {
                                System.Collections.Generic.ICollection<OblaLio.VisualizationTool.IVisualizationToolProxy> plane = null;
                                // Deformation needs a result proxy, so one is created first from
                                // ResultProxy's initial frame when no Result entry exists or its
                                // list is empty. Its final argument is false, unlike the
                                // deformation call below.
                                if (!this.SpecialResults.allToolProxies.TryGetValue(OblaLio.VisualizationTool.VisualizationToolType.Result, out plane) || !System.Linq.Enumerable.Any(plane))
                                {
                                    this.SpecialResults.CreateToolDataEval(SolutionManager.CurrentSolution, SpecialResultsModule.ResultProxy.GetInitialFrame(), OblaLio.Geometry.Box.Empty, OblaLio.VisualizationTool.VisualizationToolType.Result, false);
                                }

                                // The deformation tool data itself is created with no frame and an
                                // empty box.
                                this.SpecialResults.CreateToolDataEval(SolutionManager.CurrentSolution, null, OblaLio.Geometry.Box.Empty, OblaLio.VisualizationTool.VisualizationToolType.Deformation, true);
                                if (!this.SpecialResults.allToolProxies.ContainsKey(OblaLio.VisualizationTool.VisualizationToolType.Deformation))
                                {
                                    this.SpecialResults.UpdateProxies();
                                }

                                proxies = this.SpecialResults.allToolProxies[OblaLio.VisualizationTool.VisualizationToolType.Deformation];
                            }
                        }

                        // Deformation also returns on an empty list. For example, switching off
                        // when the Deformation entry holds no proxies raises no
                        // OnDeformationDisplayChanged.
                        if (proxies == null || !System.Linq.Enumerable.Any(proxies))
                        {
                            return;
                        }

                        // Animatable tools are collected from the proxies so they can be stopped
                        // before hiding and started after showing, in the same order as for
                        // particles.
                        System.Collections.Generic.List<OblaLio.VisualizationTool.IVisualizationAnimatable> animatables = proxies.Select(p => p.VisTool as OblaLio.VisualizationTool.IVisualizationAnimatable).Where(a => a != null).ToList();
                        if (!value)
                        {
                            StopAnimation(OblaLio.UserInterface.InteractionWindow.ActiveWindow, animatables);
                        }

                        foreach (OblaLio.VisualizationTool.IVisualizationToolProxy proxy in proxies)
                        {
                            if (!proxy.IsDisposed)
                            {
                                proxy.Visible = value;
                            }
                        }

                        if (value)
                        {
                            StartAnimation(OblaLio.UserInterface.InteractionWindow.ActiveWindow, animatables);
                        }

                        OnDeformationDisplayChanged();
                        return;
                    }
                }
            }

            /// <summary>
            /// A value copy of the seven layer flags, so one whole display state can be stored and
            /// passed around.
            /// </summary>
            public struct ResultDisplaySnapShot
            {
                public bool ResultShown { get; set; }

                public bool CutPlaneOn { get; set; }

                public bool StreamlinesOn { get; set; }

                public bool ParticlesOn { get; set; }

                public bool VectorsOn { get; set; }

                public bool LICOn { get; set; }

                public bool DeformationOn { get; set; }

                /// <summary>
                /// Sets all seven flags from the arguments in declaration order.
                /// </summary>
                public ResultDisplaySnapShot(bool resultShown, bool cutPlaneOn, bool streamlinesOn, bool particlesOn, bool vectorsOn, bool licOn, bool deformationOn)
                {
                    for (; ; )
                    {
                        ResultShown = resultShown;
                        CutPlaneOn = cutPlaneOn;
                        StreamlinesOn = streamlinesOn;
                        ParticlesOn = particlesOn;
                        VectorsOn = vectorsOn;
                        LICOn = licOn;
                        DeformationOn = deformationOn;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A translate handle for the cut plane that takes part in selection, preselection and
        /// dragging.
        /// </summary>
        public class CutPlaneTranslateHandle : OblaLio.UserInterface.TranslateHandle, OblaLio.UserInterface.IClickInteractionHandler, OblaLio.UserInterface.IMultipleClickInteractionHandler, OblaLio.UserInterface.IInteractionHandler, OblaLio.UserInterface.IDrag, OblaLio.UserInterface.ISpecialResultsHandle
        {
            /// <summary>
            /// All construction arguments are passed unchanged to TranslateHandle.
            /// </summary>
            public CutPlaneTranslateHandle(OblaLio.UserInterface.IInteractionWindow interactionWindow, OblaLio.Geometry.IPlane snapPlane, OblaLio.Geometry.Point3D center, OblaLio.Geometry.ILine linearTrack, double length, OblaLio.UserInterface.HandleAxis handleAxis) : base(interactionWindow, snapPlane, center, linearTrack, length, handleAxis)
            {
            }

            /// <summary>
            /// Plain storage; nothing in this class reads or writes it.
            /// </summary>
            public bool MouseInHandle { get; set; }

            /// <summary>
            /// Preselection is allowed at all times, with no conditions.
            /// </summary>
            public bool AllowPreselection => true;

            public override bool IsFocusable => true;

            /// <summary>
            /// Only the time threshold is zeroed, so a drag can begin as soon as the pixel
            /// threshold is passed; the pixel value is left as the caller supplied it.
            /// </summary>
            public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
            {
                milliseconds = 0;
            }

            /// <summary>
            /// Pressing on the handle passes selection to the window, which must implement
            /// IHostWindow or the cast throws.
            /// </summary>
            public void StartClick(OblaLio.Geometry.ILine cursorRay)
            {
                ((OblaLio.UserInterface.IHostWindow)base.Window).HandleSelection();
            }

            /// <summary>
            /// Deliberately empty; all click handling happens in StartClick.
            /// </summary>
            public void Click(OblaLio.Geometry.ILine cursorRay)
            {
            }

            /// <summary>
            /// Always false, and DoubleClick and TripleClick below also return false for every
            /// event.
            /// </summary>
            public bool IsClicked => false;

            public bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
            {
                return false;
            }

            public bool TripleClick(System.Windows.Forms.MouseEventArgs e)
            {
                return false;
            }
        }

        /// <summary>
        /// An IHasIsActive whose IsActive is true at all times, for callers that need an activity
        /// source that never switches off.
        /// </summary>
        private class AlwaysActive : OblaLio.UserInterface.IHasIsActive
        {
            public bool IsActive => true;
        }

        private class DisplayOptionLabel : OblaLio.ViewModels.Toolkit.Options.MelmedexOptionLabelViewModel
        {
            /// <summary>
            /// A label whose text (and hint, when a provider is given) comes from the providers.
            /// </summary>
            public DisplayOptionLabel(System.Func<string> textProvider, System.Func<string> hintProvider)
            {
                SetLabelText(textProvider, hintProvider);
            }

            /// <summary>
            /// Hides the base method with new, so it runs only when called through this type. A
            /// null provider leaves that property as it is, and each provider is called once here,
            /// so later changes in its result are not picked up until this is called again.
            /// </summary>
            public new void SetLabelText(System.Func<string> textProvider = null, System.Func<string> hintProvider = null)
            {
                if (textProvider != null)
                {
                    base.Text = textProvider();
                }

                if (hintProvider != null)
                {
                    base.Hint = hintProvider();
                }
            }
        }

        /// <summary>
        /// Maps each ResultsRenderMethod value to a localized display name.
        /// </summary>
        public class SrResultsRenderMethodTypeConverter : MappedEnumConverter
        {
            private static SpecialResultsModule.SrResultsRenderMethodTypeConverter instance;

            /// <summary>
            /// Created on first access and reused after that. The public constructor still lets
            /// other instances be made, and each of them subscribes on its own.
            /// </summary>
            public static SpecialResultsModule.SrResultsRenderMethodTypeConverter Instance
            {
                get
                {
                    if ((object)instance == null)
                    {
                        instance = new SpecialResultsModule.SrResultsRenderMethodTypeConverter();
                    }

                    return instance;
                }
            }

            /// <summary>
            /// The map is filled before subscribing, so the converter has entries as soon as it is
            /// constructed.
            /// </summary>
            public SrResultsRenderMethodTypeConverter()
            {
                this.InitializeMapping();
                ApplicationHelper.LanguageChanged += this.ApplicationHelper_LanguageChanged;
            }

            /// <summary>
            /// Clearing before refilling keeps AddMapping from meeting entries that already exist
            /// and replaces every name with the text for the new language.
            /// </summary>
            private void ApplicationHelper_LanguageChanged()
            {
                base.Map.Clear();
                this.InitializeMapping();
            }

            private void InitializeMapping()
            {
                for (; ; )
                {
                    // All six render methods are mapped; any other ResultsRenderMethod value gets
                    // no entry here.
                    base.AddMapping((System.Enum)ResultsRenderMethod.SR_VIS_RENDER_CONT_SURFACE, OblaLio.Properties.Resources.SrRenderingMethodSurface);
                    base.AddMapping((System.Enum)ResultsRenderMethod.SR_VIS_RENDER_COMPOSITE, OblaLio.Properties.Resources.SrRenderingMethodComposite);
                    base.AddMapping((System.Enum)ResultsRenderMethod.SR_VIS_RENDER_INVSURFACE, OblaLio.Properties.Resources.SrRenderingMethodInvSurface);
                    base.AddMapping((System.Enum)ResultsRenderMethod.SR_VIS_RENDER_ISOSURFACE, OblaLio.Properties.Resources.SrRenderingMethodIsoSurface);
                    base.AddMapping((System.Enum)ResultsRenderMethod.SR_VIS_RENDER_MIP_VOLUME, OblaLio.Properties.Resources.SrRenderingMethodMIP);
                    base.AddMapping((System.Enum)ResultsRenderMethod.SR_VIS_RENDER_MINIP_VOLUME, OblaLio.Properties.Resources.SrRenderingMethodMinip);
                    return;
                }
            }
        }

        /// <summary>
        /// Maps ScComponentType values to display text.
        /// </summary>
        public class SrResultComponentTypeConverter : MappedEnumConverter
        {
            private static SpecialResultsModule.SrResultComponentTypeConverter instance;

            /// <summary>
            /// Lazily created on first access, the same way as the render-method converter.
            /// </summary>
            public static SpecialResultsModule.SrResultComponentTypeConverter Instance
            {
                get
                {
                    if ((object)instance == null)
                    {
                        instance = new SpecialResultsModule.SrResultComponentTypeConverter();
                    }

                    return instance;
                }
            }

            public SrResultComponentTypeConverter()
            {
                this.InitializeMapping();
                ApplicationHelper.LanguageChanged += this.ApplicationHelper_LanguageChanged;
            }

            /// <summary>
            /// Rebuilds the whole map so the resource-based label follows the new language.
            /// </summary>
            private void ApplicationHelper_LanguageChanged()
            {
                base.Map.Clear();
                this.InitializeMapping();
            }

            private void InitializeMapping()
            {
                for (; ; )
                {
                    // The axis labels are fixed letters and stay the same in every language; only
                    // the Maximum entry comes from the resources.
                    base.AddMapping((System.Enum)ScComponentType.ScComponentTypeX, "X");
                    base.AddMapping((System.Enum)ScComponentType.ScComponentTypeY, "Y");
                    base.AddMapping((System.Enum)ScComponentType.ScComponentTypeZ, "Z");
                    base.AddMapping((System.Enum)ScComponentType.ScComponentTypeMaximum, OblaLio.Properties.Resources.SrResultsOptionLabelResultComponentSum);
                    return;
                }
            }
        }

        /// <summary>
        /// Links a visualization tool's stored data (ToolData) to the drawn tool (VisTool) and to
        /// its handle group. ToolData.IsAlive gates most reads and writes.
        /// </summary>
        internal class VisToolProxy : OblaLio.VisualizationTool.IVisualizationToolProxy, System.IDisposable, OblaLio.VisualizationTool.IHasVisToolData
        {
            private bool isDisposed;

            public OblaLio.VisualizationTool.IVisualizationToolData ToolData { get; protected set; }

            /// <summary>
            /// Only readable here; nothing in this class assigns it.
            /// </summary>
            public IDocument Document { get; private set; }

            public bool IsSmallUnits { get; private set; }

            public OblaLio.VisualizationTool.ISpecialResultsHandleGroup HandleGroup { get; set; }

            /// <summary>
            /// Captured in the constructor as the data frame at that moment, or null if the data
            /// was not alive then.
            /// </summary>
            public OblaLio.Geometry.IFrame StartFrame { get; set; }

            /// <summary>
            /// The getter returns the unscaled frame held in the tool data, or null when the data
            /// is no longer alive.
            /// </summary>
            public virtual OblaLio.Geometry.IFrame Frame
            {
                get
                {
                    if (!(this.IsAlive()))
                    {
                        return null;
                    }

                    return this.ToolData.Frame;
                }

                set
                {
                    for (; ; )
                    {
                        if (!(this.IsAlive()))
                        {
                            return;
                        }

                        // The data always keeps the frame in its own units; only the copy pushed
                        // to the drawn tool is scaled.
                        this.ToolData.Frame = value;
                        if ((object)value != null)
                        {
                            // Only tools with a visual plane receive the frame. A null frame is
                            // stored in the data but never passed on to the tool.
                            OblaLio.VisualizationTool.IHasVisPlane visTool = this.VisTool as OblaLio.VisualizationTool.IHasVisPlane;
                            if ((object)visTool != null)
                            {
                                visTool.Frame = this.ScaleValueForSmallUnits(value);
                            }
                        }

                        return;
                    }
                }
            }

            protected SpecialResultsModule SpecialResults => OblaLio.MainForm.Instance.SpecialResults;

            /// <summary>
            /// In small units values are divided by 1000, for example 250 becomes 0.25; otherwise
            /// the value is returned as it is.
            /// </summary>
            protected double ScaleValueForSmallUnits(double value)
            {
                if (!this.IsSmallUnits)
                {
                    return value;
                }

                return value / 1000d;
            }

            /// <summary>
            /// Only the origin is scaled; the axis directions are kept. For example, origin (1000,
            /// 2000, -500) becomes (1, 2, -0.5). In small units a new Frame is returned instead of
            /// the original object.
            /// </summary>
            protected OblaLio.Geometry.IFrame ScaleValueForSmallUnits(OblaLio.Geometry.IFrame frame)
            {
                if (!this.IsSmallUnits)
                {
                    return frame;
                }

                OblaLio.Geometry.IFrame unit = frame;
                double x = this.ScaleValueForSmallUnits(((OblaLio.Geometry.IHasOrigin)unit).Origin.X);
                double y = this.ScaleValueForSmallUnits(((OblaLio.Geometry.IHasOrigin)unit).Origin.Y);
                double z = this.ScaleValueForSmallUnits(((OblaLio.Geometry.IHasOrigin)unit).Origin.Z);
                return new OblaLio.Geometry.Frame(new OblaLio.Geometry.Point3D(x, y, z), ((OblaLio.Geometry.IHasFrame)unit).DirX, ((OblaLio.Geometry.IHasFrame)unit).DirY);
            }

            protected bool IsInPostDocumentLoad
            {
                get
                {
                    // The license check comes first, so the solution manager is cast and queried
                    // only when special results are licensed. The cast requires that manager to be
                    // a SpecialResultsSolutionManager.
                    return License.Instance.SpecialResults && (bool)((SpecialResultsSolutionManager)(object)OblaLio.MainForm.Instance.SpecialResults.SolutionManager).IsInPostDocumentLoad;
                }
            }

            /// <summary>
            /// Set through a SetFlag scope in EnableApolloDisplay and DisableApolloDisplay while
            /// they switch tool visibility directly.
            /// </summary>
            protected Flag ignoreVisibleChange = (Flag)false;

            /// <summary>
            /// StartFrame is read before IsSmallUnits is assigned. This does not change the result,
            /// because the Frame getter does not scale.
            /// </summary>
            public VisToolProxy(OblaLio.VisualizationTool.IVisualizationToolData toolData, bool isSmallUnits)
            {
                this.ToolData = toolData;
                this.StartFrame = this.Frame;
                this.IsSmallUnits = isSmallUnits;
            }

            public virtual OblaLio.VisualizationTool.IVisualizationTool VisTool { get; protected set; }

            /// <summary>
            /// False when the tool does not implement the animatable interface, or when there is no
            /// tool.
            /// </summary>
            public virtual bool IsAnimating
            {
                get
                {
                    OblaLio.VisualizationTool.IVisualizationAnimatable visToolAni = this.VisTool as OblaLio.VisualizationTool.IVisualizationAnimatable;
                    return (object)visToolAni != null && visToolAni.IsAnimating;
                }
            }

            /// <summary>
            /// Compares by reference: true only when the window's preselected object is this exact
            /// tool data object.
            /// </summary>
            public bool IsPreselected
            {
                get
                {
                    OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                    if ((object)window == null)
                    {
                        return false;
                    }

                    if (!(this.IsAlive()))
                    {
                        return false;
                    }

                    // A preselection that is a different object equal in value still counts as not
                    // preselected.
                    return (object)((OblaLio.UserInterface.IHasSelection)window.RootContext).Preselection == (object)this.ToolData;
                }
            }

            public bool IsSelected
            {
                get
                {
                    for (; ; )
                    {
                        OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                        if ((object)window == null)
                        {
                            return false;
                        }

                        // Only evaluation tool data can be selected; for any other data, or once
                        // the evaluation is no longer alive, this reports false.
                        IEvaluation ev = this.ToolData as IEvaluation;
                        if ((object)ev != null && !NominalHelper.IsAlive(ev))
                        {
                            return false;
                        }

                        return (object)ev != null && ((OblaLio.UserInterface.IHasSelection)window.RootContext).Selection.Contains(ev);
                    }
                }
            }

            public bool IsActive
            {
                get
                {
                    return this.IsAlive() && this.ToolData.IsActive;
                }

                // Does nothing when the data is not alive or the value is unchanged, so setting
                // the current state again raises no side effects.
                set
                {
                    for (; ; )
                    {
                        if (!(this.IsAlive()) || this.ToolData.IsActive == value)
                        {
                            return;
                        }

                        this.ToolData.IsActive = value;
                        if (this.ToolData.IsActive)
                        {
                            // Activating one proxy first deactivates the other handles, then
                            // OnActivated refreshes the UI. Deactivating only changes the flag.
                            SpecialResultsModule.DeactivateOtherHandles(this);
                            this.OnActivated();
                        }

                        return;
                    }
                }
            }

            protected virtual void OnActivated()
            {
                this.SyncUI();
            }

            /// <summary>
            /// The getter reads the drawn tool, not the data, and reports false when there is no
            /// tool.
            /// </summary>
            public virtual bool Visible
            {
                get
                {
                    if ((object)this.VisTool == null)
                    {
                        return false;
                    }

                    return this.VisTool.Visible;
                }

                set
                {
                    // Visibility is written to the data only while it is alive; the tool, the
                    // handles and OnVisibleChanged are updated regardless.
                    if (this.IsAlive())
                    {
                        this.ToolData.Visible = value;
                    }

                    this.VisTool.Visible = value;
                    this.ShowHandles(value);
                    this.OnVisibleChanged();
                }
            }

            public virtual void ShowHandles(bool show)
            {
                if ((object)this.HandleGroup != null)
                {
                    this.HandleGroup.Visible = show;
                }
            }

            /// <summary>
            /// Restores tool and handle visibility from the stored data flag, so a layer that was
            /// visible before DisableApolloDisplay comes back visible.
            /// </summary>
            public virtual void EnableApolloDisplay()
            {
                for (; ; )
                {
                    using (SetFlag setFlag = new SetFlag(this.ignoreVisibleChange, true, true))
                    {
                        this.VisTool.Visible = this.ToolData.Visible;
                        this.ShowHandles(this.ToolData.Visible);
                    }

                    return;
                }
            }

            /// <summary>
            /// Hides the tool and its handles without changing ToolData.Visible, which is what lets
            /// EnableApolloDisplay restore the earlier state.
            /// </summary>
            public virtual void DisableApolloDisplay()
            {
                for (; ; )
                {
                    using (SetFlag setFlag = new SetFlag(this.ignoreVisibleChange, true, true))
                    {
                        this.VisTool.Visible = false;
                        if ((object)this.HandleGroup != null)
                        {
                            this.HandleGroup.Visible = false;
                        }
                    }

                    return;
                }
            }

            /// <summary>
            /// Values are pushed to the tool only when it ends up visible, so hiding a tool never
            /// calls SetValues.
            /// </summary>
            protected virtual void OnVisibleChanged()
            {
                if (this.Visible)
                {
                    this.SetValues();
                }
            }

            /// <summary>
            /// Empty here; derived proxies override it.
            /// </summary>
            public virtual void SetVisibleFromData()
            {
            }

            /// <summary>
            /// Empty hook; in this class it is reached from OnVisibleChanged, and derived proxies
            /// override it to copy their settings into the tool.
            /// </summary>
            public virtual void SetValues()
            {
            }

            /// <summary>
            /// Empty hook; it is called after activation and derived proxies override it to refresh
            /// their controls.
            /// </summary>
            protected virtual void SyncUI()
            {
            }

            protected bool IsAlive()
            {
                return this.ToolData.IsAlive();
            }

            public bool IsDisposed => this.isDisposed;

            /// <summary>
            /// The tool is disposed and cleared, the handle group is disposed only if it is not
            /// already, and the data reference is dropped. The display setters above check
            /// IsDisposed so they skip proxies in this state.
            /// </summary>
            public virtual void Dispose()
            {
                for (; ; )
                {
                    if ((object)this.VisTool != null)
                    {
                        this.VisTool.Dispose();
                        this.VisTool = null;
                    }

                    if ((object)this.HandleGroup != null && !this.HandleGroup.IsDisposed)
                    {
                        this.HandleGroup.Dispose();
                    }

                    this.ToolData = null;
                    this.isDisposed = true;
                    return;
                }
            }

            /// <summary>
            /// Only evaluation tool data can become the preselection; for any other data, or when
            /// there is no active window, nothing changes.
            /// </summary>
            public void SetPreselection()
            {
                OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                if ((object)window == null)
                {
                    return;
                }

                IEvaluation ev = this.ToolData as IEvaluation;
                if ((object)ev != null)
                {
                    ((OblaLio.UserInterface.IHasSelection)window.RootContext).Preselection = ev;
                }
            }

            /// <summary>
            /// Acts only when the active window is a GraphicsWindow; any other window, or no
            /// window, is ignored.
            /// </summary>
            public static void UpdateTransparency()
            {
                OblaLio.UserInterface.GraphicsWindow graphicsWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow as OblaLio.UserInterface.GraphicsWindow;
                if ((object)graphicsWindow != null)
                {
                    graphicsWindow.ForceUpdateSrTransparency();
                }
            }
        }

        internal partial class StreamlineToolProxy : SpecialResultsModule.VisToolProxy, OblaLio.VisualizationTool.IStreamlineToolProxy, OblaLio.VisualizationTool.IVisualizationToolProxy, System.IDisposable
        {
            private const double minRad = 5E-06d;

            private double xStartRadius;

            private double yStartRadius;

            /// <summary>
            /// Null whenever the tool data is not streamline data, and the properties below use it
            /// without a check.
            /// </summary>
            private OblaLio.VisualizationTool.IStreamlineToolData StreamlineToolData => this.ToolData as OblaLio.VisualizationTool.IStreamlineToolData;

            /// <summary>
            /// The drawn tool's X scale holds the full width, so it is compared with twice the
            /// radius. For example, in small units Rx 2.5 is compared as 0.0025 against ScaleX / 2,
            /// which matches when ScaleX is 0.005.
            /// </summary>
            public double XRadius
            {
                get
                {
                    for (; ; )
                    {
                        // The comparison is done in float, so a difference smaller than float
                        // precision does not trigger a resync.
                        if (this.IsSmallUnits ? (float)(this.StreamlineToolData.Rx / 1000d) != this.Tool.ScaleX / 2f : (float)this.StreamlineToolData.Rx != this.Tool.ScaleX / 2f)
                        {
                            // Resyncs the tool's X scale from the data when the two have drifted
                            // apart; the value returned is always the unscaled data radius.
                            this.SetToolScaleXFromData();
                        }

                        return this.StreamlineToolData.Rx;
                    }
                }

                set
                {
                    // The data is written first so that SetToolScaleXFromData reads the new
                    // radius.
                    this.StreamlineToolData.Rx = value;
                    this.SetToolScaleXFromData();
                }
            }

            /// <summary>
            /// Same check as XRadius, for the Y scale: the tool's ScaleY is expected to equal twice
            /// Ry, in small units after dividing by 1000.
            /// </summary>
            public double YRadius
            {
                get
                {
                    for (; ; )
                    {
                        if (this.IsSmallUnits ? (float)(this.StreamlineToolData.Ry / 1000d) != this.Tool.ScaleY / 2f : (float)this.StreamlineToolData.Ry != this.Tool.ScaleY / 2f)
                        {
                            this.SetToolScaleYFromData();
                        }

                        return this.StreamlineToolData.Ry;
                    }
                }

                set
                {
                    this.StreamlineToolData.Ry = value;
                    this.SetToolScaleYFromData();
                }
            }

            /// <summary>
            /// The getter reads the tool, so it returns the float-rounded value, which can differ
            /// slightly from the double stored in the data.
            /// </summary>
            public double DeltaT
            {
                get
                {
                    return this.Tool.DeltaT;
                }

                set
                {
                    this.StreamlineToolData.DeltaT = value;
                    this.Tool.DeltaT = (float)value;
                }
            }

            /// <summary>
            /// The data keeps the full double value and the tool receives a float copy.
            /// </summary>
            public double Length
            {
                get
                {
                    return this.Tool.Length;
                }

                set
                {
                    this.StreamlineToolData.Length = value;
                    this.Tool.Length = (float)value;
                }
            }

            /// <summary>
            /// Stored in both places; the getter returns the tool's float value.
            /// </summary>
            public double Width
            {
                get
                {
                    return this.Tool.Width;
                }

                set
                {
                    this.StreamlineToolData.Width = value;
                    this.Tool.Width = (float)value;
                }
            }

            /// <summary>
            /// Arrow mode and line mode keep separate stored tail lengths; the current DrawArrows
            /// value decides which one this assignment changes, while the tool always takes the new
            /// value.
            /// </summary>
            public double TailLength
            {
                get
                {
                    return this.Tool.TailLength;
                }

                set
                {
                    if (this.DrawArrows)
                    {
                        this.StreamlineToolData.ArrowTailLength = value;
                    }
                    else
                    {
                        this.StreamlineToolData.TailLength = value;
                    }

                    this.Tool.TailLength = (float)value;
                }
            }

            /// <summary>
            /// Integer setting written to both data and tool without conversion.
            /// </summary>
            public int MaxSteps
            {
                get
                {
                    return this.Tool.MaxSteps;
                }

                set
                {
                    this.StreamlineToolData.MaxSteps = value;
                    this.Tool.MaxSteps = value;
                }
            }

            /// <summary>
            /// Written to both the data and the tool; the getter reads the tool.
            /// </summary>
            public int SeedCount
            {
                get
                {
                    return this.Tool.SeedCount;
                }

                set
                {
                    this.StreamlineToolData.SeedCount = value;
                    this.Tool.SeedCount = value;
                }
            }

            /// <summary>
            /// Like TailLength, the stored field depends on DrawArrows: ArrowInterval in arrow
            /// mode, Interval otherwise.
            /// </summary>
            public double Interval
            {
                get
                {
                    return this.Tool.Interval;
                }

                set
                {
                    if (this.DrawArrows)
                    {
                        this.StreamlineToolData.ArrowInterval = value;
                    }
                    else
                    {
                        this.StreamlineToolData.Interval = value;
                    }

                    this.Tool.Interval = (float)value;
                }
            }

            /// <summary>
            /// The data keeps the double value and the tool a float copy.
            /// </summary>
            public double AnimationSpeed
            {
                get
                {
                    return this.Tool.AnimationSpeed;
                }

                set
                {
                    this.StreamlineToolData.AnimationSpeed = value;
                    this.Tool.AnimationSpeed = (float)value;
                }
            }

            /// <summary>
            /// The chained assignment writes the data first and then passes the same value to the
            /// tool.
            /// </summary>
            public bool Reverse
            {
                get
                {
                    return this.Tool.Reverse;
                }

                set
                {
                    this.Tool.Reverse = this.StreamlineToolData.Reverse = value;
                }
            }

            /// <summary>
            /// Changing the mode is followed by SetValues and SyncUI, so overrides can reapply the
            /// mode-specific tail length and interval and refresh the controls.
            /// </summary>
            public bool DrawArrows
            {
                get
                {
                    return this.Tool.DrawArrows;
                }

                set
                {
                    this.Tool.DrawArrows = this.StreamlineToolData.DrawArrows = value;
                    this.SetValues();
                    this.SyncUI();
                }
            }

            /// <summary>
            /// Chains to the three-argument constructor with a new SrStreamlineTool and the active
            /// window's document, so an active window must exist when this runs.
            /// </summary>
            public StreamlineToolProxy(OblaLio.VisualizationTool.IStreamlineToolData toolData, IDocument document) : this(toolData, (OblaLio.VisualizationTool.IStreamlineTool)new OblaLio.SpecialResultsFoundation.SrStreamlineTool(), OblaLio.UserInterface.InteractionWindow.ActiveWindow.Document)
            {
            }
        }
    }
}
