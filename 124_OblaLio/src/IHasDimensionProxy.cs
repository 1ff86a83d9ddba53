/*
 * Holds a settable generic constraint proxy as its dimension proxy.
 */
namespace OblaLio{
    public partial interface IHasDimensionProxy{
        IGenericConstraintProxy DimensionProxy { get; set; }
    }
}
