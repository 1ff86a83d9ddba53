using System.Collections.Generic;
using SC = OblaLio;


namespace OblaLio.UserInterface
{
    internal sealed class ConvertVector
    {
        /// <summary>
        /// Converts a Point3D object to a DxWrapper.Vector3 object
        /// </summary>
        /// <param name="vec">The Point3D object to be converted</param>
        /// <returns>A DxWrapper.Vector3 object corresponding to the position of the specified Point3D object</returns>
        public static DxWrapper.Vector3 ToDirectX(SC.Geometry.Point3D vec)
        {
            // Narrowing to float drops precision beyond about seven significant digits, so a round
            // trip through FromDirectX may not return the original point.
            return new DxWrapper.Vector3((float)vec.X, (float)vec.Y, (float)vec.Z);
        }

        public static SC.Geometry.Point3D FromDirectX(DxWrapper.Vector3 vec)
        {
            // Widening float to double is exact, so this direction loses nothing.
            return new SC.Geometry.Point3D(vec.X, vec.Y, vec.Z);
        }

        /// <summary>
        /// Converts a list of Point3D objects to an array of DxWrapper.Vector3 objects
        /// </summary>
        /// <param name="vecList">The list of Point3D objects to be converted</param>
        /// <returns>An array of DxWrapper.Vector3 objects corresponding to the positions of the specified Point3D objects</returns>
        public static DxWrapper.Vector3[] ArrayToDirectX(IList<SC.Geometry.Point3D> vecList)
        {
            // The output keeps the input's order and count. An empty list gives an empty array.
            DxWrapper.Vector3[] vectors = new DxWrapper.Vector3[vecList.Count];
            for (int i = 0; i < vectors.Length; i++)
            {
                vectors[i] = ToDirectX(vecList[i]);
            }
            return vectors;
        }

        /// <summary>
        /// The result is a Point3D array that is exposed as an IList, and it has the same length
        /// and order as the input.
        /// </summary>
        public static IList<SC.Geometry.Point3D> ArrayFromDirectX(DxWrapper.Vector3[] vecList)
        {
            SC.Geometry.Point3D[] points = new SC.Geometry.Point3D[vecList.Length];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = FromDirectX(vecList[i]);
            }
            return points;
        }

    }

}
