/*
 * Turns a flat array of doubles, plus base entities and curves, into a typed weld-data object, and
 * merges one weld-data object's settings into another. MakeOne first normalizes the curves, then
 * picks a builder by the kind code in wData[0]. Each builder reads its kind-specific values from
 * the start of the array and passes the rest to getGeneralData at a kind-dependent offset. Update
 * dispatches on the runtime types of both objects and returns how many values it changed.
 */
namespace OblaLio.Modeler 
{
  using System.Collections.Generic;
  using OblaLio.Geometry;

  public class WeldDataFactory
  {
    /// <summary>
    /// wData must hold at least one value, since wData[0] is read unguarded. Any later value may be
    /// missing, and a missing value leaves its field at the default. The display name is set after
    /// the builder returns.
    /// </summary>
    public static AWeldData MakeOne(IList<ITopology> baseEntity, IList<ITrimmedCurve> curves, IList<double> wData, string name)
    {
      AWeldData data = null;
      List<ITrimmedCurve> processedCurves = new List<ITrimmedCurve>();
      // The builders receive this simplified list, not the input list.
      simplifyCurves(curves, ref processedCurves);
      // Kind codes are compared as exact doubles: 0 fillet, 1 groove, 2 plug, 3 slot, 4 spot. Any
      // other value, such as 1.5, throws.
      switch (wData[0])
      {
        case 0d:
          data = makeFilletData(baseEntity, processedCurves, wData); break;
        case 1d:
          data = makeGrooveData(baseEntity, processedCurves, wData); break;
        case 2d:
          data = makePlugData(baseEntity, processedCurves, wData); break;
        case 3d:
          data = makeSlotData(baseEntity, processedCurves, wData); break;
        case 4d:
          data = makeSpotData(baseEntity, processedCurves, wData); break;
        default:
          throw new System.Exception("Unknown weld type");
      }
      if (data != null) data.displayName = name;
      return data;
    }

    /// <summary>
    /// Appends one curve per input to processedCurves. A curve with no geometry becomes a straight
    /// segment between its end points, or is dropped when those points are within
    /// Accuracy.LengthAccuracy of each other.
    /// </summary>
    static void simplifyCurves(IList<ITrimmedCurve> curves, ref List<ITrimmedCurve> processedCurves)
    {
      foreach(ITrimmedCurve c in curves)
      {
        ITrimmedCurve curve = c;
        if (curve.Curve == null)
        {
          if (Point3D.GetDistanceOfTwoPoints(c.StartPoint, c.EndPoint) > Accuracy.LengthAccuracy)
          {
            // The line starts at the start point with a unit direction, so the interval 0..m ends
            // exactly at the end point. For example, from (0,0,0) to (3,4,0), m is 5 and the
            // direction is (0.6,0.8,0).
            Vector v = curve.EndPoint - curve.StartPoint;
            double m = v.Magnitude;
            v /= m;
            Direction dir = new Direction(v);
            Line line = new Line(curve.StartPoint, dir);
            processedCurves.Add(TrimmedCurve.Create(line, new Interval(0, m)));
          }
        }
        else
        {
          // try to convert splines to arcs and lines
          if (curve.Curve.IsGeometry<ISpline>())
            if (CurveSimplifyHelper.TrySimplifyGeometry(curve, out var c2, out var t) )
              if (t == CurveType.Arc || t == CurveType.Circle || t == CurveType.Line)
                curve = c2;

          // A spline whose simplification yields anything other than an arc, circle or line is
          // kept as it was.
          processedCurves.Add(curve);
        }
      }
    }

    /// <summary>
    /// Fillet layout: wData[1] is the all-around flag, wData[2] the trajectory length and wData[3]
    /// the side count, with the shared block from index 4.
    /// </summary>
    static FilletWeldData makeFilletData(IList<ITopology> baseEntity, IList<ITrimmedCurve> curves, IList<double> wData)
    {
      var data = new FilletWeldData(baseEntity, curves);
      // A flag counts as true only for exactly 1.0, so a value such as 2.0 gives false. The side
      // count is truncated, so 2.9 becomes 2.
      if (wData.Count > 1) data.allAround = wData[1] == 1.0;
      if (wData.Count > 2) data.trajectoryLength = wData[2];
      if (wData.Count > 3) data.sides = (int)wData[3];

      getGeneralData(data, 4, wData);

      return data;
    }

    /// <summary>
    /// Groove layout: wData[1] is the groove code, and wData[2] to wData[6] hold butt width, face
    /// offset, trajectory length, penetration and side count, with the shared block from index 7.
    /// </summary>
    static GrooveWeldData makeGrooveData(IList<ITopology> baseEntity, IList<ITrimmedCurve> curves, IList<double> wData)
    {
      var data = new GrooveWeldData(baseEntity, curves);
      // Each code maps to the enum value one higher, so 7 gives Y (8). A code outside -1..8
      // throws, while a missing code leaves the type at its default, None.
      if (wData.Count > 1)
        switch (wData[1])
        {
          case -1d: data.type = GrooveWeldData.GrooveWeldType.None; break;
          case 0d: data.type = GrooveWeldData.GrooveWeldType.Square; break;
          case 1d: data.type = GrooveWeldData.GrooveWeldType.V; break;
          case 2d: data.type = GrooveWeldData.GrooveWeldType.Bevel; break;
          case 3d: data.type = GrooveWeldData.GrooveWeldType.U; break;
          case 4d: data.type = GrooveWeldData.GrooveWeldType.J; break;
          case 5d: data.type = GrooveWeldData.GrooveWeldType.FlaredV; break;
          case 6d: data.type = GrooveWeldData.GrooveWeldType.FlaredBevel; break;
          case 7d: data.type = GrooveWeldData.GrooveWeldType.Y; break;
          case 8d: data.type = GrooveWeldData.GrooveWeldType.HQ; break;
          default: throw new System.Exception("Unkown groove type");
        }
      if (wData.Count > 2) data.buttWidth = wData[2];
      if (wData.Count > 3) data.faceOffset = wData[3];
      if (wData.Count > 4) data.trajectoryLength = wData[4];
      if (wData.Count > 5) data.penetration = wData[5];
      if (wData.Count > 6) data.sides = (int)wData[6];

      getGeneralData(data, 7, wData);

      return data;
    }

    /// <summary>
    /// Plug layout: the depth is in wData[1], with the shared block from index 2.
    /// </summary>
    static PlugWeldData makePlugData(IList<ITopology> baseEntity, IList<ITrimmedCurve> curves, IList<double> wData)
    {
      var data = new PlugWeldData(baseEntity, curves);
      if (wData.Count > 1) data.depth = wData[1];

      getGeneralData(data, 2, wData);

      return data;
    }

    /// <summary>
    /// The slot layout matches the plug one: the depth is in wData[1], with the shared block from
    /// index 2.
    /// </summary>
    static SlotWeldData makeSlotData(IList<ITopology> baseEntity, IList<ITrimmedCurve> curves, IList<double> wData)
    {
      var data = new SlotWeldData(baseEntity, curves);
      if (wData.Count > 1) data.depth = wData[1];

      getGeneralData(data, 2, wData);

      return data;
    }

    /// <summary>
    /// Spot layout: the point count (truncated), diameter and penetration are in wData[1] to
    /// wData[3], with the shared block from index 4.
    /// </summary>
    static SpotCADWeldData makeSpotData(IList<ITopology> baseEntity, IList<ITrimmedCurve> curves, IList<double> wData)
    {
      var data = new SpotCADWeldData(baseEntity, curves);
      if (wData.Count > 1) data.nPoints = (int)wData[1];
      if (wData.Count > 2) data.diameter = wData[2];
      if (wData.Count > 3) data.penetration = wData[3];

      getGeneralData(data, 4, wData);

      return data;
    }

    /// <summary>
    /// Reads the fields common to every AWeldData kind, starting at offset: sequence id, two sizes,
    /// length, volume, mass, time, rod length and the intermittent flag sit at offset+0 to
    /// offset+8. For a groove weld (offset 7), the flag is at wData[15].
    /// </summary>
    static void getGeneralData(AWeldData data, int offset, IList<double> wData)
    {
      if (wData.Count > offset + 0)
        data.sequenceId = (int)wData[offset + 0];

      if (wData.Count > offset + 1)
        data.size1 = wData[offset + 1];

      if (wData.Count > offset + 2)
        data.size2 = wData[offset + 2];

      if (wData.Count > offset + 3)
        data.length = wData[offset + 3];

      if (wData.Count > offset + 4)
        data.volume = wData[offset + 4];

      if (wData.Count > offset + 5)
        data.mass = wData[offset + 5];

      if (wData.Count > offset + 6)
        data.time = wData[offset + 6];

      if (wData.Count > offset + 7)
        data.rodLength = wData[offset + 7];

      if (wData.Count > offset + 8)
        data.isIntermittent = wData[offset + 8] == 1.0;

      // The intermittent block at offset+9 to offset+13 is read only when isIntermittent is true.
      // Otherwise interData is left as the base class holds it, and those values are ignored.
      if (data.isIntermittent)
      {
        data.interData = new WeldIntermittentData();
        if (wData.Count > offset + 9)
          data.interData.IsAngular = wData[offset + 9] == 1.0;
        if (wData.Count > offset + 10)
          data.interData.IsAtCenter = wData[offset + 10] == 1.0;
        if (wData.Count > offset + 11)
          data.interData.Length = wData[offset + 11];
        if (wData.Count > offset + 12)
          data.interData.NumberOfWelds = (int)wData[offset + 12];
        if (wData.Count > offset + 13)
          data.interData.Pitch = wData[offset + 13];
      }
    }

    /// <summary>
    /// Returns how many values were changed in currentData. updateBase contributes 0, so the count
    /// comes from the type-specific step.
    /// </summary>
    public static int Update(IWeldData currentData, IWeldData newData)
    {
      int result = 0;
      result += updateBase(currentData, newData);
      
        // Both objects must be SpotWeldData or both must be AWeldData; a mixed pair throws
        // NotImplementedException.
        if (currentData is SpotWeldData && newData is SpotWeldData)
          updateSpotWelds(currentData as SpotWeldData, newData as SpotWeldData);
        else if (currentData is AWeldData && newData is AWeldData)
          result += updateAWelds(currentData as AWeldData, newData as AWeldData);
        else
          throw new System.NotImplementedException();
        return result;
    }

    /// <summary>
    /// The fillet-specific update always runs; for the other kinds the type-specific update runs
    /// only when the intermittent data differ, so it is compared after IsIntermittent has been copied.
    /// </summary>
    static int updateAWelds(AWeldData currentData, AWeldData newData)
    {
      int result = 0;
      if (currentData.IsIntermittent != newData.IsIntermittent)
      {
        currentData.IsIntermittent = newData.IsIntermittent;
        result++;
      }
      // For two fillet welds, the count is the IsIntermittent change plus at most one side-count
      // change, so it ranges from 0 to 2.
      if (currentData is FilletWeldData && newData is FilletWeldData)
        result += updateFilletWelds(currentData as FilletWeldData, newData as FilletWeldData);
      else if (!currentData.InterData.Equals(newData.InterData))
      {
        if (currentData is FilletWeldData && newData is FilletWeldData)
          result += updateFilletWelds(currentData as FilletWeldData, newData as FilletWeldData);
        else if (currentData is GrooveWeldData && newData is GrooveWeldData)
          updateGrooveWelds(currentData as GrooveWeldData, newData as GrooveWeldData);
        else if (currentData is PlugWeldData && newData is PlugWeldData)
          updatePlugWelds(currentData as PlugWeldData, newData as PlugWeldData);
        else if (currentData is SlotWeldData && newData is SlotWeldData)
          updateSlotWelds(currentData as SlotWeldData, newData as SlotWeldData);
        else if (currentData is SpotCADWeldData && newData is SpotCADWeldData)
          updateSpotCADWelds(currentData as SpotCADWeldData, newData as SpotCADWeldData);
        else
          throw new System.NotImplementedException();
      }
      return result;
    }

    static void updateSpotCADWelds(SpotCADWeldData currentData, SpotCADWeldData newData)
    {
      throw new System.NotImplementedException();
    }

    static void updateSlotWelds(SlotWeldData currentData, SlotWeldData newData)
    {
      throw new System.NotImplementedException();
    }

    static void updatePlugWelds(PlugWeldData currentData, PlugWeldData newData)
    {
      throw new System.NotImplementedException();
    }

    static void updateGrooveWelds(GrooveWeldData currentData, GrooveWeldData newData)
    {
      throw new System.NotImplementedException();
    }

    /// <summary>
    /// Copies the side count through SetNumberOfSides only when it differs, returning 1 in that
    /// case and 0 otherwise.
    /// </summary>
    static int updateFilletWelds(FilletWeldData currentData, FilletWeldData newData)
    {
      int result = 0;
      if (currentData.NumberOfSides != newData.NumberOfSides)
      {
        currentData.SetNumberOfSides(newData.NumberOfSides);
        result++;
      }
      return result;
    }

    static void updateSpotWelds(SpotWeldData currentData, SpotWeldData newData)
    {
      throw new System.NotImplementedException();
    }

    static int updateBase(IWeldData currentData, IWeldData newData)
    {
      int result = 0;
      return result;
    }
  }
}
