/*
 * Wraps another wire rendering and hides the wires that lie wholly in the section plane, exposing
 * the rest as a read-only collection. CheckUpdate builds a bit array on the first count or
 * enumeration; it marks each entry of the base's WireRendering as skipped or kept and counts those
 * kept. The array is discarded whenever BaseRendering is set to a different object. Enumeration
 * walks the base's ExtendedWireRenderings and matches the array by position, so both base
 * collections must list the same wires in the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	internal class SkipSectionedEdgesBodyRenderingWrapper : OblaLio.Collections.ReadOnlyCollection<ExtendedWireRendering>, IWireRenderingWrapper, IWireRendering
	{
		/// <summary>
		/// Only the rotation part of the model transform is applied to the plane. A null plane or
		/// an identity transform keeps the plane as given.
		/// </summary>
		public SkipSectionedEdgesBodyRenderingWrapper(MasterNominalBodyWithTransformation bodyAndTrans, Matrix modelTransform, IPlane sectionPlaneInRootPartSpace)
		{
			this.bodyAndTrans = bodyAndTrans;
			this.modelTransform = modelTransform;
			this.modelRotation = modelTransform.RotationElement;
			this.sectionPlaneInRootPartSpace = sectionPlaneInRootPartSpace;
			if (sectionPlaneInRootPartSpace != null && !modelTransform.IsIdentity)
			{
				this.planeInKludgySemiScreenSpace = sectionPlaneInRootPartSpace.CreateTransformedCopy(this.modelRotation);
				return;
			}
			this.planeInKludgySemiScreenSpace = sectionPlaneInRootPartSpace;
		}

		/// <summary>
		/// A non-null skipList means the work is done. If the base or its WireRendering is null,
		/// skipList stays null and the count stays zero, so the check runs again on the next call.
		/// </summary>
		private void CheckUpdate()
		{
			if (this.skipList != null)
			{
				return;
			}
			this.unskippedCount = 0;
			if (this.baseRendering == null)
			{
				return;
			}
			ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> collection = this.baseRendering.WireRendering;
			if (collection == null)
			{
				return;
			}
			this.skipList = new BitArray(collection.Count, false);
			int index = 0;
			foreach (KeyValuePair<Point3D[], ITrimmedCurve> entry in collection)
			{
				bool skip = SkipSectionedEdgesBodyRenderingWrapper.ShouldSkipRendering(entry, this.planeInKludgySemiScreenSpace);
				this.skipList[index] = skip;
				if (!skip)
				{
					this.unskippedCount++;
				}
				index++;
			}
		}

		/// <summary>
		/// With a point array, the wire is skipped only when every point lies in the plane, so an
		/// empty array is skipped. Without points, the trimmed curve is tested instead. A null
		/// plane or any exception keeps the wire.
		/// </summary>
		private static bool ShouldSkipRendering(KeyValuePair<Point3D[], ITrimmedCurve> entry, IPlane plane)
		{
			bool result;
			try
			{
				if (plane == null)
				{
					result = false;
				}
				else
				{
					Point3D[] key = entry.Key;
					ITrimmedCurve value = entry.Value;
					if (key != null)
					{
						foreach (Point3D point in key)
						{
							if (!((ISpatial)plane).ContainsPoint(point))
							{
								return false;
							}
						}
						result = true;
					}
					else if (value != null && plane.ContainsCurve(value))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		public IWireRendering BaseRendering
		{
			get
			{
				return this.baseRendering;
			}
			set
			{
				// Setting the same reference keeps the cached array; a new base forces a rebuild
				// on next use.
				if (value == this.baseRendering)
				{
					return;
				}
				this.skipList = null;
				this.baseRendering = value;
			}
		}

		public ICollection<ExtendedWireRendering> ExtendedWireRenderings
		{
			get
			{
				return this;
			}
		}

		public ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> WireRenderingAndVisibility
		{
			// The converters wrap this wrapper, so they see only the kept wires.
			get
			{
				return new RenderingAndVisibilityCollectionConverter(this);
			}
		}

		public ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> WireRendering
		{
			get
			{
				return new RenderingCollectionConverter(this);
			}
		}

		public int WireRenderingCount
		{
			get
			{
				this.CheckUpdate();
				return this.unskippedCount;
			}
		}

		/// <summary>
		/// Reports the kept wires, not the base rendering's full count.
		/// </summary>
		public override int Count
		{
			get
			{
				return this.WireRenderingCount;
			}
		}

		public override IEnumerator<ExtendedWireRendering> GetEnumerator()
		{
			this.CheckUpdate();
			if (this.baseRendering == null)
			{
				yield break;
			}
			int i = 0;
			foreach (ExtendedWireRendering source in this.baseRendering.ExtendedWireRenderings)
			{
				bool skip;
				try
				{
					// If the base lists more extended renderings than the array holds, the
					// BitArray indexer throws and the wire is kept. For example, with five entries
					// and a three-bit array, entries 3 and 4 are always shown.
					skip = (this.skipList != null && this.skipList[i]);
				}
				catch (Exception)
				{
					skip = false;
				}
				if (!skip)
				{
					yield return source;
				}
				i++;
			}
			yield break;
		}

		private readonly MasterNominalBodyWithTransformation bodyAndTrans;

		private readonly Matrix modelTransform;

		private readonly Matrix modelRotation;

		private readonly IPlane sectionPlaneInRootPartSpace;

		private readonly IPlane planeInKludgySemiScreenSpace;

		private IWireRendering baseRendering;

		/// <summary>
		/// Null means not yet computed; one bit per base wire, set when that wire is hidden.
		/// </summary>
		private BitArray skipList;

		private int unskippedCount;
	}
}
