/*
 * Renders barcode labels and hit-tests them, with all selection work done in the pre-root-part
 * step. Drawing goes through the draw-method extension registered for IBarcodeLabel, under the
 * scene's text setup and a temporary blend state. Selection tries the label in root part space,
 * then its visible evaluation children, and finally the resize handles. For the handles, it scans
 * the current selection so they are tested in a selected occurrence's transform.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    public sealed class RenderBarcodeLabelSubItem : RenderAnnotationItem<IBarcodeLabel>
    {
        internal RenderBarcodeLabelSubItem(IBarcodeLabel child, IHasLayer hasLayer, IHasVisualOverride overrides) : base(child, hasLayer, overrides)
        {
        }

        public override bool DrawOnlyInRootPart
        {
            get { return false; }
        }

        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor, bool dim)
        {
            using (scene.GraphicsTextSetup)
            {
                var drawMethods = DrawMethods.Manager.GetExtension(typeof(IBarcodeLabel));
                // The previous blend state is kept so it can be restored once the label is drawn.
                var oldBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                var equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IBarcodeLabel, IComponent>(partItem.path, Item);
                // The occurrence is passed only when the lookup yields an IOccurrence; otherwise
                // the draw parameters get null.
                drawMethods.Draw(new DrawMethodsParams(Item, equivalentOccurrence is IOccurrence ? equivalentOccurrence : null, scene, SelectionStyle.None, Matrix.Identity, dim));
                Gx.Device.SetBlendState(oldBlend);
            }
        }

        protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane)
        {
            // A label shows in a section view only when CheckPlanesCoincident accepts it against
            // the master sectional plane.
            return CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
        }

        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            if (Item.IsDeleted)
                yield break;

            // we need to pull it up into the root part space in case it is moving --
            // this is also why we don't do it in the base.
            var item = partItem.GetItemInRootPartSpace<IBarcodeLabel>(Item);
            // Inside a component (non-empty path), only view-space labels can be selected here;
            // model-space labels yield no hit in that case.
            if (partItem.path.Length > 0 && item.CosmeticSpace != CosmeticSpaceType.ViewSpace)
                yield break;

            var drawMethods = DrawMethods.Manager.GetExtension(Item.GetType());
            var hit = drawMethods.GetSelectionHit(item, cursorRay);
            if (hit != null && !hit.IsEmpty)
            {
                yield return hit;
                yield break;
            }
            // The first non-empty hit wins: the label's own body beats its children, and children
            // are tried in GetChildren order, skipping those with no occurrence on this path or no
            // draw method.
            foreach (var child in item.GetChildren<IEvaluation>())
            {
                // only interested in those children that are visible
                if (Occurrence.GetEquivalentOccurrence<IEvaluation, IComponent>(partItem.path, child) == null)
                    continue;
                var drawMethod = DrawMethods.Manager.GetExtension(child);
                if (drawMethod == null)
                    continue;
                hit = drawMethod.GetSelectionHit(child, cursorRay);
                if (hit == null || hit.IsEmpty)
                    continue;
                yield return hit;
                yield break;
            }

            // Only a non-empty hit is returned here, so the resize handles are tested whenever
            // no test gave a real hit.
            if (hit != null && !hit.IsEmpty)
            {
                yield return hit;
                yield break;
            }

            // Find out if the label is selected and draw the scalling OBB
            bool pushedTransform = false;
            // An occurrence already carries its placement. For a master, the first live selected
            // barcode label whose master is this item supplies its transform, and a match without
            // ITransformOcc ends the search with nothing changed.
            if (!(item is IOccurrence))
            {
                foreach (var o in scene.HostWindow.RootContext.Selection)
                {
                    if (!NominalHelper.IsAlive(o))
                        continue;
                    if (!(o is IBarcodeLabel) || Occurrence.GetMaster(o) != item)
                        continue;
                    var transformOcc = o as ITransformOcc;
                    if (transformOcc == null)
                        break;
                    item = o as IBarcodeLabel;
                    scene.PushTransform();
                    scene.AddTransform(transformOcc.TransformFromMaster);
                    pushedTransform = true;
                    break;
                }
            }
            // The finally pops the pushed transform even if the handle test throws, keeping the
            // scene's transform stack balanced.
            try
            {
                hit = BarcodeLabelDrawMethods.GetSelectionHandleHit(scene, item, cursorRay);
            }
            finally
            {
                if (pushedTransform)
                    scene.PopTransform();
            }
            // Unlike the earlier tests, any non-null handle hit is returned, empty or not.
            if (hit != null)
            {
                yield return hit;
                yield break;
            }
        }
        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // Yields nothing, so barcode labels get no hits after the base's root-part gate.
            yield break;
        }
    }
}
