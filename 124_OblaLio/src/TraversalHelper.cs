/*
 * Walks a part and, depth first, every part reached through its components, calling the action on
 * each part after its children with the accumulated transform and component path.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
	public static class TraversalHelper
	{
		public delegate void TransformAction<T>(T obj, Matrix transFromMaster, IList<IComponent> path, IPart rootPart);

		public static void TraverseParts(IPart rootPart, Matrix transFromMaster, TransformAction<IPart> action)
		{
			if (rootPart != null)
			{
				LazyList<IComponent> path = default(LazyList<IComponent>);
				DoTraverseParts(rootPart, ref path, transFromMaster, rootPart, action);
			}
		}

		public static void DoTraverseParts(IPart part, ref LazyList<IComponent> path, Matrix transFromMaster, IPart rootPart, TransformAction<IPart> action)
		{
            var components = part.Components;
			if (components != null && components.Count > 0)
			{
				int index = path.Count;
				// One slot per level holds the current component; the finally removes it even if
				// an action throws.
				path.Add(null);
				try
				{
					foreach (IComponent item in components)
					{
						IPart source = item.Source;
						if (source != null)
						{
							path[index] = item;
							// Transforms compose down the tree; component transforms A and then B
							// give transFromMaster * A * B.
							DoTraverseParts(source, ref path, transFromMaster * item.Transform, rootPart, action);
						}
					}
				}
				finally
				{
					path.RemoveAt(index);
				}
			}
			action(part, transFromMaster, path.List, rootPart);
		}
	}
}
