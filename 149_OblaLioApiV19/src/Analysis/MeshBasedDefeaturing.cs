/*
 * Whether mesh-based defeaturing is automatically determined, user defined or off.
 */
namespace OblaLio.Api.V19.Analysis
{
    public enum MeshBasedDefeaturing
    {
        AutomaticallyDetermined,
        UserDefined,
        Off
    }
}
