/*
 * Holds spherical design faces as sphere face items and keeps a map from each face to its sphere
 * geometry, which the radius filter reads. Every filter and Tail goes through the face-collection
 * constructor to return a new selection. The list-and-index constructor leaves the face collection
 * unset and the map empty.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using Plane = OblaLio.Api.V23.Geometry.Plane;

namespace OblaLio.Api.V23.Scripting.Selection
{
	public class SphereSelection : TypedFaceSelection<ISphereFaceItem, ISphereSelection>, ISphereSelection
	{
		private readonly ICollection<IDesignFace> _spheres;
		private readonly Dictionary<IDesignFace, global::OblaLio.Api.V23.Geometry.Sphere> _map = new Dictionary<IDesignFace, global::OblaLio.Api.V23.Geometry.Sphere>();

		internal SphereSelection(IList<ISphereFaceItem> items, int index)
				: base(items, index)
		{
		}

		public ICollection<global::OblaLio.Api.V23.Geometry.Sphere> Spheres
		{
			get { return _map.Values; }
		}

		/// <summary>
		/// A face whose geometry is not a sphere still gets an item, with a null sphere, but is
		/// kept out of the map below.
		/// </summary>
		internal SphereSelection(ICollection<IDesignFace> spheres)
				: base(spheres.Select(f => (ISphereFaceItem)new SphereFaceItem(f, ((f.Shape as global::OblaLio.Api.V23.Geometry.ISurfaceShape).Geometry as global::OblaLio.Api.V23.Geometry.Sphere))).ToList(), 0)
		{
			_spheres = spheres;
			foreach (var sphere in spheres)
			{
				var geom = sphere.Shape.Geometry as global::OblaLio.Api.V23.Geometry.Sphere;
				if (geom != null)
				{
					_map[sphere] = geom;
				}
			}
		}

		public ISphereSelection FilterByRadius(double min, double? max)
		{
			HashSet<IDesignFace> spheres = new HashSet<IDesignFace>();
			foreach (var kvp in _map)
			{
				var sphere = kvp.Key;
				var geometry = kvp.Value;
				// A null max means no upper bound, and both bounds are inclusive: with min 2 and
				// max 5, radii 2 and 5 pass but 5.1 does not.
				if (geometry.Radius >= min && (geometry.Radius <= max || !max.HasValue))
				{
					spheres.Add(sphere);
				}
			}
			return new SphereSelection(spheres);
		}

		public ISphereSelection FilterMaxRadius()
		{
			return new SphereSelection(RadiusMethods.MaxRadius(_spheres.Cast<IDocObject>().ToList()).Cast<IDesignFace>().ToList());
		}

		public ISphereSelection FilterMinRadius()
		{
			return new SphereSelection(RadiusMethods.MinRadius(_spheres.Cast<IDocObject>().ToList()).Cast<IDesignFace>().ToList());
		}

		public override ISphereSelection Tail
		{
			get
			{
				// With 3 faces at index 0, this returns the last two as a new selection starting
				// at index 0; at the last item it returns null.
				if (this.list.Count > this.index + 1)
				{
					return new SphereSelection(_spheres.Skip(index + 1).ToList());
				}
				return null;
			}
		}
	}
}
