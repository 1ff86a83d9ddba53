using System;
using System.Collections.Generic;

namespace OblaLio.Hatching
{
    /// <summary>
    /// Placements of a symbol on a grid of spacingX by spacingY cells, one for each cell where the
    /// moved symbol box meets the boundary box.
    /// </summary>
    public class RectangularPattern
    {
        private readonly List<Matrix> placements = new List<Matrix>();

        public RectangularPattern(Box boundaryBox, Box symbolBox, double spacingX, double spacingY)
        {
            if (boundaryBox.IsEmpty || symbolBox.IsEmpty)
                return;
            Point[] b = boundaryBox.Corners;
            Point[] s = symbolBox.Corners;
            int firstRow = (int)Math.Floor((b[0].Y - s[2].Y) / spacingY);
            int lastRow = (int)Math.Ceiling((b[2].Y - s[0].Y) / spacingY);
            int firstColumn = (int)Math.Floor((b[0].X - s[2].X) / spacingX);
            int lastColumn = (int)Math.Ceiling((b[2].X - s[0].X) / spacingX);
            for (int row = firstRow; row <= lastRow; row++)
            {
                for (int column = firstColumn; column <= lastColumn; column++)
                    placements.Add(new Matrix(new Point(column * spacingX, row * spacingY), Direction.DirX));
            }
        }

        public IEnumerable<Matrix> Placements => placements;
    }
}
