/*
 * Flexible parameter value whose payload is a read-only string.
 */
namespace OblaLio{
    public partial interface IFlexibleStringParameterValue : IFlexibleParameterValue {
        
        string Value { get; }
    }
}
