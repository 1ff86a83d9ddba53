/*
 * Builds per-part render items for datum reference frames and hit-tests them against a cursor ray.
 * GetDatumReferenceFrameItems records each frame of a part with a visibility flag for one
 * occurrence path. SelectDatumReferenceFrames then walks the render list's part items and converts
 * the view ray into each part's master space once per part. It asks the registered draw methods
 * for hits on each visible frame and on its axis arrow handles. Draw-method lookups and the
 * ray-conversion caches are shared by all parts within one selection call.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
	public class RenderDatumReferenceFrameItem
	{
		public IDatumReferenceFrameEval DatumReferenceFrame
		{
			get;
			set;
		}
		public bool IsVisible
		{
			get;
			set;
		}
		/// <summary>
		/// Returns null rather than an empty array when the part has no frames, so callers must
		/// check for null; otherwise the array has one item per frame, in child order.
		/// </summary>
		internal static RenderDatumReferenceFrameItem[] GetDatumReferenceFrameItems(IPart part, IComponent[] path, IHasVisualOverride overrides)
		{
			IList<IDatumReferenceFrameEval> children = part.GetChildren<IDatumReferenceFrameEval>();
			RenderDatumReferenceFrameItem[] result;
			if (children == null || children.Count <= 0)
			{
				result = null;
			}
			else
			{
				int index = 0;
				RenderDatumReferenceFrameItem[] items = new RenderDatumReferenceFrameItem[children.Count];
				foreach (IDatumReferenceFrameEval current in children)
				{
					RenderDatumReferenceFrameItem renderDatumReferenceFrameItem = new RenderDatumReferenceFrameItem();
					renderDatumReferenceFrameItem.DatumReferenceFrame = current;
					IDatumReferenceFrameEval equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IDatumReferenceFrameEval, IComponent>(path, current);
					// Only fully constrained frames are marked visible, and only when the occurrence
					// in this path is not hidden, so per-occurrence overrides apply.
					renderDatumReferenceFrameItem.IsVisible = current.IsFullyConstrained && AppearanceHelper.IsVisible(equivalentOccurrence, overrides);
					items[index++] = renderDatumReferenceFrameItem;
				}
				result = items;
			}
			return result;
		}
		public static SelectionHitList SelectDatumReferenceFrames(RenderList renderList, ICursorRay cursorRay)
		{
			SelectionHitList selectionHitList = new SelectionHitList();
			// These caches are passed by ref to ComputeMasterRay for every part in this call, so
			// work done for one part can be reused by the next.
			Matrix transformCache = Matrix.Identity;
			Matrix viewTransformCache = Matrix.Identity;
			IAbstractView abstractView = null;
			Matrix projectionCache = Matrix.Identity;
			CursorRay viewRay = cursorRay as CursorRay;
			Matrix inverseTransformCache = Matrix.Identity;
			IDrawMethods frameDrawMethods = null;
			IDrawMethods handleDrawMethods = null;
			foreach (RenderPartItem renderPartItem in renderList.datumReferenceFrameItems)
			{
				// Reset for each part because each part item has its own path and transform; the
				// ray is built lazily, only once the part has a visible, alive frame.
				CursorRay masterRay = null;
				Matrix masterTransform = null;
				RenderDatumReferenceFrameItem[] datumReferenceFrames = renderPartItem.DatumReferenceFrames;
				for (int i = 0; i < datumReferenceFrames.Length; i++)
				{
					RenderDatumReferenceFrameItem renderDatumReferenceFrameItem = datumReferenceFrames[i];
					if (renderDatumReferenceFrameItem != null && renderDatumReferenceFrameItem.IsVisible)
					{
						IDatumReferenceFrameEval datumReferenceFrameEval = renderDatumReferenceFrameItem.DatumReferenceFrame;
						if (NominalHelper.IsAlive(datumReferenceFrameEval))
						{
							IDatumReferenceFrameEval masterFrame = datumReferenceFrameEval;
							// When no occurrence exists for this path, the master frame itself is
							// hit-tested.
							IDatumReferenceFrameEval equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IDatumReferenceFrameEval, IComponent>(renderPartItem.path, datumReferenceFrameEval);
							if (equivalentOccurrence != null)
							{
								datumReferenceFrameEval = equivalentOccurrence;
							}
							if (masterTransform == null)
							{
								masterTransform = TransformOcc.GetTransformFromMaster(equivalentOccurrence);
							}
							if (masterRay == null)
							{
								masterRay = renderPartItem.ComputeMasterRay(viewRay, ref transformCache, ref inverseTransformCache, ref viewTransformCache, ref abstractView, ref projectionCache);
							}
							if (frameDrawMethods == null)
							{
								// The first draw-method extension found is reused for every later
								// frame in this call; if none is found, break leaves this part's
								// frames and the lookup is tried again for the next part.
								frameDrawMethods = DrawMethods.Manager.GetExtension(datumReferenceFrameEval);
							}
							if (frameDrawMethods == null)
							{
								break;
							}
							SelectionHit selectionHit = frameDrawMethods.GetSelectionHit(datumReferenceFrameEval, masterRay);
							if (selectionHit != null)
							{
								selectionHitList.Add(selectionHit);
							}
							// Handles are read from the master frame, and each one is mapped to
							// its occurrence for the hit test, falling back to the master handle
							// when no occurrence exists.
							IList<IDatumReferenceFrameAxisArrowHandle> children = masterFrame.GetChildren<IDatumReferenceFrameAxisArrowHandle>();
							for (int j = 0; j < children.Count; j++)
							{
								IDatumReferenceFrameAxisArrowHandle datumReferenceFrameAxisArrowHandle = children[j];
								if (handleDrawMethods == null)
								{
									handleDrawMethods = DrawMethods.Manager.GetExtension(datumReferenceFrameAxisArrowHandle);
								}
								if (handleDrawMethods == null)
								{
									break;
								}
								IDatumReferenceFrameAxisArrowHandle handleOccurrence = Occurrence.GetEquivalentOccurrence<IDatumReferenceFrameAxisArrowHandle, IComponent>(renderPartItem.path, datumReferenceFrameAxisArrowHandle);
								selectionHit = handleDrawMethods.GetSelectionHit(((object)handleOccurrence == null) ? datumReferenceFrameAxisArrowHandle : handleOccurrence, masterRay);
								if (selectionHit != null)
								{
									selectionHitList.Add(selectionHit);
								}
							}
						}
					}
				}
			}
			return selectionHitList;
		}
	}
}
