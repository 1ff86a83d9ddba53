/*
 * Draws a datum callout with the scene's text setup active and resolves cursor picks on it.
 * Drawing and picking both go through the draw-method extensions registered for the callout and
 * its children. No hits come from the pre-root-part check. After that check, the callout's own hit
 * is offered first, then one hit per qualifying child evaluation.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface {
	public sealed class RenderDatumCalloutSubItem : RenderAnnotationItem<IDatumCallout> {
		internal RenderDatumCalloutSubItem(IDatumCallout child, IHasLayer hasLayer, IHasVisualOverride overrides)
			: base(child, hasLayer, overrides) { }

		public override bool DrawOnlyInRootPart {
			get { return false; }
		}

		protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor, bool dim) {
			// The text setup stays active only for the duration of this single draw call and is
			// released by the using block afterwards.
			using (scene.GraphicsTextSetup)
				DrawMethods.Manager.GetExtension(typeof (IDatumCallout)).Draw(new DrawMethodsParams(Item, scene, SelectionStyle.None, dim));
		}

		protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane) {
			return RenderAnnotationItem.CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
		}

		protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane,
		                                                                    bool debugModelSpaceNotesIn3D,
		                                                                    bool selectAnnotations, RenderPartItem partItem,
		                                                                    GraphicsScene scene,
		                                                                    ICursorRay cursorRay,
		                                                                    bool selectSymbolInserts, bool rootPartIsPart) {
			yield break;
		}

		protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations,
		                                                                     RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay,
		                                                                     bool selectSymbolInserts,
		                                                                     bool rootPartIsPart) {
			// The callout's own hit is looked up by the instance. If it has no extension, or the
			// hit is null or empty, it yields nothing and the children are still checked.
			IEvaluation item = Item;
			var drawMethods = DrawMethods.Manager.GetExtension(item);
			if (drawMethods != null) {
				var hit = drawMethods.GetSelectionHit(item, cursorRay);
				if (hit != null &&
				    !hit.IsEmpty)
					yield return hit;
			}

			foreach (var evaluation in Item.GetChildren<IEvaluation>()) {
				// Only children that have an equivalent occurrence along the part item's path are
				// considered. Children with no registered extension are also skipped.
				if (Occurrence.GetEquivalentOccurrence(partItem.path, evaluation) == null)
					continue;

				var extension = DrawMethods.Manager.GetExtension(evaluation);
				if (extension == null)
					continue;

				var hit = extension.GetSelectionHit(evaluation, cursorRay);
				if (hit != null &&
				    !hit.IsEmpty)
					yield return hit;
			}
		}
	}
}
