/*
 * Builds render items for sheet metal markers and hit-tests them against a cursor ray.
 * GetSheetMetalMarkerItems sets each marker's visibility from the occurrence of its face. For
 * unfolded parts, the marker's own layer visibility can also decide it. SelectSheetMetalMarkers
 * tests the occurrence of each visible, undeleted marker in master space and maps hits through the
 * part item's transform.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
namespace OblaLio.UserInterface
{
	public class RenderSheetMetalMarkerItem
	{
		private ISheetMetalMarker sheetMetalMarker;
		/// <summary>
		/// Defaults to false, so a marker whose face has no live occurrence in the path is neither
		/// shown nor selectable.
		/// </summary>
		private bool visible;
		public ISheetMetalMarker SheetMetalMarker
		{
			get
			{
				return this.sheetMetalMarker;
			}
		}
		public bool IsVisible
		{
			get
			{
				return this.visible;
			}
		}
		public static SelectionHitList SelectSheetMetalMarkers(RenderList renderList, ICursorRay cursorRay)
		{
			SelectionHitList selectionHitList = new SelectionHitList();
			Matrix transformCache = Matrix.Identity;
			Matrix viewTransformCache = Matrix.Identity;
			IAbstractView abstractView = null;
			Matrix projectionCache = Matrix.Identity;
			CursorRay viewRay = (CursorRay)cursorRay;
			Matrix inverseTransformCache = Matrix.Identity;
			foreach (RenderPartItem renderPartItem in renderList.sheetMetalMarkerItems)
			{
				CursorRay masterRay = null;
				if (renderPartItem.sheetMetalMarkers != null)
				{
					Matrix masterTransform = null;
					foreach (RenderSheetMetalMarkerItem renderSheetMetalMarkerItem in renderPartItem.sheetMetalMarkers)
					{
						if (renderSheetMetalMarkerItem != null && renderSheetMetalMarkerItem.IsVisible)
						{
							ISheetMetalMarker sheetMetalMarker = renderSheetMetalMarkerItem.SheetMetalMarker;
							if (sheetMetalMarker != null && !sheetMetalMarker.IsDeleted)
							{
								ISheetMetalMarker equivalentOccurrence = Occurrence.GetEquivalentOccurrence<ISheetMetalMarker, IComponent>(renderPartItem.path, sheetMetalMarker);
								if (masterTransform == null)
								{
									// Taken from the first marker handled in this part and reused
									// for the rest; its inverse is passed to the geometry test.
									masterTransform = TransformOcc.GetTransformFromMaster(equivalentOccurrence);
								}
								if (masterRay == null)
								{
									masterRay = renderPartItem.ComputeMasterRay(viewRay, ref transformCache, ref inverseTransformCache, ref viewTransformCache, ref abstractView, ref projectionCache);
								}
								Point3D pt;
								double t;
								// The test runs on the occurrence with the inverse master
								// transform; pt and t are then multiplied by the part item's
								// Transform.
								if (SheetMetalMarkerDrawMethods.TrySelectSheetMetalMarkerGeometry(equivalentOccurrence, masterRay, renderSheetMetalMarkerItem.IsVisible, masterTransform.Inverse, out pt, out t))
								{
									selectionHitList.Add(new SelectionHit(equivalentOccurrence, renderPartItem.Transform * pt, renderPartItem.Transform * t));
								}
							}
						}
					}
				}
			}
			return selectionHitList;
		}
		internal static RenderSheetMetalMarkerItem[] GetSheetMetalMarkerItems(IPart part, IComponent[] path, IHasVisualOverride overrides)
		{
			ICollection<ISheetMetalMarker> children = part.GetChildren<ISheetMetalMarker>();
			RenderSheetMetalMarkerItem[] result;
			if (children == null || children.Count <= 0)
			{
				result = null;
			}
			else
			{
				int index = 0;
				RenderSheetMetalMarkerItem[] items = new RenderSheetMetalMarkerItem[children.Count];
				foreach (ISheetMetalMarker current in children)
				{
					RenderSheetMetalMarkerItem renderSheetMetalMarkerItem = new RenderSheetMetalMarkerItem();
					renderSheetMetalMarkerItem.sheetMetalMarker = current;
					INominalFace face = current.Face;
					INominalFace equivalentOccurrence = Occurrence.GetEquivalentOccurrence<INominalFace, IComponent>(path, face);
					if (equivalentOccurrence != null && !equivalentOccurrence.IsDeleted)
					{
						// Visibility follows the face's parent, so hiding that parent in this
						// occurrence hides the marker.
						renderSheetMetalMarkerItem.visible = AppearanceHelper.IsVisible(equivalentOccurrence.Parent, overrides);
					}
					// The marker's own visibility replaces the face-based value only for parts
					// with unfold info and markers on a layer, and only when the face-based value
					// was already true.
					if (renderSheetMetalMarkerItem.visible && SheetMetalUnfoldInfo.GetUnfoldInfo(part) != null && current.Layer != null)
					{
						renderSheetMetalMarkerItem.visible = AppearanceHelper.IsVisible(current, overrides);
					}
					items[index++] = renderSheetMetalMarkerItem;
				}
				result = items;
			}
			return result;
		}
	}
}
