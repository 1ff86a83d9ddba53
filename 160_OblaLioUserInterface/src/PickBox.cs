/*
 * Provides the shared selection pipeline for region pick boxes; subclasses supply the region, the
 * PickBoxInfo and the ordered selector list. Select first clears filter bits for categories turned
 * off in the window's FilterSettings. It then runs the selectors in 2D when a sketching plane is
 * active and nominal-face custom selection is not allowed, and otherwise in 3D. In smart mode, the
 * first selector whose post-filtered result is non-empty wins; otherwise, all selectors' results
 * are combined and post-filtered together. Moving the mouse can abort between selectors, and
 * transparent objects are dropped afterwards unless the settings allow them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public abstract class PickBox : IPathPickBox, IPickBox, ICustomRender
    {
        public enum MatchMethod
        {
            Inferred = 0,
            Full = 1,
            Partial = 2,
            /// <summary>
            /// The polygon and lasso tools' spelling: only what lies fully inside is picked.
            /// </summary>
            Inclusive = Full,
        }

        /// <summary>
        /// Base 3D filter; Default3DFilter adds VGroove when SheetMetalTabRework is set.
        /// </summary>
        private const PickBoxFilter default3DFilter =
            PickBoxFilter.Body | PickBoxFilter.Face | PickBoxFilter.Edge | PickBoxFilter.SketchLine |
            PickBoxFilter.Axis | PickBoxFilter.Plane | PickBoxFilter.Vertex | PickBoxFilter.Point | PickBoxFilter.Image |
            PickBoxFilter.Mesh | PickBoxFilter.CustomObject | PickBoxFilter.Note |
            PickBoxFilter.OtherAnnotation | PickBoxFilter.Dimension | PickBoxFilter.SmartElement |
            PickBoxFilter.ExtendedSmartElement | PickBoxFilter.PlanarSmartElement;

        /// <summary>
        /// Base 2D filter; it uses ExtendedFace and ExtendedEdge in place of Face and Edge, and
        /// Default2DFilter adds VGroove under the same setting as the 3D filter.
        /// </summary>
        private const PickBoxFilter default2DFilter = PickBoxFilter.SketchLine | PickBoxFilter.SketchArc |
                                                      PickBoxFilter.ExtendedFace | PickBoxFilter.ExtendedEdge |
                                                      PickBoxFilter.Vertex |
                                                      PickBoxFilter.Point | PickBoxFilter.Image |
                                                      PickBoxFilter.ExtendedSmartElement |
                                                      PickBoxFilter.PlanarSmartElement;

        private const PickBoxFilter default2DImplicitFilter = PickBoxFilter.SketchLine | PickBoxFilter.SketchArc |
                                                              PickBoxFilter.Cone | PickBoxFilter.Cylinder |
                                                              PickBoxFilter.Vertex | PickBoxFilter.Point |
                                                              PickBoxFilter.Image | PickBoxFilter.ExtendedSmartElement;

        public static PickBoxFilter Default3DFilter
        {
            get
            {
                if (LegacyHelper.SheetMetalTabRework)
                    return default3DFilter | PickBoxFilter.VGroove;
                return default3DFilter;
            }
        }

        public static PickBoxFilter Default2DFilter
        {
            get
            {
                if (LegacyHelper.SheetMetalTabRework)
                    return default2DFilter | PickBoxFilter.VGroove;
                return default2DFilter;
            }
        }

        public static PickBoxFilter Default2DImplicitFilter
        {
            get
            {
                if (LegacyHelper.SheetMetalTabRework)
                    return default2DImplicitFilter;
                return default2DImplicitFilter;
            }
        }

        /// <summary>
        /// Union of the 3D and 2D defaults, including VGroove when SheetMetalTabRework is set.
        /// </summary>
        public static PickBoxFilter DefaultFilter
        {
            get { return Default3DFilter | Default2DFilter; }
        }


        private readonly IInteractionWindow window;
        private readonly IInteractionContext context;
        private readonly GraphicsScene view;
        private readonly IPlane plane;
        private readonly PickboxFaceSelectionMethod faceSelectionMethod;
        private readonly PickboxSelectionMergeType mergeType;
        /// <summary>
        /// When null, Select2D and Select3D fall back to FilterSettings.IsSmart.
        /// </summary>
        private bool? overrideIsSmart;

        public abstract Point3D StartVertex { get; }
        public abstract Point3D EndVertex { get; }
        public abstract bool PartialSelect { get; }

        public abstract void Update(Point3D point);

        public abstract PickBoxInfo GetPickBoxInfo(IPart part, PickBoxFilter filter);

        /// <summary>
        /// The collection's order is the selectors' priority in smart mode, where the first
        /// non-empty result wins.
        /// </summary>
        protected abstract ICollection<IPickBoxSelector> GetSelectors(IInteractionContext context);

        protected abstract ICollection<IPickBoxSelector> LegacyGetSelectors(IInteractionContext context);

        protected PickBox(
            IInteractionWindow window,
            IInteractionContext context,
            IPlane plane,
            GraphicsScene view,
            PickboxFaceSelectionMethod faceSelectionMethod,
            PickboxSelectionMergeType mergeType)
        {
            this.window = window;
            this.context = context;
            this.plane = plane;
            this.view = view;
            this.faceSelectionMethod = faceSelectionMethod;
            this.mergeType = mergeType;
        }

        public IInteractionContext Context
        {
            get { return context; }
        }

        public GraphicsScene View
        {
            get { return view; }
        }

        protected IPlane Plane
        {
            get { return plane; }
        }

        /// <summary>
        /// Default is an empty box; subclasses with a bounded region override it.
        /// </summary>
        public virtual Box GetPickBox(DxWrapper.Transform4 viewMatrix)
        {
            return Box.Empty;
        }

        public bool SupportsPreview
        {
            get { return true; }
        }



        public virtual void Update(IList<Point3D> points)
        {
        }

        /// <summary>
        /// The only member that runs selection: the trimmed filter, the current part and the
        /// selectors feed Select2D or Select3D, and the result is then trimmed for transparency and
        /// turned into selection points.
        /// </summary>
        public virtual ICollection<SelectionPoint> Select(PickBoxFilter filter, bool applyPostFilter, bool abortIfMouseMoved, out bool aborted)
        {
            aborted = false;
            // The position is captured only when abort is requested; null makes CheckAbort always
            // return false.
            var initialMousePosition = abortIfMouseMoved ? (Point?)System.Windows.Forms.Cursor.Position : null;
            filter = ProcessFilter(window.FilterSettings, filter);

            IDesignContext designContext = context as IDesignContext;
            // Uses the design context's current part when there is one, and otherwise asks
            // CurrentPartHelper for the window's part.
            IPart part = (designContext != null) ? designContext.CurrentPart : CurrentPartHelper.GetCurrentPart(window);

            ICollection<IPickBoxSelector> selectors = null;
            // Under current behavior versions, GetSelectors supplies the selectors; otherwise
            // LegacyGetSelectors does.
            if (LegacyBehavior.IsCurrent(1.331))
                selectors = GetSelectors(context);
            else if (LegacyBehavior.IsCurrent(1.214))
                selectors = GetSelectors(context);
            else
            {
                selectors = LegacyGetSelectors(context);
            }

            // Starts as the shared empty collection, so a failing or skipped selection still
            // returns an empty result.
            ICollection<IEvaluation> matchedEvals = EmptyCollection<IEvaluation>.Default;

            try
            {
                if (context.SketchingPlane != null && window.CustomSelection.IsSelectionAllowed(CustomSelectionType.NominalFace) != true)
                {
                    matchedEvals = Select2D(filter, part, selectors, initialMousePosition, applyPostFilter, out aborted);
                }
                else if (!(part is IOccurrence occurrence && occurrence.RootInstance is IHasLayer hasLayer) || AppearanceHelper.IsVisible(hasLayer, window.VisualOverrides))
                {
                    matchedEvals = Select3D(filter, part, selectors, initialMousePosition, applyPostFilter, out aborted);
                }
            }
            catch (ArgumentException)
            {
            }
            catch (Exception)
            {
                //can't differentiate between unexpected failures and trying to select bad items here!
            }

            if (!window.FilterSettings.TransparentObjects)
            {
                IHasVisualOverride check = window.VisualOverrides;
                // Removals go through the collection's modifier rather than directly on
                // matchedEvals while it is being enumerated.
                using (CollectionModifier<IEvaluation> matchedEvalsModifier = matchedEvals.GetModifier())
                {
                    foreach (IEvaluation eval in matchedEvals)
                    {
                        if (!FilterSettings.IsTransparentObjectValid(eval, check))
                        {
                            matchedEvalsModifier.Remove(eval);
                        }
                    }
                }
            }

            // Refreshes highlight scenes whether or not anything matched.
            window.UpdateScenes(UpdateSceneType.Highlight, false, false);
            return SelectionPoint.CreateCollection(matchedEvals, null);
        }

        public bool? OverrideIsSmart
        {
            get { return overrideIsSmart; }
            set { overrideIsSmart = value; }
        }

        public virtual void CancelInteraction()
        {
        }

        /// <summary>
        /// Helper for subclasses' GetPickBoxInfo; bundles this box's window, view, context, plane
        /// and face method with the caller's part and filter.
        /// </summary>
        protected PickBoxInfo CreatePickBoxInfo(IPart part, PickBoxFilter filter)
        {
            return new PickBoxInfo
            {
                Window = window,
                View = view,
                Context = context,
                PickBox = this,
                Part = part,
                Plane = plane,
                PartialSelect = PartialSelect,
                Filter = filter,
                FaceSelectionMethod = faceSelectionMethod
            };
        }


        /// <summary>
        /// Any change in cursor position since Select started counts as a move.
        /// </summary>
        private static bool CheckAbort(Point? initialMousePosition)
        {
            if (!initialMousePosition.HasValue)
                return false;
            return initialMousePosition.Value != Cursor.Position;
        }

        /// <summary>
        /// Does nothing when applyPostFilter is false or the window has no post filter. A
        /// mass-properties tool replaces the list's contents with its own refiltered result; any
        /// other filter goes to SelectionHelper.RefilterSelection.
        /// </summary>
        private void FilterSelections(ICollection<IEvaluation> newSelection, bool applyPostFilter)
        {
            if (!applyPostFilter)
                return;
            if (window.CurrentSelectionPostFilter is var filter && filter != null)
            {
                if (filter is IMassPropertiesTool isTool)
                {
                    ICollection<IEvaluation> refiltered = isTool.RefilterSelection(newSelection);
                    newSelection.Clear();
                    newSelection.AddRange(refiltered);
                }
                else
                {
                    SelectionHelper.RefilterSelection(filter, newSelection);
                }
            }
        }

        /// <summary>
        /// Both modes build pickBoxInfo once and pass it to every selector, checking for abort
        /// before each one.
        /// </summary>
        private ICollection<IEvaluation> Select3D(PickBoxFilter filter, IPart part,
            ICollection<IPickBoxSelector> selectors, Point? initialMousePosition, bool applyPostFilter,
            out bool aborted)
        {
            aborted = false;

            PickBoxInfo pickBoxInfo = GetPickBoxInfo(part, filter);

            // Smart mode: the post filter runs per selector, and a selector whose results all get
            // filtered out passes the turn to the next one.
            if (OverrideIsSmart ?? window.FilterSettings.IsSmart)
            {
                foreach (IPickBoxSelector selector in selectors)
                {
                    if (CheckAbort(initialMousePosition))
                    {
                        aborted = true;
                        return EmptyCollection<IEvaluation>.Default;
                    }

                    List<IEvaluation> newSelection = new List<IEvaluation>(selector.Select3D(pickBoxInfo));

                    FilterSelections(newSelection, applyPostFilter);

                    if (newSelection.Count > 0)
                    {
                        // With UniqueDatum on, a winning non-annotation selector also gets the
                        // first AnnotationSelector's 3D results appended without post-filtering.
                        if (IncubatorOptions.UniqueDatum && !(selector is AnnotationSelector))
                        {
                            var datumSelector = selectors.FirstOrDefault(s => s is AnnotationSelector);
                            var datumSelection = datumSelector?.Select3D(pickBoxInfo);
                            if (datumSelection != null && datumSelection.Any())
                            {
                                foreach (var result in datumSelection)
                                {
                                    newSelection.Add(result);
                                }
                            }
                        }

                        return newSelection;
                    }
                }

                return EmptyCollection<IEvaluation>.Default;
            }

            // Non-smart mode: all selectors contribute, and the post filter runs once on the
            // combined list.
            List<IEvaluation> singleSelection = new List<IEvaluation>();

            foreach (IPickBoxSelector selector in selectors)
            {
                if (CheckAbort(initialMousePosition))
                {
                    aborted = true;
                    return EmptyCollection<IEvaluation>.Default;
                }

                ICollection<IEvaluation> nextEvals = selector.Select3D(pickBoxInfo);

                if (nextEvals.Count > 0)
                    singleSelection.AddRange(nextEvals);
            }

            FilterSelections(singleSelection, applyPostFilter);

            return singleSelection;
        }

        /// <summary>
        /// Same flow as Select3D, calling each selector's Select2D instead.
        /// </summary>
        private ICollection<IEvaluation> Select2D(PickBoxFilter filter, IPart part,
            ICollection<IPickBoxSelector> selectors, Point? initialMousePosition, bool applyPostFilter, out bool aborted)
        {
            aborted = false;

            PickBoxInfo pickBoxInfo = GetPickBoxInfo(part, filter);

            if (OverrideIsSmart ?? window.FilterSettings.IsSmart)
            {
                foreach (IPickBoxSelector selector in selectors)
                {
                    if (CheckAbort(initialMousePosition))
                    {
                        aborted = true;
                        return EmptyCollection<IEvaluation>.Default;
                    }

                    var newSelection = new List<IEvaluation>(selector.Select2D(pickBoxInfo));
                    FilterSelections(newSelection, applyPostFilter);

                    if (newSelection.Count > 0)
                    {
                        // Same UniqueDatum rule as in 3D, using the annotation selector's 2D
                        // results.
                        if (IncubatorOptions.UniqueDatum && !(selector is AnnotationSelector))
                        {
                            var datumSelector = selectors.FirstOrDefault(s => s is AnnotationSelector);
                            var datumSelection = datumSelector?.Select2D(pickBoxInfo);
                            if (datumSelection != null && datumSelection.Any())
                            {
                                foreach (var result in datumSelection)
                                {
                                    newSelection.Add(result);
                                }
                            }
                        }

                        return newSelection;
                    }
                }

                return EmptyCollection<IEvaluation>.Default;
            }

            List<IEvaluation> singleSelection = new List<IEvaluation>();

            foreach (IPickBoxSelector selector in selectors)
            {
                if (CheckAbort(initialMousePosition))
                {
                    aborted = true;
                    return EmptyCollection<IEvaluation>.Default;
                }

                ICollection<IEvaluation> nextEvals = selector.Select2D(pickBoxInfo);

                if (nextEvals.Count > 0)
                    singleSelection.AddRange(nextEvals);
            }

            FilterSelections(singleSelection, applyPostFilter);

            return singleSelection;
        }

        /// <summary>
        /// Example: Face | Edge with Edge removed leaves Face.
        /// </summary>
        private static PickBoxFilter RemoveBits(PickBoxFilter filter, PickBoxFilter removeBits)
        {
            return filter & ~removeBits;
        }

        /// <summary>
        /// Each disabled FilterSettings category clears its bits, and some categories clear related
        /// bits too. For example, with 1.331 current, Face off and IsSmart on, Edge | Face | Body
        /// becomes Edge | Body.
        /// </summary>
        private static PickBoxFilter ProcessFilter(FilterSettings filterSettings, PickBoxFilter filter)
        {
            if (!filterSettings.Note)
            {
                filter = RemoveBits(filter, PickBoxFilter.Note);
            }
            if (!filterSettings.Dimension)
            {
                filter = RemoveBits(filter, PickBoxFilter.Dimension);
            }
            if (!filterSettings.OtherAnnotation)
            {
                filter = RemoveBits(filter, PickBoxFilter.OtherAnnotation);
            }
            if (!filterSettings.Axis)
            {
                filter = RemoveBits(filter, PickBoxFilter.Axis);
            }
            if (!filterSettings.CustomObject)
            {
                filter = RemoveBits(filter, PickBoxFilter.CustomObject);
            }
            // Turning edges off also removes extended edges and cylinders.
            if (!filterSettings.Edge)
            {
                filter = RemoveBits(filter,
                    PickBoxFilter.Edge | PickBoxFilter.ExtendedEdge |
                    PickBoxFilter.Cylinder);
            }
            // The Face setting also governs Body except under 1.331 behavior, where Body is
            // removed only when smart mode and the Body setting are both off.
            if (!LegacyBehavior.IsCurrent(1.331))
            {
                if (!filterSettings.Face)
                {
                    filter = RemoveBits(filter, PickBoxFilter.Face | PickBoxFilter.ExtendedFace |
                        PickBoxFilter.Body | PickBoxFilter.Cone);
                }
            }
            else
            {
                if (!filterSettings.Face)
                {
                    filter = RemoveBits(filter, PickBoxFilter.Face |
                        PickBoxFilter.ExtendedFace | PickBoxFilter.Cone);
                }
                if (!filterSettings.IsSmart && !filterSettings.Body)
                {
                    filter = RemoveBits(filter, PickBoxFilter.Body);
                }
            }
            if (!filterSettings.Plane)
            {
                filter = RemoveBits(filter, PickBoxFilter.Plane);
            }
            if (!filterSettings.SketchCurve)
            {
                filter = RemoveBits(filter, PickBoxFilter.SketchArc | PickBoxFilter.SketchLine);
            }
            if (!filterSettings.Vertex)
            {
                filter = RemoveBits(filter, PickBoxFilter.Vertex);
            }
            if (!filterSettings.Point)
            {
                filter = RemoveBits(filter, PickBoxFilter.Point);
            }
            if (!filterSettings.Image)
            {
                filter = RemoveBits(filter, PickBoxFilter.Image);
            }
            if (!filterSettings.Mesh)
            {
                filter = RemoveBits(filter, PickBoxFilter.Mesh);
            }
            if (!filterSettings.BlockVolume)
            {
                filter = RemoveBits(filter, PickBoxFilter.BlockVolume);
            }
            if (!filterSettings.BlockFace)
            {
                filter = RemoveBits(filter, PickBoxFilter.BlockFace);
            }
            if (!filterSettings.BlockEdge)
            {
                filter = RemoveBits(filter, PickBoxFilter.BlockEdge);
            }
            if (!filterSettings.BlockVertex)
            {
                filter = RemoveBits(filter, PickBoxFilter.BlockVertex);
            }

            return filter;
        }

        public virtual bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return true;
        }
    }
}
