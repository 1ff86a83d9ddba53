/*
 * Renders and hit-tests one annotation of a given type. Draw decides whether the item is drawn in
 * the current part's space or only in the root part, then hands off to the subclass's DrawImpl.
 * Select applies a visibility gate, yields the subclass's pre-check hits, collects leaders, then
 * yields the post-check hits, in that order. The layer color is resolved once in the constructor
 * and reused on every draw unless the caller passes an override.
 */
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public abstract class RenderAnnotationItem<TItem> : RenderAnnotationItem where TItem : IAnnotationBase
    {
        /// <summary>
        /// Resolved once at construction; stays the default Color when the layer given is not an
        /// IHasColor.
        /// </summary>
        private readonly Color color;

        public TItem Item
        {
            // Narrows the base item to TItem; the constructor hands the base a TItem, so the cast
            // holds for items set through it.
            get { return (TItem) base.Item; }
        }

        protected RenderAnnotationItem(TItem child, IHasLayer hasLayer, IHasVisualOverride overrides) : base(child)
        {
            var layer = hasLayer as IHasColor;
            if (layer != null)
            {
                color = AppearanceHelper.GetColor(layer, overrides);
            }
        }

        /// <summary>
        /// Tests only this item, because the loop always breaks after its first pass. An occurrence
        /// is checked with its own visibility; anything else is first mapped to its equivalent
        /// occurrence along path. An item with no visibility, or with no matching occurrence,
        /// counts as shown.
        /// </summary>
        private bool IsHidden(IList<IInstance> path, IHasVisualOverride visualOverride)
        {
            var item = this.item;
            while (item != null)
            {
                var visibility = item as IHasVisibility;
                if (visibility != null)
                {
                    var occ = item is IOccurrence ? visibility : Occurrence.GetEquivalentOccurrence(path, item) as IHasVisibility;
                    if (occ != null)
                        return !AppearanceHelper.IsVisible(occ, visualOverride);
                }
                break;
            }
            return false;
        }

        public sealed override void Draw(GraphicsScene scene, IAbstractView view, RenderPartItem partItem, IEvaluation preselection, bool renderAnnotations, bool dim, bool showAllViewSpaceNotes, IPlane masterSectionalViewPlane, Color? overrideColor = null)
        {
            if (Item.IsDeleted)
                return;
            // This local shadows the field: with no override and dim set, the layer color is
            // passed through LineStyle.TryAdjustColor before drawing.
            var color = overrideColor ?? this.color;
            if (dim)
                color = LineStyle.TryAdjustColor(color);
            // The two DrawImpl branches test DrawOnlyInRootPart in opposite ways, so one Draw call
            // draws the item at most once.
            if (!DrawOnlyInRootPart)
            {
                // to allow for sketches insides components, draw view space annotations in component space also
                if (showAllViewSpaceNotes || ((partItem.part == partItem.rootPart || Item is ISSDimensionPresentation) && (renderAnnotations || view.RenderViewSpaceAnnotations) || Item.CosmeticSpace == CosmeticSpaceType.ViewSpace))
                {
                    if (!CheckVisibleInSection(masterSectionalViewPlane) || IsHidden(partItem.path, scene.VisualOverrides))
                        return;
                    DrawImpl(scene, partItem, preselection, color, dim);
                }
            }
            // Root-only items are drawn solely in the root part's pass, and only when annotations
            // are rendered.
            if (partItem.part != partItem.rootPart)
                return;
            if (!renderAnnotations)
                return;
            if (DrawOnlyInRootPart)
            {
                if (!CheckVisibleInSection(masterSectionalViewPlane) || IsHidden(partItem.path, scene.VisualOverrides))
                    return;
                DrawImpl(scene, partItem, preselection, color, dim);
            }
        }

        /// <summary>
        /// True for annotation items that need to be drawn in the root part space, like a view cube.
        /// </summary>
        public abstract bool DrawOnlyInRootPart { get; }
        protected abstract void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor, bool dim);
        protected abstract bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane);
        /// <summary>
        /// As an iterator, nothing here runs until the caller enumerates; a caller that stops after
        /// the pre-check hits leaves leadersInDesignScene unchanged.
        /// </summary>
        public sealed override IEnumerable<SelectionHit> Select(IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool rootPartIsPart, Set<ILeader> leadersInDesignScene, bool selectSymbolInserts)
        {
            var hasVisibility = item as IHasVisibility;
            if (hasVisibility != null && !AppearanceHelper.IsVisible(hasVisibility, scene.VisualOverrides))
                yield break;
            foreach (var hit in SelectPreRootPartCheck(masterSectionalPlane, debugModelSpaceNotesIn3D, selectAnnotations, partItem, scene, cursorRay, selectSymbolInserts, rootPartIsPart))
            {
                yield return hit;
            }

            // When the root part is not a part and no component sketch is active, selection ends
            // with the pre-check hits: no leaders are collected and the post-check is skipped.
            if (!rootPartIsPart && !SketchHelper.IsSketchingInComponent())
                yield break;

            // remember the leaders for later
            if (selectAnnotations)
            {
                // add the leader so we get the endpoints too
                //  -- this is different from case 4431 since the design scene items and the others are exclusive
                //  -- in the other case we were adding some selection hits that are never used
                var leader = item as ILeader;
                if (leader != null)
                    leadersInDesignScene.Add(leader);


                // A deleted annotation contributes no child leaders, although a leader item is
                // added above whether or not it is deleted.
                var annotation = item as IAnnotation;
                if (annotation != null && !annotation.IsDeleted)
                    leadersInDesignScene.AddRange(annotation.GetChildren<ILeader>());
            }

            foreach (var hit in SelectPostRootPartCheck(debugModelSpaceNotesIn3D, selectAnnotations, partItem, scene, cursorRay, selectSymbolInserts, rootPartIsPart))
            {
                yield return hit;
            }
        }

        protected abstract IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart);

        protected abstract IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart);
    }
}
