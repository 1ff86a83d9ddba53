/*
 * Draws a virtual sharp presentation in black, dimmed on request, and gathers selection hits on it
 * under a cursor ray. Invalid items give no hits. Otherwise selection yields the presentation's
 * own hit, then hits from its extension handle children, then hits from its extension point handle
 * children. Each hit requires a registered draw extension and must be non-null and not empty.
 * Visibility in section uses the base plane-coincidence check, and the post-root-part hook yields
 * nothing.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Render a virtual sharp presentation.
    /// </summary>
    /// <remarks>RenderVirtualSharpPresentationSubItem is not intended to be directly used in client code.</remarks>
    public sealed class RenderVirtualSharpPresentationSubItem : RenderAnnotationItem<IVirtualSharpPresentation>
    {
        internal RenderVirtualSharpPresentationSubItem(IVirtualSharpPresentation child, IHasLayer hasLayer, IHasVisualOverride overrides)
            : base(child, hasLayer, overrides)
        {
        }
        public override bool DrawOnlyInRootPart { get { return false; } }
        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor, bool dim)
        {
            using (scene.GraphicsTextSetup)
            {
                // The caller's colour is discarded, so the presentation always starts from black.
                // The dim flag is the only input that changes it, through TryAdjustColor.
                subItemColor = Color.Black;
                if (dim)
                    subItemColor = LineStyle.TryAdjustColor(subItemColor);
                VirtualSharpDrawMethods.DrawVirtualSharp(Item, scene, SelectionStyle.None, subItemColor);
            }
        }
        protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane)
        {
            return CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
        }

        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane,
            bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene,
            ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // An invalid presentation yields no hits at all, not even from its handles.
            if (!Item.IsValid)
                yield break;

            // The extension variable is reused by both handle loops below.
            IDrawMethods extension = DrawMethods.Manager.GetExtension(Item);
            if (extension != null)
            {
                SelectionHit hit = extension.GetSelectionHit(Item, cursorRay);
                if (null != hit && !hit.IsEmpty)
                    yield return hit;
            }

            // Extension handles are tested and yielded before extension point handles. Both kinds
            // follow the same skip rules as the presentation's own hit.
            foreach (IVirtualSharpExtensionHandle h in Item.GetChildren<IVirtualSharpExtensionHandle>())
            {
                extension = DrawMethods.Manager.GetExtension(h);
                if (extension == null)
                    continue;
                SelectionHit hit = extension.GetSelectionHit(h, cursorRay);
                if (null == hit || hit.IsEmpty)
                    continue;
                yield return hit;
            }

            foreach (IVirtualSharpExtensionPointHandle h in Item.GetChildren<IVirtualSharpExtensionPointHandle>())
            {
                extension = DrawMethods.Manager.GetExtension(h);
                if (extension == null)
                    continue;
                SelectionHit hit = extension.GetSelectionHit(h, cursorRay);
                if (null == hit || hit.IsEmpty)
                    continue;
                yield return hit;
            }
        }

        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D,
            bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay,
            bool selectSymbolInserts, bool rootPartIsPart)
        {
            // Virtual sharp presentations add nothing after the root-part check.
            yield break;
        }
    }
}
