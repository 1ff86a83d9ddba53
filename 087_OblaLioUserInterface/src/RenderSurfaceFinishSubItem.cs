/*
 * Draws a surface finish through the draw extension registered for ISurfaceFinish and collects
 * selection hits on it under a cursor ray. Selection yields the finish's own hit first, then hits
 * from its evaluation children. Hits that are null or empty are skipped. Unlike notes, the hits
 * are yielded without an occurrence transform. The post-root-part hook yields nothing.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Render a surface finish.
	/// </summary>
	/// <remarks>RenderSurfaceFinishSubItem is not intended to be directly used in client code.</remarks>
	public sealed class RenderSurfaceFinishSubItem : RenderAnnotationItem<ISurfaceFinish>
    {
		internal RenderSurfaceFinishSubItem(ISurfaceFinish child, IHasLayer hasLayer, IHasVisualOverride overrides) : base(child, hasLayer, overrides)
		{
		}
		public override bool DrawOnlyInRootPart { get { return false; } }
        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor,bool dim)
        {
            using (scene.GraphicsTextSetup)
            {
                // The extension is looked up by interface type, not by the item. Only the dim flag
                // is passed on; the colour and preselection arguments are not used.
                DrawMethods.Manager.GetExtension(typeof (ISurfaceFinish))
                    .Draw(new DrawMethodsParams(Item, scene, SelectionStyle.None, dim));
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
            // The same type-keyed extension that draws the finish also performs its hit test.
            SelectionHit hit =
                DrawMethods.Manager.GetExtension(typeof (ISurfaceFinish))
                    .GetSelectionHit(Item, cursorRay);
            // A hit counts only when it is non-null and not empty.
            if (null != hit && !hit.IsEmpty)
                yield return hit;

            foreach (IEvaluation evalItem in Item.GetChildren<IEvaluation>())
            {
                // Children with no equivalent occurrence on the part's path are skipped before any
                // extension lookup.
                if (Occurrence.GetEquivalentOccurrence(partItem.path, evalItem) == null)
                    continue;
                IDrawMethods extenstion = DrawMethods.Manager.GetExtension(evalItem);
                // Children whose type has no registered draw extension cannot be hit-tested and
                // are skipped.
                if (extenstion == null)
                    continue;
                hit = extenstion.GetSelectionHit(evalItem, cursorRay);
                if (null == hit || hit.IsEmpty)
                    continue;
                yield return hit;
            }
        }

        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D,
            bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay,
            bool selectSymbolInserts, bool rootPartIsPart)
        {
            yield break;
        }
    }
}
