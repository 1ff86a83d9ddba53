/*
 * Wraps planar design faces as a typed selection and filters them by plane geometry. The face-list
 * constructor builds the items and a face-to-plane map. Both filters walk that map and return a
 * new selection of the faces that pass, while Tail steps through the item list.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Private.Extensions;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class PlaneSelection : TypedFaceSelection<IPlaneFaceItem, IPlaneSelection>, IPlaneSelection
    {
        /// <summary>
        /// Only the face-list constructor fills this map, and only for faces whose geometry is a
        /// Plane. A selection built from items and an index keeps it empty.
        /// </summary>
        private readonly Dictionary<IDesignFace, Plane> _map = new Dictionary<IDesignFace, Plane>();

        internal PlaneSelection(IList<IPlaneFaceItem> items, int index) : base(items, index)
        {
        }

        public ICollection<Plane> Planes => _map.Values;

        /// <summary>
        /// A face whose geometry is not a Plane still gets an item, with a null plane.
        /// </summary>
        internal PlaneSelection(ICollection<IDesignFace> planes) : base(planes.Select(f => (IPlaneFaceItem)new PlaneFaceItem(f, ((IHasTrimmedSurface)f).Shape.Geometry as Plane)).ToList(), 0)
        {
            foreach (IDesignFace face in planes)
            {
                Plane plane = ((IHasTrimmedSurface) face).Shape.Geometry as Plane;
                if (plane != null)
                {
                    _map[face] = plane;
                }
            }
        }

        public IPlaneSelection FilterByNormalDirection(Direction direction, double tolerance,
            bool includeReverseDirection = false)
        {
            HashSet<IDesignFace> designFaces = new HashSet<IDesignFace>();
            foreach (KeyValuePair<IDesignFace, Plane> kvp in _map)
            {
                IDesignFace df = kvp.Key;
                Plane plane = kvp.Value;

                Direction dir = direction;
                // For reversed faces the query direction is flipped, so the test follows the
                // face's orientation. For example, a query of +Z matches a reversed face whose
                // frame Z is -Z at angle zero.
                if (((IHasTrimmedSurface)df).Shape.IsReversed)
                {
                    dir = -direction;
                }
                if (plane.Frame.DirZ.GetAngle(dir) <= tolerance)
                {
                    designFaces.Add(df);
                    continue;
                }

                if (!includeReverseDirection)
                {
                    continue;
                }
                // Anti-parallel planes also pass when includeReverseDirection is set.
                if (plane.Frame.DirZ.GetAngle(-dir) <= tolerance)
                {
                    designFaces.Add(df);
                }
            }
            return new PlaneSelection(designFaces);
        }

        public IPlaneSelection FilterIsCoincident(Plane otherPlane)
        {
            HashSet<IDesignFace> designFaces = new HashSet<IDesignFace>();
            foreach (KeyValuePair<IDesignFace, Plane> kvp in _map)
            {
                IDesignFace df = kvp.Key;
                if (kvp.Value.IsCoincident(otherPlane))
                {
                    designFaces.Add(df);
                }
            }
            return new PlaneSelection(designFaces);
        }

        public override IPlaneSelection Tail
        {
            get
            {
                // With three items, index 0 gives a tail that starts at 1, and index 2, the last
                // item, gives null.
                if (list.Count > index + 1)
                { 
                    return new PlaneSelection(list, index + 1);
                }
                return null;
            }
        }
    }
}
