/*
 * Holds the render state of one datum, worked out once in the constructor and then used to draw
 * the datum and to hit-test it. The constructor resolves the datum's occurrence for the component
 * path and records its visibility and visibility override. It builds the annotation sub-items and
 * the sketch items, including inactive super-sketch containers, and fills the caller's sketch
 * constraint map. It also works out whether the datum is the window's active super-sketch datum
 * and whether its curve carries dimensions. Draw sends lines, points and planar datums down
 * separate paths, and SelectDatum lazily yields hits from the datum body, then sketch items, then
 * annotations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Every field is readonly and set only in the constructor, so a change in the model needs a
    /// new item; the previous item can be passed in so its sub-items and sketch item reach the
    /// factory methods.
    /// </summary>
    public class RenderDatumItem
    {
        #region Private Fields

        /// <summary>
        /// The master datum as passed in, not the path occurrence; visibility is read from the
        /// occurrence, while drawing and selection branch on this object's runtime type.
        /// </summary>
        internal readonly IDatumBase datumMaster;
        private readonly bool visible;
        private readonly bool hasAnnotation;
        /// <summary>
        /// True when this datum, its implicit section datum parent, or the datum that owns its
        /// sketch curve container equals the window's super-sketch datum.
        /// </summary>
        private readonly bool isActiveSSDatum;
        /// <summary>
        /// Set only for datums whose parent is a sketch curve container and whose curve proxy has
        /// at least one dimension constraint proxy; ShouldHideSSDatumItem reads it.
        /// </summary>
        private readonly bool hasSSDimensions;
        /// <summary>
        /// Null when the occurrence has no IHasVisibility or no override applies; the `!= false`
        /// checks elsewhere treat null like true.
        /// </summary>
        private readonly bool? visibleOverride;
        private readonly List<RenderAnnotationItem> subItems;
        private readonly IPlane masterSpaceSectionalViewPlane;
        internal readonly RenderSketchItem sketchItem;

        /// <summary>
        /// Stays null rather than empty when no inactive container was found, so readers must
        /// null-check it.
        /// </summary>
        internal readonly List<RenderSketchItem> inactiveSuperSketchItems;

        #endregion Private Fields

        #region Public Properties

        public IDatumBase Datum
        {
            get { return datumMaster; }
        }

        public bool IsVisible
        {
            get { return visible; }
        }

        #endregion Public Properties

        #region Internal Constructors

        /// <summary>
        /// newSketchConstraints is an output map that receives a constraint item for each
        /// constraint it keeps; it must be non-null whenever constraint tips are on and the datum
        /// has constraint children.
        /// </summary>
        internal RenderDatumItem(IDatumBase datumMaster, IComponent[] path, bool showWindowLayoutCurves, RenderPartItem item, LineStyleRenderingKey lineStyleRenderingKey, IPlane masterSpaceSectionalViewPlane, bool componentTransformsMayHaveChanged, RenderDatumItem oldDatumItem, bool showSketchConstraintTips, Dictionary<ISketchConstraintProxy, SketchConstraintItem> oldSketchConstraints, Dictionary<ISketchConstraintProxy, SketchConstraintItem> newSketchConstraints, IHostWindow window)
        {
            this.datumMaster = datumMaster;
            this.masterSpaceSectionalViewPlane = masterSpaceSectionalViewPlane;

            // Visibility and overrides depend on the occurrence in this assembly path, so they are
            // read from the resolved occurrence rather than from the master.
            IDatumBase datumBase = path.GetEquivalentOccurrence(datumMaster);
            // Visibility follows the datum's own settings. Section view limits are applied when
            // drawing.
            this.visible = DatumHelper.IsVisible(datumBase, lineStyleRenderingKey.VisualOverride);

            // visibleOverride stays null when the occurrence cannot carry visibility settings.
            if (datumBase is IHasVisibility)
            {
                this.visibleOverride = AppearanceHelper.GetVisibleOverride((IHasVisibility)datumBase, lineStyleRenderingKey.VisualOverride);
            }

            // The previous item's annotation sub-items are handed to the factory, or an empty
            // collection when there is no previous item.
            this.subItems = RenderAnnotationItem.GetSubItems(datumMaster, item, lineStyleRenderingKey, oldDatumItem != null ? oldDatumItem.subItems : Collections.EmptyCollection<RenderAnnotationItem>.Default, window);
            if (subItems.Count > 0)
            {
                this.hasAnnotation = true;
            }

            IDatum datum = datumBase as IDatum;
            if (datum != null)
            {
                this.isActiveSSDatum = datum.Equals(window.SuperSketchDatum);

                // Sketch items are built only when the datum is visible or has no override; for
                // example visible false with an explicit override leaves sketchItem and
                // inactiveSuperSketchItems null.
                if (visible || visibleOverride == null)
                {
                    ISketch sketch = datum.GetSketch();
                    // The previous sketch item, if any, is wrapped in a one-element array because
                    // the factory takes a sequence of old items.
                    RenderSketchItem[] oldItems = oldDatumItem != null && oldDatumItem.sketchItem != null ? new RenderSketchItem[]{oldDatumItem.sketchItem} : Collections.EmptyArray<RenderSketchItem>.Default;

                    this.sketchItem = sketch == null ? null : RenderSketchItem.GetSketchItem(sketch, lineStyleRenderingKey, masterSpaceSectionalViewPlane, showWindowLayoutCurves, componentTransformsMayHaveChanged, oldItems, window);

                    if (License.Instance.IsSuperSketcherEnabled)
                    {

                        var sketchItemList = new List<RenderSketchItem>();

                        // Each sketch child that is a curve container not marked as its
                        // definition's active sketch becomes an inactive super-sketch item, built
                        // with no old items.
                        foreach(ISketch child in datum.GetChildren<ISketch>())
                        {
                            IDCMSketchCurveContainer container = child as IDCMSketchCurveContainer;
                            if(container!=null && container.GetMaster().Definition.ActiveSketch!=true)
                            {
                                RenderSketchItem infReCreaRenderSketchItem = RenderSketchItem.GetSketchItem(container, lineStyleRenderingKey, masterSpaceSectionalViewPlane, showWindowLayoutCurves, componentTransformsMayHaveChanged, Collections.EmptyArray<RenderSketchItem>.Default, window);
                                sketchItemList.Add(infReCreaRenderSketchItem);
                            }
                        }

                        if(sketchItemList.Count > 0)
                        {
                            this.inactiveSuperSketchItems = sketchItemList;
                        }

                        if (showSketchConstraintTips)
                        {
                            var constraints = datumBase.GetChildren<ISketchConstraintProxy>();
                            if (constraints.Count > 0)
                            {
                                IPlane plane = datum.Plane;
                                Direction planeNormal = plane.DirZ;

                                IHasVisualOverride visualOverride = lineStyleRenderingKey.VisualOverride;

                                foreach (var constraint in constraints)
                                {
                                    SketchConstraintItem constraintItem;
                                    // A fresh item is created when there is no old map, the
                                    // constraint is absent from it, or Compare reports a change;
                                    // otherwise the old item is updated in place and dropped if
                                    // that update fails.
                                    if (oldSketchConstraints == null || !oldSketchConstraints.TryGetValue(constraint, out constraintItem) || !constraintItem.Compare(constraint))
                                    {
                                        constraintItem = SketchConstraintItem.TryCreateConstraintItem(constraint, plane, planeNormal, visualOverride);
                                    }
                                    else if (!constraintItem.TryUpdateConstraintItem(constraint, planeNormal, visualOverride))
                                    {
                                        constraintItem = null;
                                    }

                                    if (constraintItem != null)
                                    {
                                        // Dictionary.Add throws if the same constraint key is
                                        // already in the map, so each constraint must be added
                                        // only once per map.
                                        newSketchConstraints.Add(constraint, constraintItem);
                                    }
                                }
                            }
                        }
                    } //super sketcher enabled
                }
            }
            else
            {
                // Datums that are not IDatum only record super-sketch flags and build no sketch
                // items.
                IImplicitSectionDatum iscd = datumBase.Parent as IImplicitSectionDatum;
                if (iscd != null)
                {
                    this.isActiveSSDatum = iscd.Equals(window.SuperSketchDatum);
                    // Returning here leaves hasSSDimensions false for children of an implicit
                    // section datum.
                    return;
                }

                IDCMSketchCurveContainer container = datumBase.Parent as IDCMSketchCurveContainer;
                if (container != null)
                {
                    // The container's parent is the datum that owns the super-sketch, so the
                    // grandparent is compared with the window's super-sketch datum.
                    this.isActiveSSDatum = datumBase.Parent.Parent.Equals(window.SuperSketchDatum);
                    IHasCurveProxy hasCurve = datumBase as IHasCurveProxy;
                    if (hasCurve != null)
                    {
                        // Both casts are direct casts, so the container's parent must be an IDatum
                        // and the returned proxy an ISketchCurveProxy, or an InvalidCastException
                        // is thrown.
                        ISketchCurveProxy curveProxy = (ISketchCurveProxy)hasCurve.CurveProxy((IDatum)container.Parent);
                        if (curveProxy != null)
                        {
                            this.hasSSDimensions = curveProxy.ConstraintProxies.Any((p) => p is ISketchDimensionProxy);
                        }
                    }
                }
            }
        }

        #endregion Internal Constructors

        #region Public Properties

        /// <summary>
        /// Lazy iterator that yields nothing when subItems is null.
        /// </summary>
        public IEnumerable<RenderAnnotationItem> SubItems
        {
            get
            {
                if (subItems != null)
                {
                    foreach (RenderAnnotationItem subItem in subItems)
                    {
                        yield return subItem;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the datum's own sketch item first, then the sketch item of each block instance
        /// sub-item; inactive super-sketch items are not included.
        /// </summary>
        public IEnumerable<RenderSketchItem> SketchItems
        {
            get
            {
                if (sketchItem != null)
                {
                    yield return sketchItem;
                }
                foreach (RenderBlockInstanceSubItem item in this.SubItems.OfType<RenderBlockInstanceSubItem>())
                {
                    yield return item.SketchItem;
                }
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// The checks run in order: hidden datum, hidden super-sketch axis, then section view
        /// rules; any failure draws nothing.
        /// </summary>
        private void DrawDatumLine(IDatumLine datumLine, RenderPartItem.MasterSectionalViewPlane masterSketchPlane, bool renderAnnotationsInSectionalViewVersionFlag, GraphicsScene scene)
        {
            if (!visible)
                return;

            if (this.ShouldHideSSDatumItem(datumLine, scene))
                return;

            if (masterSpaceSectionalViewPlane != null)
            {
                // visible datums not allowed in section view unless doing the annotation pass
                if (!renderAnnotationsInSectionalViewVersionFlag)
                    return;

                // also make sure this line is in the masterplane
                if (!masterSpaceSectionalViewPlane.ContainsPoint(datumLine.Line.Origin) || !masterSpaceSectionalViewPlane.DirZ.IsPerpendicularTo(datumLine.Line.Direction))
                    return;
            }

            DatumLineDisplay display = scene.DemandDatumDisplay(datumLine);
            display.Draw(scene, masterSketchPlane.MasterPlane, SelectionStyle.None);
        }

        private void DrawDatumPoint(IDatumPoint datumPoint, RenderPartItem.MasterSectionalViewPlane masterSketchPlane, bool renderAnnotationsInSectionalViewVersionFlag, GraphicsScene scene)
        {
            if (!visible)
                return;

            // The point path applies the same sequence, but only point containment is tested
            // against the section plane.
            if(this.ShouldHideSSDatumItem(datumPoint, scene))
                return;

            if (masterSpaceSectionalViewPlane != null)
            {
                // visible datums not allowed in section view unless doing the annotation pass
                if (!renderAnnotationsInSectionalViewVersionFlag)
                    return;

                // also make sure this point is in the masterplane
                if (!masterSpaceSectionalViewPlane.ContainsPoint(datumPoint.Point))
                    return;
            }

            DatumPointDisplay display = scene.DemandDatumDisplay(datumPoint);
            display.Draw(scene, masterSketchPlane.MasterPlane, SelectionStyle.None);
        }

        /// <summary>
        /// Only datums whose parent is a sketch curve container can be hidden here; all other
        /// datums return false.
        /// </summary>
        private bool ShouldHideSSDatumItem(IDatumBase datumItem, GraphicsScene scene)
        {
            if (datumItem.Parent is IDCMSketchCurveContainer)
            {
                var superSketchContext = Session.ApplicationContext.SuperSketchContext;
                // When the super-sketch context turns axis rendering off, every such axis is
                // hidden, even on the active datum.
                if (!superSketchContext.ShouldRenderSuperSketchAxes)
                    return true;

                // Shown when this is the active super-sketch datum, or when its curve has
                // dimensions and the window is not in current-section mode.
                if (isActiveSSDatum || (hasSSDimensions && scene.HostWindow.SectionMode != SectionMode.CurrentSection))
                    return false;

                return true;
            }
            return false;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// True only when there is a sketch item, the override is not explicitly false, and layout
        /// curves are requested.
        /// </summary>
        public bool ShouldDrawSketchItem(bool showWindowLayoutCurves)
        {
            return sketchItem != null && visibleOverride != false && showWindowLayoutCurves;
        }

        internal void DrawDatumPlane(GraphicsScene scene, IAbstractView view, bool showWindowLayoutCurves, RenderPartItem.MasterSectionalViewPlane masterSketchPlane, RenderPartItem renderPartItem, bool showConstructionCurvesOffPlane, bool renderAnnotations, bool renderAnnotationsInSectionalViewVersionFlag)
        {
            datumMaster.GetChildren<IDCMSketchCurveContainer>();

            // In a section view outside the annotation pass only the sketch item is drawn; the
            // plane, inactive sketches and annotations are skipped.
            if (masterSpaceSectionalViewPlane != null && !renderAnnotationsInSectionalViewVersionFlag)  // visible datums not allowed in section view unless doing the annotation pass
            {
                if (ShouldDrawSketchItem(showWindowLayoutCurves))
                {
                    this.sketchItem.Draw(scene, renderPartItem.IsDimmed, showWindowLayoutCurves, showConstructionCurvesOffPlane, masterSketchPlane.MasterPlane, isActiveSSDatum);
                }
                return;
            }

            IDatumPlanarBase datumPlanarBase = null;
            // Sheet metal text passes with datumPlanarBase null, which later skips the plane
            // display but still reaches sketches and annotations.
            if (!(datumMaster is ISheetMetalText))
            {
                datumPlanarBase = datumMaster as IDatumPlanarBase;
                if (datumPlanarBase == null)
                    return;
            }

            IPublishedCrossSectionBase publishedCrossSection = datumMaster as IPublishedCrossSectionBase;
            if (publishedCrossSection != null)
            {
                // A published cross section with a custom draw extension ends drawing here, so its
                // sketch and annotations are not drawn on this path.
                IDrawMethods customDraw = DrawMethods.Manager.GetExtension(publishedCrossSection);
                if (customDraw != null)
                {
                    // For DxD cross section DrawMethods must not be called separately
                    if (DxWrapper.Device.TechniqueInternal != DxWrapper.Technique.DxDirect)
                    {
                        customDraw.Draw(new DrawMethodsParams(publishedCrossSection, scene, SelectionStyle.None, false));
                    }
                    return;
                }
            }

            // The plane itself is drawn only when it is not the active super-sketch datum, datums
            // are shown, and it is visible or mirrored. The technique must not be DxDirect, any
            // section plane must coincide with it, and a hidden annotation plane must have no
            // annotations or must hold a sketch curve container.
            if (!isActiveSSDatum && scene.showDatumsInternal && datumPlanarBase != null && (visible || scene.HostWindow.MirrorDatumDisplay.IsMirrorInDisplay(datumPlanarBase)) && DxWrapper.Device.TechniqueInternal != DxWrapper.Technique.DxDirect &&
                (masterSpaceSectionalViewPlane == null || Plane.Coincident(masterSpaceSectionalViewPlane, datumPlanarBase.Plane)) &&
                (!Session.ApplicationContext.HideAnnotationPlane || datumMaster.GetChildren<IAnnotation>().Count == 0 || datumMaster.GetChildren<ISketchCurveContainer>().Count > 0))
            {
                IDatumPlanarBase equivalentDatum = datumPlanarBase;
                // An empty path means the item is the root part, so the master datum is used
                // directly for colours.
                if (renderPartItem.Path.Length > 0)
                {
                    equivalentDatum = renderPartItem.Path.GetEquivalentOccurrence(datumPlanarBase);
                }

                Color exteriorColor;
                Color interiorColor;
                bool hideDatumInsteadOfUsingEmptyColor;
                bool dimInteriorNotExterior;
                scene.GetDatumInteriorColor(equivalentDatum, out exteriorColor, out interiorColor, out hideDatumInsteadOfUsingEmptyColor, out dimInteriorNotExterior);
                // An annotated datum whose colour scheme asks to hide rather than empty-colour
                // loses only its exterior colour; the interior colour is still passed.
                if (hasAnnotation && hideDatumInsteadOfUsingEmptyColor)
                {
                    exteriorColor = Color.Empty;
                }

                scene.DrawDatumDisplay(datumPlanarBase, masterSketchPlane.MasterPlane, exteriorColor, interiorColor, visible);
            }

            if (visibleOverride != false)
            {
                if (sketchItem != null)
                {
                    bool showSketchCurves = showWindowLayoutCurves;
                    // A container flagged IsDCubedSketch is drawn even when layout curves are off.
                    if(sketchItem.SketchCurveContainer.IsDCubedSketch)
                        showSketchCurves = true;

                    if (showSketchCurves)
                    {
                        this.sketchItem.Draw(scene, renderPartItem.IsDimmed, true, showConstructionCurvesOffPlane, masterSketchPlane.MasterPlane, isActiveSSDatum);
                    }
                }

                if (inactiveSuperSketchItems != null)
                {
                    foreach (RenderSketchItem sketchItem in inactiveSuperSketchItems)
                    {
                        // Inactive super-sketch items are drawn dimmed while the scene is
                        // super-sketching and always ignore the layout-curve flag.
                        sketchItem.Draw(scene, Session.ApplicationContext.SuperSketchContext.IsSuperSketching(scene), true, showConstructionCurvesOffPlane, masterSketchPlane.MasterPlane, isActiveSSDatum);
                    }
                }

                // Annotation sub-items are not drawn under the DxDirect technique.
                if (DxWrapper.Device.TechniqueInternal != DxWrapper.Technique.DxDirect)
                {
                    bool dimEncodedSymbols = scene.HostWindow.DimEncodedSymbols;
                    IEvaluation preselection = scene.HostWindow.RootContext.Preselection;

                    bool showAllAnnotations = scene.HostWindow.ShowAllAnnotations;

                    // With show-all on, annotations of any part other than the root part are
                    // dimmed.
                    bool dimAll = showAllAnnotations && renderPartItem.part != renderPartItem.rootPart;

                    foreach (RenderAnnotationItem subItem in subItems)
                    {
                        bool shouldDimAnnotation = scene.ApplyCommandHighlightList.Contains(subItem.Item);

                        if (dimAll || (dimEncodedSymbols && subItem.IsEncoded))
                            shouldDimAnnotation = true;

                        Color? noteColor = null;
                        var dimensionPresentation = subItem.Item as IDimensionPresentation;
                        var superSketchDimProxy = dimensionPresentation?.Dimension?.SuperSketchDimensionProxy;
                        // Super-sketch dimensions are skipped in current-section mode unless this
                        // is the active super-sketch datum.
                        if ((superSketchDimProxy != null || dimensionPresentation is ISSDimensionPresentation) && (!this.isActiveSSDatum && scene.HostWindow.SectionMode == SectionMode.CurrentSection))
                            continue;

                        if (superSketchDimProxy != null)
                        {
                            var formulaValue = dimensionPresentation.Dimension.Value;
                            var proxyValue = System.Math.Abs(superSketchDimProxy.DimensionValue);

                            // The proxy stores a radius-like magnitude for diameters; for example
                            // a proxy value of -5 becomes 5 and then 10, which matches a formula
                            // value of 10, so no red.
                            if (dimensionPresentation.Dimension.DimensionConstraintType == DimensionConstraintType.Diameter)
                                proxyValue = proxyValue * 2;

                            // A length mismatch within Accuracy tolerance marks the note red; the
                            // override flag forces red regardless.
                            if (Accuracy.CompareLength(formulaValue, proxyValue) != 0)
                                noteColor = Color.Red;

                            if (dimensionPresentation.Dimension.NoteColorOverride)
                                noteColor = Color.Red;
                        }
                        subItem.Draw(scene, view, renderPartItem, preselection, renderAnnotations, shouldDimAnnotation, showAllAnnotations, masterSpaceSectionalViewPlane, noteColor);
                    }
                }
            }
        }
        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Deleted datums draw nothing; lines and points are drawn only when datums are shown and
        /// the technique is not DxDirect, and every other datum goes to DrawDatumPlane.
        /// </summary>
        internal void Draw(RenderPartItem renderPartItem, GraphicsScene scene, IAbstractView view, bool showWindowLayoutCurves, RenderPartItem.MasterSectionalViewPlane masterSketchPlane, bool showConstructionCurvesOffPlane, bool renderAnnotations, bool renderAnnotationsInSectionalViewVersionFlag)
        {
            if(datumMaster.IsDeleted)
                return;

            if (datumMaster is IDatumLine datumLine)
            {
                if (scene.showDatumsInternal && DxWrapper.Device.TechniqueInternal != DxWrapper.Technique.DxDirect)
                {
                    this.DrawDatumLine(datumLine, masterSketchPlane, renderAnnotationsInSectionalViewVersionFlag, scene);
                }
            }
            else if (datumMaster is IDatumPoint datumPoint)
            {
                if (scene.showDatumsInternal && DxWrapper.Device.TechniqueInternal != DxWrapper.Technique.DxDirect)
                {
                    this.DrawDatumPoint(datumPoint, masterSketchPlane, renderAnnotationsInSectionalViewVersionFlag, scene);
                }
            }
            else
            {
                DrawDatumPlane(scene, view, showWindowLayoutCurves, masterSketchPlane, renderPartItem, showConstructionCurvesOffPlane, renderAnnotations, renderAnnotationsInSectionalViewVersionFlag);
            }
        }

        /// <summary>
        /// Lazy iterator: hits come from the datum body, the primary sketch item, the inactive
        /// super-sketch items, then annotations, in that order.
        /// </summary>
        internal IEnumerable<SelectionHit> SelectDatum(GraphicsScene scene, RenderPartItem item, ICursorRay masterRay, ICursorRay cursorRay, bool selectAnnotations, bool showWindowLayoutCurves, bool showConstructionCurvesOffPlane, RenderPartItem.MasterSectionalViewPlane masterSketchPlane, RenderPartItem.MasterSectionalViewPlane masterSectionViewPlane, SelectedByEvalType selectedDatums, bool selectSymbolInserts)
        {
            if (datumMaster.IsDeleted)
                yield break;

            if (this.ShouldHideSSDatumItem(this.datumMaster, scene))
                yield break;

            bool skipBody = false;

            // A hidden, non-mirrored datum yields nothing when its override is false or it is
            // neither text nor IDatum. Otherwise its body is skipped unless its occurrence is
            // already selected, while its sketches and annotations stay selectable.
            if (this.visible == false && scene.HostWindow.MirrorDatumDisplay.IsMirrorInDisplay(this.datumMaster) == false)
            {
                if (visibleOverride == false || (!(datumMaster is ISheetMetalText) && !(datumMaster is IDatum)))
                    yield break;

                IDatumBase equivalentOccurrence = item.Path.GetEquivalentOccurrence(datumMaster);
                if (selectedDatums == null || !selectedDatums.ContainsKey(equivalentOccurrence))
                {
                    skipBody = true;
                }
            }
            if (!skipBody)
            {
                // A published cross section yields at most the custom extension's hit, which may
                // be null, and then stops, so its sketches and annotations are never tested.
                if ((this.datumMaster as IPublishedCrossSectionBase) is IPublishedCrossSectionBase publishedCrossSection)
                {
                    IDrawMethods customDraw = DrawMethods.Manager.GetExtension(publishedCrossSection);
                    if (customDraw != null)
                    {
                        yield return customDraw.GetSelectionHit(datumMaster, cursorRay);
                    }
                    yield break;
                }

                DatumDisplay display = scene.DemandDatumDisplay(this.datumMaster);
                if (display != null)
                {
                    // Hits are computed against the master ray and then converted to occurrences
                    // through the part's path and transform.
                    foreach (SelectionHit current in display.GetHitList(scene, datumMaster, masterRay, item.Transform).WalkConvertToOccurrences(item.path, item.Transform))
                    {
                        yield return current;
                    }
                }
            }

            // The cross size is read once and shared by both sketch selection loops.
            double crossSize = scene.GetCrossSize();

            // Unlike drawing, this test does not consult visibleOverride; the flag alone gates the
            // primary sketch item.
            if (sketchItem != null && (showWindowLayoutCurves))
            {
                foreach (SelectionHit hit in sketchItem.Select(masterRay, item.path, item.transform, true, showConstructionCurvesOffPlane, masterSketchPlane.MasterPlane, true, scene, crossSize))
                {
                    yield return hit;
                }
            }

            if (inactiveSuperSketchItems != null)
            {
                foreach (RenderSketchItem sketchItem in inactiveSuperSketchItems)
                {
                    foreach (SelectionHit hit in sketchItem.Select(masterRay, item.path, item.transform, true, showConstructionCurvesOffPlane, masterSketchPlane.MasterPlane, true, scene, crossSize))
                    {
                        yield return hit;
                    }
                }
            }

            // Annotations are tested against the section view plane, while the sketch items above
            // use the sketch plane.
            foreach (SelectionHit hit in this.SelectAnnotationsOnDatums(masterSectionViewPlane.MasterPlane, item, scene, cursorRay, selectAnnotations, selectSymbolInserts))
            {
                yield return hit;
            }
        }

        /// <summary>
        /// Only plane, offset and mid-plane datums have a box, taken from the datum plane display's
        /// contents; anything else returns Box.Empty.
        /// </summary>
        public Box GetBox(IHostWindow window, Matrix totalTrans)
        {
            if (datumMaster is IDatum datum)
            {
                if (datum.Type == DatumType.Plane || datum.Type == DatumType.Offset || datum.Type == DatumType.MidPlane)
                {
                    return GraphicsSceneContext.DemandDatumPlaneDisplay(datum).GetContentsBoundingBox(window, totalTrans);
                }
            }
            return Box.Empty;
        }

        /// <summary>
        /// Annotation selection needs an override that is not false and a text or IDatum datum. In
        /// current-section mode the datum must also be active or own no sketch curve container.
        /// </summary>
        private IEnumerable<SelectionHit> SelectAnnotationsOnDatums(IPlane sectionViewPlane, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectAnnotations, bool selectSymbolInserts)
        {
            // Whether sketch constraints are selectable follows the incubator debug option, not
            // any argument.
            bool showSketchConstraints = IncubatorOptions.DebugModelSpaceNotesIn3D;
            if (this.visibleOverride != false && (datumMaster is ISheetMetalText || datumMaster is IDatum))
            {
                if (isActiveSSDatum || scene.HostWindow.SectionMode != SectionMode.CurrentSection || !datumMaster.GetChildren<IDCMSketchCurveContainer>().Any())
                {
                    // Each sub-item's Select adds the leaders it meets to this set, so each leader
                    // is collected once before the custom draw pass below.
                    Set<ILeader> encounteredNotes = new Set<ILeader>();
                    // The root part comparison is computed once and passed to every sub-item's
                    // Select.
                    bool isRootPart = partItem.part == CurrentPartHelper.GetRootPart(scene.HostWindow);
                    foreach (RenderAnnotationItem annotationItem in subItems)
                    {
                        foreach (SelectionHit hit in annotationItem.Select(sectionViewPlane, showSketchConstraints, selectAnnotations, partItem, scene, cursorRay, isRootPart, encounteredNotes, selectSymbolInserts))
                        {
                            yield return hit;
                        }
                    }
                    foreach (ILeader leader in encounteredNotes)
                    {
                        // Each collected leader, and then each of its evaluation children, is
                        // offered to its custom draw extension; null hits are dropped.
                        IDrawMethods customDrawMethod = DrawMethods.Manager.GetExtension(leader);
                        if (customDrawMethod != null)
                        {
                            SelectionHit hit = customDrawMethod.GetSelectionHit(leader, cursorRay);
                            if (hit != null)
                            {
                                yield return hit;
                            }
                        }

                        foreach (IEvaluation child in leader.GetChildren<IEvaluation>())
                        {
                            IDrawMethods childCustomDrawMethod = DrawMethods.Manager.GetExtension(child);
                            if (childCustomDrawMethod != null)
                            {
                                SelectionHit hit = childCustomDrawMethod.GetSelectionHit(child, cursorRay);
                                if (hit != null)
                                {
                                    yield return hit;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// False when there is no sketch item or it should not be drawn; otherwise the sketch item
        /// decides whether any curve is visible.
        /// </summary>
        public bool AnySketchCurvesVisible(bool showLayoutCurves)
        {
            if (this.sketchItem != null)
            {
                if (!this.ShouldDrawSketchItem(showLayoutCurves))
                    return false;

                return this.sketchItem.AnyCurvesVisible(showLayoutCurves);
            }
            return false;
        }
        #endregion Internal Methods
    }
}
