/*
 * Sets up boolean options that auto-match within five times the length accuracy and allow disjoint
 * results for every operation except Intersect.
 */
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public class SheetMetalBooleanOptions : BooleanOptions
    {
        public SheetMetalBooleanOptions(BooleanOperation operation)
        {
            AllowAutoMatch = true;
            AutoMatchTol = Accuracy.LengthAccuracy * 5;
            AllowDisjoint = operation != BooleanOperation.Intersect;
        }
    }
}
