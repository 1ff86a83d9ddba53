/*
 * Draws and hit-tests a datum feature symbol annotation that sits in a part's render tree. Drawing
 * looks up the draw-methods extension registered for the symbol type and draws inside the scene's
 * text setup scope, with a blend state swapped in for the call. Selection yields the symbol's own
 * hit first, then hits for its direct children that have an equivalent occurrence along the part
 * path. The post-root-part stage yields nothing. Section visibility depends only on whether the
 * section plane coincides with the item's plane.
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
    public sealed class RenderDatumFeatureSymbolSubItem : RenderAnnotationItem<OblaLio.Annotations.IDatumFeatureSymbol>
    {
      
        internal RenderDatumFeatureSymbolSubItem(OblaLio.Annotations.IDatumFeatureSymbol child, IHasLayer hasLayer, IHasVisualOverride overrides)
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
                IDrawMethods methods = DrawMethods.Manager.GetExtension(typeof(OblaLio.Annotations.IDatumFeatureSymbol));
                // SetBlendState returns the prior state, which is kept so it can be put back after
                // drawing and later draws are not affected.
                int previousBlendState = DX.Gx.Device.SetBlendState(DX.Device.BlendStateDoBlendDoWrite);

                // Draws with no selection styling and passes the dim flag through; preselection
                // and subItemColor are not used here.
                methods.Draw(new DrawMethodsParams(this.Item, scene, SelectionStyle.None, dim));

                DX.Gx.Device.SetBlendState(previousBlendState);
            }
        }

        protected override bool CheckVisibleInSection(OblaLio.Geometry.IPlane getMasterSectionalViewPlane)
        {
            // The item counts as visible in a section only when the section plane and the item's
            // plane coincide, as the shared helper decides.
            return RenderAnnotationItem.CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
        }

        /// <summary>
        /// Because this is an iterator, none of the checks below run until the caller starts
        /// enumerating.
        /// </summary>
        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(OblaLio.Geometry.IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // A deleted symbol yields no hits at all, and its children are not searched either.
            if (Item.IsDeleted)
                yield break;

            // A nonempty path means the part is drawn as a component under the root. The symbol is
            // then mapped into root part space and is selectable only if it lives in part space.
            // With an empty path this check is skipped.
            if (partItem.path.Length > 0)
            {
                IDatumFeatureSymbol item = partItem.GetItemInRootPartSpace<IDatumFeatureSymbol>(this.Item);
                if (item.CosmeticSpace != CosmeticSpaceType.PartSpace)
                    yield break;
            }

            IDrawMethods extension = DrawMethods.Manager.GetExtension(typeof(IDatumFeatureSymbol));
            SelectionHit hit = extension.GetSelectionHit(this.Item, cursorRay);
            if (hit != null && !hit.IsEmpty)
            {
                yield return hit;
            }

            // Only direct children are visited, so grandchildren are never hit-tested here.
            foreach (IEvaluation child in Item.GetChildren<IEvaluation>())
            {
                // A child with no equivalent occurrence along the part path is skipped.
                if (Occurrence.GetEquivalentOccurrence<IEvaluation, IComponent>(partItem.path, child) == null)
                    continue;

                // The lookup is by child instance, not by a fixed type, so a child with no
                // registered draw methods is skipped.
                IDrawMethods childMethods = DrawMethods.Manager.GetExtension(child);
                if (childMethods == null)
                    continue;

                hit = childMethods.GetSelectionHit(child, cursorRay);
                if (hit == null || hit.IsEmpty)
                    continue;

                yield return hit;
            }
            
        }

        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // Returns an empty sequence, so all selection for this item happens in the
            // pre-root-part stage.
            yield break;
        }
    }
}
