/*
 * Declares a mesh model that creates mesh bodies, either empty or from index arrays, writes them
 * to STL, registers point sets into a transform and builds selections on a body. RegisterThread
 * and UnregisterThread are a declared pair.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IMeshModel : IDisposable
    {
        IMeshBody CreateSolid();
        void CompleteSolid(IMeshBody meshBody);
        /// <summary>
        /// Takes indices before verts, which reverses the out order of IMeshBody.GetMesh, though
        /// the array types match.
        /// </summary>
        IMeshBody CreateSolidFromIndexMesh(int[] indices, float[] verts);
        IMeshBody CreateSolidFromIndexMesh(int[] indices, float[] verts, int[] selection);
        IMeshModelerError WriteStl(string fileName, IDictionary<IMeshBody, string> meshBodies, bool ascii, IProgressTrackerTask progressTracker);
        IMeshModelerError RegisterPtsAgainstPts(Point3D[] targetMatch, Point3D[] srcMatch, Point3D[] targetPts, Direction[] targetNormals, Point3D[] srcPts, Direction[] srcNormals, ref Matrix transform);
        void RegisterThread();
        void UnregisterThread();

        IMeshSelection CreateSelection(IMeshBody meshBody, int[] selection);
        IMeshSelection CreateSelection(IMeshBody meshBody);

        void DisableSelections();
    }
}
