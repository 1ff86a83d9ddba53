/*
 * These AddUI overloads turn command results, curve intersection results, midsurface face pairs
 * and problem areas into flat lists of unwrapped objects. Each command-result overload returns an
 * empty list when the command failed or its created collection is null. Otherwise it unwraps each
 * created item with RemoveWrapper and passes it back through AddUI, concatenating the pieces. The
 * final dynamic overload returns enumerables as they are, gives nothing for strings, and wraps any
 * other value in a one-item list.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
    {
        IEnumerable<Object> AddUI(ShellResult result)
        {
            List<Object> list = new List<Object>();
            // A failed command and a null collection are handled alike: the caller gets an empty
            // list, not null.
            if (!result.Success || result.CreatedBodies == null)
                return list;
            foreach (var ob in result.CreatedBodies)
                list.AddRange(AddUI(RemoveWrapper(ob)));
            return list;
        }

        IEnumerable<Object> AddUI(FullRoundResult result)
        {
            List<Object> list = new List<Object>();
            if (!result.Success || result.CreatedFaces == null)
                return list;
            foreach (var ob in result.CreatedFaces)
                list.AddRange(AddUI(RemoveWrapper(ob)));
            return list;
        }

        IEnumerable<Object> AddUI(DraftFacesResult result)
        {
            List<Object> list = new List<Object>();
            if (!result.Success || result.CreatedFaces == null)
                return list;
            foreach (var ob in result.CreatedFaces)
                list.AddRange(AddUI(RemoveWrapper(ob)));
            return list;
        }

        IEnumerable<Object> AddUI(MergeBodiesResult result)
        {
            List<Object> list = new List<Object>();
            if (!result.Success || result.CreatedBodies == null)
                return list;
            foreach (var ob in result.CreatedBodies)
                list.AddRange(AddUI(RemoveWrapper(ob)));
            return list;
        }

        IEnumerable<Object> AddUI(ReplaceFacesWithFaceResult result)
        {
            List<Object> list = new List<Object>();
            if (!result.Success || result.CreatedFaces == null)
                return list;
            // The whole CreatedFaces value is unwrapped and added as one entry rather than
            // iterated.
            list.Add(RemoveWrapper((Object)result.CreatedFaces));
            return list;
        }

        IEnumerable<Object> AddUI(MidsurfaceOffsetFaces pair)
        {
            // This iterator is deferred, so unwrapping happens only when the caller enumerates it;
            // it always yields two items, Face1 then Face2.
            yield return RemoveWrapper(pair.Face1);
            yield return RemoveWrapper(pair.Face2);
        }

        IEnumerable<object> AddUI(OblaLio.Api.V23.Scripting.Helpers.CurveCurveIntersectionResult result)
        {
            var list = new List<Object>();
            // Any other intersection type gives an empty list, even if points are present.
            if (result.IntersectionType == Helpers.CurveCurveIntersectionType.Intersection)
            {
                foreach (var ob in result.IntersectionPoints)
                {
                    var p = WrapperHelper.RemoveWrapper(ob);
                    list.Add(p);
                }
            }
            return list;
        }

        IEnumerable<object> AddUI(OblaLio.Api.V23.Scripting.Helpers.CurveSurfaceIntersectionResult result)
        {
            var list = new List<Object>();
            if (result.IntersectionType == Helpers.CurveSurfaceIntersectionType.Intersection)
            {
                foreach (var ob in result.IntersectionPoints)
                {
                    var p = WrapperHelper.RemoveWrapper(ob);
                    list.Add(p);
                }
            }
            return list;
        }

        IEnumerable<Object> AddUI(ProblemArea problemArea)
        {
            List<Object> list = new List<Object>();
            // Every document object is unwrapped in order, and no success flag is checked.
            foreach (var d in problemArea.DocObjects)
            {
                var ev = WrapperHelper.RemoveWrapper(d);
                list.Add(ev);
            }
            return list;
        }

        IEnumerable<Object> AddUI(dynamic ob)
        {
            // A string is itself IEnumerable of chars, so it is tested first; otherwise it would
            // be returned as a sequence of characters.
            if (ob is string)
                return new List<Object>();
            // The enumerable is returned as is, without copying or unwrapping its items.
            if (ob is IEnumerable)
                return ob;
            var list = new List<Object>();
            list.Add(ob);
            return list;
        }
    }
}
