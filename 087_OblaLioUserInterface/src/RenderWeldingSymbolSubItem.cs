/*
 * Draws a welding symbol annotation within a part and reports cursor-ray hits on it and on its
 * evaluated children. Drawing uses the IWeldingSymbol draw-methods extension under the scene's
 * text setup, with the device blend state switched around the draw call. Selection happens
 * entirely in SelectPreRootPartCheck: the symbol is tested first, then each child that resolves to
 * an occurrence on the part's path. SelectPostRootPartCheck contributes nothing.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public sealed class RenderWeldingSymbolSubItem : RenderAnnotationItem<IWeldingSymbol>
    {
        internal RenderWeldingSymbolSubItem(IWeldingSymbol child, IHasLayer hasLayer, IHasVisualOverride overrides) : base(child, hasLayer, overrides)
        {
        }

        public override bool DrawOnlyInRootPart
        {
            get { return false; }
        }

        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, System.Drawing.Color subItemColor, bool dim)
        {
            using (scene.GraphicsTextSetup)
            {
                IDrawMethods drawMethodsForWeldingSymbols = DrawMethods.Manager.GetExtension(typeof(IWeldingSymbol));
                // SetBlendState returns a value that is passed back to SetBlendState after
                // drawing. This limits the BlendStateDoBlendDoWrite setting to the welding symbol
                // draw, so later drawing in the scene gets the earlier state back.
                int state = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                drawMethodsForWeldingSymbols.Draw(new DrawMethodsParams(Item, scene, SelectionStyle.None, dim));
                // The blend state is restored inside the using block, before the text setup scope
                // ends.
                DxWrapper.Gx.Device.SetBlendState(state);
            }
        }

        protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane)
        {
            return RenderAnnotationItem.CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
        }

        /// <summary>
        /// The result is lazy, so the deleted check and the sheet space check both run only when a
        /// caller iterates the returned hits.
        /// </summary>
        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            if (Item.IsDeleted)
                yield break;
            // A symbol reached through a non-empty partItem.path is selectable only if its
            // counterpart in root part space has CosmeticSpace equal to SheetSpace.
            if (partItem.path.Length != 0 && ((IAnnotation)partItem.GetItemInRootPartSpace(Item)).CosmeticSpace != CosmeticSpaceType.SheetSpace)
                yield break;

            // Perform the selection check
            var extension = DrawMethods.Manager.GetExtension(typeof(IWeldingSymbol));
            var selectionHit = extension.GetSelectionHit(Item, cursorRay);
            if (selectionHit != null && !selectionHit.IsEmpty)
            {
                yield return selectionHit;
            }
            foreach (IEvaluation item in Item.GetChildren<IEvaluation>())
            {
                // Children with no equivalent occurrence along partItem.path are passed over, and
                // so are those for which GetExtension returns null.
                if (OblaLio.Occurrence.GetEquivalentOccurrence<IEvaluation, IComponent>(partItem.path, item) != null)
                {
                    var drawMethods = DrawMethods.Manager.GetExtension(item);
                    if (drawMethods == null)
                    {
                        continue;
                    }
                    selectionHit = drawMethods.GetSelectionHit(item, cursorRay);
                    if (selectionHit != null && !selectionHit.IsEmpty)
                    {
                        yield return selectionHit;
                    }
                }
            }
        }

        /// <summary>
        /// This returns no hits, because every welding symbol hit is yielded before the root part
        /// check.
        /// </summary>
        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            yield break;
        }
    }
}
