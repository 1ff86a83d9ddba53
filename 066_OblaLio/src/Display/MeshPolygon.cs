namespace OblaLio.Display
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Geometry;

    /// <summary>
    /// One polygon of a polygon mesh: the loop of vertex indices around it, its normal (stored as
    /// floats as the facet vertices are) and the facets that fill it once the mesh is tessellated.
    /// </summary>
    [Serializable]
    public sealed class MeshPolygon
    {
        internal readonly int[] vertices;
        internal readonly float nx;
        internal readonly float ny;
        internal readonly float nz;
        internal Facet[] facets;

        internal MeshPolygon(int[] vertices, Direction normal)
        {
            this.vertices = vertices;
            this.nx = (float)normal.X;
            this.ny = (float)normal.Y;
            this.nz = (float)normal.Z;
        }

        internal Direction Normal => new Direction(this.nx, this.ny, this.nz);

        /// <summary>
        /// Fills the polygon with facets by ear clipping in its own plane, seen along its normal.
        /// The facets run counter-clockwise about the normal whichever way the loop runs. A loop
        /// where no ear is left (a degenerate one) is closed by a fan over the rest.
        /// </summary>
        internal void Tessellate(Func<int, Point3D> getPosition)
        {
            int count = this.vertices.Length;
            if (count < 3)
            {
                this.facets = new Facet[0];
                return;
            }

            // A right-handed frame (u, v, normal) in which the loop is seen from the normal's side.
            double nX = this.nx, nY = this.ny, nZ = this.nz;
            double hX = Math.Abs(nX) < 0.9 ? 1 : 0, hY = Math.Abs(nX) < 0.9 ? 0 : 1, hZ = 0;
            double uX = hY * nZ - hZ * nY, uY = hZ * nX - hX * nZ, uZ = hX * nY - hY * nX;
            double uLength = Math.Sqrt(uX * uX + uY * uY + uZ * uZ);
            uX /= uLength; uY /= uLength; uZ /= uLength;
            double vX = nY * uZ - nZ * uY, vY = nZ * uX - nX * uZ, vZ = nX * uY - nY * uX;

            var xs = new double[count];
            var ys = new double[count];
            double area = 0;
            for (int i = 0; i < count; i++)
            {
                Point3D position = getPosition(this.vertices[i]);
                xs[i] = position.X * uX + position.Y * uY + position.Z * uZ;
                ys[i] = position.X * vX + position.Y * vY + position.Z * vZ;
            }
            for (int i = 0; i < count; i++)
            {
                int j = (i + 1) % count;
                area += xs[i] * ys[j] - xs[j] * ys[i];
            }

            var remaining = new List<int>(count);
            for (int i = 0; i < count; i++)
                remaining.Add(area >= 0 ? i : count - 1 - i);

            var result = new List<Facet>(count - 2);
            while (remaining.Count > 3)
            {
                int ear = -1;
                for (int k = 0; k < remaining.Count && ear < 0; k++)
                {
                    int a = remaining[(k + remaining.Count - 1) % remaining.Count];
                    int b = remaining[k];
                    int c = remaining[(k + 1) % remaining.Count];
                    if (Cross(xs, ys, a, b, c) <= 0)
                        continue;
                    bool empty = true;
                    foreach (int p in remaining)
                    {
                        if (p != a && p != b && p != c && Inside(xs, ys, a, b, c, p))
                        {
                            empty = false;
                            break;
                        }
                    }
                    if (empty)
                        ear = k;
                }
                if (ear < 0)
                    break;

                result.Add(new Facet(
                    this.vertices[remaining[(ear + remaining.Count - 1) % remaining.Count]],
                    this.vertices[remaining[ear]],
                    this.vertices[remaining[(ear + 1) % remaining.Count]]));
                remaining.RemoveAt(ear);
            }
            for (int k = 1; k + 1 < remaining.Count; k++)
                result.Add(new Facet(this.vertices[remaining[0]], this.vertices[remaining[k]], this.vertices[remaining[k + 1]]));

            this.facets = result.ToArray();
        }

        static double Cross(double[] xs, double[] ys, int a, int b, int c)
        {
            return (xs[b] - xs[a]) * (ys[c] - ys[a]) - (ys[b] - ys[a]) * (xs[c] - xs[a]);
        }

        static bool Inside(double[] xs, double[] ys, int a, int b, int c, int p)
        {
            return Cross(xs, ys, a, b, p) >= 0 && Cross(xs, ys, b, c, p) >= 0 && Cross(xs, ys, c, a, p) >= 0;
        }
    }
}
