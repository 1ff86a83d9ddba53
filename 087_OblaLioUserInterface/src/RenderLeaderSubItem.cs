/*
 * Draws a leader annotation and decides whether it is visible against a master sectional plane. It
 * takes no part in picking, since both selection hooks yield nothing.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Render a leader.
    /// </summary>
    /// <remarks>RenderLeaderSubItem is not intended to be directly used in client code.</remarks>
    public sealed class RenderLeaderSubItem : RenderAnnotationItem<ILeader>
    {
        internal RenderLeaderSubItem(ILeader child, IHasLayer hasLayer, IHasVisualOverride overrides)
            : base(child, hasLayer, overrides)
        {
        }
        public override bool DrawOnlyInRootPart { get { return false; } }
        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor, bool dim)
        {
            // The using block disposes the text setup when drawing ends, even if DrawLeader
            // throws.
            using (scene.GraphicsTextSetup)
            {
                // The leader is drawn unselected in the colour chosen by the caller. The dim flag
                // and the preselection are not used here.
                AnnotationLeaderDrawMethods.DrawLeader(Item, scene, SelectionStyle.None, subItemColor);
            }
        }
        protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane)
        {
            // With no sectional plane there is nothing to test against, so the leader counts as
            // visible.
            if (getMasterSectionalViewPlane == null)
                return true;

            // The leader is visible only when every polyline point lies in the plane. All returns
            // true for an empty sequence, so a leader with no points also counts as visible.
            return (Item.GetPolyline().All(getMasterSectionalViewPlane.ContainsPoint));
        }

        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane,
            bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene,
            ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // Leaders return no hits from either selection hook.
            yield break;
        }

        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D,
            bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay,
            bool selectSymbolInserts, bool rootPartIsPart)
        {
            yield break;
        }
    }


}
