/*
 * Converts model-space double points to the float vertex types of the DirectX wrapper and back,
 * for single points, arrays, nested arrays and collections. Every conversion narrows each
 * coordinate with a cast to float, so precision beyond float is lost and values outside the float
 * range become infinity. The collection overloads detect input that is really an array and take
 * the indexed array path. Null inner arrays stay null in the output.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Drawing;
    using global::DxWrapper;
    using Matrix = global::OblaLio.Geometry.Matrix;
    using global::OblaLio.Geometry;
    using global::OblaLio;

    public sealed class ConvertPosition
    {
        /// <summary>
        /// Casts each coordinate to float; for example 0.1 becomes the nearest float, about
        /// 0.1000000015.
        /// </summary>
        public static Vector3 ToDirectX(Point3D point)
        {
            return new Vector3((float)point.X, (float)point.Y, (float)point.Z);
        }

        /// <summary>
        /// Widening back to double is exact, but it cannot restore digits lost by an earlier float
        /// cast.
        /// </summary>
        public static Point3D FromDirectX(Vector3 vec)
        {
            return new Point3D((double)vec.X, (double)vec.Y, (double)vec.Z);
        }

        public static Vector3[] ArrayToDirectX(IList<Point3D> pointList)
        {
            Vector3[] result = new Vector3[pointList.Count];
            for (int i = 0; i < result.Length; ++i)
            {
                result[i] = ConvertPosition.ToDirectX(pointList[i]);
            }
            return result;
        }

        public static Vector3[] ArrayToDirectX(Point3D[] points)
        {
            Vector3[] result = new Vector3[points.Length];
            for (int i = 0; i < result.Length; ++i)
            {
                result[i] = ConvertPosition.ToDirectX(points[i]);
            }
            return result;
        }

        /// <summary>
        /// The matrix is applied in double precision before narrowing, so the transform adds no
        /// float rounding of its own.
        /// </summary>
        public static Vector3[] ArrayToDirectX(Point3D[] points, Matrix trans)
        {
            Vector3[] result = new Vector3[points.Length];
            for (int i = 0; i < result.Length; ++i)
            {
                result[i] = ConvertPosition.ToDirectX(trans * points[i]);
            }
            return result;
        }

        /// <summary>
        /// The outer array has the input's length. A null inner array leaves a null slot at the
        /// same index instead of throwing.
        /// </summary>
        public static Vector3[][] ArrayArrayToDirectX(Point3D[][] arrayArray)
        {
            Vector3[][] result = new Vector3[arrayArray.Length][];
            for (int i = 0; i < arrayArray.Length; ++i)
            {
                Point3D[] points = arrayArray[i];
                if (points != null)
                {
                    result[i] = ConvertPosition.ArrayToDirectX(points);
                }
            }
            return result;
        }

        /// <summary>
        /// A collection that is not an array is enumerated with a running index, so the output
        /// keeps its enumeration order and length.
        /// </summary>
        public static Vector3[][] ArrayCollectionToDirectX(ICollection<Point3D[]> arrayCollection)
        {
            while (true)
            {
                if (arrayCollection is Point3D[][] arrayArray)
                {
                    return ArrayArrayToDirectX(arrayArray);
                }

                Vector3[][] result = new Vector3[arrayCollection.Count][];
                int i = 0;
                foreach (Point3D[] points in arrayCollection)
                {
                    if (points != null)
                    {
                        result[i] = ConvertPosition.ArrayToDirectX(points);
                    }
                    ++i;
                }
                return result;
            }
        }

        public static Vector3[][][] ArrayArrayArrayToDirectX(Point3D[][][] arrayArrayArray)
        {
            Vector3[][][] result = new Vector3[arrayArrayArray.Length][][];
            for (int i = 0; i < arrayArrayArray.Length; ++i)
            {
                Point3D[][] array = arrayArrayArray[i];
                if (array != null)
                {
                    result[i] = ConvertPosition.ArrayArrayToDirectX(array);
                }
            }
            return result;
        }

        /// <summary>
        /// Each inner collection goes through ArrayCollectionToDirectX, so an inner jagged array
        /// still takes the array path there. A fully jagged Point3D array goes straight to
        /// ArrayArrayArrayToDirectX.
        /// </summary>
        public static Vector3[][][] ArrayCollectionCollectionToDirectX(ICollection<ICollection<Point3D[]>> arrayCollectionCollection)
        {
            while (true)
            {
                if (arrayCollectionCollection is Point3D[][][] arrayArrayArray)
                {
                    return ArrayArrayArrayToDirectX(arrayArrayArray);
                }
                if (arrayCollectionCollection is ICollection<Point3D[]>[])
                {
                    Vector3[][][] result = new Vector3[arrayCollectionCollection.Count][][];
                    int i = 0;
                    foreach (var array in arrayCollectionCollection)
                    {
                        if (array != null)
                        {
                            result[i] = ConvertPosition.ArrayCollectionToDirectX(array);
                        }
                        ++i;
                    }
                    return result;
                }
                Vector3[][][] result2 = new Vector3[arrayCollectionCollection.Count][][];
                {
                    int i = 0;
                    foreach (var array in arrayCollectionCollection)
                    {
                        if (array != null)
                        {
                            result2[i] = ConvertPosition.ArrayCollectionToDirectX(array);
                        }
                        ++i;
                    }
                    return result2;
                }
            }
        }

        /// <summary>
        /// Returns the Point3D array itself, typed as an IList.
        /// </summary>
        public static IList<Point3D> ArrayFromDirectX(Vector3[] pointList)
        {
            Point3D[] result = new Point3D[pointList.Length];
            for (int i = 0; i < result.Length; ++i)
            {
                result[i] = ConvertPosition.FromDirectX(pointList[i]);
            }
            return result;
        }

        public static CustomVertex.PositionOnly ToPositionOnly(Point3D point)
        {
            return new CustomVertex.PositionOnly((float)point.X, (float)point.Y, (float)point.Z);
        }

        public static CustomVertex.PositionColored ToPositionColored(Point3D point, Color color)
        {
            // Color.ToArgb packs alpha, red, green and blue into one int.
            return new CustomVertex.PositionColored((float)point.X, (float)point.Y, (float)point.Z, color.ToArgb());
        }

        public static CustomVertex.PositionColored ToPositionColored(Point3D point, int argb)
        {
            return new CustomVertex.PositionColored((float)point.X, (float)point.Y, (float)point.Z, argb);
        }

        /// <summary>
        /// The normal's components are narrowed to float in the same way as the position.
        /// </summary>
        public static CustomVertex.PositionNormal ToPositionNormal(Point3D point, Direction normal)
        {
            while (true)
            {
                return new CustomVertex.PositionNormal((float)point.X, (float)point.Y, (float)point.Z, (float)normal.X, (float)normal.Y, (float)normal.Z);
            }
        }
    }

    /// <summary>
    /// Groups a probe point, a direction and a face; nothing here ties the three together.
    /// </summary>
    public class DraftProbe
    {
        public Point3D ProbePoint;
        public Direction ProbeDir;
        public INominalFace ProbeFace;
    }
}
