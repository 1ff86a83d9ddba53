/*
 * Declares a factory that builds a replay parameter value from a string, an output flag and a
 * pureNumeric flag that defaults to false.
 */
namespace OblaLio.Scripting
{
    public interface IReplayValueFactory
    {
        IReplayParameterValue CreateParameterValue(string value, bool isOutput, bool pureNumeric = false);
    }
}
