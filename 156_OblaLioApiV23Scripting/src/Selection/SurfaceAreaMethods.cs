/*
 * Measures the surface area of parts, components and design bodies, and uses it to filter or rank
 * document objects. CheckSurfaceArea and the two Find methods compute an object's area the same
 * way: a part or component sums the shape area of every body GetAllBodies returns, and a design
 * body uses its own shape. CheckSurfaceArea tests one object against a range. FindMaxSurf and
 * FindMinSurf store each area in a dictionary, track the extreme, and return every object whose
 * area matches it within Accuracy.EqualAreas. FilterSurf, MaxSurf and MinSurf only forward to
 * these.
 */
using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Extensions;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// Utility methods for IDocObjects with computable surface area.
    /// </summary>
    internal static class SurfaceAreaMethods
    {
        /// <summary>
        /// Forwards to CheckSurfaceArea; min is inclusive and a null max leaves the range open
        /// above.
        /// </summary>
        public static bool FilterSurf(this IDocObject obj, double min, double? max)
        {
            return obj.CheckSurfaceArea(min, max);
        }

        internal static bool CheckSurfaceArea(this IDocObject obj, double min, double? max)
        {
            // Stays 0 for objects of any other type and for parts or components whose GetAllBodies
            // returns null, so such objects pass only when min is 0 or below.
            var area = 0.0;
            switch (obj)
            {
                case IPart part:
                {
                    var bodies = part.GetAllBodies();
                    if (bodies != null)
                        foreach (var body in bodies)
                            area += body.Shape.SurfaceArea;

                    break;
                }
                case IComponent comp:
                {
                    var bodies = comp.GetAllBodies();
                    if (bodies != null)
                        foreach (var body in bodies)
                            area += body.Shape.SurfaceArea;

                    break;
                }
                case IDesignBody body:
                    area = body.Shape.SurfaceArea;
                    break;
            }

            // Both bounds are inclusive: with min 10 and max 20, areas 10 and 20 pass and 20.5
            // fails; with max null only area >= min is checked.
            return area >= min && (!max.HasValue || area <= max.Value);
        }

        public static ICollection<IDocObject> MaxSurf(this ICollection<IDocObject> objects)
        {
            return objects.FindMaxSurf();
        }

        /// <summary>
        /// Objects that are not parts, components or bodies, or whose body list is null, never
        /// enter the dictionary and so are left out of the result; a repeated object makes
        /// Dictionary.Add throw.
        /// </summary>
        internal static ICollection<IDocObject> FindMaxSurf(this ICollection<IDocObject> objects)
        {
            var areaDict = new Dictionary<IDocObject, double>();
            // Starting at 0 means an empty or all-skipped input leaves maxArea at 0 and the result
            // empty.
            var maxArea = 0.0;
            foreach (var obj in objects)
            {
                var area = 0.0;
                switch (obj)
                {
                    case IPart part:
                    {
                        var bodies = part.GetAllBodies();
                        if (bodies == null)
                            break;
                        foreach (var body in bodies)
                            area += body.Shape.SurfaceArea;
                        areaDict.Add(part, area);
                        break;
                    }
                    case IComponent comp:
                    {
                        var bodies = comp.GetAllBodies();
                        if (bodies == null)
                            break;
                        foreach (var body in bodies)
                            area += body.Shape.SurfaceArea;
                        areaDict.Add(comp, area);
                        break;
                    }
                    case IDesignBody body:
                        area = body.Shape.SurfaceArea;
                        areaDict.Add(body, area);
                        break;
                }

                if (area > maxArea)
                    maxArea = area;
            }

            var result = new List<IDocObject>();
            foreach (var kvp in areaDict)
                if (Accuracy.EqualAreas(kvp.Value, maxArea))
                    result.Add(kvp.Key);
            return result;
        }

        public static ICollection<IDocObject> MinSurf(this ICollection<IDocObject> objects)
        {
            return objects.FindMinSurf();
        }

        /// <summary>
        /// Uses the same area rules and skips as FindMaxSurf; an empty input returns an empty list.
        /// </summary>
        internal static ICollection<IDocObject> FindMinSurf(this ICollection<IDocObject> objects)
        {
            var areaDict = new Dictionary<IDocObject, double>();
            var minArea = 0.0;
            foreach (var obj in objects)
            {
                var area = 0.0;
                switch (obj)
                {
                    case IPart part:
                    {
                        var bodies = part.GetAllBodies();
                        if (bodies == null)
                            break;
                        foreach (var body in bodies)
                            area += body.Shape.SurfaceArea;
                        areaDict.Add(part, area);
                        break;
                    }
                    case IComponent comp:
                    {
                        var bodies = comp.GetAllBodies();
                        if (bodies == null)
                            break;
                        foreach (var body in bodies)
                            area += body.Shape.SurfaceArea;
                        areaDict.Add(comp, area);
                        break;
                    }
                    case IDesignBody body:
                        area = body.Shape.SurfaceArea;
                        areaDict.Add(body, area);
                        break;
                }

                // Seeds the minimum from the first object actually entered in the dictionary, so
                // the 0 start value never wins over real areas. Skipped objects never reach this
                // point, so they cannot lower the minimum.
                if (!areaDict.ContainsKey(obj))
                    continue;
                if (areaDict.Count == 1)
                    minArea = area;
                if (area < minArea)
                    minArea = area;
            }

            var result = new List<IDocObject>();
            foreach (var kvp in areaDict)
                if (Accuracy.EqualAreas(kvp.Value, minArea))
                    result.Add(kvp.Key);
            return result;
        }
    }
}
