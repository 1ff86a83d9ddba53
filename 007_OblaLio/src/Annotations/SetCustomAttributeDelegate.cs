/*
 * Callback setting a named custom attribute of given type on obj.
 */
namespace OblaLio.Annotations
{
    public delegate void SetCustomAttributeDelegate<TEvaluation, TCustomAttributeType>(TEvaluation obj, string name, TCustomAttributeType value);
}
