/*
 * Extension methods that measure and filter by volume. A part or component counts as the sum of
 * Shape.Volume over the bodies from GetAllBodies, and a design body as its own Shape.Volume.
 * FilterVol tests one object against a range. MaxVol and MinVol return every object whose volume
 * matches the extreme under Accuracy.EqualAreas, so ties are all kept.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Extensions;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Selection
{
  internal static class VolumeMethods
  {
    public static bool FilterVol(this IDocObject obj, double min, double? max)
    {
      return CheckVolume(obj, min, max);
    }

    /// <summary>
    /// The range is inclusive at both ends, and a null max leaves it open above. Example: a body of
    /// volume 5 passes min 1 with max null but fails min 1 with max 3. Any other object type, or a
    /// part or component with null bodies, counts as 0 and passes only when min is 0 or less.
    /// </summary>
    internal static bool CheckVolume(IDocObject obj, double min, double?  max)
    {
      double volume = 0;

      if (obj is IPart part)
      {
        if (part.GetAllBodies() != null)
        {
          foreach (IDesignBody body in part.GetAllBodies())
            volume += body.Shape.Volume;
        }
      }
      else if (obj is IComponent component)
      {
        if (component.GetAllBodies() != null)
        {
          foreach (IDesignBody body in component.GetAllBodies())
            volume += body.Shape.Volume;
        }
      }
      else if (obj is IDesignBody body)
        volume = body.Shape.Volume;

      if (volume >= min && (volume <= max || !max.HasValue))
        return true;
      else
        return false;
    }

    public static ICollection<IDocObject> MaxVol(this ICollection<IDocObject> objects)
    {
      return FindMaxVol(objects);
    }

    internal static ICollection<IDocObject> FindMaxVol(ICollection<IDocObject> objects)
    {
      Dictionary<IDocObject, double> volumes = new Dictionary<IDocObject, double>();
      // Example: recorded volumes 2, 5 and 5 give max 5, and both objects of volume 5 are
      // returned. Other object types, and parts or components with null bodies, are never
      // recorded, so they never appear in the result; an empty input returns an empty list. An
      // object listed twice makes Dictionary.Add throw ArgumentException.
      double max = 0;

      foreach (IDocObject obj in objects)
      {
        double volume = 0;

        if (obj is IPart part)
        {
          if (part.GetAllBodies() != null)
          {
            foreach (IDesignBody body in part.GetAllBodies())
              volume += body.Shape.Volume;
            volumes.Add(part, volume);
          }
        }
        else if (obj is IComponent comp)
        {
          if (comp.GetAllBodies() != null)
          {
            foreach (IDesignBody body in comp.GetAllBodies())
              volume += body.Shape.Volume;
            volumes.Add(comp, volume);
          }
        }
        else if (obj is IDesignBody body)
        {
          volume = body.Shape.Volume;
          volumes.Add(body, volume);
        }

        if (volume > max)
          max = volume;
      }

      List<IDocObject> docObjects = new List<IDocObject>();
      foreach (KeyValuePair<IDocObject, double> volume in volumes)
      {
        if (Accuracy.EqualAreas(volume.Value, max))
          docObjects.Add(volume.Key);
      }
      return docObjects;
    }

    public static ICollection<IDocObject> MinVol(this ICollection<IDocObject> objects)
    {
      return FindMinVol(objects);
    }

    internal static ICollection<IDocObject> FindMinVol(ICollection<IDocObject> objects)
    {
      Dictionary<IDocObject, double> volumes = new Dictionary<IDocObject, double>();
      double min = 0;

      foreach (IDocObject obj in objects)
      {
        double volume = 0;

        if (obj is IPart part)
        {
          if (part.GetAllBodies() != null)
          {
            foreach (IDesignBody body in part.GetAllBodies())
              volume += body.Shape.Volume;
            volumes.Add(part, volume);
          }
        }
        else if (obj is IComponent comp)
        {
          if (comp.GetAllBodies() != null)
          {
            foreach (IDesignBody body in comp.GetAllBodies())
              volume += body.Shape.Volume;
            volumes.Add(comp, volume);
          }
        }
        else if (obj is IDesignBody body)
        {
          volume = body.Shape.Volume;
          volumes.Add(body, volume);
        }
        // The first recorded object seeds the minimum; objects that were not recorded are
        // skipped, so they never change min.
        if (!volumes.ContainsKey(obj))
          continue;
        // Example: recorded volumes 4, 2 and 2 in that order set min to 4 from the first record
        // and then lower it to 2, so both objects of volume 2 are returned. With no recorded
        // objects, min stays 0 and the result is empty.
        if (volumes.Count == 1)
          min = volume;

        if (volume < min)
          min = volume;
      }
      List<IDocObject> docObjects = new List<IDocObject>();
      foreach (KeyValuePair<IDocObject, double> volume in volumes)
      {
        if (Accuracy.EqualAreas(volume.Value, min))
          docObjects.Add(volume.Key);
      }
      return docObjects;
    }
  }
}
