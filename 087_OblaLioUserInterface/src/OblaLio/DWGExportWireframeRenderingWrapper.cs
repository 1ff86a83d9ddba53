/*
 * Presents one wire rendering made of two others joined end to end. One is the base rendering it
 * is linked onto, which MasterNominalBodyWithTransformation sets through BaseRendering when it
 * builds its wrapper chain. The other is an override rendering fixed at construction. Enumeration
 * yields the base's extended wire renderings first, then the override's, and a missing side adds
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
namespace OblaLio
{
	public class DWGExportWireframeRenderingWrapper : ReadOnlyCollection<ExtendedWireRendering>, IWireRenderingWrapper, IWireRendering
	{
		private readonly MasterNominalBodyWithTransformation bodyAndTrans;

		private IWireRendering baseRendering;

		private IWireRendering overrideRendering;

		public IWireRendering BaseRendering
		{
			get
			{
				return baseRendering;
			}
			set
			{
				if (value != baseRendering)
				{
					baseRendering = value;
				}
			}
		}

		public ICollection<ExtendedWireRendering> ExtendedWireRenderings => this;

		/// <summary>
		/// Each read builds a new converter view over this collection rather than returning a
		/// stored list.
		/// </summary>
		public ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> WireRenderingAndVisibility => new RenderingAndVisibilityCollectionConverter(this);

		public ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> WireRendering => new RenderingCollectionConverter(this);

		public int WireRenderingCount
		{
			get
			{
				int count = 0;
				// Sums both sides' own counts; with a base count of 3 and an override count of 2,
				// the result is 5.
				if (baseRendering != null)
				{
					count += baseRendering.WireRenderingCount;
				}
				if (overrideRendering != null)
				{
					count += overrideRendering.WireRenderingCount;
				}
				return count;
			}
		}

		public override int Count => WireRenderingCount;

		public DWGExportWireframeRenderingWrapper(MasterNominalBodyWithTransformation bodyAndTrans, IWireRendering overrideRendering)
		{
			this.bodyAndTrans = bodyAndTrans;
			this.overrideRendering = overrideRendering;
		}

		public override IEnumerator<ExtendedWireRendering> GetEnumerator()
		{
			// The base stays null until the wrapper is linked into a chain, so an unlinked wrapper
			// yields only the override's entries.
			if (baseRendering != null)
			{
				foreach (ExtendedWireRendering extendedWireRendering in baseRendering.ExtendedWireRenderings)
				{
					yield return extendedWireRendering;
				}
			}
			if (overrideRendering != null)
			{
				foreach (ExtendedWireRendering extendedWireRendering2 in overrideRendering.ExtendedWireRenderings)
				{
					yield return extendedWireRendering2;
				}
			}
		}
	}
}
