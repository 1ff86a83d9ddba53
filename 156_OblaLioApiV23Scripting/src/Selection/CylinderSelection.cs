/*
 * Selects cylindrical faces. Faces whose surface is a cylinder go into a face-to-cylinder map,
 * which the radius-range, center-distance and axis-direction filters walk. The radius extremes and
 * Tail use the raw face collection instead. Each filter returns a new selection built from the
 * matching faces.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
  using System.Collections.Generic;
  using System.Linq;
  using OblaLio.Api.V23.Geometry;
  using OblaLio.Api.V23.Scripting.Extensions;
  using OblaLio.Scripting;
  using OblaLio.Commands;
  using OblaLio.Api.V23.Private.Extensions;

  public class CylinderSelection : TypedFaceSelection<ICylinderFaceItem, ICylinderSelection>, ICylinderSelection
  {
    /// <summary>
    /// Faces as passed in; the items-and-index constructor leaves it unset.
    /// </summary>
    private readonly ICollection<IDesignFace> _cylinders;
    /// <summary>
    /// Holds only faces whose geometry is a Cylinder and is filled once in the constructor.
    /// </summary>
    private Dictionary<IDesignFace, Cylinder> _map = new Dictionary<IDesignFace, Cylinder>();
    internal CylinderSelection(IList<ICylinderFaceItem> items, int index) : base(items, index)
    { }

    public ICollection<Cylinder> Cylinders
    {
      get { return _map.Values; }
    }

    /// <summary>
    /// A non-cylinder surface still yields an item, with a null cylinder.
    /// </summary>
    internal CylinderSelection(ICollection<IDesignFace> cylinders) : base(cylinders.Select(f => (ICylinderFaceItem)new CylinderFaceItem(f, ((ISurfaceShape)((IHasTrimmedSurface)f).Shape).Geometry as Cylinder)).ToList())
    {
      _cylinders = cylinders;
      foreach (IDesignFace face in cylinders)
      {
        Cylinder cyl = ((ISurfaceShape)face.Shape).Geometry as Cylinder;
        if (cyl != null)
        {
          _map[face] = cyl;
        }
      }
    }

    public ICylinderSelection FilterByRadius(double min, double? max)
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      foreach (KeyValuePair<IDesignFace, Cylinder> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cylinder cyl = pair.Value;
        // Bounds are inclusive, and a null max means no upper limit. For example, min 1 with max
        // null keeps radii 1 and 40.
        if (cyl.Radius >= min && (cyl.Radius <= max || !max.HasValue))
        {
          matched.Add(face);
        }
      }
      return new CylinderSelection(matched);
    }

    public ICylinderSelection FilterMaxRadius()
    {
      // Faces are upcast for the shared radius helper and cast back to design faces.
      return new CylinderSelection(RadiusMethods.MaxRadius(_cylinders.ToList<IDocObject>()).Cast<IDesignFace>().ToList());
    }

    public ICylinderSelection FilterMinRadius()
    {
      return new CylinderSelection(RadiusMethods.MinRadius(_cylinders.ToList<IDocObject>()).Cast<IDesignFace>().ToList());
    }

    public ICylinderSelection FilterByCenterDistance(Point center, double distance)
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      foreach (KeyValuePair<IDesignFace, Cylinder> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cylinder cyl = pair.Value;
        double dist = (cyl.Frame.Origin - center).Magnitude;
        // Keeps faces whose frame origin lies within distance of center, counting equality within
        // length tolerance.
        if (dist < distance || Accuracy.EqualLengths(dist, distance))
        {
          matched.Add(face);
        }
      }
      return new CylinderSelection(matched);
    }

    public ICylinderSelection FilterByAxisDirection(Direction direction, double tolerance, bool includeReverseDirection = true)
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      foreach (KeyValuePair<IDesignFace, Cylinder> pair in _map)
      {
        Cylinder cyl = pair.Value;
        Direction dir = direction;
        // Reversed faces are compared against the negated direction. With includeReverseDirection,
        // the opposite direction also passes within tolerance.
        if (pair.Key.Shape.IsReversed)
        {
         dir=-direction;
        }
        if (cyl.Axis.Direction.GetAngle(dir) <= tolerance ||
            (includeReverseDirection && cyl.Axis.Direction.GetAngle(-dir) <= tolerance))
        {
          matched.Add(pair.Key);
        }
      }
      return new CylinderSelection(matched);
    }

    public override ICylinderSelection Tail
    {
      get
      {
        if (list.Count > index + 1)
        {
          // Rebuilt from the faces after the current index, so the tail starts at index 0; the
          // result is null once no item follows.
          return new CylinderSelection(_cylinders.Skip(index + 1).ToList());
        }
        return null;
      }
    }
  }
}
