/*
 * Draws and hit-tests a feature control frame symbol annotation in a part's render tree. Drawing
 * uses the draw-methods extension registered for the symbol type and runs inside the scene's text
 * setup scope, with a blend state swapped in and then restored. Selection first yields the
 * symbol's own hit. It then walks the symbol's whole child tree depth-first and yields each
 * descendant's hits before its parent's, so deeper hits come earlier in the sequence. Section
 * visibility depends only on whether the section plane coincides with the item's plane, and the
 * post-root-part stage yields nothing.
 */
#region Using directives
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using OblaLio.Annotations;
using DX = DxWrapper;
using Gx = DxWrapper.Gx;
using OblaLio.Geometry;
using SraGeometry = OblaLio.Geometry;
#endregion

namespace OblaLio.UserInterface
{
    public sealed class RenderFeatureControlFrameSymbolSubItem : RenderAnnotationItem<OblaLio.Annotations.IFeatureControlFrameSymbol>
    {
        internal RenderFeatureControlFrameSymbolSubItem(OblaLio.Annotations.IFeatureControlFrameSymbol child, IHasLayer hasLayer, IHasVisualOverride overrides)
          : base(child, hasLayer, overrides)
        {
            // Set for every instance, whatever the constructor arguments are.
            IsEncoded = true;
        }

        /// <summary>
        /// Added DrawOnlyInRootPart, when we draw dim notes in prev part, they are considered as overrides instead.
        /// Leading to issues resolution if we draw same annotation twice.
        /// </summary>
        public override bool DrawOnlyInRootPart { get { return false; } }
        
        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor, bool dim)
        {
            using (scene.GraphicsTextSetup)
            {
                IDrawMethods methods = DrawMethods.Manager.GetExtension(typeof(OblaLio.Annotations.IFeatureControlFrameSymbol));
                // The returned prior blend state is restored after Draw, so the state change stays
                // limited to this one symbol.
                int previousBlendState = DX.Gx.Device.SetBlendState(DX.Device.BlendStateDoBlendDoWrite);

                // Draws with no selection styling; preselection and subItemColor are ignored.
                methods.Draw(new DrawMethodsParams(this.Item, scene, SelectionStyle.None, dim));

                DX.Gx.Device.SetBlendState(previousBlendState);
            }
        }

        protected override bool CheckVisibleInSection(OblaLio.Geometry.IPlane getMasterSectionalViewPlane)
        {
            // The item is visible in a section only when the section plane coincides with the
            // item's plane.
            return RenderAnnotationItem.CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
        }

        /// <summary>
        /// This is a lazy iterator: the deleted and cosmetic-space checks run only when enumeration
        /// begins.
        /// </summary>
        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(OblaLio.Geometry.IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            if (Item.IsDeleted)
                yield break;

            // Under a nonempty component path, the symbol is mapped into root part space and is
            // selectable only if it lives in part space. With an empty path no mapping is done.
            if (partItem.path.Length > 0)
            {
                IFeatureControlFrameSymbol item = partItem.GetItemInRootPartSpace<IFeatureControlFrameSymbol>(this.Item);
                if (item.CosmeticSpace != CosmeticSpaceType.PartSpace)
                    yield break;
            }

            IDrawMethods extension = DrawMethods.Manager.GetExtension(typeof(IFeatureControlFrameSymbol));
            // The symbol's own hit, if any and not empty, comes ahead of all child hits.
            SelectionHit hit = extension.GetSelectionHit(this.Item, cursorRay);
            if (hit != null && !hit.IsEmpty)
            {
                yield return hit;
            }

            foreach (var selectionHit in RecursivelySelectChildren(Item, partItem, cursorRay))
            {
                yield return selectionHit;
            }

        }

        /// <summary>
        /// This can probably be done in a nicer way,
        /// But I wanted to learn IEnumerable some more.
        /// </summary>
        IEnumerable<SelectionHit> RecursivelySelectChildren(IEvaluation item, RenderPartItem partItem, ICursorRay cursorRay)
        {
            // This assumes the children form a tree; a cycle would make the recursion run without
            // end. Each level adds one nested enumerator, so yielding a hit costs time in
            // proportion to its depth.
            foreach (var child in item.GetChildren<IEvaluation>())
            {

                // The recursion runs before the child's own checks, which gives post-order. For a
                // symbol with child A, where A has child B, the hits come out as symbol, then B,
                // then A.
                foreach ( var selectionHit in RecursivelySelectChildren(child, partItem, cursorRay))
                {
                    yield return selectionHit;
                }

                // This filter applies only to the child's own hit. Its descendants were already
                // searched above, so B can still be yielded even when A has no equivalent
                // occurrence.
                if (Occurrence.GetEquivalentOccurrence<IEvaluation, IComponent>(partItem.path, child) == null)
                    continue;

                // The extension is looked up by instance, so a child with no registered draw
                // methods contributes no hit of its own.
                IDrawMethods childMethods = DrawMethods.Manager.GetExtension(child);
                if (childMethods == null)
                    continue;

                SelectionHit childHit = childMethods.GetSelectionHit(child, cursorRay);
                if (childHit == null || childHit.IsEmpty)
                    continue;

                yield return childHit;
                
            }
        }

        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // Returns an empty sequence, so every hit for this item comes from the pre-root-part
            // stage.
            yield break;
        }
    }
}
