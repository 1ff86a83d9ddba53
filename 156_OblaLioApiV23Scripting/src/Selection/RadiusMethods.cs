/*
 * Picks, from a set of document objects, those whose radius is largest or smallest. Each finder
 * reads one radius per recognised object into a dictionary while tracking the running extreme. It
 * then returns every object whose stored radius equals that extreme within length accuracy. Faces
 * count when their surface is a cone, torus, cylinder or sphere, and trimmed curves count when
 * they are circles or ellipses. MaxRadius and MinRadius only forward to the finders.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
    internal class RadiusMethods
    {
        public static ICollection<IDocObject> MaxRadius(ICollection<IDocObject> objects)
        {
            return FindMaxRadius(objects);
        }

        internal static ICollection<IDocObject> FindMaxRadius(ICollection<IDocObject> objects)
        {
            // The result is a set, so ties yield several objects, and an empty or unrecognised
            // input yields an empty set.
            var closest = new HashSet<IDocObject>();
            var items = new Dictionary<IDocObject, double>();
            var result = 0.0;
            // rds holds the radius of the latest recognised object and is not reset for each
            // object. An unrecognised object therefore tests the previous value again, which
            // cannot change the result.
            var rds = 0.0;

            // A duplicate object in the input makes Dictionary.Add throw an ArgumentException.
            foreach (IDocObject obj in objects)
            {
                var face = obj as IDesignFace;
                var design = obj as IHasTrimmedCurve;

                if (face != null)
                {
                    // The face must implement IHasTrimmedSurface, or the explicit cast throws.
                    var surface = ((IHasTrimmedSurface)face).Shape.Geometry;

                    switch (surface)
                    {
                        case Cone cone:
                            items.Add(obj, cone.Radius);
                            rds = cone.Radius;
                            break;
                        case Torus torus:
                            // A torus contributes the larger of its two radii here; for example,
                            // major 10 and minor 2 gives 10.
                            if (torus.MajorRadius > torus.MinorRadius)
                            {
                                items.Add(obj, torus.MajorRadius);
                                rds = torus.MajorRadius;
                            }
                            else
                            {
                                items.Add(obj, torus.MinorRadius);
                                rds = torus.MinorRadius;
                            }
                            break;
                        case Cylinder cylinder:
                            items.Add(obj, cylinder.Radius);
                            rds = cylinder.Radius;
                            break;
                        case Sphere sphere:
                            items.Add(obj, sphere.Radius);
                            rds = sphere.Radius;
                            break;
                    }
                }

                if (design != null)
                {
                    var curve = ((ICurveShape)design.Shape).Geometry;

                    switch (curve)
                    {
                        case Circle circle:
                            items.Add(obj, circle.Radius);
                            rds = circle.Radius;
                            break;
                        case Ellipse ellipse:
                            if (ellipse.MajorRadius > ellipse.MinorRadius)
                            {
                                items.Add(obj, ellipse.MajorRadius);
                                rds = ellipse.MajorRadius;
                            }
                            else
                            {
                                items.Add(obj, ellipse.MinorRadius);
                                rds = ellipse.MinorRadius;
                            }
                            break;
                    }
                }

                // The first recognised object seeds the result. For the maximum, any positive
                // radius would also beat the zero start.
                if (items.Count == 1)
                {
                    result = rds;
                }

                if (rds > result)
                {
                    result = rds;
                }
            }

            // Worked example: a cylinder of radius 5, a circle of radius 3 and a torus with radii
            // 10 and 2 give a maximum of 10, so only the torus is returned.
            foreach (KeyValuePair<IDocObject, double> item in items)
            {
                // Equality uses length accuracy rather than exact comparison, so radii that differ
                // only by tiny rounding both count as the extreme.
                if (OblaLio.Geometry.Accuracy.EqualLengths(item.Value, result))
                {
                    closest.Add(item.Key);
                }
            }
            return closest;
        }

        public static ICollection<IDocObject> MinRadius(ICollection<IDocObject> objects)
        {
            return FindMinRadius(objects);
        }

        internal static ICollection<IDocObject> FindMinRadius(ICollection<IDocObject> objects)
        {
            var closest = new HashSet<IDocObject>();
            var items = new Dictionary<IDocObject, double>();
            // Starting at double.MaxValue lets any radius lower the result, and the count check
            // below also seeds it from the first recognised object.
            var result = double.MaxValue;
            var rds = 0.0;

            foreach (IDocObject obj in objects)
            {
                var face = obj as IDesignFace;
                var design = obj as IHasTrimmedCurve;

                if (face != null)
                {
                    var surface = ((IHasTrimmedSurface)face).Shape.Geometry;

                    switch (surface)
                    {
                        case Cone cone:
                            items.Add(obj, cone.Radius);
                            rds = cone.Radius;
                            break;
                        case Torus torus:
                            // For the minimum a torus contributes its smaller radius, so the
                            // example torus with radii 10 and 2 counts as 2.
                            if (torus.MajorRadius > torus.MinorRadius)
                            {
                                items.Add(obj, torus.MinorRadius);
                                rds = torus.MinorRadius;
                            }
                            else
                            {
                                items.Add(obj, torus.MajorRadius);
                                rds = torus.MajorRadius;
                            }
                            break;
                        case Cylinder cylinder:
                            items.Add(obj, cylinder.Radius);
                            rds = cylinder.Radius;
                            break;
                        case Sphere sphere:
                            items.Add(obj, sphere.Radius);
                            rds = sphere.Radius;
                            break;
                    }
                }

                if (design != null)
                {
                    var curve = ((ICurveShape)design.Shape).Geometry;

                    switch (curve)
                    {
                        case Circle circle:
                            items.Add(obj, circle.Radius);
                            rds = circle.Radius;
                            break;
                        case Ellipse ellipse:
                            // An ellipse likewise contributes its smaller radius here and its
                            // larger one when finding the maximum. Equal radii give the same value
                            // either way.
                            if (ellipse.MajorRadius > ellipse.MinorRadius)
                            {
                                items.Add(obj, ellipse.MinorRadius);
                                rds = ellipse.MinorRadius;
                            }
                            else
                            {
                                items.Add(obj, ellipse.MajorRadius);
                                rds = ellipse.MajorRadius;
                            }
                            break;
                    }
                }

                if (items.Count == 1)
                {
                    result = rds;
                }

                if (rds < result)
                {
                    result = rds;
                }
            }

            // With the earlier example the minimum is 2, so the torus is returned again, this time
            // for its minor radius; a circle of radius 2 would join it.
            foreach (KeyValuePair<IDocObject, double> item in items)
            {
                if (OblaLio.Geometry.Accuracy.EqualLengths(item.Value, result))
                {
                    closest.Add(item.Key);
                }
            }
            return closest;
        }
    }
}
