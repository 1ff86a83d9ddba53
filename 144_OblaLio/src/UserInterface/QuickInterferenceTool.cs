/*
 * Finds where solid bodies in different selected groups intersect and draws the intersection
 * curves as polylines. ComputeInterference pairs each body with every body in later groups, asks
 * the modeler for their intersection curves, tessellates them, and stores one polyline list per
 * interfering pair in polylines. Render passes that list to the scene, and the hint text reads it.
 * Results per body pair are cached in intersectDict across computations: a pair found to have no
 * intersection is stored as null, and a pair whose intersection threw is not stored.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using System.Diagnostics;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    internal class QuickInterferenceTool : BaseInterferenceTool, IHasToolHints, IHasHudViewModelInfo
    {
        private readonly DoubleKeyDictionary<INominalFace, IList<Point3D[]>> polylineDict = new DoubleKeyDictionary<INominalFace, IList<Point3D[]>>(); 
        /// <summary>
        /// Cache of intersection polylines keyed by body pair. It lasts as long as the tool,
        /// ClearIntersections leaves it alone, and it holds null for pairs known not to interfere.
        /// </summary>
        private readonly DoubleKeyDictionary<INominalBody, IList<Point3D[]>> intersectDict = new DoubleKeyDictionary<INominalBody, IList<Point3D[]>>();
        /// <summary>
        /// Results of the latest computation, one entry per interfering pair; each entry holds one
        /// Point3D array per intersection curve.
        /// </summary>
        private readonly List<IList<Point3D[]>> polylines = new List<IList<Point3D[]>>();

        public QuickInterferenceTool(IInteractionWindow window)
            : base(window)
        {
        }

        public string CommandName
        {
            get { return "QuickInterferenceTool"; }
        }

        public string ToolState
        {
            get { return string.Empty; }
        }

        public IList<UICommand> GestureHints
        {
            get { return EmptyCollection<UICommand>.Default.ToList(); }
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // Options are built only when enabling; disabling leaves the panel as it is.
            if (!enable)
                return;
            IDynamicToolOptionsPanelGroup extendedOptions = extended.CreateGroup(true);
            var optionsContainer = extendedOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            var collapseOption = extendedOptions.CreateCheckBox("InterferenceCollapseToParentComponent", false);
            optionsContainer.SubItems.Add(collapseOption);
            extendedOptions.SubItems.Add(optionsContainer);
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Returning early keeps the selection post-filter pushed or popped once per real
                // state change, so pushes and pops stay paired.
                if (value == IsEnabled) 
                    return;
                base.IsEnabled = value;
                var window = Window;
                // The window must implement IHasSelectionPostFilters, or the cast throws.
                if (value)
                    ((IHasSelectionPostFilters)window).PushSelectionPostFilter(this, true);
                else
                    ((IHasSelectionPostFilters)window).PopSelectionPostFilter(this, true);
            }
        }

        /// <summary>
        /// Only the current results are dropped; cached pairs in intersectDict survive.
        /// </summary>
        protected override void ClearIntersections()
        {
            polylines.Clear();
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);

            // Drawing is skipped when no pair interferes.
            if (polylines.Count > 0)
            {
                (render as GraphicsScene).DrawAnalysisQuickInterference(nomBodies, polylines);
            }

            return true;
        }

        protected override bool HasIntersection()
        {
            return polylines.Count > 0;
        }

        /// <summary>
        /// Pickbox plugin that hands its selection, together with its own filter, to the owning
        /// tool's OnPickBoxSelect.
        /// </summary>
        private class InterferencePickboxPlugin : PickboxPlugin
        {
            private readonly BaseInterferenceTool tool;

            public InterferencePickboxPlugin(BaseInterferenceTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) : 
                base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                tool.OnPickBoxSelect(Filter, originalSelection, pickboxSelection);
            }
        }

        protected override void ComputeInterference(IList<IList<INominalBody>> bodyGroups)
        {
            polylines.Clear();
            double startTime = SwissClock.SecondsTick;
            IList<Point3D[]> polyline = null;
            // Lookups read this copy taken before the loop, while new results go into
            // intersectDict, so the writes never change what is being looked up.
            DoubleKeyDictionary<INominalBody, IList<Point3D[]>> interferenceSave = new DoubleKeyDictionary<INominalBody, IList<Point3D[]>>(this.intersectDict);
            for (int i = 0; i < bodyGroups.Count; ++i)
            {
                foreach (INominalBody body in bodyGroups[i])
                {
                    var xform1 = TransformOcc.GetTransformFromMaster(body);
                    // Starting j at i + 1 visits each pair of groups once and never compares
                    // bodies within one group; three groups give the pairs (0,1), (0,2) and (1,2).
                    for (int j = i + 1; j < bodyGroups.Count; ++j)
                    {
                        foreach (INominalBody body2 in bodyGroups[j])
                        {
                            // A body listed in two groups is not intersected with itself.
                            if (body == body2)
                                continue;

                            polyline = null;
                            // A cached null means the pair was checked before and does not
                            // interfere, so nothing is added.
                            if (interferenceSave.Count != 0 && interferenceSave.TryGetValue(body, body2, out polyline))
                            {
                                if (polyline != null)
                                    polylines.Add(polyline);
                                continue;
                            }

                            var xform2 = TransformOcc.GetTransformFromMaster(body2);
                            ICollection<IBodyIntersectionResult> intersections = null;
                            try
                            {
                                // Both bodies are intersected in master coordinates through their
                                // occurrence transforms; the casts require each form to be an
                                // IBodyForm whose body implements IBodyWithFacesInternal.
                                intersections = ((IBodyWithFacesInternal)((IBodyForm)body.Form).Body).GetIntersections(xform1, null, ((IBodyForm)body2.Form).Body, xform2, null, 0.0);
                            }
                            catch (MixedModelerException ex)
                            {
                                // The failure is reported and nothing is cached for the pair, so
                                // the next computation tries it again.
                                Session.Current.StatusQueue.ReportStatus(ex.Message);
                                continue;
                            }
                            
                            if (intersections == null || intersections.Count == 0)
                                intersectDict[body, body2] = null;
                            else
                            {
                                foreach (var intersection in intersections)
                                {
                                    var curve = intersection.Intersection;
                                    // Point intersections are skipped, so a pair touching only at
                                    // points gets no polyline and is cached as null.
                                    if (curve != null && !curve.IsGeometry<IPointCurve>())
                                    {
                                        if (polyline == null)
                                            polyline = new List<Point3D[]>();
                                        polyline.Add(curve.GetPolyline((PolylineAccuracy)TessellationInfo.DefaultTessellationQuality));
                                    }
                                }
                                if (polyline != null)
                                    polylines.Add(polyline);
                                intersectDict[body, body2] = polyline;
                            }
                            
                        }
                    }
                }
            }
            
            // With debug options on, the total time goes to the trace output, and the two named
            // stopwatch timers are removed so that they start from zero next time.
            if (Session.ShowDebugOptions)
            {
                double elapsedTime = SwissClock.SecondsTick - startTime;
                Trace.WriteLine($"ash: quickInterference {elapsedTime:F3} s.");
                elapsedTime = StopWatch.GetNamedTime("SortIntersectSements");
                StopWatch.RemoveNamedTime("SortIntersectSements");
                elapsedTime = StopWatch.GetNamedTime("IntersectWithoutSort");
                StopWatch.RemoveNamedTime("IntersectWithoutSort");
            }
        }

        string IHasToolHints.Hint
        {
            get
            {
                // Fewer than two groups leaves nothing to compare; otherwise the hint depends on
                // whether the last computation found any interfering pair.
                if (nomBodyGroups.Count == 0)
                    return Properties.HintResources.InterferenceNothingSelected;
                else if (nomBodyGroups.Count == 1)
                    return Properties.HintResources.InterferenceOneSelected;
                else if (polylines != null && polylines.Count > 0)
                    return Properties.HintResources.QuickInterferenceInterferingBodies;
                else
                    return Properties.HintResources.InterferenceNothingInterferes;
            }
        }

    }
}
