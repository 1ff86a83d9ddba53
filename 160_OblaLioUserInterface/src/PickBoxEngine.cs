/*
 * Wraps one PickBoxInfo so scene graphs can test their curves, meshes and points against the pick
 * box, as in CustomObjectSelector's call to TryPickBoxSelect. Each test first maps the geometry by
 * the given matrix, skipping that work when the matrix is the identity. It then applies
 * PartialSelect: with partial selection any hit selects, otherwise every piece must be inside.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Display;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class PickBoxEngine : IPickBoxEngine
    {
        PickBoxInfo pickBoxInfo;

        public PickBoxEngine(PickBoxInfo pickBoxInfo)
        {
            this.pickBoxInfo = pickBoxInfo;
        }

        public bool TrySelectCurves(IEnumerable<ITrimmedCurve> trimmedCurves, Matrix trans)
        {
            if (!trans.IsIdentity)
                trimmedCurves = trimmedCurves.Select(trimmedCurve => TrimmedCurve.Create(trimmedCurve, trans));

            if (!pickBoxInfo.PartialSelect)
                return trimmedCurves.All(trimmedCurve => PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve));
            return trimmedCurves.Any(trimmedCurve => PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve));
        }

        public bool TrySelectMesh(IList<Point3D> vertices, Matrix trans)
        {
            bool result = false;
            // Vertices are read as a triangle list, three per facet, so six vertices give facets
            // 0–2 and 3–5. With partial selection the first hit returns true. Otherwise the first
            // miss returns false, and a true result needs every facet hit, so an empty list
            // returns false either way.
            for (int i = 0; i < vertices.Count; i += 3)
            {
                Point3D v0 = vertices[i];
                Point3D v1 = vertices[i + 1];
                Point3D v2 = vertices[i + 2];

                Point3D t0;
                Point3D t1;
                Point3D t2;

                if (trans.IsIdentity)
                {
                    t0 = v0;
                    t1 = v1;
                    t2 = v2;
                }
                else
                {
                    t0 = trans * v0;
                    t1 = trans * v1;
                    t2 = trans * v2;
                }

                bool isFacetHit = MeshSelector.IsFacetHit(pickBoxInfo, t0, t1, t2, false);

                if (pickBoxInfo.PartialSelect)
                {
                    if (isFacetHit)
                        return true;
                    continue;
                }
                else
                {
                    if (!isFacetHit)
                        return false;
                    result = true;
                }
            }
            return result;
        }

        public bool TrySelectPoint(Point3D point, Matrix trans)
        {
            if (!trans.IsIdentity)
                point = trans * point;

            return PickBoxHelper.SelectPoint(pickBoxInfo, point);
        }

        public IGraphics Graphics
        {
            get { return pickBoxInfo.View; }
        }

        public bool Partial
        {
            get { return pickBoxInfo.PartialSelect; }
        }
    }
}
