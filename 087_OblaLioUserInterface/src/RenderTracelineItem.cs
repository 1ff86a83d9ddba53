/*
 * Builds render items for a part's tracelines and hit-tests tracelines and their handles against a
 * cursor ray. GetTracelineItems yields items only for parts with an active configuration whose
 * path has no Component in its first two positions, and it marks every traceline visible.
 * SelectTracelines computes each part's master-space ray once. It adds the hits returned by the
 * first traceline and handle draw-method extensions found, as they come.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
	public class RenderTracelineItem
	{
		public ITraceline Traceline
		{
			get;
			set;
		}
		public bool IsVisible
		{
			get;
			set;
		}
		internal static RenderTracelineItem[] GetTracelineItems(IPart part, IComponent[] path, IHasVisualOverride overrides)
		{
			RenderTracelineItem[] result;
			if (!part.HasActiveConfiguration)
			{
				result = null;
			}
			else
			{
				// Example: an empty path, or one whose first two entries are not Component, builds
				// items; a Component at index 0 or 1 falls through to the null result below.
				if (path.Length <= 0 || !(path[0] is Component))
				{
					if (path.Length <= 1 || !(path[1] is Component))
					{
						IList<ITraceline> children = part.GetChildren<ITraceline>();
						if (children == null || children.Count <= 0)
						{
							result = null;
						}
						else
						{
							List<RenderTracelineItem> list = new List<RenderTracelineItem>();
							foreach (ITraceline current in children)
							{
								RenderTracelineItem renderTracelineItem = new RenderTracelineItem();
								renderTracelineItem.Traceline = current;
								renderTracelineItem.IsVisible = true;
								list.Add(renderTracelineItem);
							}
							// Null is returned in place of an empty array, matching the
							// empty-children case.
							result = ((list.Count != 0) ? list.ToArray() : null);
						}
						return result;
					}
				}
				result = null;
			}
			return result;
		}
		public static SelectionHitList SelectTracelines(RenderList renderList, ICursorRay cursorRay)
		{
			SelectionHitList selectionHitList = new SelectionHitList();
			Matrix transformCache = Matrix.Identity;
			Matrix viewTransformCache = Matrix.Identity;
			IAbstractView abstractView = null;
			Matrix projectionCache = Matrix.Identity;
			CursorRay viewRay = cursorRay as CursorRay;
			Matrix inverseTransformCache = Matrix.Identity;
			IDrawMethods tracelineDrawMethods = null;
			IDrawMethods handleDrawMethods = null;
			foreach (RenderPartItem renderPartItem in renderList.tracelineItems)
			{
				CursorRay masterRay = null;
				RenderTracelineItem[] tracelines = renderPartItem.tracelines;
				for (int i = 0; i < tracelines.Length; i++)
				{
					RenderTracelineItem renderTracelineItem = tracelines[i];
					if (renderTracelineItem != null && renderTracelineItem.IsVisible)
					{
						ITraceline traceline = renderTracelineItem.Traceline;
						if (NominalHelper.IsAlive(traceline))
						{
							// No master transform is computed here; only the ray is prepared,
							// lazily, on the first visible, alive traceline of each part.
							if (masterRay == null)
							{
								masterRay = renderPartItem.ComputeMasterRay(viewRay, ref transformCache, ref inverseTransformCache, ref viewTransformCache, ref abstractView, ref projectionCache);
							}
							if (tracelineDrawMethods == null)
							{
								tracelineDrawMethods = DrawMethods.Manager.GetExtension(traceline);
							}
							if (tracelineDrawMethods == null)
							{
								break;
							}
							// The master traceline is tested, and its hit is added without
							// conversion to the occurrence.
							SelectionHit selectionHit = tracelineDrawMethods.GetSelectionHit(traceline, masterRay);
							if (selectionHit != null)
							{
								selectionHitList.Add(selectionHit);
							}
							IList<ITracelineHandle> children = traceline.GetChildren<ITracelineHandle>();
							for (int j = 0; j < children.Count; j++)
							{
								ITracelineHandle tracelineHandle = children[j];
								// As with tracelines, the first handle extension is cached for the
								// whole call, and a missing one ends the handle loop for this
								// traceline only.
								if (handleDrawMethods == null)
								{
									handleDrawMethods = DrawMethods.Manager.GetExtension(tracelineHandle);
								}
								if (handleDrawMethods == null)
								{
									break;
								}
								Occurrence.GetEquivalentOccurrence<ITracelineHandle, IComponent>(renderPartItem.path, tracelineHandle);
								selectionHit = handleDrawMethods.GetSelectionHit(tracelineHandle, masterRay);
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
