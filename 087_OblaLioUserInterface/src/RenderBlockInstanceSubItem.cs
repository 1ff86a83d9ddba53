/*
 * Draws a block instance as an annotation item and works out what a cursor picks on it. The
 * constructor builds one customized sketch item for the instance's block occurrence, and both
 * drawing and picking use it. Picking starts in SelectPreRootPartCheck, which filters on settings
 * and the section plane and then calls SelectBlockInstances. SelectBlockInstances collects hits
 * from the instance's child evaluations and then from the sketch. The block currently in the
 * context's EditBlock selection bucket decides whether sketch hits stand for the whole instance or
 * for the items inside it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface {
	public sealed class RenderBlockInstanceSubItem : RenderAnnotationItem<IBlockInstance> {
		private readonly RenderSketchItem sketchItem;

		/// <summary>
		/// The item of a block instance: the sketch of its block occurrence, drawn with the
		/// instance's own line weight and style where it overrides them; the old item's sketch
		/// item is carried over when it still fits.
		/// </summary>
		public RenderBlockInstanceSubItem(IBlockInstance blockInstance, IHasLayer hasLayer, LineStyleRenderingKey lineStyleRenderingKey,
		                                  IList<IInstance> path, RenderBlockInstanceSubItem oldItem, IHostWindow window)
			: base(blockInstance, hasLayer, lineStyleRenderingKey.VisualOverride) {
			// The old sketch item is passed as a one-element array so the builder can reuse it.
			// With no old item, or one without a sketch, an empty array is passed instead.
			RenderSketchItem[] oldSketchItems = oldItem == null || oldItem.sketchItem == null
				? EmptyArray<RenderSketchItem>.Default
				: new[] { oldItem.sketchItem };
			// The result goes into the readonly field that DrawImpl, SelectBlockInstances and the
			// SketchItem property all use, so it is built once for each item.
			sketchItem = RenderSketchItem.GetCustomizedBlockInstanceSketchItem(blockInstance.BlockOccurrence,
				blockInstance.OverrideLineWeight, blockInstance.OverrideLineStyle, lineStyleRenderingKey, null,
				true, true, oldSketchItems, window);
		}
		/// <summary>
		/// Returns null when nothing is being edited, since the occurrence helper then returns null.
		/// </summary>
		public static IBlockInstance GetEditedBlockInstance(IInteractionContext context) {
			return GetEditedBlockInstanceOccurrence(context).GetMaster();
		}

		/// <summary>
		/// A null context, a missing EditBlock bucket or an empty bucket all give null. The first
		/// member is returned only if it is an IBlockInstance, because the as cast turns any other
		/// member into null.
		/// </summary>
		public static IBlockInstance GetEditedBlockInstanceOccurrence(IInteractionContext context) {
			if (context == null)
				return null;

			var selection = context.BucketSelections[SelectionBucket.EditBlock];
			if (selection == null || selection.Count < 1)
				return null;

			return selection.GetFirstMember() as IBlockInstance;
		}

		/// <summary>
		/// Gathers hits in two passes: first from the draw methods of each child evaluation, then
		/// from the sketch item, all in one SelectionHitList.
		/// </summary>
		public ICollection<SelectionHit> SelectBlockInstances(IBlockInstance blockInstance,
		                                                      IBlockInstance rootPartSpaceBlockInstance, Matrix transform,
		                                                      bool selectWholeInstances,
		                                                      IInstance[] path,
		                                                      ICursorRay cursorRay, GraphicsScene scene) {
			Matrix rootMatrix = TransformOcc.GetTransformFromMaster(rootPartSpaceBlockInstance);
			// converted maps from the root part's master space through transform. Child
			// evaluations are tested with a ray moved by rootMatrix.Inverse only, while the sketch
			// is tested with a ray moved by converted.
			Matrix converted = transform * rootMatrix.Inverse;

			var hits = new SelectionHitList();
			foreach (IEvaluation evaluation in blockInstance.GetChildren<IEvaluation>()) {
				IDrawMethods repeat = DrawMethods.Manager.GetExtension(evaluation);
				// Children with no registered draw extension cannot be picked and are skipped.
				if (repeat == null) continue;

				var noteHandleDraw = repeat as BlockInstanceHandleDrawMethods;

				if (noteHandleDraw != null) {
					// Handles are tested at the reciprocal of the converted scale. For example, a
					// converted scale of 4 gives a handle scale of 0.25.
					var blockHandleScale = 1d / converted.Scale;

					var handleHit = noteHandleDraw.GetSelectionHit(evaluation, cursorRay.CreateTransformedCopy(rootMatrix.Inverse), blockHandleScale);
					if (handleHit != null && !handleHit.IsEmpty) {
						// Child hits are turned into occurrence hits along path and transform, so
						// they refer to this occurrence rather than the block master.
						hits.Add(handleHit.ConvertToOccurrenceHit(path,
						                                          transform));
					}
				} else {
					var thisHit = repeat.GetSelectionHit(evaluation,
					                                     cursorRay.CreateTransformedCopy(rootMatrix.Inverse));
					if (thisHit != null && !thisHit.IsEmpty) {
						hits.Add(thisHit.ConvertToOccurrenceHit(path,
						                                        transform));
					}
				}
			}

			foreach (var hit in sketchItem.Select(cursorRay.CreateTransformedCopy(converted), true, true,
			                                      null, null, false, scene.GetCrossSize())) {
				var target = hit.Target;
				if (hit.IsEmpty) continue;

				// Notes are compared by their master. A hit on any of the block's variable note
				// originals is dropped, so those notes are never picked through the sketch.
				var targetNote = target as INote;
				if (targetNote != null)
					targetNote = targetNote.GetMaster();
				if (targetNote != null && blockInstance.Block.VariableNoteOriginals.Contains(targetNote)) continue;

				// In whole-instance mode, hits on handle boxes are skipped. The first other hit is
				// wrapped as a single identity-matrix hit on the instance's equivalent occurrence,
				// and the loop stops, so at most one sketch hit is added. Otherwise every
				// remaining sketch hit is added unchanged.
				if (selectWholeInstances) {
					if (target is INoteHandleBox) {
						continue;
					}
					hits.Add(new SelectionHit(hit, Matrix.Identity,
					                          Occurrence.GetEquivalentOccurrence(path, blockInstance)));
					break;
				} else {
					hits.Add(hit);
				}
			}
			return hits;
		}

		public override bool DrawOnlyInRootPart {
			get { return false; }
		}

		public RenderSketchItem SketchItem {
			get { return sketchItem; }
		}

        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor, bool dim)
        {
            // Draws the instance as mapped into root part space, with the stored sketch and its
            // own rendering key, and no selection style.
            BlockInstanceDrawMethods.DrawBlockInstance(partItem.GetItemInRootPartSpace<IBlockInstance>(Item), sketchItem, scene, sketchItem.LineStyleRenderingKey, dim, SelectionStyle.None, null);
        }

        protected override bool CheckVisibleInSection(Geometry.IPlane getMasterSectionalViewPlane) {
			return RenderAnnotationItem.CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
		}

		protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(Geometry.IPlane masterSectionalPlane, bool debugModelSpaceNotesIn3D,
		                                                                    bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene,
		                                                                    ICursorRay cursorRay, bool selectSymbolInserts,
		                                                                    bool rootPartIsPart) {
			// Picking happens only when symbol inserts are selectable, and then only if the root
			// part is a part or the instance lives in model space.
			if (selectSymbolInserts
				&& (rootPartIsPart || this.Item.CosmeticSpace == CosmeticSpaceType.ModelSpace)
				) {
				var editedBlock = GetEditedBlockInstance(scene.HostWindow.RootContext);
				var rootBlockInstance = partItem.GetItemInRootPartSpace(Item);

				// When a section plane exists and the instance frame lies in its plane (compares as
				// more than DifferentForm against it), the instance is not pickable.
				if (masterSectionalPlane != null &&
				    rootBlockInstance.Frame != null &&
				    FrameBase.CompareFrames(masterSectionalPlane, rootBlockInstance.Frame) > GeometryComparison.DifferentForm) {
					yield break;
				}

				// Whole instances are selected unless this instance is the one being edited. While
				// a user edits this block, its inner items can be picked one by one, and any other
				// instance still picks as a unit.
				foreach (var hit in SelectBlockInstances(Item, rootBlockInstance, partItem.Transform, editedBlock == null || editedBlock != Item, partItem.Path, cursorRay, scene)) {
					yield return hit;
				}
			}
		}

		protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D, bool selectAnnotations,
		                                                                     RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay,
		                                                                     bool selectSymbolInserts, bool rootPartIsPart) {
			// All picking for block instances is done before the root-part check, so nothing is
			// added here.
			yield break;
		}
	}
}
