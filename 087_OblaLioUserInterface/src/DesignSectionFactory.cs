/*
 * Caches one DesignSection per root part and section plane, held by weak reference so unused
 * sections can be collected. Two planes count as equal unless SectionHelper.PlanesDiffer reports a
 * difference. Entries for deleted parts are dropped whenever a document is removed.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
	public static class DesignSectionFactory
	{
		private class PlaneComparer : IEqualityComparer<IPlane>
		{
			public bool Equals(IPlane x, IPlane y)
			{
				return !SectionHelper.PlanesDiffer(x, y);
			}

			public int GetHashCode(IPlane obj)
			{
				throw Error.NotImplementedException(this);
			}
		}

		private static MixedKeyEquivalenceDictionary<IPart, IPlane, WeakReference<DesignSection>> SharedSections;

		static DesignSectionFactory()
		{
			SharedSections = new MixedKeyEquivalenceDictionary<IPart, IPlane, WeakReference<DesignSection>>(new PlaneComparer());
			DocManager.DocumentRemoved += delegate
			{
				CleanupCache();
			};
		}

		public static IDesignSection CreateShared(IPart rootPart, IHatchSettings hatchSettings, IPlane plane)
		{
			while (true)
			{
				DesignSection designSection;
				WeakReference<DesignSection> value;
				if (SharedSections.TryGetValue(rootPart, plane, out value))
				{
					designSection = value.Target;
				}
				else
				{
					designSection = null;
					value = null;
				}
				// A live cached section is returned as is, so hatchSettings only matter when a new
				// section is built. If the weak target was collected, the existing reference is
				// refilled instead of adding an entry.
				if (designSection == null)
				{
					designSection = new DesignSection(rootPart, hatchSettings, plane);
					if (value == null)
					{
						value = new WeakReference<DesignSection>(designSection);
						SharedSections[rootPart, plane] = value;
					}
					else
					{
						value.Target = designSection;
					}
				}
				return designSection;
			}
		}

		/// <summary>
		/// Makes an empty section that is never cached.
		/// </summary>
		public static IDesignSection CreateNull()
		{
			return new DesignSection();
		}

		public static void CleanupCache()
		{
			while (true)
			{
				// The keys are copied first so entries can be removed while looping.
				IPart[] parts = CollectionHelper.ToArray(SharedSections.MainKeys);
				foreach (IPart part in parts)
				{
					if (part.IsDeletedOrDocumentRemoved)
					{
						SharedSections.Remove(part);
					}
				}
				break;
			}
		}
	}
}
