/*
 * Collects the drag arguments for each geometry (a transform, a matrix and a radius) in one
 * dictionary keyed by the geometry object, and returns them as separate arrays. Each getter
 * enumerates the same dictionary, so the arrays line up index by index as long as no entry is
 * added or removed between the calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Class used to bundle everything relevant to a drag argument together.
    /// </summary>
    public class DCMDragData
    {
        private IDictionary<object, Tuple<DCMDragTransform, double[], double>> dragData;

        public DCMDragData()
        {
            dragData = new Dictionary<object, Tuple<DCMDragTransform, double[], double>>();
        }

        /// <summary>
        /// Adding a geometry that already has an entry replaces it rather than throwing, so each
        /// geometry holds at most one entry.
        /// </summary>
        public void AddNewEntry(object geometryToAdd, DCMDragTransform dragTransform, double[] matrix, double radius)
        {
            dragData[geometryToAdd] = new Tuple<DCMDragTransform, double[], double>(dragTransform, matrix, radius);
        }

        public void Clear()
        {
            dragData.Clear();
        }

        public object[] GetGeometriesArray()
        { 
            return dragData.Keys.ToArray();
        }

        public DCMDragTransform[] GetDragTransformsArray()
        {
            return dragData.Select(tuple => tuple.Value.Item1).ToArray();
        }

        public double[][] GetMatricesArray()
        {
            return dragData.Select(tuple => tuple.Value.Item2).ToArray();
        }

        public double[] GetRadiiArray()
        {
            return dragData.Select(tuple => tuple.Value.Item3).ToArray();
        }

        public bool HasData()
        {
            return dragData.Count > 0;
        }

        /// <summary>
        /// Returns false when the object has no entry.
        /// </summary>
        public bool Remove(object obj)
        {
            return dragData.Remove(obj);
        }
    }
}
