/*
 * Flexible parameter value whose payload is a read-only int.
 */
namespace OblaLio{
    public partial interface IFlexibleIntegerParameterValue : IFlexibleParameterValue {
        
        int Value { get; }
    }
}
