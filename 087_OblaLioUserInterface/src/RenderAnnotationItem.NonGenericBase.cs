/*
 * Builds renderer objects for the annotation children of a datum and defines the contract every
 * annotation renderer follows: Draw, Select, and access to the wrapped annotation. GetSubItems
 * visits the children once and picks a renderer class by the first interface the child matches;
 * children that match none of them are dropped. A previous renderer is reused only for block
 * instances, found by the annotation it wraps. After the loop, dimension renderers whose
 * presentation carries a dimension representation get their IsEncoded flag set. Subclasses read
 * the wrapped annotation through the protected field, and CheckPlanesCoincident is a shared helper
 * for filtering by a sectional plane.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.UserInterface
{
    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;

    public abstract class RenderAnnotationItem
    {
        protected readonly IAnnotationBase item;           // The annotation we're rendering.
        /// <summary>
        /// Set to true only by GetSubItems, and only on dimension presentation renderers whose
        /// presentation has a non-null DimensionRepresentation; every other renderer keeps the
        /// default false.
        /// </summary>
        internal bool IsEncoded;

        /// <summary>
        /// overrideColor defaults to null, so callers that pass nothing leave the choice of color
        /// to the subclass.
        /// </summary>
        public abstract void Draw (
            GraphicsScene scene,
            IAbstractView view,
            RenderPartItem partItem,
            IEvaluation preselection,
            bool renderAnnotations,
            bool dim,
            bool showAllViewSpaceNotes,
            IPlane masterSectionalViewPlane,
            Color? overrideColor = default);

        /// <summary>
        /// leadersInDesignScene and the flags are passed straight to the subclass, which decides
        /// which hits to yield for the given cursor ray.
        /// </summary>
        public abstract IEnumerable<SelectionHit> Select (
            IPlane masterSectionalPlane,
            bool debugModelSpaceNotesIn3D,
            bool selectAnnotations,
            RenderPartItem partItem,
            GraphicsScene scene, 
            ICursorRay cursorRay,
            bool rootPartIsPart,
            Set<ILeader> leadersInDesignScene,
            bool selectSymbolInserts);

        protected RenderAnnotationItem (IAnnotationBase item)
        {
            // The annotation is stored as given and returned unchanged by Item.
            this.item = item;
        }

        public IAnnotationBase Item
        {
            get { return item; }
        }

        /// <summary>
        /// Returns a new list in the order datum.GetChildren yields annotations; oldAnnotationItems
        /// is consulted only to carry block instance renderers over to the new list.
        /// </summary>
        public static List<RenderAnnotationItem> GetSubItems(
            IDatumBase datum, RenderPartItem item, LineStyleRenderingKey lineStyleRenderingKey, ICollection<RenderAnnotationItem> oldAnnotationItems, IHostWindow window)
        {
            var newAnnotationItems = new List<RenderAnnotationItem>();
            // Keys are the wrapped annotations, so ToDictionary throws if two old renderers wrap
            // the same annotation.
            var oldAnnotationItemsDictionary = oldAnnotationItems.ToDictionary(oldAnnotationItem => oldAnnotationItem.item);

            var linkedDimensionPresentations = new HashSet<IDimensionPresentation>();
            var dimensionSubItems = new List<RenderDimensionPresentationSubItem>();

            // The type tests run in a fixed order and each ends with continue, so an annotation
            // that implements several of these interfaces is wrapped once, by the first matching
            // branch; reordering the tests changes which renderer it gets.
            foreach (var annotation in datum.GetChildren<IAnnotationBase>())
            {
                // we don't know how to render annotations without a layer
                var hasLayer = annotation as IHasLayer;
                if (hasLayer == null)
                    continue;

                var table = annotation as ITable;
                if (table != null)
                {
                    newAnnotationItems.Add(new RenderTableSubItem(table, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var note = annotation as INote;
                if (note != null)
                {
                    // When the root part is Flat, a note under sheet metal text still gets a note
                    // renderer; in every case the note branch ends here, so such a note is never
                    // tried as a leader or anything later.
                    if (!(((IEvaluation)note).Parent is OblaLio.SheetMetal.ISheetMetalText) || item.RootPart.Type == PartType.Flat) // If the note is a sheet metal text, let the sheet metal renderer render it.
                        newAnnotationItems.Add(new RenderNoteSubItem(note, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var leader = annotation as ILeader;
                if (leader != null)
                {
                    newAnnotationItems.Add(new RenderLeaderSubItem(leader, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var virtualSharpPresentation = annotation as IVirtualSharpPresentation;
                if (virtualSharpPresentation != null)
                {
                    newAnnotationItems.Add(new RenderVirtualSharpPresentationSubItem(virtualSharpPresentation, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var dimensionPresentation = annotation as IDimensionPresentation;
                if (dimensionPresentation != null)
                {
                    if(dimensionPresentation is ISSDimensionPresentation)
                    {
                        // The occurrence from the part item's path replaces the presentation
                        // before wrapping, so the renderer, dimensionSubItems and the linked set
                        // all hold that occurrence rather than the child found on the datum.
                        dimensionPresentation = item.Path.GetEquivalentOccurrence(dimensionPresentation);
                    }
                    var subItem = new RenderDimensionPresentationSubItem(dimensionPresentation, hasLayer, lineStyleRenderingKey.VisualOverride);

                    newAnnotationItems.Add(subItem);
                    dimensionSubItems.Add(subItem);

                    // The null-conditional means a presentation with no Dimension counts as
                    // unlinked, the same as one whose Dimension has no representation.
                    if (dimensionPresentation.Dimension?.DimensionRepresentation != null)
                        linkedDimensionPresentations.Add(dimensionPresentation);
                    continue;
                }

                var surfaceFinish = annotation as ISurfaceFinish;
                if (surfaceFinish != null)
                {
                    newAnnotationItems.Add(new RenderSurfaceFinishSubItem(surfaceFinish, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var blockInstance = annotation as IBlockInstance;
                if (blockInstance != null)
                {
                    RenderAnnotationItem oldSubItem;
                    // When no old renderer wraps this block instance, oldSubItem stays null and
                    // the constructor receives null.
                    oldAnnotationItemsDictionary.TryGetValue(blockInstance, out oldSubItem);
                    // This is the only branch that gets the whole line style key, the part item's
                    // path and the host window instead of just VisualOverride.
                    newAnnotationItems.Add(new RenderBlockInstanceSubItem(blockInstance, hasLayer, lineStyleRenderingKey, item.path,
                        (RenderBlockInstanceSubItem)oldSubItem, window));
                    continue;
                }

                var holeTable = annotation as IHoleTable;
                if (holeTable != null)
                {
                    newAnnotationItems.Add(new RenderHoleTableSubItem(holeTable, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var boltCircle = annotation as IBoltCircle;
                if (boltCircle != null)
                {
                    newAnnotationItems.Add(new RenderBoltCircleSubItem(boltCircle, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var datumCallout = annotation as IDatumCallout;
                if (datumCallout != null)
                {
                    newAnnotationItems.Add(new RenderDatumCalloutSubItem(datumCallout, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var polylinesPMI = annotation as IPolylinesPMI;
                if (polylinesPMI != null)
                {
                    newAnnotationItems.Add(new RenderPolylinesPMISubItem(polylinesPMI, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var weldingSymbol = annotation as IWeldingSymbol;
                if (weldingSymbol != null)
                {
                    newAnnotationItems.Add(new RenderWeldingSymbolSubItem(weldingSymbol, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var datumFeatureSymbol = annotation as IDatumFeatureSymbol;
                if (datumFeatureSymbol != null)
                {
                    newAnnotationItems.Add(new RenderDatumFeatureSymbolSubItem(datumFeatureSymbol, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }

                var featureControlFrameSymbol = annotation as IFeatureControlFrameSymbol;
                if (featureControlFrameSymbol != null)
                {
                    var subItem = new RenderFeatureControlFrameSymbolSubItem(featureControlFrameSymbol, hasLayer, lineStyleRenderingKey.VisualOverride);
                    newAnnotationItems.Add(subItem);
                    continue;
                }

                var barcode = annotation as IBarcodeLabel;
                if (barcode != null)
                {
                    newAnnotationItems.Add(new RenderBarcodeLabelSubItem(barcode, hasLayer, lineStyleRenderingKey.VisualOverride));
                    continue;
                }
            }

            // Mark any dimension subitems that are linked to dimension presentation that
            // have been encoded.
            if (linkedDimensionPresentations.Count > 0 && dimensionSubItems.Count > 0)
            {
                // Runs only when at least one dimension renderer exists and at least one
                // presentation was linked, so the common case skips the set lookups.
                foreach (var dimensionSubItem in dimensionSubItems)
                {
                    // Item returns the same object that was put into the set, including the
                    // substituted occurrence for ISS presentations, so the lookup matches it.
                    if (linkedDimensionPresentations.Contains(dimensionSubItem.Item))
                        dimensionSubItem.IsEncoded = true;
                }
            }
            // The list is empty when the datum has no child that both has a layer and matches a
            // known type.
            return newAnnotationItems;
        }

        /// <summary>
        /// A null master plane means no sectional filter applies, so every evaluation passes;
        /// otherwise the plane through the frame origin, spanned by DirX and DirY, must coincide
        /// with the master plane, so a frame offset along its normal fails the test.
        /// </summary>
        protected static bool CheckPlanesCoincident(IPlane masterSectionalViewPlane,
            IFramedEvaluation framedEvaluation)
        {
            if (masterSectionalViewPlane == null)
                return true;

            IFrame frame = framedEvaluation.Frame;
            return Plane.Coincident(
                masterSectionalViewPlane,
                new Plane(frame.Origin, frame.DirX, frame.DirY));
        }
    }
}
