/*
 * Hatches a boundary with a symbol by mapping each polyline of the symbol through symbolPlacement
 * and rebuilding the symbol, so that the pattern is sized from the placed symbol's box. It then
 * builds a rectangular or triangular grid of placements over the boundary's box and passes them to
 * HatchSymbol. A spacing within Length.Resolution of zero gives an empty list.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Hatching
{
    public static class BoundaryExtensions
    {
        #region Methods

        public static ICollection<Polyline> HatchRectangular( this Boundary boundary, Symbol symbol, Matrix symbolPlacement, double spacingX, double spacingY )
        {
            if ( Length.IsZero( spacingX ) || Length.IsZero( spacingY ) )
            {
                return new List<Polyline>();
            }

            // Get placements.
            Polyline[] polylines = symbol.Polylines;
            for ( int i = 0; i < polylines.Length; i++ )
            {
                polylines[ i ] = symbolPlacement * polylines[ i ];
            }
            symbol = new Symbol( polylines );
            RectangularPattern rectangularPattern = new RectangularPattern( boundary.Box, symbol.Box, spacingX, spacingY );
            return boundary.HatchSymbol( symbol, rectangularPattern.Placements, spacingX, spacingY );
        }

        public static ICollection<Polyline> HatchTriangular( this Boundary boundary, Symbol symbol, Matrix symbolPlacement, double spacingX, double spacingY )
        {
            // The triangular grid needs spacingY to exceed half of spacingX by at least
            // Length.Resolution. Otherwise the square root below has no real value.
            if ( Length.IsZero( spacingX ) || Length.Compare( spacingY, spacingX / 2 ) != 1 )
            {
                return new List<Polyline>();
            }

            // Get placements.
            Polyline[] polylines = symbol.Polylines;
            for ( int i = 0; i < polylines.Length; i++ )
            {
                polylines[ i ] = symbolPlacement * polylines[ i ];
            }
            symbol = new Symbol( polylines );
            TriangularPattern triangularPattern = new TriangularPattern( boundary.Box, symbol.Box, spacingX, spacingY );
            double horizontalOffset = spacingX / 2;
            // This is the height of an isosceles triangle with base spacingX and sides spacingY.
            // For spacingX 2 and spacingY 2 it is sqrt(4 - 1) ≈ 1.732, and rows shift sideways by
            // 1.
            double verticalOffset = Math.Sqrt( spacingY * spacingY - spacingX * spacingX / 4 );
            return boundary.HatchSymbol( symbol, triangularPattern.Placements, horizontalOffset, verticalOffset );
        }

        #endregion
    }
}
