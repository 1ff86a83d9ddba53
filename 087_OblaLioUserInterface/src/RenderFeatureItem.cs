/*
 * Wraps each feature of a part as a render item and hit-tests features against a cursor ray.
 * GetFeatureItems marks every feature visible without checking overrides. SelectFeatures tests
 * each alive feature in master space using the first draw-method extension found. It then converts
 * every hit to the occurrence given by the part item's path and transform.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
	public class RenderFeatureItem
	{
		public IFeature Feature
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
		/// Returns null when the part has no features; otherwise one item per feature, in child
		/// order.
		/// </summary>
		internal static RenderFeatureItem[] GetFeatureItems(IPart part, IComponent[] path, IHasVisualOverride overrides)
		{
			IList<IFeature> children = part.GetChildren<IFeature>();
			RenderFeatureItem[] result;
			if (children == null || children.Count <= 0)
			{
				result = null;
			}
			else
			{
				int index = 0;
				RenderFeatureItem[] items = new RenderFeatureItem[children.Count];
				foreach (IFeature current in children)
				{
					RenderFeatureItem renderFeatureItem = new RenderFeatureItem();
					renderFeatureItem.Feature = current;
					renderFeatureItem.IsVisible = true;
					items[index++] = renderFeatureItem;
				}
				result = items;
			}
			return result;
		}
		public static SelectionHitList SelectFeatures(RenderList renderList, ICursorRay cursorRay)
		{
			SelectionHitList selectionHitList = new SelectionHitList();
			Matrix transformCache = Matrix.Identity;
			Matrix viewTransformCache = Matrix.Identity;
			IAbstractView abstractView = null;
			Matrix projectionCache = Matrix.Identity;
			CursorRay viewRay = cursorRay as CursorRay;
			Matrix inverseTransformCache = Matrix.Identity;
			IDrawMethods drawMethods = null;
			foreach (RenderPartItem renderPartItem in renderList.featureItems)
			{
				CursorRay masterRay = null;
				Matrix masterTransform = null;
				RenderFeatureItem[] features = renderPartItem.Features;
				for (int i = 0; i < features.Length; i++)
				{
					RenderFeatureItem renderFeatureItem = features[i];
					if (renderFeatureItem != null && renderFeatureItem.IsVisible)
					{
						IFeature feature = renderFeatureItem.Feature;
						if (NominalHelper.IsAlive(feature))
						{
							IFeature masterFeature = feature;
							IFeature equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IFeature, IComponent>(renderPartItem.path, feature);
							if (equivalentOccurrence != null)
							{
								feature = equivalentOccurrence;
							}
							if (masterTransform == null)
							{
								masterTransform = TransformOcc.GetTransformFromMaster(equivalentOccurrence);
							}
							if (masterRay == null)
							{
								masterRay = renderPartItem.ComputeMasterRay(viewRay, ref transformCache, ref inverseTransformCache, ref viewTransformCache, ref abstractView, ref projectionCache);
							}
							// The extension is looked up from the occurrence feature but reused
							// for every later feature in this call; when none is found, break
							// leaves this part's features and the next part tries again.
							if (drawMethods == null)
							{
								drawMethods = DrawMethods.Manager.GetExtension(feature);
							}
							if (drawMethods == null)
							{
								break;
							}
							// The hit is computed on the master feature against the master ray,
							// then ConvertToOccurrenceHit maps it to this part item's path and
							// transform.
							SelectionHit selectionHit = drawMethods.GetSelectionHit(masterFeature, masterRay);
							if (selectionHit != null)
							{
								SelectionHit hit = selectionHit.ConvertToOccurrenceHit(renderPartItem.path, renderPartItem.Transform);
								selectionHitList.Add(hit);
							}
						}
					}
				}
			}
			return selectionHitList;
		}
	}
}
