/*
 * Builds, from a datum reference frame's primary, secondary and tertiary datum features, a record
 * of which of six degrees of freedom each datum constrains, plus the origin coordinates and axis
 * directions that result. The constructor runs GetPositionAndOrientation, which collects one
 * simulated plane, line or point per datum slot and a bounding box of the parts' bodies. It then
 * dispatches on the kind of the primary datum to one of the Table_4_* routines and applies the
 * orientation-only modifiers. When everything is constrained, the axis directions are turned
 * toward where the bounding box extends and the requested X/Z swaps are applied. The
 * ConstrainedBy* helpers keep the per-datum flag arrays and clear the values a flag produced when
 * it is released.
 */
namespace OblaLio
{
  using OblaLio.Geometry;
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// This class takes a datum reference frame and makes a list of the position and orientation
  /// constraints that are present in that datum reference frame.  It also determine
  /// if the position is fully constrained or not.
  /// </summary>
  internal partial class PositionAndOrientationInfo
  {
    /// <summary>
    /// Indexed by casting a DegreeOfFreedom to int; the six slots match the six values X, Y, Z, U,
    /// V and W that the code uses.
    /// </summary>
    internal readonly bool[] constrainedByPrimary = new bool[6];
    internal readonly bool[] constrainedBySecondary = new bool[6];
    internal readonly bool[] constrainedByTertiary = new bool[6];
    /// <summary>
    /// SetPosition writes this together with the origin coordinates; the orientation pass reads
    /// position.Value once the frame is fully constrained.
    /// </summary>
    internal Point3D? position;
    /// <summary>
    /// A null coordinate means no datum fixes it; IsOriginFullyConstrained needs all three to be
    /// non-null.
    /// </summary>
    internal double? originX;
    internal double? originY;
    internal double? originZ;
    /// <summary>
    /// These stay null unless the fully constrained branch runs, which sets them false and copies
    /// the requested values only when all three directions are non-zero.
    /// </summary>
    internal bool? swapX;
    internal bool? swapZ;

    internal PositionAndOrientationInfo(IDatumReferenceFrame drf, bool swapXIn, bool swapZIn, bool ignoreCustomization)
    {
      GetPositionAndOrientation(drf, swapXIn, swapZIn, ignoreCustomization);
    }

    /// <summary>
    /// Shortcut that marks each listed degree of freedom as constrained by the primary datum.
    /// </summary>
    private void ConstrainedByPrimary(params DegreeOfFreedom[] degreesOfFreedom)
    {
      ConstrainedByPrimary(true, degreesOfFreedom);
    }

    /// <summary>
    /// Releasing a flag that was set also discards the value it produced: X, Y or Z clears that
    /// origin coordinate, U or V resets dirZ, and W resets both dirX and dirY. Setting a flag, or
    /// releasing one already false, changes only the flag. For example, ConstrainedByPrimary(false,
    /// DegreeOfFreedom.W) after W was set leaves dirX and dirY at Direction.Zero.
    /// </summary>
    private void ConstrainedByPrimary(bool constrained, params DegreeOfFreedom[] degreesOfFreedom)
    {
      for (int i = 0; i < degreesOfFreedom.Length; i++)
      {
        if ((!constrained) && constrainedByPrimary[(int)degreesOfFreedom[i]])
        {
          if (degreesOfFreedom[i] == DegreeOfFreedom.X)
          {
            originX = null;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.Y)
          {
            originY = null;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.Z)
          {
            originZ = null;
          }
          else if ((degreesOfFreedom[i] == DegreeOfFreedom.U) || (degreesOfFreedom[i] == DegreeOfFreedom.V))
          {
            dirZ = Direction.Zero;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.W)
          {
            dirX = Direction.Zero;
            dirY = Direction.Zero;
          }
        }
        constrainedByPrimary[(int)degreesOfFreedom[i]] = constrained;
      }
    }

    private void ConstrainedBySecondary(params DegreeOfFreedom[] degreesOfFreedom)
    {
      ConstrainedBySecondary(true, degreesOfFreedom);
    }

    /// <summary>
    /// Same rules as the primary version; the coordinate or direction is cleared even if another
    /// datum's array still has that degree of freedom set.
    /// </summary>
    private void ConstrainedBySecondary(bool constrained, params DegreeOfFreedom[] degreesOfFreedom)
    {
      for (int i = 0; i < degreesOfFreedom.Length; i++)
      {
        if ((!constrained) && constrainedBySecondary[(int)degreesOfFreedom[i]])
        {
          if (degreesOfFreedom[i] == DegreeOfFreedom.X)
          {
            originX = null;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.Y)
          {
            originY = null;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.Z)
          {
            originZ = null;
          }
          else if ((degreesOfFreedom[i] == DegreeOfFreedom.U) || (degreesOfFreedom[i] == DegreeOfFreedom.V))
          {
            dirZ = Direction.Zero;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.W)
          {
            dirX = Direction.Zero;
            dirY = Direction.Zero;
          }
        }
        constrainedBySecondary[(int)degreesOfFreedom[i]] = constrained;
      }
    }

    private void ConstrainedByTertiary(params DegreeOfFreedom[] degreesOfFreedom)
    {
      ConstrainedByTertiary(true, degreesOfFreedom);
    }

    /// <summary>
    /// Same rules as the primary version, applied to the tertiary flags.
    /// </summary>
    private void ConstrainedByTertiary(bool constrained, params DegreeOfFreedom[] degreesOfFreedom)
    {
      for (int i = 0; i < degreesOfFreedom.Length; i++)
      {
        if ((!constrained) && constrainedByTertiary[(int)degreesOfFreedom[i]])
        {
          if (degreesOfFreedom[i] == DegreeOfFreedom.X)
          {
            originX = null;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.Y)
          {
            originY = null;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.Z)
          {
            originZ = null;
          }
          else if ((degreesOfFreedom[i] == DegreeOfFreedom.U) || (degreesOfFreedom[i] == DegreeOfFreedom.V))
          {
            dirZ = Direction.Zero;
          }
          else if (degreesOfFreedom[i] == DegreeOfFreedom.W)
          {
            dirX = Direction.Zero;
            dirY = Direction.Zero;
          }
        }
        constrainedByTertiary[(int)degreesOfFreedom[i]] = constrained;
      }
    }

    /// <summary>
    /// True only when all three origin coordinates have values.
    /// </summary>
    internal bool IsOriginFullyConstrained
    {
      get
      {
        return originX.HasValue && originY.HasValue && originZ.HasValue;
      }
    }

    /// <summary>
    /// A null direction reads as Direction.Zero, so callers can test IsZero without checking
    /// HasValue.
    /// </summary>
    private Direction DirX
    {
      get
      {
        if (!(dirX.HasValue))
        {
          return Direction.Zero;
        }
        return dirX.Value;
      }
    }

    private Direction DirY
    {
      get
      {
        if (!(dirY.HasValue))
        {
          return Direction.Zero;
        }
        return dirY.Value;
      }
    }

    private Direction DirZ
    {
      get
      {
        if (!(dirZ.HasValue))
        {
          return Direction.Zero;
        }
        return dirZ.Value;
      }
    }

    /// <summary>
    /// The zeroing of directions in the ConstrainedBy* helpers is what makes a released rotation
    /// turn this false.
    /// </summary>
    internal bool IsFullyConstrained
    {
      get
      {
        return IsOriginFullyConstrained &&
          (!DirX.IsZero) &&
          (!DirY.IsZero) &&
          (!DirZ.IsZero);
      }
    }

    private void GetPositionAndOrientation(IDatumReferenceFrame drf, bool swapXIn, bool swapZIn, bool ignoreCustomization)
    {
      // Index c of each array holds the geometry of the primary (0), secondary (1) or tertiary (2)
      // datum; entries stay null for empty or dead datums.
      var planes = new IPlane[] { null, null, null };
      var lines = new ILine[] { null, null, null };
      var points = new Point3D?[] { null, null, null };
      // Union of the bounding boxes of all bodies of the live features' parents, taken with the
      // identity matrix; used later to choose axis signs.
      var boundingBox = Box.Empty;

      // c starts at -1 and is incremented first, so the continue paths still advance the slot; the
      // ellipse case can advance it one extra step.
      int c = -1;
      foreach (IEnumerable<IDatumFeature> datum in new IEnumerable<IDatumFeature>[] { drf.Primary, drf.Secondary, drf.Tertiary })
      {
        c++;
        if (c >= planes.Length)
        {
          break;
        }
        if (datum.Count() == 0)
        {
          continue;
        }

        // Only the first feature supplies geometry; if it is dead the whole datum is skipped,
        // including its bounding box contribution.
        IDatumFeature f = datum.First();
        if (!(f.IsAlive()))
        {
          continue;
        }
        foreach (IDatumFeature datumFeature in datum)
        {
          if (!datumFeature.IsAlive())
          {
            continue;
          }
          foreach (INominalBody body in datumFeature.Parent.Bodies)
          {
            boundingBox = Box.Unite(boundingBox, body.GetBoundingBox(Matrix.Identity));
          }
        }
        // The return value is ignored; if g is null every cast below gives null and the slot stays
        // empty.
        f.TryGetSimulatedDatum(out IGeometry g);

        planes[c] = g as IPlane;
        ILine line = g as ILine;
        ICylinder cylinder = g as ICylinder;
        ICone cone = g as ICone;
        ISphere sphere = g as ISphere;
        // An ellipse contributes its simulated datums as planes over two slots. As primary it
        // fills slots 0 and 1 and bumps c so the next datum lands in slot 2. As secondary it fills
        // slots 1 and 2 and ends the loop. As tertiary only its first plane is used. The first two
        // cases index ps[1], so they need at least two simulated datums; a non-plane entry becomes
        // null.
        if ((g) is IEllipse)
        {
          List<IPlane> ps = new List<IPlane>();
          foreach (IGeometry x in f.SimulatedDatums)
          {
            ps.Add(x as IPlane);
          }
          if (c == 0)
          {
            planes[0] = ps[0];
            planes[1] = ps[1];
            c++;
          }
          else if (c == 1)
          {
            planes[1] = ps[0];
            planes[2] = ps[1];
            break;
          }
          else if (c == 2)
          {
            planes[2] = ps[0];
            break;
          }
          continue;
        }

        // A cylinder or cone contributes its axis as the line; otherwise the geometry itself is
        // used when it is a line.
        if (!(cylinder is null))
        {
          lines[c] = cylinder.Axis;
        }
        else if (!(cone is null))
        {
          lines[c] = cone.Axis;
        }
        else
        {
          lines[c] = line;
        }
        // A sphere gives its origin and a cone its apex, so a cone fills both the line and the
        // point of its slot, which is what the cone test below looks for.
        Point3D? origin = null;
        if (!(sphere is null))
        {
          origin = sphere.Origin;
        }
        else if (!(cone is null))
        {
          origin = cone.Apex;
        }
        points[c] = origin;
      }

      // When customization is honoured, the raw arrays go to RemoveNotRequiredSituationFeatures
      // before they are wrapped.
      if (!ignoreCustomization)
      {
        RemoveNotRequiredSituationFeatures(drf, planes, lines, points);
      }
      var p = new SimulatedDatums<IPlane>(planes);
      var l = new SimulatedDatums<ILine>(lines);
      var pt = new SimulatedDatums<Point3D?>(points);
      // With nothing collected, or nothing at index 0, it returns early, leaving every flag false
      // and every origin field null.
      if (p.Count == 0 &&
          l.Count == 0 &&
          pt.Count == 0)
      {
        return;
      }
      if (p[0] is null &&
        l[0] is null &&
        !pt[0].HasValue)
      {
        return;
      }

      // Per-datum flags for using a datum for orientation only; ignoreCustomization clears all
      // three.
      bool[] orientationOnly = new bool[]
      {
        drf.PrimaryForOrientationConstraintOnly,
        drf.SecondaryForOrientationConstraintOnly,
        drf.TertiaryForOrientationConstraintOnly
      };
      if (ignoreCustomization)
      {
        orientationOnly[0] = orientationOnly[1] = orientationOnly[2] = false;
      }

      // Dispatch order: a point that equals the line's origin or its own projection onto the line
      // means a cone primary; a point alone means a point primary; then a line, then a plane.
      if (pt[0].HasValue)
      {
        if (!(l[0] is null) &&
          ((pt[0].Value == l[0].Origin) ||
          (l[0].ProjectPoint(pt[0].Value).Point == pt[0].Value)))
        {
          Table_4_6_ConeAsPrimaryDatum(p, l, pt, orientationOnly);
        }
        else
        {
          Table_4_2_PointAsPrimaryDatum(p, l, pt, orientationOnly);
        }
      }
      else if (!(l[0] is null))
      {
        Table_4_3_LineAsPrimaryDatum(p, l, pt, orientationOnly);
      }
      else if (!(p[0] is null))
      {
        Table_4_4_PlaneAsPrimaryDatum(p, l, pt, orientationOnly);
      }

      // This runs even when none of the table routines matched.
      ApplyOrientationOnlyModifiers(p, l, pt, orientationOnly);

      // The direction adjustments need a fully constrained frame, a non-empty box and a dirZ
      // value.
      if (IsFullyConstrained && !boundingBox.IsEmpty && dirZ.HasValue)
      {
        if (!dirZ.Value.IsZero)
        {
          // Both segments start at position and run ten times the box diameter, along +dirZ and
          // -dirZ. If only the negative one hits, or both hit and the positive one's inside length
          // is shorter, Z is flipped, and Y with it when non-zero. Example: position on the box's
          // bottom face with +dirZ pointing out gives intersects1 false and intersects2 true, so Z
          // flips. Flipping two axes together keeps a right-handed frame right-handed.
          bool intersects1 = Box.IntersectSegment(boundingBox, Matrix.Identity, position.Value, position.Value + 10 * boundingBox.Diameter * dirZ.Value, out Point3D enter1, out Point3D exit1);
          bool intersects2 = Box.IntersectSegment(boundingBox, Matrix.Identity, position.Value, position.Value - 10 * boundingBox.Diameter * dirZ.Value, out Point3D enter2, out Point3D exit2);
          if ((!intersects1 && intersects2) ||
              (intersects1 && intersects2 && (enter1 - exit1).Magnitude < (enter2 - exit2).Magnitude))
          {
            dirZ = -dirZ.Value;
            if (!dirY.Value.IsZero)
            {
              dirY = -dirY.Value;
            }
          }

        }
        // Tries the four quarter turns about Z of the (X, Y) pair, scoring each candidate by how
        // much of the box lies along its X and Y segments; -1 marks a miss.
        if (!dirX.Value.IsZero)
        {
          if (!dirY.Value.IsZero)
          {
            var xs = new Direction[] { dirX.Value, dirY.Value, -dirX.Value, -dirY.Value };
            var ys = new Direction[] { dirY.Value, -dirX.Value, -dirY.Value, dirX.Value };
            double[] intersectionXDistance = new double[] { -1, -1, -1, -1 };
            double[] intersectionYDistance = new double[] { -1, -1, -1, -1 };
            for (int i = 0; i < 4; i++)
            {
              bool intersectsX = Box.IntersectSegment(boundingBox, Matrix.Identity, position.Value, position.Value + 10 * boundingBox.Diameter * xs[i], out Point3D enterX, out Point3D exitX);
              bool intersectsY = Box.IntersectSegment(boundingBox, Matrix.Identity, position.Value, position.Value + 10 * boundingBox.Diameter * ys[i], out Point3D enterY, out Point3D exitY);
              if (intersectsX)
              {
                intersectionXDistance[i] = (enterX - exitX).Magnitude;
              }
              if (intersectsY)
              {
                intersectionYDistance[i] = (enterY - exitY).Magnitude;
              }
            }
            int bestIndex = -1;
            double bestX = -1;
            double bestY = -1;
            // Candidates that hit on both axes win by a longer X length, with ties within
            // Accuracy.EqualDoubles broken by a longer Y length. One that hits only X counts only
            // while no Y length is recorded, and one that hits only Y counts only while no X
            // length is recorded. Example: X=[5,-1,5,-1] and Y=[2,-1,3,-1] give index 0 first,
            // then index 2 on the tie, so the result is (-X, -Y).
            for (int i = 0; i < 4; i++)
            {
              if ((intersectionXDistance[i] > -1) && (intersectionYDistance[i] > -1))
              {
                if (bestX < intersectionXDistance[i])
                {
                  bestX = intersectionXDistance[i];
                  bestY = intersectionYDistance[i];
                  bestIndex = i;
                }
                else if (Accuracy.EqualDoubles(bestX, intersectionXDistance[i]) && (bestY < intersectionYDistance[i]))
                {
                  bestY = intersectionYDistance[i];
                  bestIndex = i;
                }
              }
              else if ((intersectionXDistance[i] > -1) && (bestY < 0))
              {
                if (bestX < intersectionXDistance[i])
                {
                  bestX = intersectionXDistance[i];
                  bestIndex = i;
                }
              }
              else if ((intersectionYDistance[i] > -1) && (bestX < 0) && (bestY < intersectionYDistance[i]))
              {
                bestY = intersectionYDistance[i];
                bestIndex = i;
              }
            }
            // A quarter turn maps old X onto the new Y axis, so the X and Y flags are swapped to
            // follow their axes; half turns keep them.
            if (bestIndex > -1)
            {
              var oldDirX = dirX.Value;
              var oldDirY = dirY.Value;
              dirX = xs[bestIndex];
              dirY = ys[bestIndex];
              if (oldDirX.IsParallelTo(dirY.Value))
              {
                SwapConstrainedDegreesOfFreedom(DegreeOfFreedom.X, DegreeOfFreedom.Y);
              }
            }
          }
        }
        // Both swaps are recorded only when all three directions are non-zero; otherwise they stay
        // false.
        swapX = false;
        swapZ = false;
        if (!dirX.Value.IsZero)
        {
          if (!dirY.Value.IsZero)
          {
            if (!dirZ.Value.IsZero)
            {
              swapX = swapXIn;
              swapZ = swapZIn;
              // swapZ negates Z and exchanges X and Y along with their flags; swapX then negates X
              // and Y. Each is two reflections, so a right-handed frame stays right-handed.
              if (swapZ.Value)
              {
                dirZ = -dirZ;
                var swap = dirX;
                dirX = dirY;
                dirY = swap;
                SwapConstrainedDegreesOfFreedom(DegreeOfFreedom.X, DegreeOfFreedom.Y);
              }
              if (swapX.Value)
              {
                dirX = -dirX;
                dirY = -dirY;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Holds when no degree of freedom is set in more than one array and each origin coordinate has
    /// a value exactly when some array constrains that translation.
    /// </summary>
    private bool IsValid
    {
      get
      {
        //no degree of freedom can be constrained twice.
        for (int i = 0; i < constrainedByPrimary.Length; i++)
        {
          if (constrainedByPrimary[i])
          {
            if (constrainedBySecondary[i] || constrainedByTertiary[i])
            {
              return false;
            }
          }
          if (constrainedBySecondary[i])
          {
            if (constrainedByPrimary[i] || constrainedByTertiary[i])
            {
              return false;
            }
          }
          if (constrainedByTertiary[i])
          {
            if (constrainedByPrimary[i] || constrainedBySecondary[i])
            {
              return false;
            }
          }
        }

        //make sure that the position x,y, and z are consistent
        if (originX.HasValue)
        {
          if (!constrainedByPrimary[(int)DegreeOfFreedom.X] && !constrainedBySecondary[(int)DegreeOfFreedom.X] &&
            !constrainedByTertiary[(int)DegreeOfFreedom.X])
          {
            return false;
          }
        }
        else//mustbenull
        {
          if (constrainedByPrimary[(int)DegreeOfFreedom.X] || constrainedBySecondary[(int)DegreeOfFreedom.X] ||
            constrainedByTertiary[(int)DegreeOfFreedom.X])
          {
            return false;
          }
        }

        if (originY.HasValue)
        {
          if (!constrainedByPrimary[(int)DegreeOfFreedom.Y] && !constrainedBySecondary[(int)DegreeOfFreedom.Y] &&
            !constrainedByTertiary[(int)DegreeOfFreedom.Y])
          {
            return false;
          }
        }
        else//mustbenull
        {
          if (constrainedByPrimary[(int)DegreeOfFreedom.Y] || constrainedBySecondary[(int)DegreeOfFreedom.Y] ||
            constrainedByTertiary[(int)DegreeOfFreedom.Y])
          {
            return false;
          }
        }

        if (originZ.HasValue)
        {
          if (!constrainedByPrimary[(int)DegreeOfFreedom.Z] && !constrainedBySecondary[(int)DegreeOfFreedom.Z] &&
            !constrainedByTertiary[(int)DegreeOfFreedom.Z])
          {
            return false;
          }
        }
        else//mustbenull
        {
          if (constrainedByPrimary[(int)DegreeOfFreedom.Z] || constrainedBySecondary[(int)DegreeOfFreedom.Z] ||
            constrainedByTertiary[(int)DegreeOfFreedom.Z])
          {
            return false;
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Exchanges the flags of a and b in all three arrays, so constraints follow their axes when
    /// directions trade places.
    /// </summary>
    private void SwapConstrainedDegreesOfFreedom(DegreeOfFreedom a, DegreeOfFreedom b)
    {
      bool swap = constrainedByPrimary[(int)a];
      bool swap2 = constrainedByPrimary[(int)b];
      constrainedByPrimary[(int)a] = swap2;
      constrainedByPrimary[(int)b] = swap;
      swap = constrainedBySecondary[(int)a];
      swap2 = constrainedBySecondary[(int)b];
      constrainedBySecondary[(int)a] = swap2;
      constrainedBySecondary[(int)b] = swap;
      swap = constrainedByTertiary[(int)a];
      swap2 = constrainedByTertiary[(int)b];
      constrainedByTertiary[(int)a] = swap2;
      constrainedByTertiary[(int)b] = swap;
    }

    /// <summary>
    /// Per flag, each origin coordinate is copied from point or set to null. For example,
    /// SetPosition(p, z: false) gives originX=p.X, originY=p.Y and originZ=null, so
    /// IsOriginFullyConstrained is false.
    /// </summary>
    private void SetPosition(Point3D point, bool x = true, bool y = true, bool z = true)
    {
      position = point;
      if (x)
      {
        originX = point.X;
      }
      else
      {
        originX = null;
      }
      if (y)
      {
        originY = point.Y;
      }
      else
      {
        originY = null;
      }
      if (z)
      {
        originZ = point.Z;
      }
      else
      {
        originZ = null;
      }
    }
  }
}
