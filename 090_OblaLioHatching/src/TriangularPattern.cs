using System;
using System.Collections.Generic;

namespace OblaLio.Hatching
{
    /// <summary>
    /// Placements of a symbol on the corners of isosceles triangles with base spacingX and sides
    /// spacingY: rows are the triangle height apart and every other row is shifted by half the
    /// base; one placement for each corner where the moved symbol box meets the boundary box.
    /// </summary>
    public class TriangularPattern
    {
        private readonly List<Matrix> placements = new List<Matrix>();

        public TriangularPattern(Box boundaryBox, Box symbolBox, double spacingX, double spacingY)
        {
            if (boundaryBox.IsEmpty || symbolBox.IsEmpty)
                return;
            double height = Math.Sqrt(spacingY * spacingY - spacingX * spacingX / 4);
            Point[] b = boundaryBox.Corners;
            Point[] s = symbolBox.Corners;
            int firstRow = (int)Math.Floor((b[0].Y - s[2].Y) / height);
            int lastRow = (int)Math.Ceiling((b[2].Y - s[0].Y) / height);
            int firstColumn = (int)Math.Floor((b[0].X - s[2].X) / spacingX) - 1;
            int lastColumn = (int)Math.Ceiling((b[2].X - s[0].X) / spacingX);
            for (int row = firstRow; row <= lastRow; row++)
            {
                double shift = (row & 1) == 0 ? 0.0 : spacingX / 2;
                for (int column = firstColumn; column <= lastColumn; column++)
                    placements.Add(new Matrix(new Point(column * spacingX + shift, row * height), Direction.DirX));
            }
        }

        public IEnumerable<Matrix> Placements => placements;
    }
}
