/*
 * Pair of geometric evaluations exposed as First and Second.
 */
namespace OblaLio{
    public partial interface IGeometricIntersection {
        IGeometric First { get; }
        IGeometric Second { get; }
    }
}
