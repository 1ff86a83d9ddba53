/*
 * Draws a polyline PMI annotation with text setup active and resolves cursor picks on it entirely
 * in the pre-root-part check; the post check yields nothing. Picking first rules out deleted items
 * and, for nested parts, anything outside model space. It then yields the polyline's own hit
 * followed by hits from child evaluations that have an occurrence along the part path.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface {
	public sealed class RenderPolylinesPMISubItem : RenderAnnotationItem<IPolylinesPMI> {
		internal RenderPolylinesPMISubItem(IPolylinesPMI child, IHasLayer hasLayer, IHasVisualOverride overrides)
			: base(child, hasLayer, overrides) { }

		public override bool DrawOnlyInRootPart {
			get { return false; }
		}

		protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor, bool dim) {
			using (scene.GraphicsTextSetup)
				DrawMethods.Manager.GetExtension(typeof (IPolylinesPMI)).Draw(new DrawMethodsParams(Item, scene, SelectionStyle.None, dim));
		}

		protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane) {
			return RenderAnnotationItem.CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
		}

		protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D,
		                                                                    bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene,
		                                                                    ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart) {
			// A deleted polyline is never picked.
			if (Item.IsDeleted)
				yield break;

			// At the top level, where the path is empty, any cosmetic space can be picked. Once
			// nested, only model-space polylines, judged in root part space, can be picked.
			if (partItem.path.Length > 0 && partItem.GetItemInRootPartSpace<IPolylinesPMI>(Item).CosmeticSpace != CosmeticSpaceType.ModelSpace)
				yield break;

			// Unlike the children, the polyline's own extension is looked up by interface type
			// rather than by instance.
			var drawMethods = DrawMethods.Manager.GetExtension(typeof (IPolylinesPMI));
			SelectionHit hit = drawMethods.GetSelectionHit(Item, cursorRay);
			if (hit != null && !hit.IsEmpty)
				yield return hit;

			// Children are filtered in the same way as in the callout item: they need an
			// equivalent occurrence on the path and a registered extension.
			foreach (IEvaluation evaluation in Item.GetChildren<IEvaluation>()) {
				if (Occurrence.GetEquivalentOccurrence(partItem.path, evaluation) == null)
					continue;

				var extension = DrawMethods.Manager.GetExtension(evaluation);
				if (extension == null)
					continue;

				hit = extension.GetSelectionHit(evaluation, cursorRay);
				if (hit != null &&
				    !hit.IsEmpty)
					yield return hit;
			}

		}

		protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations,
		                                                                     RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay,
		                                                                     bool selectSymbolInserts, bool rootPartIsPart) {
			// Picking for polylines is finished before the root-part check, so nothing is yielded
			// here.
			yield break;
		}
	}
}
