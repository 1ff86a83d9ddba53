/*
 * Selects conical faces. The constructor pairs each face whose surface is a cone with that cone in
 * a map. Every filter except the radius extremes walks the map, tests one cone property and builds
 * a new selection from the matching faces. Faces with a non-cone surface stay in the item list but
 * are left out of the map, so the map-based filters never return them.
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

  public class ConeSelection : TypedFaceSelection<IConeFaceItem, IConeSelection>, IConeSelection
  {
    /// <summary>
    /// Faces as passed in; the radius extremes and Tail read this collection, not the map. The
    /// items-and-index constructor leaves it unset.
    /// </summary>
    private readonly ICollection<IDesignFace> _cones;
    /// <summary>
    /// Holds only faces whose geometry is a Cone; Cones returns these values.
    /// </summary>
    private readonly Dictionary<IDesignFace, Cone> _map = new Dictionary<IDesignFace, Cone>();
    internal ConeSelection(IList<IConeFaceItem> items, int index) : base(items, index)
    { }

    public ICollection<Cone> Cones
    {
      get { return _map.Values; }
    }

    /// <summary>
    /// Each face is cast to a trimmed-surface shape to build its item. A non-cone surface gives an
    /// item with a null cone.
    /// </summary>
    internal ConeSelection(ICollection<IDesignFace> cones) : base(cones.Select(f => (IConeFaceItem)new ConeFaceItem(f, ((ISurfaceShape)((IHasTrimmedSurface)f).Shape).Geometry as Cone)).ToList())
    {
      _cones = cones;
      foreach (IDesignFace face in cones)
      {
        Cone cone = ((ISurfaceShape)face.Shape).Geometry as Cone;
        if (cone != null)
        {
          _map[face] = cone;
        }
      }
    }

    public IConeSelection FilterByRadius(double min, double? max)
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      foreach (KeyValuePair<IDesignFace, Cone> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cone cone = pair.Value;
        // Bounds are inclusive. The lifted <= is false for a null max, so !max.HasValue keeps the
        // range open above.
        if (cone.Radius >= min && (cone.Radius <= max || !max.HasValue))
        {
          matched.Add(face);
        }
      }
      return new ConeSelection(matched);
    }

    public IConeSelection FilterByHalfAngle(double min, double? max)
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      foreach (KeyValuePair<IDesignFace, Cone> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cone cone = pair.Value;
        if (cone.HalfAngle >= min && (cone.HalfAngle <= max || !max.HasValue))
        {
          matched.Add(face);
        }
      }
      return new ConeSelection(matched);
    }

    public IConeSelection FilterMaxHalfAngle()
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      Dictionary<IDesignFace, double> matchMap = new Dictionary<IDesignFace, double>();
      double maxAngle = 0;
      // The first pass finds the largest half angle. The second keeps every face within the length
      // tolerance of it, so ties all survive. An empty map gives an empty selection.
      foreach (KeyValuePair<IDesignFace, Cone> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cone cone = pair.Value;
        matchMap.Add(face, cone.HalfAngle);
        if (cone.HalfAngle > maxAngle)
        {
          maxAngle = cone.HalfAngle;
        }
      }
      foreach (KeyValuePair<IDesignFace, double> pair in matchMap)
      {
        if (Accuracy.EqualLengths(pair.Value, maxAngle))
        {
          matched.Add(pair.Key);
        }
      }
      return new ConeSelection(matched);
    }

    public IConeSelection FilterMinHalfAngle()
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      Dictionary<IDesignFace, double> matchMap = new Dictionary<IDesignFace, double>();
      // Starting at MaxValue means the first cone's half angle always replaces it.
      double minAngle = double.MaxValue;
      foreach (KeyValuePair<IDesignFace, Cone> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cone cone = pair.Value;
        matchMap.Add(face, cone.HalfAngle);
        if (cone.HalfAngle < minAngle)
        {
          minAngle = cone.HalfAngle;
        }
      }
      foreach (KeyValuePair<IDesignFace, double> pair in matchMap)
      {
        if (Accuracy.EqualLengths(pair.Value, minAngle))
        {
          matched.Add(pair.Key);
        }
      }
      return new ConeSelection(matched);
    }

    public IConeSelection FilterByAxis(Line axis)
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      foreach (KeyValuePair<IDesignFace, Cone> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cone cone = pair.Value;
        // Matches only cones whose axis line coincides with the given line, not just one parallel
        // to it.
        if (cone.Axis.IsCoincident(axis))
        {
          matched.Add(face);
        }
      }
      return new ConeSelection(matched);
    }

    public IConeSelection FilterMaxRadius()
    {
      return new ConeSelection(RadiusMethods.MaxRadius(_cones.ToList<IDocObject>()).Cast<IDesignFace>().ToList());
    }

    public IConeSelection FilterByCenterDistance(Point center, double distance)
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      foreach (KeyValuePair<IDesignFace, Cone> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cone cyl = pair.Value;
        double dist = (cyl.Frame.Origin - center).Magnitude;
        // Measures from the cone's frame origin to center. A face passes when it is strictly
        // closer or equal within length tolerance, so an origin 5 from center passes for distance
        // 5.
        if (dist < distance || Accuracy.EqualLengths(dist, distance))
        {
          matched.Add(face);
        }
      }
      return new ConeSelection(matched);
    }

    public IConeSelection FilterMinRadius()
    {
      return new ConeSelection(RadiusMethods.MinRadius(_cones.ToList<IDocObject>()).Cast<IDesignFace>().ToList());
    }

    public IConeSelection FilterByAxisDirection(Direction direction, double tolerance, bool includeReverseDirection = true)
    {
      HashSet<IDesignFace> matched = new HashSet<IDesignFace>();
      foreach (KeyValuePair<IDesignFace, Cone> pair in _map)
      {
        IDesignFace face = pair.Key;
        Cone cone = pair.Value;
        Direction dir = direction;
        // For a reversed face the requested direction is negated before comparing, which takes the
        // face orientation into account.
        if (face.Shape.IsReversed)
        {
          dir = -direction;
        }
        // Angles are compared with tolerance. With includeReverseDirection, an axis along -Z also
        // matches a requested +Z.
        if (cone.Axis.Direction.GetAngle(dir) <= tolerance || (includeReverseDirection && cone.Axis.Direction.GetAngle(-dir) <= tolerance))
        {
          matched.Add(face);
        }
      }
      return new ConeSelection(matched);
    }

    public override IConeSelection Tail
    {
      get
      {
        if (list.Count > index + 1)
        {
          // Rebuilt from the faces after the current index, so the tail starts again at index 0;
          // the result is null once no item follows.
          return new ConeSelection(_cones.Skip(index + 1).ToList());
        }
        return null;
      }
    }
  }
}
